/*
 * Runs the login page and its web methods. Initialize fills the page Context with the account-set
 * list (only for login type 1), the logo, the title and AppSettings values. UserLogin opens a
 * master connection and picks the target account set: from the posted database name for type 1, or
 * from the accounts matching name and password for type 0. It builds a per-user connection string
 * from the master one by swapping in the account's database name, stores it in the session and in
 * AppUtils.UserInfo, and only for type 1 runs LoginHelper.Login and registers the decimal-place
 * providers. sysadminLogin checks a stored per-version password instead, and LoginMessage carries
 * the numeric result codes back to the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using Galbenia.Logging;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web;
using System.Management;
using Galbenia.XiWa.Script;
using Galbenia.Web.Validation.Validators;
using CarpaServer.Common;
using CarpaServer.Utils;


namespace CarpaServer
{
	/// <summary>
	/// The only instance state is the dbList field: Initialize fills it only for login type 1, and
	/// UserLogin passes it to HasDuplicatedAccountName, so on an instance that took the type 0 path
	/// it is still null there.
	/// </summary>
	[Galbenia.Web.Script.NoNeedLogin]
	public class LoginService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            // Reset to -1 before the lookup, so a failed lookup leaves -1, which is distinct from
            // the 0 of an empty list.
            AppUtils.DbListCount = -1;
			string error;
            // Only 1 lists the account sets on the page; every other value takes the else branch
            // and hides the list.
            int loginType = LoginHelper.GetLoginType(); //获取登录方式
            if(loginType==1)
            {
                try
                {
                    // The error out value is not read here; any exception is logged with its own
                    // message, while the page only gets the generic text thrown below.
                    dbList = LoginHelper.GetDataBaseList(out error);

                    Context["dbList"] = dbList;
                    AppUtils.DbListCount = dbList.Count;
                    // Preselects the first account set, or -1 when the list is empty so nothing is
                    // selected.
                    Context["selectedIndex"] = dbList.Count > 0 ? 0 : -1;

                    var user = new HashObject();
                    user["LoginType"] = 1; //登录方式
                    Context["listVisible"] = true; //帐套列表是否显示
                    Context["user"] = user;
                    Context["title"] = "管家婆服装.netII";
                }
                catch (Exception ex)
                {
                    Log.Error("无法获取账套列表，请稍候再试" + ex.Message);
                    throw new Exception("无法获取账套列表，请稍候再试");
                }
            }
            else
            {
                var user = new HashObject();
                user["LoginType"] = 0; //登录方式
                Context["listVisible"] = false; //帐套列表是否显示
                Context["user"] = user;
                // Here dbList is whatever the field already holds, which is null on a freshly
                // built instance.
                Context["dbList"] = dbList;
                Context["selectedIndex"] = 0;
                Context["title"] = "管家婆服装.netII";
            }

            // getlogoinfo returns null when there is no row or anything fails, so the page must
            // accept a null logoinfo.
            Context["logoinfo"] = getlogoinfo();
            //登录页读取的值：登录方式（列出账套为常规登录）、产品、系统版本，其余取自 Web.config 的设置
            Context["loginmode"] = loginType == 1 ? LoginModeEnum.GeneralLogin : LoginModeEnum.AssociateLogin;
            Context["productName"] = AppUtils.productName;
            Context["sysEdition"] = SystemDefine.SYSTEM_EDITION;
            NameValueCollection settings = ConfigurationManager.AppSettings;
            Context["verification"] = settings["verification"];
            Context["IEMessage"] = settings["IEMessage"];
            Context["browserversion"] = settings["browserversion"];
            IHashObject customerServiceMsg = new HashObject();
            // Each key is read as "CustomerServiceMsg." plus the key, e.g.
            // CustomerServiceMsg.contactnumber1; a key missing from Web.config yields a null
            // value.
            foreach (string key in new string[] { "contactnumber1", "contactnumber2", "contactnumber3", "websiteaddress1", "websiteaddress2", "websiteaddress3" })
                customerServiceMsg[key] = settings["CustomerServiceMsg." + key];
            Context["CustomerServiceMsg"] = customerServiceMsg;
		     
		}

        /// <summary>
        /// Returns the first logingraph row, with fixed position and size strings added as extra
        /// columns. Any exception, including a missing table, is swallowed and returns null so the
        /// login page still renders.
        /// </summary>
        private IDictionary getlogoinfo()
        {
            IHashObject logoinfo = new HashObject();
            try
            {
                using (DbHelper helper = AppUtils.CreateMasterDbHelper())
                {
                    IHashObjectList dblist = helper.Select("SELECT Graph  as logoimg,'80,80' as logoposition,'500,500' as logosize FROM master.dbo.logingraph");
                    if (dblist.Count > 0)
                    {
                        logoinfo = dblist[0];
                        return logoinfo as IDictionary;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch { return null;/*不影响登陆*/ }

        }

		/// <summary>
		/// Account-set list read by Initialize for login type 1 and reused by UserLogin's
		/// duplicate-name check.
		/// </summary>
		private Galbenia.Web.Script.IHashObjectList dbList = null;

		/// <summary>
		/// 检查服务器信息。防止更换服务器。返回校验是否通过
		/// </summary>
		/// <returns></returns>
		[NeedSyncProxy]
		[WebMethod]
		public bool CheckServerInfo()
		{
			DataTable serverInfo;
			using (DbHelper helper = AppUtils.CreateDbHelper())
			{
				// Reads the two stored fingerprint rows, ServerDiskID and ServerMac, whose
				// subvalue columns hold MD5 hashes.
				serverInfo = helper.ExecuteSQL("select * from sysdata where subname in ('ServerDiskID','ServerMac')");
			}
			// Both rows are needed; a null result or a missing row fails the check outright.
			if (serverInfo == null || serverInfo.Rows.Count < 2)//服务器信息无法获取
				return false;

		    string diskid = "";

		    // Passes at once only when both rows carry the hash of diskid plus the "-00" suffix;
		    // otherwise the hardware is read and each row is checked on its own.
		    if (serverInfo.Select("subvalue='" + AppSecurity.GetMD5(diskid + "-00") + "'").Length == 2)
                return true;
			else//首先校验硬盘位序，第0位的型号排序
			{
				string macaddress = "";

				// Joins the disk models in WMI enumeration order, so a reordered or added disk
				// changes the hash; e.g. models A and B give "A,B", and MD5 of "A,B-00" must match
				// ServerDiskID.
				var mc = new ManagementClass("Win32_DiskDrive");
				ManagementObjectCollection moc = mc.GetInstances();
				foreach (ManagementObject mo in moc)
				{
				    string str = (string)mo.Properties["Model"].Value;
				    macaddress = macaddress + str.ToString() + ",";

				}
				// The row filter pins the comparison to the ServerDiskID row, so a match on the
				// ServerMac row does not count.
				if (serverInfo.Select("subname='ServerDiskID' and subvalue='" + AppSecurity.GetMD5(macaddress.TrimEnd(',') + "-00") + "'").Length < 1)
					return false;

                //校验mac顺序
                string Mac = "";
                var mcc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection mcMoc = mcc.GetInstances();
                foreach (ManagementObject mo in mcMoc)
                {
                    // Only IP-enabled adapters contribute, in enumeration order, comma-joined the
                    // same way as the disk models before hashing with "-00".
                    if ((bool)mo["IPEnabled"])
                        Mac = Mac + mo["MacAddress"].ToString() + ","; //Mac地址

                    // Each WMI object is disposed as soon as its MAC address has been read.
                    mo.Dispose();
                }
                if (serverInfo.Select("subname='ServerMac' and subvalue='" + AppSecurity.GetMD5(Mac.TrimEnd(',') + "-00") + "'").Length < 1)
                    return false;
                return true;
			}
		}

        /// <summary>
        /// 账套是否有效（UserLogin 对所选账套的检查）
        /// </summary>
        [WebMethod]
        public bool CheckDataBase(string AccountName)
        {
            // GetDatabaseName returns an empty string for an unknown account, so any non-empty
            // name means the account set is valid.
            return LoginHelper.GetDatabaseName(AppUtils.LoadMasterConnectionString(), AccountName) != string.Empty;
        }

        /// <summary>
        /// 用户名和密码能登录的账套（UserLogin 密钥方式登录时匹配的账套）
        /// </summary>
        [WebMethod]
        public IHashObjectList GetDataBaseList(User user)
        {
            // The same master-database lookup that UserLogin runs for login type 0, exposed so the
            // page can list the matches.
            return LoginHelper.GetRightDatabaseName(AppUtils.LoadMasterConnectionString(), user.name, user.password);
        }

        /// <summary>
        /// 系统管理员（运维）登录：密码为系统管理员密码（RWXsysadmin，ModflyOperatorPasswordService 修改），通过后主页以托盘方式打开
        /// </summary>
        [WebMethod]
        public LoginMessage sysadminLogin(User user)
        {
            object password;
            using (DbHelper helper = AppUtils.CreateMasterDbHelper())
            {
                try
                {
                    // Reading Connection.Database is the first use of the connection, so a
                    // connection failure surfaces here as code -1.
                    AppUtils.DefaultDatabase = helper.Connection.Database;
                }
                catch
                {
                    return new LoginMessage() { code = -1, message = "连接数据库失败，请稍候再试" };
                }
                // The password row is chosen by the current tray version, passed as a parameter
                // rather than spliced into the SQL.
                helper.AddParameter("@version", Tray.TrayAppUtils.CruVersion);
                password = helper.ExecuteScalerSQL("select Password from master..RWXsysadmin WHERE Version=@version");
            }
            // A null posted password is compared as an empty string, and the comparison is exact
            // and case-sensitive; a mismatch returns code -10.
            if (ModflyOperatorPasswordService.Decrypt(Convert.ToString(password)) != (user.password ?? ""))
                return new LoginMessage() { code = -10, message = "对不起，密码错误，请重新输入密码！\n\n密码的字母必须使用正确的大小写。\n\n请确定是否因疏忽而按下了Caps Lock！" };
            // On success the user ID, the loginF5mark session flag and the manager flag are set
            // before code 0 is returned.
            AppUtils.UserInfo.UserID = user.name;
            HttpContext.Current.Session["loginF5mark"] = true;
            Tray.TrayAppUtils.IsManager = true;
            return LoginMessage.Success;
        }

        /// <summary>
        /// 登录页的注册主题：实现 CarpaClient.Plug.IPlugTheme 的插件程序集，没有时为空
        /// </summary>
        [WebMethod]
        public byte[] GetTheme()
        {
            // The "as byte[]" cast yields null whenever the scalar is not a byte array, e.g. a
            // DBNull Theme value.
            using (DbHelper helper = AppUtils.CreateMasterDbHelper())
            {
                // LoginTheme (sql/tables.sql): no file names a table for the login page's theme
                return helper.ExecuteScalerSQL("SELECT TOP 1 Theme FROM master.dbo.LoginTheme") as byte[];
            }
        }

		/// <summary>
		/// Result codes: -1 means no connection or no matching account, -114 means several matches
		/// (listed in dblist), -2 an invalid account set, -3 duplicate names, -4 a
		/// NullReferenceException, -5 a failure with an empty message; other types end with -99 and
		/// the database name in dblist.
		/// </summary>
		[WebMethod]
		public LoginMessage UserLogin(User user)
		{
			int loginType = user.LoginType;//判断登录方式
            // helper1 stays open through the account checks; early returns dispose it by hand, and
            // the finally further down disposes it after the second try.
            DbHelper helper1 = null;
            bool matched = false;
            string connectionString = string.Empty;
            try
            {
                helper1 = AppUtils.CreateMasterDbHelper();
                connectionString = helper1.Connection.ConnectionString;
                AppUtils.DefaultDatabase = helper1.Connection.Database; //当前连接的数据库
            }
            catch
            {
                if (helper1 != null) helper1.Dispose();
                return new LoginMessage() { code = -1, message = "连接数据库失败，请稍候再试" };
            }

		    // Type 0 finds the account set from name and password alone; exactly one match
		    // continues, none or several return early.
		    if (loginType == 0)//密钥方式登录
		    {
                IHashObjectList rightAccounts = LoginHelper.GetRightDatabaseName(connectionString, user.name, user.password); //取得匹配的账套
                // Records how many account sets matched, overwriting the count Initialize stored.
                AppUtils.DbListCount = rightAccounts.Count;
                if (rightAccounts.Count == 1)
                {
                    AppUtils.DefaultDatabase = rightAccounts[0].GetValue<string>("name");
                    user.database = AppUtils.DefaultDatabase;
                    matched = true;
                }
                else if (rightAccounts.Count == 0)
                {
                    if (helper1 != null) helper1.Dispose();
                    return new LoginMessage() { code = -1, message = "用户名，或密码错误！" };
                }
                else//帐套数量大于1
                {
                    var dataBase = new LoginMessage();
                    dataBase.code = -114;
                    String dbText = string.Empty;
                    // Entries are joined by "#*@@*#" and each entry's database, name and order by
                    // "*@#$%*". Only the first database is lowercased (defaulting to ""), so two
                    // matches give "db1*@#$%*A*@#$%*1#*@@*#DB2*@#$%*B*@#$%*2".
                    for (int i = 0; i < rightAccounts.Count; i++)
                    {
                        if (dbText != "")
                            dbText = dbText + "#*@@*#" +
                                     rightAccounts[i].GetValue<string>("database") + "*@#$%*" +
                                     rightAccounts[i].GetValue<string>("name") + "*@#$%*" +
                                     rightAccounts[i].GetValue<string>("order");
                        else
                            dbText = rightAccounts[i].GetValue<string>("database", "").ToLower() + "*@#$%*" +
                                     rightAccounts[i].GetValue<string>("name") + "*@#$%*" +
                                     rightAccounts[i].GetValue<string>("order");
                    }
                    dataBase.dblist = dbText;
                    dataBase.message = "选择账套";

                    if (helper1 != null) helper1.Dispose();
                    return dataBase;
                }
		    }

            try
            {
                // For type 0, user.database is now the matched name, so both login types resolve
                // through this one lookup.
                string rightaccount = LoginHelper.GetDatabaseName(connectionString, user.database); //取得匹配的账套
                if (rightaccount == string.Empty) //不是有效的账套
                {
                    return new LoginMessage()
                    {
                        code = -2,
                        message = "您所指定的账套：" + user.database + " 不是有效的账套，请确认后重试！"
                    };
                }

                //检查账套表数据的规范性
                if (LoginHelper.HasDuplicatedAccountName(user.database, dbList))
                {
                    // Reached when the chosen account repeats a name or number in dbList; login is
                    // refused with -3 before any session state is written.
                    return new LoginMessage()
                    {
                        code = -3,
                        message = "您所指定的账套，在账套列表中有名称或编号重复的情况，不允许登陆，请确认后重试！"
                    };
                }

                // matched is true only after a single type 0 match, so any other type reaching
                // this point, e.g. 2, skips the session setup.
                if (user.LoginType == 1 || matched)
                {
                    user.database = rightaccount;
                    // Replaces every occurrence of the master database name in the master
                    // connection string, e.g. "Initial Catalog=master" becomes "Initial
                    // Catalog=acc01".
                    AppUtils.UserInfo.ConnectionString = connectionString.Replace(helper1.Connection.Database, rightaccount);
                    AppUtils.UserInfo.Database = rightaccount;

                    HttpContext.Current.Session["cur_userName"] = user.name; //session保存当前登录的用户
                    HttpContext.Current.Session["connectionString"] = connectionString.Replace(helper1.Connection.Database, rightaccount);
                }
            }
            catch (NullReferenceException)
            {
                // Any NullReferenceException in the account checks is reported as a missing or
                // deleted database.
                return new LoginMessage() { code = -4, message = "指定连接的数据库未找到或已被删除" };
            }
            catch (Exception e)
            {
                Log.Error("登陆失败，请重新登陆!==============");
                Log.Error(e.Message);
                // Only an exception with an empty message becomes code -5; any other exception is
                // rethrown to the caller after logging.
                if (String.IsNullOrEmpty(e.Message))
                    return new LoginMessage() { code = -5, message = "登陆失败，请重新登陆!" };
                else
                    throw;
            }
            finally
            {
                // helper1 cannot be null here, because a failed creation already returned in the
                // first catch.
                helper1.Dispose();
            }

            if (user.LoginType == 1) //验证方式
            {
                // Opens the account-set database through the connection string just stored in the
                // session.
                var helper = new DbHelper(HttpContext.Current.Session["connectionString"] as string, true);
                try
                {
                    var loginHelper = new LoginHelper(helper);
                    // Login's result is returned only after the finally block runs, and an
                    // exception thrown there replaces it.
                    return loginHelper.Login(user);
                }
                catch (Exception e)
                {
                    Log.Error("登陆失败，请重新登陆!==============");
                    Log.Error(e.Message);
                    return new LoginMessage() { code = -5, message = "登陆失败，请重新登陆！" };
                }
                finally
                {
                    // The finally runs whether Login succeeded or failed. When data moving blocks
                    // this user, the InvalidOperationException replaces the returned message, and
                    // the providers are then not registered.
                    if (helper != null) helper.Dispose();

                    //检查是否允许登陆
                    bool canLogin = AppUtils.DataMovingInfo.CanLogin(AppUtils.UserInfo.Database, AppUtils.UserInfo.UserID);
                    if (!canLogin)
                        throw new InvalidOperationException(string.Format("数据库【{0}】正在进行数据搬移，请稍后再尝试登陆", AppUtils.DataMovingInfo.DB)); 

                    // Registered on every type 1 attempt that passes the data-moving check,
                    // including attempts that Login rejected.
                    XWNumberConfig.RegisterProfileStoreProvider(new ProfileNumberTypeProvider());//小数位配置
                    XWNumberConfig.RegisterStoreProvider(new NumberTypeConfigStoreProvider());  //改变存储方式
                }
            }
		    // Type 0 with a single match ends here with the resolved database in dblist; session
		    // and UserInfo are already set.
		    return new LoginMessage() { code = -99, message = "关联帐套处理结束，进入到非关联登陆",dblist = AppUtils.DefaultDatabase };
		}
	}

	/// <summary>
	/// Code 0 means success and negative codes are the failures set by UserLogin and sysadminLogin;
	/// dblist holds the account-set choices or the resolved database name.
	/// </summary>
	public class LoginMessage
	{
		public int code;
		public string message;
        public string dblist;

		public static LoginMessage Success
		{
			get
			{
				// A new instance on every read, so changing one returned message never alters
				// another.
				return new LoginMessage
				       	{
				       		code = 0,
				       		message = string.Empty,
                            dblist = string.Empty
				       	};
			}
		}
	}

    public class ProfileNumberTypeProvider : IProfileNumberTypeProvider
    {

        /// <summary>
        /// Builds one set of number types for the current session's profile key. Digits come from
        /// AppUtils.ConfigNum, except unitrate, which is fixed at 6.
        /// </summary>
        public IDictionary<string, XWNumberTypes> GetProfileNumberTypeInfo()
        {
            IDictionary<string, XWNumberTypes> result = new Dictionary<string, XWNumberTypes>();

            XWNumberTypes numberTypes = new XWNumberTypes();
            ResgisterNumberTypes(numberTypes, "qty", "数量", AppUtils.ConfigNum.Pub_Qty,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "total", "金额", AppUtils.ConfigNum.Pub_Total,
                                  NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "price", "单价", AppUtils.ConfigNum.Pub_Price,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "discount", "折扣",AppUtils.ConfigNum.Pub_Discount,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "tax", "税率", AppUtils.ConfigNum.Pub_Tax,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "rate", "抽成率",AppUtils.ConfigNum.Pub_Rate,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            ResgisterNumberTypes(numberTypes, "unitrate", "换算率", 6,
                                 NumberRoundMode.Normal, XWNumberFormat.Normal);
            
            // Throws NullReferenceException when the session has no profile key; the result always
            // holds exactly one entry.
            var userName = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName].ToString();
            result.Add(userName, numberTypes);

            return result;
        }

        /// <summary>
        /// 保存小数配置信息
        /// </summary>
        /// <param name="TypeName"></param>
        /// <param name="DisplayName"></param>
        /// <param name="DecimalPrecision"></param>
        /// <param name="IsMoney"></param>
        private void ResgisterNumberTypes(XWNumberTypes numberTypes, string TypeName, string DisplayName, int DecimalPrecision, NumberRoundMode RoundMode, XWNumberFormat NumberFormat = XWNumberFormat.Normal, bool IsMoney = false)
        {
            // The format is always Normal and IsMoney always false, whatever is passed.
            // DecimalPrecision is 12 plus the digits, so a price with 4 digits gets precision 16
            // and shows 4 digits.
            XWNumberTypeInfo nt = new XWNumberTypeInfo();
            nt.NumberTypeName = TypeName;
            nt.DisplayName = DisplayName;
            nt.NumberFormat = XWNumberFormat.Normal;
            nt.DecimalPrecision = 12 + DecimalPrecision;
            nt.Digits = DecimalPrecision;
            nt.IsMoney = false;
            nt.RoundMode = RoundMode;

            numberTypes.Add(nt.NumberTypeName, nt);
        }
    }

    public class NumberTypeConfigStoreProvider : IXWNumberTypeConfigStoreProvider
    {
        /// <summary>
        /// Reads a type's stored digits and format from the numberconfig table of the current
        /// account set.
        /// </summary>
        public XWNumberTypeStoreInfo LoadInfo(string typeName)
        {
            using (DbHelper dbDb = AppUtils.CreateDbHelper())
            {
                // UNION ALL appends a fixed unitrate row (digits 6, format 0), so the query
                // returns at least one row even for a type with no stored setting; single quotes
                // in the name are doubled.
                var data1 = dbDb.SelectFirstRow(string.Format(@"select typename,digits,numberformat from numberconfig where typename ='{0}'
                                                                          UNION ALL
                                                                          SELECT 'unitrate' AS typename,6 AS digits,0 AS numberformat", (typeName ?? "").Replace("'", "''")));
                if (data1 == null)
                {
                    return null;
                }
                // Uses the same 12-plus-digits rule as ResgisterNumberTypes, e.g. 2 stored digits
                // give precision 14.
                return new XWNumberTypeStoreInfo() { Digits = data1.GetValue<int>("digits", 0), NumberFormat = (XWNumberFormat)data1.GetValue<int>("numberformat", 0), DecimalPrecision = 12 + data1.GetValue<int>("digits", 0) };
            }
        }

        public void SaveInfo(string typeName, XWNumberTypeStoreInfo info)
        {
            using (DbHelper dbDb = AppUtils.CreateDbHelper())
            {
                // Deletes and then inserts in one batch, so a type keeps at most one row. The
                // positional insert assumes the column order typename, digits, numberformat.
                dbDb.ExecuteNonQuerySQL(String.Format(@"delete from numberconfig where typename = '{0}';
                                                                                 insert into numberconfig values('{0}',{1},{2}) ", (typeName ?? "").Replace("'", "''"), info.Digits.ToString(),
                                                                                                                            (int)info.NumberFormat));
            }
        }
    }

	/// <summary>
	/// Login form posted by the page; the NotEmpty attributes mark the fields that must be filled,
	/// and LoginType chooses the branch in UserLogin.
	/// </summary>
	public class User
	{
		[Galbenia.Web.Validation.Validators.NotEmpty]
		public string name;

		public string password;

		/// <summary>
		/// 验证码
		/// </summary>
		[Galbenia.Web.Validation.Validators.NotEmpty]
		public string verificationCode;

		/// <summary>
		/// 账套
		/// </summary>
		[Galbenia.Web.Validation.Validators.NotEmpty]
		public string database;
		/// <summary>
		/// 狗的编号
		/// </summary>
		[NotEmpty]
		public string lockNum;
		/// <summary>
		/// 用户权限
		/// </summary>
		[NotEmpty]
		public string userRank;
		/// <summary>
		/// 硬盘编号
		/// </summary>
		[NotEmpty]
		public string HardDiskNo;
		/// <summary>
		/// 网卡编号
		/// </summary>
		[NotEmpty]
		public string MacAddress;
        /// <summary>
        /// 登录类型 0-手动登录 1-账套关联方式登录 2-手机客户端登陆 (关联方式不需要登录授权)
        /// </summary>
        [NotEmpty]
        public int LoginType;
	}

    /// <summary>
    /// Holds an account set's name, code and database name.
    /// </summary>
    public class AccountInfo
    {
        public string accountName;
        public string accountCode;
        public string databaseName;
    }
}
