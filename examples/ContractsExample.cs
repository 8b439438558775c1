/*
 * Prints, for every UserLevel value, the AuthorityLevel fields of a UserAuthorityContract built
 * for a user at that level and of its SetupAuthority. It then fills a SysSettingConfigContract
 * with one user, one device and one alarm attribute, clones it and changes the copy's user name.
 * Levels finds the rights by reflection, so public AuthorityLevel fields appear in the output
 * without changes here.
 */
using System;
using System.Linq;
using System.Reflection;
using RALNEZO.BusinessEntity.DataContract;

namespace Examples
{
    /// <summary>
    /// Data contracts (RALNEZO.BusinessEntity): the rights of each user level, and a deep copy of the settings contract.
    /// </summary>
    public static class ContractsExample
    {
        public static int Run(string[] args)
        {
            foreach (UserLevel level in Enum.GetValues(typeof(UserLevel)))
            {
                // Every user gets IfModifySysSetup true, so only Level varies between the printed
                // rows.
                var user = new UserIdentity { UserName = level.ToString(), Level = level, IfModifySysSetup = true };
                var rights = new UserAuthorityContract(user);
                Console.WriteLine("{0}:", level);
                Console.WriteLine("  user rights:    " + Levels(rights));
                Console.WriteLine("  setting rights: " + Levels(rights.SetupAuthority));
            }

            var settings = new SysSettingConfigContract();
            settings.userList.Add(new User { UserID = 1, UserName = "nurse", Level = UserLevel.General });
            settings.deviceDecList.Add(new DeviceDec { deviceID = 3, region = "ward A", UserAuthority = AuthorityLevel.Modify });
            settings.paraAlarmAttrConfig.alarmAttrConfig[1] = new ParaAlarmAttr { IfEnableAlarm = true, HighLimitLowRange = 160 };
            var copy = (SysSettingConfigContract)settings.Clone();
            copy.userList[0].UserName = "changed";
            Console.WriteLine("settings copy: users {0} ({1}), devices {2} (bed {3}, {4}), alarm 1 {5} high limit low range {6}",
                copy.userList.Count, copy.userList[0].UserName, copy.deviceDecList.Count, copy.deviceDecList[0].deviceID,
                copy.deviceDecList[0].region, copy.paraAlarmAttrConfig.alarmAttrConfig[1].IfEnableAlarm,
                copy.paraAlarmAttrConfig.alarmAttrConfig[1].HighLimitLowRange);
            // The original's first user name is printed after the copy's was changed; it is
            // unchanged only if Clone did not share the User objects.
            Console.WriteLine("original user after changing the copy: " + settings.userList[0].UserName);
            return 0;
        }

        private static string Levels(object contract)
        {
            // Only public instance fields of type AuthorityLevel are listed; properties and other
            // field types are skipped, and an object with none gives an empty string.
            return string.Join(", ", contract.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(AuthorityLevel))
                .Select(f => f.Name + "=" + f.GetValue(contract)));
        }
    }
}
