using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LdapHelpAPI;
using Xunit;

namespace Tests.LdapHelp
{
    /// <summary>
    /// Starts the stand-in directory of stubs/ldap (127.0.0.1:47700) unless it already runs.
    /// </summary>
    public class StandInDirectory
    {
        public StandInDirectory()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs/ldap/slapd.sh")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            var start = new ProcessStartInfo("bash", "stubs/ldap/slapd.sh start") { WorkingDirectory = dir.FullName, UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(30000));
                Assert.Equal(0, process.ExitCode);
            }
        }
    }

    public class DomainHelpTests : IClassFixture<StandInDirectory>
    {
        private const string Alice = "cn=alice,ou=users,dc=fetal,dc=local";
        private readonly DomainHelpEntity domain = DomainHelpEntity.GetInstance;

        [Fact]
        public void RightPasswordGivesTrueAndKeepsTheUsersEntry()
        {
            Assert.True(domain.DomainCheck(Alice, "alice-pw", IdentityWayEnum.NameAuthentication));
            var user = domain.GetAuthenticatedUser();
            Assert.True(user.IsAuthented);
            Assert.Equal(Alice, user.Operator);
            Assert.Equal("alice@fetal.local", user.DomainUser.Properties["mail"][0]);
        }

        [Fact]
        public void SearchGivesEachUserAsItsAttributes()
        {
            Assert.True(domain.DomainCheck("cn=bob,ou=users,dc=fetal,dc=local", "bob-pw", IdentityWayEnum.NameAuthentication));
            var users = domain.GetDomainNodeinfoListByCondition(SearchScopeEnum.SubtreeScope, "(objectClass=user)");
            Assert.Equal(new[] { "\"alice@fetal.local\"", "\"bob@fetal.local\"" }, users.Select(u => u["mail"]).OrderBy(m => m));
            Assert.Equal("\"Bob Doctor\"", users.Single(u => u["cn"] == "\"bob\"")["displayname"]);
        }

        [Fact]
        public void SetDomainNameMovesTheCheckAndFailuresLogUnderLdaplogs()
        {
            var marker = Guid.NewGuid().ToString();
            domain.SetLogAction(ex => FileLogHelper.Instance.Error(marker + " " + ex.Message));
            Assert.NotNull(domain.GetDomainName(null));
            var config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap
            {
                ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ldap.config")
            }, ConfigurationUserLevel.None);
            var path = config.AppSettings.Settings["DomainName"].Value;
            try
            {
                domain.SetDomainName("LDAP://127.0.0.1:47700/ou=nobody,dc=fetal,dc=local");
                Assert.False(domain.DomainCheck(Alice, "alice-pw", IdentityWayEnum.NameAuthentication));
            }
            finally
            {
                domain.SetDomainName(path);
            }
            Assert.True(domain.DomainCheck(Alice, "alice-pw", IdentityWayEnum.NameAuthentication));
            var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ldaplogs", DateTime.Now.ToString("yyyy-MM") + ".log");
            Assert.Contains(marker, File.ReadAllText(log));
        }

        [Fact]
        public void WrongPasswordUnknownUserAndEmptyNameGiveFalse()
        {
            Assert.False(domain.DomainCheck(Alice, "wrong", IdentityWayEnum.NameAuthentication));
            Assert.False(domain.DomainCheck("cn=carol,ou=users,dc=fetal,dc=local", "alice-pw", IdentityWayEnum.NameAuthentication));
            Assert.False(domain.DomainCheck("", "alice-pw", IdentityWayEnum.NameAuthentication));
        }
    }
}
