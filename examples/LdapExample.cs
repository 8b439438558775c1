using System;
using System.Collections;
using LdapHelpAPI;

namespace Examples
{
    /// <summary>
    /// Checks a domain login given on the command line and lists the directory's users:
    /// "ldap &lt;user&gt; &lt;password&gt; [mail]". The directory is the one ldap.config names.
    /// </summary>
    public static class LdapExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Examples.exe ldap <user> <password> [mail]");
                return 1;
            }
            var domain = DomainHelpEntity.GetInstance;
            // Failures go to the library's own log, Ldaplogs/<yyyy-MM>.log beside the program.
            domain.SetLogAction(ex => FileLogHelper.Instance.Error(ex.Message));
            Console.WriteLine("machine domain: " + domain.GetDomainName(null));
            var way = args.Length > 2 && args[2] == "mail" ? IdentityWayEnum.MailAuthentication : IdentityWayEnum.NameAuthentication;
            bool ok = domain.DomainCheck(args[0], args[1], way);
            Console.WriteLine("login " + args[0] + ": " + ok);
            if (!ok)
            {
                return 2;
            }
            var user = domain.GetAuthenticatedUser().DomainUser;
            Console.WriteLine("entry: " + user.Path);
            foreach (DictionaryEntry property in user.Properties)
            {
                foreach (var value in (IEnumerable)property.Value)
                {
                    Console.WriteLine("  " + property.Key + ": " + value);
                }
            }
            var users = domain.GetDomainNodeinfoListByCondition(SearchScopeEnum.SubtreeScope, "(objectClass=user)");
            Console.WriteLine("users: " + users.Count);
            foreach (var entry in users)
            {
                Console.WriteLine("  " + (entry.ContainsKey("cn") ? entry["cn"] : "?") + " " + (entry.ContainsKey("mail") ? entry["mail"] : ""));
            }
            return 0;
        }
    }
}
