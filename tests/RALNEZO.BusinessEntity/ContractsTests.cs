using DAL.Models;
using RALNEZO.BusinessEntity.DataContract;
using Xunit;

namespace Tests.BusinessEntity
{
    public class ContractsTests
    {
        /// <summary>
        /// Only Level and IfModifySysSetup change between the tests. The user name is the same in
        /// every identity.
        /// </summary>
        private static UserIdentity Identity(UserLevel level, bool modifySysSetup = false)
        {
            return new UserIdentity { UserName = "u", Level = level, IfModifySysSetup = modifySysSetup };
        }

        [Fact]
        public void UserLevelMapsToRights()
        {
            // For Super, both the top-level rights and the nested SetupAuthority rights come out
            // as Modify.
            var rights = new UserAuthorityContract(Identity(UserLevel.Super));

            Assert.Equal(AuthorityLevel.Modify, rights.DelRecord);
            Assert.Equal(AuthorityLevel.Modify, rights.SetupAuthority.UserManage);
        }

        [Fact]
        public void CloneGivesADeepCopyOfTheSettings()
        {
            // Each clone check needs nested reference data to copy: a user in a list, a label
            // entry, and one alarm slot set by index.
            var united = new UnitedConfigContract();
            united.BaseConfig.nMaxUserNum = 8;
            var settings = united.SysSettingConfig;
            settings.userList.Add(new User { UserName = "nurse", Level = UserLevel.General });
            settings.labeSetting.LabelList.Add(new autoremember());
            settings.paraAlarmAttrConfig.alarmAttrConfig[2] = new ParaAlarmAttr { IfEnableAlarm = true };

            // Renaming the copy's user has to leave the original untouched. That only holds if
            // list elements are copied, not shared.
            var copy = (SysSettingConfigContract)settings.Clone();
            copy.userList[0].UserName = "changed";
            // The united clone has to carry BaseConfig values and also copy the nested settings
            // down to the list elements.
            var unitedCopy = (UnitedConfigContract)united.Clone();

            Assert.Equal("nurse", settings.userList[0].UserName);
            Assert.Single(copy.labeSetting.LabelList);
            Assert.True(copy.paraAlarmAttrConfig.alarmAttrConfig[2].IfEnableAlarm);
            // nMaxUserNum is compared as unsigned, so the expected literal carries the u suffix.
            Assert.Equal(8u, unitedCopy.BaseConfig.nMaxUserNum);
            Assert.NotSame(united.SysSettingConfig.userList[0], unitedCopy.SysSettingConfig.userList[0]);
        }

        [Fact]
        public void UserRightsFollowTheLevel()
        {
            var advanced = new UserAuthorityContract(Identity(UserLevel.Advanced));
            var general = new UserAuthorityContract(Identity(UserLevel.General));
            var reserve = new UserAuthorityContract(Identity(UserLevel.Reserve));
            var recycle = new UserAuthorityContract(Identity(UserLevel.Recycle));

            // Deleting records and managing diagnosis records stay with Super.
            Assert.Equal(AuthorityLevel.None, advanced.DelRecord);
            Assert.Equal(AuthorityLevel.ReadOnly, advanced.DiagnoseRecordManage);
            // Advanced and General differ in deleting reservations.
            Assert.Equal(AuthorityLevel.Modify, advanced.DelReserve);
            Assert.Equal(AuthorityLevel.ReadOnly, general.DelReserve);
            // Reserve books, views the rest, and has no note and so no transfer rights.
            Assert.Equal(AuthorityLevel.Modify, reserve.Reserve);
            Assert.Equal(AuthorityLevel.ReadOnly, reserve.Diagnose);
            Assert.Equal(AuthorityLevel.None, reserve.ModifyRecord);
            Assert.Equal(AuthorityLevel.None, reserve.Transfor);
            Assert.Equal(AuthorityLevel.Modify, general.Transfor);
            // An unlisted level gets nothing, but still a settings contract.
            Assert.Equal(AuthorityLevel.None, recycle.Reserve);
            Assert.Equal(AuthorityLevel.None, recycle.Setup);
            Assert.Equal(AuthorityLevel.None, recycle.SetupAuthority.PrintOption);
        }

        [Fact]
        public void SettingRightsFollowTheLevel()
        {
            var super = new SystemSettingAuthorityContract(Identity(UserLevel.Super));
            // IfModifySysSetup is passed for Advanced only, because only the Advanced rights are
            // checked both with and without it.
            var advancedMay = new SystemSettingAuthorityContract(Identity(UserLevel.Advanced, true));
            var advancedMayNot = new SystemSettingAuthorityContract(Identity(UserLevel.Advanced, false));
            var general = new SystemSettingAuthorityContract(Identity(UserLevel.General));
            var reserve = new SystemSettingAuthorityContract(Identity(UserLevel.Reserve));
            // The parameterless constructor gives the rights used when there is no identity.
            var guest = new SystemSettingAuthorityContract();

            Assert.Equal(AuthorityLevel.Modify, super.FactoryConfig);
            // Pages the level constructor never sets stay None, even for Super.
            Assert.Equal(AuthorityLevel.None, super.AlarmLockConfig);
            // Advanced sees factory config only when it may modify the system setup.
            Assert.Equal(AuthorityLevel.ReadOnly, advancedMay.FactoryConfig);
            Assert.Equal(AuthorityLevel.None, advancedMayNot.FactoryConfig);
            Assert.Equal(AuthorityLevel.ReadOnly, advancedMay.MailConfig);
            Assert.Equal(AuthorityLevel.Modify, general.MonitorCofig);
            Assert.Equal(AuthorityLevel.ReadOnly, general.AlarmConfig);
            Assert.Equal(AuthorityLevel.None, general.FunctionConfig);
            Assert.Equal(AuthorityLevel.ReadOnly, reserve.MonitorCofig);
            Assert.Equal(AuthorityLevel.None, reserve.MailConfig);
            // The default contract is read-only with the later pages hidden.
            Assert.Equal(AuthorityLevel.ReadOnly, guest.HospitalInfor);
            Assert.Equal(AuthorityLevel.None, guest.DiagoseMethod);
        }

        [Fact]
        public void ExamStartKeepsWholeSecondsOnly()
        {
            // 7,891,234 ticks of 100 ns are 0.7891234 s. Setting Start has to drop them and keep
            // only the whole seconds.
            var exam = new ExamInfoContract { Start = new System.DateTime(2026, 12, 14, 10, 15, 30).AddTicks(7891234) };

            Assert.Equal(new System.DateTime(2026, 12, 14, 10, 15, 30), exam.Start);
        }
    }
}
