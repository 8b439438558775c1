/*
 * Wraps Active Directory access behind one lazily created shared instance. DomainCheck binds with
 * a caller's credentials and, when a matching user object is found, stores them in the instance.
 * GetDomainNodeinfoListByCondition later reuses them to bind again and return entries as string
 * dictionaries. The LDAP path comes from DomainName in ldap.config beside the binary, or from
 * SetDomainName, and is static. Errors are never thrown to callers but passed to a replaceable
 * static logging delegate, so callers detect failure from return values: false, null or a short
 * list.
 */
using System;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using System.Configuration;

namespace LdapHelpAPI
{
	/// <summary>
	/// 域帮助类（域访问工具类）
	/// </summary>
	public class DomainHelpEntity
	{
		/// <summary>
		/// 默认域名（条件：读取到配置文件中域名结点才成立）
		/// </summary>
		static string configDomainName { get; set; } = null;

		/// <summary>
		/// 已经登陆的用户（包括账户、密码 通过身份认证的静态AD用户）
		/// </summary>
		AuthenticorStr authenticatedUser = new AuthenticorStr ();
		
		/// <summary>
		/// 构造函数
		/// </summary>
		private DomainHelpEntity ()
		{
			// Runs once, on the first read of GetInstance. A missing file or missing DomainName
			// key throws here and is swallowed, leaving configDomainName null until SetDomainName
			// is called.
			try {
				//读取域名配置文件
				var exeConfigurationFileMap = new ExeConfigurationFileMap () {
					ExeConfigFilename = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "ldap.config")
				};
				var config = ConfigurationManager.OpenMappedExeConfiguration (exeConfigurationFileMap, ConfigurationUserLevel.None);
				configDomainName = config.AppSettings.Settings ["DomainName"].Value;
			} catch {
				//ignore
			}
		}

		//定义日志委托，外部进行注入（NET 日志组件有： log4net,NLog,elmah）
		internal static Action<Exception> logAction = ex => { };

		/// <summary>
		/// 获取 静态模式下 实例类的对象（也称缓存）
		/// </summary>
		private static readonly Lazy<DomainHelpEntity> PInstance = new Lazy<DomainHelpEntity> (() => {
			return new DomainHelpEntity ();
		});

		/// <summary>
		/// 获取 静态模式下 实例类的对象（也称缓存）
		/// </summary>
		public static DomainHelpEntity GetInstance {
			get {
				// Lazy builds the instance on the first read and returns the same object
				// afterwards, so the authenticated user state is shared by every caller.
				return PInstance.Value;
			}
		}

		/// <summary>
		/// 获取 域验证的用户信息
		/// </summary>
		public AuthenticorStr GetAuthenticatedUser ()
		{
			// Returns the live field object, which is never reassigned, so values written by a
			// later successful DomainCheck show through a reference taken earlier.
			return authenticatedUser;
		}

		/// <summary>
		/// 获取域名
		/// </summary>
		/// <returns>域名字符串</returns>
		public string GetDomainName (Action<Exception> action)
		{
			string domainName = string.Empty;
			try {
				//外部注入的日志实现（非.net自带的日志）
				if (action != null) {
					// The delegate is static, so replacing it here changes logging for every later
					// call in the class, not just this one.
					logAction = action;
				}

				//读取域名
				domainName = IPGlobalProperties.GetIPGlobalProperties ().DomainName;
			} catch (Exception ex) {
				logAction (ex);
			}
			// When the lookup throws, the empty starting value is returned.
			return domainName;
		}

		/// <summary>
		/// 设置域名
		/// </summary>
		/// <param name="domainName">域名变量</param>
		public void SetDomainName (string domainName)
		{
			// Overrides the value read from ldap.config for all later binds, since the field is
			// static.
			configDomainName = domainName;
		}

		/// <summary>
		/// 域用户身份认证
		/// </summary>
		/// <param name="userMailorName">登陆访问的域用户名或者授权邮箱地址</param>
		/// <param name="userPwd">登陆访问的域用户的密码</param>
		/// <param name="identityWay">登陆访问的域用户的认证方式（默认为：NameAuthentication）</param>
		/// <returns>访问域是否成立</returns>
		public bool DomainCheck (string userMailorName, string userPwd, IdentityWayEnum identityWay)
		{
			bool passed = false;
			try {
				//判断用户名或者邮箱是否为空
				if (string.IsNullOrEmpty (userPwd) || string.IsNullOrEmpty (userMailorName)) {
					// Empty input is rejected before any directory call, and stored user state is
					// left untouched.
					logAction (new Exception ("The username or password is empty!"));
					return passed;
				}

				// The bind uses the caller's own credentials, so a wrong password surfaces as an
				// exception in FindOne and leaves passed false.
				using (DirectoryEntry entry = new DirectoryEntry (configDomainName, userMailorName, userPwd))
				using (DirectorySearcher search = new DirectorySearcher (entry)) {
					search.SearchRoot = entry;
					// The escaped name fills {0} in the chosen pattern, e.g. jdoe with
					// NameAuthentication gives (&(objectClass=user)(samaccountname=jdoe)).
					search.Filter = string.Format (GetIdentityWay (identityWay) , EscapeLdapFilterValue (userMailorName));
					search.SearchScope = SearchScope.Subtree;
					SearchResult result = search.FindOne ();
					if (result != null && result.Properties.PropertyNames != null && result.Properties.PropertyNames.Count > 0) {
						// Credentials are copied into the shared instance only on a match; a
						// failed check does not clear values stored by an earlier success.
						passed = true;
						authenticatedUser.Operator = userMailorName;
						authenticatedUser.Password = userPwd;
						authenticatedUser.IsAuthented = true;
						authenticatedUser.DomainUser = result;
					}
				}
			} catch (Exception ex) {
				logAction (ex);
			}
			return passed;
		}

		/// <summary>
		/// 设置日志委托
		/// </summary>
		/// <param name="action">外部日志实现</param>
		public void SetLogAction (Action<Exception> action)
		{
			if (action != null) {
				logAction = action;
			}
		}

		/// <summary>
		/// 获取 系统中所有域账户信息（域范围条件：SearchScopeEnum.SubtreeScope）
		/// </summary>
		/// <param name="searchScope">域范围条件（注：BaseScope=基本-显示用户节点 | OneLevelScope=按级别-显示部门节点 | SubtreeScope=包含所有层次-包括部门节点）</param>
        /// <param name="filter">查询域账户信息关键词</param>
		/// <returns>域账户的列表集合</returns>
		public IList<Dictionary<string, string>> GetDomainNodeinfoListByCondition (SearchScopeEnum searchScope,string filter)
		{
			IList<Dictionary<string, string>> result = new List<Dictionary<string, string>> ();
			// Requires a prior successful DomainCheck. Without one, null is returned, which
			// differs from the empty list returned when the search itself fails.
			if (!authenticatedUser.IsAuthented) {
				logAction (new Exception ("You cannot login with an unauthenticated user."));
				return null;
			}
			try {
				// Binds again with the stored credentials on each call instead of keeping a
				// connection open.
				using (DirectoryEntry entry = new DirectoryEntry (configDomainName, authenticatedUser.Operator, authenticatedUser.Password))
				using (DirectorySearcher deSearch = new DirectorySearcher (entry)) {
					deSearch.SearchRoot = entry;
					deSearch.SearchScope = GetSearchScope (searchScope);
                    //扩展功能：查询域账户信息支持自定义查询,效果如：域账户关键词
                    if(!string.IsNullOrEmpty(filter)){
                        deSearch.Filter = filter;
                    }
					
					// If the search throws partway through, the entries added so far are still
					// returned.
					using (var userCollection = deSearch.FindAll ()) {
						foreach (SearchResult user in userCollection) {
							var item = GetDic (user);
							result.Add (item);
						}
					}
				}
			} catch (Exception ex) {
				logAction (ex);
			}
			return result;
		}

		#region[internal/private tools]

		/// <summary>
		/// 类转换为Json字符串
		/// </summary>
		/// <typeparam name="T">类型</typeparam>
		/// <param name="entity">目标对象</param>
		/// <returns>JSON字符串</returns>
		private string JsonSerialize<T> (T entity) {
			string json;
			// Uses the runtime type rather than T, because GetDic passes values typed as object.
			Type type = entity.GetType ();
			DataContractJsonSerializer serializer = new DataContractJsonSerializer (type);
			using (MemoryStream stream = new MemoryStream ()) {
				serializer.WriteObject (stream, entity);
				// A string value therefore comes back as a quoted JSON string, with its quotes
				// kept.
				json = Encoding.UTF8.GetString (stream.ToArray ());
			}
			return json;
		}

		/// <summary>
		/// 获取域范围条件
		/// </summary>
		/// <param name="searchScope">域范围条件（注：BaseScope=基本-显示用户节点 | OneLevelScope=按级别-显示部门节点 | SubtreeScope=包含所有层次-包括部门节点）</param>
		/// <returns>域范围</returns>
		private SearchScope GetSearchScope (SearchScopeEnum searchScope)
		{
			SearchScope result;
			switch (searchScope) {
			case SearchScopeEnum.BaseScope:
				result = SearchScope.Base;
				break;
			case SearchScopeEnum.OneLevelScope:
				result = SearchScope.OneLevel;
				break;
			case SearchScopeEnum.SubtreeScope:
				result = SearchScope.Subtree;
				break;
			default:
				// An undefined enum value falls back to Base, which searches only the bind root
				// itself.
				result = SearchScope.Base;
				break;
			}
			return result;
		}

		/// <summary>
		///获取认证方式（名称 | 邮箱）
		/// </summary>
		/// <param name="identityWay">认证方式：NameAuthentication(用户名方式)/MailAuthentication(邮箱方式)</param>
		/// <returns>LDAP查询条件格式字符串</returns>
		private string GetIdentityWay (IdentityWayEnum identityWay)
		{
			string result = string.Empty;
			switch (identityWay) {
			case IdentityWayEnum.NameAuthentication:
				result = "(&(objectClass=user)(samaccountname={0}))";
				break;
			case IdentityWayEnum.MailAuthentication:
				result = "(&(objectClass=user)(mail={0}))";
				break;
			default:
				// Any other value falls back to the account-name filter.
				result = "(&(objectClass=user)(samaccountname={0}))";
				break;
			}

			return result;
		}

		/// <summary>
		/// 转义LDAP查询条件中的特殊字符
		/// </summary>
		/// <param name="value">查询值</param>
		/// <returns>转义后的查询值</returns>
		private static string EscapeLdapFilterValue (string value)
		{
			// Replaces each LDAP filter special character with a backslash and two hex digits,
			// e.g. a*b(c) becomes a\2ab\28c\29; every other character passes through unchanged.
			StringBuilder builder = new StringBuilder ();
			foreach (char c in value) {
				switch (c) {
				case '\\':
					builder.Append ("\\5c");
					break;
				case '*':
					builder.Append ("\\2a");
					break;
				case '(':
					builder.Append ("\\28");
					break;
				case ')':
					builder.Append ("\\29");
					break;
				case '\0':
					builder.Append ("\\00");
					break;
				default:
					builder.Append (c);
					break;
				}
			}
			return builder.ToString ();
		}

		/// <summary>
		/// 获取字典集合
		/// </summary>
		/// <param name="result">域账户节点信息</param>
		private Dictionary<string,string> GetDic (SearchResult result)
		{
			Dictionary<string, string> keyValuePairs = new Dictionary<string, string> ();
			try {
				// Adds one key per property whose value is a ResultPropertyValueCollection. Null
				// values are skipped, and a property whose values are all null maps to an empty
				// string.
				if (result != null && result.Properties.PropertyNames != null && result.Properties.PropertyNames.Count > 0) {
					// Values of a multi-valued attribute are joined with this control character,
					// so x and y become x, separator, y in one string.
					char split = '\u001c';
					foreach (System.Collections.DictionaryEntry item in result.Properties) {
						ResultPropertyValueCollection property = item.Value as ResultPropertyValueCollection;
						var value = string.Empty;
						if (property != null) {
							foreach (var itemVal in property) {
								if (itemVal != null) {
									// These attributes are converted with Convert.ToDateTime and
									// appended as DateTime text in the current culture's format.
									if (item.Key.Equals ("whencreated") || item.Key.Equals ("dscorepropagationdata") || item.Key.Equals ("whenchanged")
										|| item.Key.Equals ("msexchwhenmailboxcreated")) {
										if (string.IsNullOrWhiteSpace (value)) {
											value += Convert.ToDateTime (itemVal);
										} else {
											value += split;
											value += Convert.ToDateTime (itemVal);
										}
									} else if (item.Key.Equals ("pwdlastset") || item.Key.Equals ("lastlogontimestamp") || item.Key.Equals ("badpasswordtime") ||
										item.Key.Equals ("lastlogon") || item.Key.Equals ("creationtime") || item.Key.Equals ("lockouttime")) {
										if (string.IsNullOrWhiteSpace (value)) {
											// These attributes hold 64-bit counts of
											// 100-nanosecond intervals since 1601 UTC, which
											// FromFileTime turns into local time.
											value += DateTime.FromFileTime (Convert.ToInt64 (itemVal));
										} else {
											value += split;
											value += DateTime.FromFileTime (Convert.ToInt64 (itemVal));
										}
									} else {
										if (string.IsNullOrWhiteSpace (value)) {
											// All other values become JSON text via JsonSerialize.
											value += (this.JsonSerialize (itemVal));
										} else {
											value += split;
											value += (this.JsonSerialize (itemVal));
										}
									}
								}
							}
							// If anything throws, the loop stops and the caller still receives the
							// keys added so far.
							keyValuePairs.Add (item.Key.ToString (), value);
						}
					}
				}
			} catch (Exception ex) {
				logAction (ex);
			}
			return keyValuePairs;
		}

		#endregion
	}

	/// <summary>
	/// 身份认证结构体（描述域用户账户、密码、状态等）
	/// </summary>
	public class AuthenticorStr
	{
		/// <summary>
		/// 已认证的域安全账户
		/// </summary>
		public string Operator { get; set; }
		/// <summary>
		/// 已认证的域安全账户密码
		/// </summary>
		public string Password { get; set; }
		/// <summary>
		/// 认证状态(true = 已认证 | false = 未认证)
		/// </summary>
		public bool IsAuthented { get; set; }

		/// <summary>
		/// AD域上的已认证的安全用户
		/// </summary>
		public SearchResult DomainUser { get; set; }
	}

	/// <summary>
	/// 域范围条件（注：BaseScope=基本-显示用户节点 | OneLevelScope=按级别-显示部门节点 | SubtreeScope=包含所有层次-包括部门节点）
	/// </summary>
	public enum SearchScopeEnum
	{
		BaseScope,//基本-显示用户节点
		OneLevelScope,//按级别-显示部门节点
		SubtreeScope//包含所有层次-包括部门节点
	}

	/// <summary>
	/// 认证方式（NameAuthentication == 用户名称模式 | MailAuthentication == 邮箱模式）
	/// </summary>
	public enum IdentityWayEnum
	{
		/// <summary>
		/// 用户名认证形式（keyword = "(&(objectClass=user)(samaccountname={0}))" ）
		/// </summary>
		NameAuthentication,
		/// <summary>
		/// 邮箱认证形式（keyword = "(&(objectClass=user)(mail={0}))" ）
		/// </summary>
		MailAuthentication
	}
}
