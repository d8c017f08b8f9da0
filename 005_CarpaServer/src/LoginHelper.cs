/*
 * Runs server-side login and finds the account-set databases on a SQL Server instance. The static
 * helpers point a connection string's Initial Catalog at master and list the user databases. They
 * keep only those that have an FZBSXIWAZTInfo table and an IssueVersion matching this build, and
 * return display name, order and database sorted by order. Login, on an instance built around a
 * caller-supplied DbHelper, runs a fixed chain of checks: data structure, operator, password,
 * license dog, login count, IP, security key, machine binding and time window. It returns a
 * LoginMessage at the first failure; otherwise it records the online user and loads number-format
 * settings into AppUtils. The fields upGradeValid and leaveDays are filled by the dog step and
 * read again at the end of the same Login call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using Galbenia.Web.Script;
using System.Threading;
using System.Configuration;
using System.IO;
using System.Web;
using Microsoft.Win32;
using CarpaServer.Dog;
using CarpaServer.Common;
using Galbenia.Logging;
using QuanoLia;

namespace CarpaServer
{
    public class LoginHelper
    {
        #region  Constructors

        /// <summary>
        /// Only stores the helper. Login and its private helpers run every query on it, including
        /// transactions and parameters. The caller owns its lifetime; LoginForTest disposes it with
        /// a using block.
        /// </summary>
        public LoginHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        #endregion 

        #region Fields

        DbHelper dbHelper;
        /// <summary>
        /// Stays -1 unless the ReadWriteDog branch of Login runs. At the end of Login only 0 yields
        /// the -999 message, and 1 or 2 triggers the customer-data upload.
        /// </summary>
        int upGradeValid = -1;
        int leaveDays = 0;
        #endregion Fields


        /// <summary>
        /// 系统自动登录管理员
        /// </summary>
        public static void LoginForTest()
        {
            // With no defaultUserName configured the method returns without logging anyone in.
            string userName = ConfigurationManager.AppSettings["defaultUserName"];
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }
            User user = new User();
            user.name = userName;
            // Login hashes this empty password twice and compares it with the stored value, so the
            // automatic login only passes the password step when the stored hash matches that of
            // an empty string.
            user.password = string.Empty;
            using (var dbHelper = AppUtils.CreateMasterDbHelper())
            {
                string database = ConfigurationManager.AppSettings["defaultDatabase"];
                // Without a defaultDatabase setting, the database of the master connection itself
                // is used.
                if (string.IsNullOrEmpty(database))
                    database = dbHelper.Connection.Database;
                user.database = database;
                AppUtils.DefaultDatabase = user.database;
                LoginHelper agent = new LoginHelper(dbHelper);
                // The LoginMessage is not inspected, so the lines below set UserInfo,
                // LoginUserInfo and the session whether or not the login succeeded.
                agent.Login(user);
                AppUtils.UserInfo.ConnectionString = AppUtils.connectConfigNum.MasterConnectionString;
                LoginUserInfo.GetInstance().Database = database;
                // Replace swaps every occurrence of the helper's current database name in the
                // master connection string for the chosen database. The session string therefore
                // targets that database.
                HttpContext.Current.Session["connectionString"] = AppUtils.connectConfigNum.MasterConnectionString.Replace(dbHelper.Connection.Database, database);
            }
        }

        /// <summary>
        /// 获取账套数据库列表
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetDataBaseList(out string masterConnStr)
        {
            // The out parameter receives the string with its catalog rewritten to master, as built
            // by the overload below.
            string connStr = AppUtils.LoadMasterConnectionString();
            return GetDataBaseList(connStr, out masterConnStr);
        }
        /// <summary>
        /// 获取账套列表 (name, order, database of each account set), as GetDataBaseList finds them
        /// </summary>
        public static IHashObjectList GetAccountList()
        {
            string masterConnStr;
            // The master connection string is discarded; only the filtered, sorted list is
            // returned.
            return GetDataBaseList(out masterConnStr);
        }
        /// <summary>
        /// 获取登录类型
        /// </summary>
        /// <returns></returns>
        public static int GetLoginType()
        {
            string connStr = AppUtils.LoadMasterConnectionString();
            string strMarKey = "Initial Catalog=";
            // Takes the text between the first "Initial Catalog=" and the next ';'. For example
            // "Data Source=s;Initial Catalog=abc;User ID=u" gives "abc", and the Replace below
            // turns it into "Initial Catalog=master". The string must carry that key with a ';'
            // after its value, or the Substring call fails.
            int begin = connStr.IndexOf(strMarKey) + strMarKey.Length;
            int end = connStr.IndexOf(";", begin);
            string caltalog = connStr.Substring(begin, end - begin);
            connStr = connStr.Replace("Initial Catalog=" + caltalog, "Initial Catalog=master");
            int result = 1;//默认为单机版

            using (DbHelper db = new DbHelper(connStr,true))
            {
                // Checks whether a user table FznetZT exists in master. If none exists the method
                // reports type 1 without querying further.
                result = db.ExecuteIntSQL("select 1 from master.dbo.sysobjects where  xtype='U' and name ='FznetZT'");
                if (result == 0) return 1;
                // Otherwise the result is whatever ExecuteIntSQL yields for a row of FznetZT whose
                // value is 1.
                result = db.ExecuteIntSQL("select value from  master.[dbo].[FznetZT] where value=1"); 
            }

          return result;

        }


        /// <summary>
        /// 获取账套数据库列表
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetDataBaseList(string connStr,out string masterConnStr)
        {
            IHashObjectList resultList = new HashObjectList();

            string strMarKey = "Initial Catalog=";
            int begin = connStr.IndexOf(strMarKey) + strMarKey.Length;
            int end = connStr.IndexOf(";", begin);
            string caltalog = connStr.Substring(begin, end - begin);
            connStr = connStr.Replace("Initial Catalog=" + caltalog, "Initial Catalog=master");
            // The caller gets the master-catalog string, the one actually used for every query
            // below.
            masterConnStr = connStr;
            using (DbHelper db = new DbHelper(connStr, true))
            {
                //取所有数据列表
                IHashObjectList dataBaseList = db.Select("SELECT name FROM master.dbo.sysdatabases where  name not in ('master','tempdb','model','msdb','pubs','Northwind')");
                foreach (IHashObject item in dataBaseList)
                {
                    string databaseName = item["name"] as string;
                    IHashObject cns = null;
                    // A probe that throws, for example on a database the login cannot open, skips
                    // that database instead of failing the whole list.
                    try
                    {
                        cns = db.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}].dbo.sysobjects WHERE name = 'FZBSXIWAZTInfo'", databaseName));
                    }
                    catch
                    {
                        continue;
                    }
                    if (cns == null)
                    {
                        continue; //不存在账套对应表
                    }
                    //验证版本对应账套数据库
                    cns = db.SelectFirstRow(string.Format("select subvalue from [{0}].dbo.sysdata where subname = 'IssueVersion'", databaseName));
                    if (cns == null)
                        continue;
                    string issueversion = cns["subvalue"] as string;

                    // Removes every "TOP" from the stored version, then keeps all but its last 11
                    // characters. That prefix must equal FULL_VERSION followed by " 6.66", or the
                    // database belongs to another build and is left out.
                    issueversion = issueversion.Replace("TOP", "");

                    if (AppUtils.Left(issueversion, issueversion.Length - 11) != SystemDefine.FULL_VERSION + " 6.66")
                        continue;  //版本不对应
                    //查询账套显示名称和显示排序
                    cns = db.SelectFirstRow(string.Format("SELECT TOP 1 * FROM [{0}]..FZBSXIWAZTInfo", databaseName));
                    IHashObject newitem = new HashObject();
                    if (cns != null)
                    {
                        if (cns["deleted"].ToString() == "0" && cns["display"].ToString() == "1")
                        {
                            // An empty ztname falls back to the database name. The order comes
                            // from disporder as text and is converted to a number only while
                            // sorting.
                            newitem["name"] = cns["ztname"].ToString() == "" ? databaseName : cns["ztname"].ToString();
                            newitem["order"] = cns["disporder"].ToString();
                        }
                        else continue;
                    }
                    else
                    {
                        // An FZBSXIWAZTInfo table with no rows still lists the database, under its
                        // own name, with order 0.
                        newitem["name"] = databaseName;
                        newitem["order"] = 0;
                    }
                    newitem["database"] = databaseName;
                    resultList.Add(newitem);

                }
            }
            int count = resultList.Count;
            // Empty and one-item lists need no sorting and are returned as they are.
            if (count <= 1) return resultList;

            //排序
            for (int i = 1; i < count; i++)
            {
                for (int j = count - 1; j >= i; j--)
                {
                    if (Convert.ToInt32(resultList[j - 1]["order"]) > Convert.ToInt32(resultList[j]["order"]))
                    {
                        IHashObject temp = resultList[j];
                        resultList[j] = resultList[j - 1];
                        resultList[j - 1] = temp;
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Case-insensitive count of list entries whose name equals the given name. It returns true
        /// only when two or more match, so a single match is not a duplicate. A null list returns
        /// false, but name must be non-null because it is lowered first.
        /// </summary>
        public static bool HasDuplicatedAccountName(string name, IHashObjectList databaseList)
        {

            name = name.ToLower();

            if (databaseList == null) return false;

            int flag = 0;
            List<AccountInfo> accountList = new List<AccountInfo>();

            flag = 0;
            for (int i = 0; i < databaseList.Count; i++)
            {
                if (databaseList[i]["name"].ToString().ToLower() == name)
                    flag++;
            }

            return flag > 1;
        }

        /// <summary>
        /// Resolves what a user typed as an account (code, display name or database name) to a
        /// database, using the same master rewrite and the same version filter as GetDataBaseList.
        /// Returns an empty string when nothing matches.
        /// </summary>
        public static string GetDatabaseName(string connStr, string account)
        {
            string strMarKey = "Initial Catalog=";
            int begin = connStr.IndexOf(strMarKey) + strMarKey.Length;
            int end = connStr.IndexOf(";", begin);
            string caltalog = connStr.Substring(begin, end - begin);
            connStr = connStr.Replace("Initial Catalog=" + caltalog, "Initial Catalog=master");
            using (DbHelper db = new DbHelper(connStr, true))
            {
                //取所有数据列表
                account = account.ToLower();
                IHashObjectList dataBaseList = db.Select("SELECT name FROM master.dbo.sysdatabases where   name not in ('master','tempdb','model','msdb','pubs','Northwind')");
                List<string> databaseList = new List<string>();
                List<AccountInfo> accountList = new List<AccountInfo>();
                for (int i = 0; i < dataBaseList.Count; i++)
                {
                    // Database names are lowered here, so the name this method returns is always
                    // lower-case.
                    string databaseName = dataBaseList[i]["name"].ToString().ToLower();
                    databaseList.Add(databaseName);
                    IHashObject cns;
                    try
                    {
                        cns = db.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}]..sysobjects WHERE name = 'FZBSXIWAZTInfo'", databaseName));
                        if (cns == null) continue;//不存在账套对应表
                    }
                    catch
                    {
                        continue;//不存在账套对应表
                    }

                    //验证版本对应账套数据库
                    string issueversion = string.Empty;
                    try
                    {
                        // A missing IssueVersion row makes the indexer throw; the catch below
                        // treats that like a version mismatch and skips the database.
                        cns = db.SelectFirstRow(string.Format("SELECT SubValue From [{0}]..SysData WHERE SubName = 'IssueVersion'", databaseName));
                        issueversion = cns["subvalue"].ToString();
                        issueversion = issueversion.Replace("TOP", "");
                        if (AppUtils.Left(issueversion, issueversion.Length - 11) != SystemDefine.FULL_VERSION + " 6.66")
                        {
                            continue;  //版本不对应
                        }
                    }
                    catch
                    {
                        continue;  //版本不对应
                    }
                    ////查询账套显示名称
                    try
                    {
                        cns = db.SelectFirstRow(string.Format("SELECT * FROM [{0}]..FZBSXIWAZTInfo", databaseName));
                        account = account.ToLower();
                        AccountInfo accountInfo = new AccountInfo();
                        if (cns == null)
                        {
                            accountInfo.accountCode = string.Empty;
                            accountInfo.accountName = string.Empty;
                            accountInfo.databaseName = databaseName;
                        }
                        else
                        {
                            // Only rows marked deleted are excluded here; unlike GetDataBaseList,
                            // the display flag is not checked.
                            if (cns["deleted"].ToString() == "1") continue;
                            accountInfo.accountName = cns["ztname"].ToString().ToLower();
                            accountInfo.accountCode = cns["ztcode"].ToString().ToLower();
                            accountInfo.databaseName = databaseName;
                        }
                        accountList.Add(accountInfo);
                    }
                    catch { continue; }

                
                }

                // Matches run in sysdatabases order and the first hit wins. A code or display name
                // matches directly. The bare database name matches only for an account whose
                // FZBSXIWAZTInfo has no row, so that code and name are both empty.
                for (int i = 0; i < accountList.Count; i++)
                {
                    if (account == accountList[i].accountCode || account == accountList[i].accountName)
                        return accountList[i].databaseName;
                    else if (account == accountList[i].databaseName && accountList[i].accountName.Length == 0 && accountList[i].accountCode.Length == 0)
                        return accountList[i].databaseName;
                }

                return string.Empty;

            }
        }


       



        public static IHashObjectList GetRightDatabaseName(string connStr, string usercode, string password,string version)
        {
          

            string strMarKey = "Initial Catalog=";
            int begin = connStr.IndexOf(strMarKey) + strMarKey.Length;
            int end = connStr.IndexOf(";", begin);
            string caltalog = connStr.Substring(begin, end - begin);
            connStr = connStr.Replace("Initial Catalog=" + caltalog, "Initial Catalog=master");
         

            // The password is hashed twice with MD5, the same form Login compares against. The
            // stored procedure GetRightDataBase in master then does the filtering by user code,
            // hash and version, and its result is returned unchanged.
            string pwd = AppSecurity.GetMD5(AppSecurity.GetMD5(password.ToString()));
            //调用存储过程取账套列表
            using (DbHelper db = new DbHelper(connStr, true))
            {
                IHashObjectList dataBaseList = db.ProcedureSelect("GetRightDataBase", new Object[] { usercode, pwd, version });
                return dataBaseList;
            }
        }

        /// <summary>
        /// 获取账套数据库列表
        /// </summary>
        /// <returns></returns>
        /// usercode 用户名
        /// password  用户密码
        public static IHashObjectList GetRightDatabaseName(string connStr, string usercode, string password)
        {
            IHashObjectList resultList = new HashObjectList();

            string strMarKey = "Initial Catalog=";
            int begin = connStr.IndexOf(strMarKey) + strMarKey.Length;
            int end = connStr.IndexOf(";", begin);
            string caltalog = connStr.Substring(begin, end - begin);
            connStr = connStr.Replace("Initial Catalog=" + caltalog, "Initial Catalog=master");
           

            // The hashed form is compared with encrypted Loginuser rows and the plain password
            // with unencrypted rows, so both storage states are accepted.
            string pwd = AppSecurity.GetMD5(AppSecurity.GetMD5(password.ToString()));



            using (DbHelper db = new DbHelper(connStr, true))
            {
                //取所有数据列表
                IHashObjectList dataBaseList = db.Select("SELECT name FROM master.dbo.sysdatabases where  name not in ('master','tempdb','model','msdb','pubs','Northwind')");
                foreach (IHashObject item in dataBaseList)
                {
                    string databaseName = item["name"] as string;
                    IHashObject cns = null;
                    try
                    {
                        cns = db.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}].dbo.sysobjects WHERE name = 'FZBSXIWAZTInfo'", databaseName));
                    }
                    catch
                    {
                        continue;
                    }
                    if (cns == null)
                    {
                        continue; //不存在账套对应表
                    }
                    //验证版本对应账套数据库
                    cns = db.SelectFirstRow(string.Format("select subvalue from [{0}].dbo.sysdata where subname = 'IssueVersion'", databaseName));
                    if (cns == null)
                        continue;
                    string issueversion = cns["subvalue"] as string;

                    issueversion = issueversion.Replace("TOP", "");

                    if (AppUtils.Left(issueversion, issueversion.Length - 11) != SystemDefine.FULL_VERSION + " 6.66")
                        continue;  //版本不对应
                    //查询账套显示名称和显示排序
                    cns = db.SelectFirstRow(string.Format("SELECT TOP 1 * FROM [{0}]..FZBSXIWAZTInfo", databaseName));
                    IHashObject newitem = new HashObject();
                    if (cns != null)
                    {
                        if (cns["deleted"].ToString() == "0" && cns["display"].ToString() == "1")
                        {
                            newitem["name"] = cns["ztname"].ToString() == "" ? databaseName : cns["ztname"].ToString();
                            newitem["order"] = cns["disporder"].ToString();
                        }
                        else continue;
                    }
                    else
                    {
                        newitem["name"] = databaseName;
                        newitem["order"] = 0;
                    }
                    newitem["database"] = databaseName;

                    //验证密码对应账套数据库
                    db.AddParameter("@pwd", pwd);
                    db.AddParameter("@password", password);
                    db.AddParameter("@usercode", usercode);
                    cns = db.SelectFirstRow(string.Format("SELECT TOP 1 * FROM [{0}]..Loginuser l,[{1}]..employee e where l.etypeid=e.typeid and ((l.isencrypt=1 and  l.password=@pwd) or  (l.isencrypt=0 and l.password=@password)) and (e.usercode =@usercode or e.fullname=@usercode)", databaseName, databaseName));
                    if (cns != null)
                    {
                        resultList.Add(newitem);
                    }

                     
                    
                }
            }
            int count = resultList.Count;
            if (count <= 1) return resultList;

            //排序
            for (int i = 1; i < count; i++)
            {
                for (int j = count - 1; j >= i; j--)
                {
                    if (Convert.ToInt32(resultList[j - 1]["order"]) > Convert.ToInt32(resultList[j]["order"]))
                    {
                        IHashObject temp = resultList[j];
                        resultList[j] = resultList[j - 1];
                        resultList[j - 1] = temp;
                    }
                }
            }

            return resultList;
        }


            #region 用户登录
        /// <summary>
        /// 系统登录
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public LoginMessage Login(User user)
        {
            // Reset before any check; the value read from sysdata further down replaces it once
            // the operator is found.
            AppUtils.PosTime = 30;

            #region 检查是否有数据库结构
            int result;

            // GetDataStruct must report exactly 4 rows. An exception from it is swallowed, so a
            // failing query lets the login go on.
            try
            {
                result = GetDataStruct(dbHelper);
                if (result != 4)
                {
                    return new LoginMessage()
                    {
                        code = -9,
                        message = "对不起，数据结构不完整！"
                    };
                }
            }
            catch
            {
            }

            #endregion

            #region 检查操作员是否存在
            dbHelper.AddParameter("@userName", user.name);
            // Operator lookup by full name or user code. Deleted or stopped employees are
            // excluded, and the inner join with branch also drops an employee whose branch row is
            // absent.
            IHashObject cns = dbHelper.SelectFirstRow("select e.typeid, e.UserCode, e.fullname,e.branchid,b.fullname as branchname from employee e,branch b where e.branchid=b.branchid and e.deleted = 0 and e.[stop] = 0 and (e.Fullname = @userName or e.usercode = @userName)");
            string name;
            string userID;
            string branchId;
            string branchName;
            if (cns == null)
            {
                return new LoginMessage()
                {
                    code = -9,
                    message = string.Format("对不起，系统没有【{0}】这个操作员或当前操作员已注销或已停用！", user.name)
                };
            }
            else
            {
                userID = cns["typeid"].ToString();
                name = cns["typeid"].ToString();
                branchId = cns["branchid"].ToString();
                branchName = cns["branchname"].ToString();
            }
            #endregion

            #region 加密登录人密码
            IHashObject posTimeCns = dbHelper.SelectFirstRow("select subvalue from sysdata where  SubName='PosTime'");
            int postime = 30;
            string sPosTime = "30";
            if (posTimeCns != null)
                sPosTime = posTimeCns.GetValue<string>("subvalue", "30");
            // A PosTime value that fails to parse leaves postime at 0, since TryParse sets its out
            // value to 0 on failure. For example "abc" gives PosTime 0, not the default 30.
            int.TryParse(sPosTime, out postime);
            AppUtils.PosTime = postime;
            try
            {
                // If this user's loginuser row still holds a plain-text password, it is replaced
                // by its double MD5 and flagged encrypted inside a transaction. This runs before
                // the password check so the typed password, hashed the same way, can be compared
                // with it. An update that touches no row rolls back and fails the login.
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@etypeid", userID);
                var tmp = dbHelper.SelectFirstRow("select [password] from loginuser WHERE EtypeId=@etypeid and EXISTS( SELECT EtypeId FROM dbo.LoginUser WHERE EtypeId=@etypeid  AND isEncrypt=0 )  ");
                if (tmp != null)
                {
                    string pwd = AppSecurity.GetMD5(AppSecurity.GetMD5(tmp["password"].ToString()));
                    dbHelper.AddParameter("@pwd", pwd);
                    dbHelper.AddParameter("@etypeid", userID);
                    int r = dbHelper.ExecuteNonQuerySQL(" update loginuser set  [password]=@pwd, isEncrypt=1 where EtypeId=@etypeid ");
                    if (r <= 0)
                    {
                        dbHelper.RollbackTransaction();
                        return new LoginMessage()
                        {
                            code = -9,
                            message = string.Format("密码加密错误，请联系管理员！", user.name)
                        };
                    }
                }
                dbHelper.CommitTransaction();
            }
            catch 
            {
                // Any exception during the conversion rolls the transaction back and reports the
                // same encryption error, code -9.
                dbHelper.RollbackTransaction();
                return new LoginMessage()
                {
                    code = -9,
                    message = string.Format("密码加密错误，请联系管理员！", user.name)
                };
            }
            #endregion

            #region 检查密码是否正确
            // Gp_GetAUserLim must return a row for the user id. POS operators (ispos "1") are
            // refused with -10 before the password is compared.
            DataTable userLim = dbHelper.ExecuteProcedure("Gp_GetAUserLim", new object[] { userID });
            if (userLim == null || userLim.Rows.Count == 0)
            {
                return new LoginMessage()
                {
                    code = -9,
                    message = string.Format("对不起，系统没有 [{0}] 这个操作员！", user.name)
                };
            }
            else if (userLim.Rows[0]["ispos"] != null && userLim.Rows[0]["ispos"].ToString() == "1")
            {
                return new LoginMessage()
                {
                    code = -10,
                    message = string.Format("对不起，POS操作员不能登陆本系统！", user.name)
                };
            }
            else if (AppSecurity.GetMD5(AppSecurity.GetMD5(user.password)) != (userLim.Rows[0]["password"] == null ? "" : userLim.Rows[0]["password"].ToString()))
            {
                return new LoginMessage()
                {
                    code = -10,
                    message = string.Format("对不起，密码错误，请重新输入密码！\n\n密码的字母必须使用正确的大小写。\n\n请确定是否因疏忽而按下了Caps Lock！", user.name)
                };
            }

            // Only password logins fill AppUtils.UserInfo here. The login-count check and the
            // time-limit guard below read AppUtils.UserInfo.UserID, so other login types rely on
            // whatever UserInfo already holds.
            if (user.LoginType == LoginType.Password)
            {
                AppUtils.UserInfo.UserID = userID;
                AppUtils.UserInfo.UserName = cns["fullname"].ToString();
                AppUtils.UserInfo.BranchID = branchId;
                AppUtils.UserInfo.BranchName = branchName;
                AppUtils.IsTop = AppUtils.IsTopEdition();
            }

            #endregion

            #region 如果不是最终版

            // Non-top editions on a 32-bit system use EncryptDog. Its Ini result, from the
            // DataBase.dat path and the database name joined by a fixed separator, goes into
            // session "flag". This branch leaves upGradeValid at -1.
            if (!AppUtils.IsTopEdition() && AppUtils.Distinguish64or32System().Equals("32"))
            {
                // LogError is called with a fresh Exception only to record which dog branch ran
                // and the process pointer size.
                Galbenia.Web.Common.WebUtils.LogError(string.Format("***********阿1，飞天      OSBit:{0}***********", System.IntPtr.Size == 4 ? "32位" : "64位"), new Exception());
                PEncryptNewFZDog.IEncryptDog eDog = new PEncryptNewFZDog.EncryptDog();
                AppUtils.CurrentSession["flag"] = eDog.Ini(HttpContext.Current.Server.MapPath(@"~\Script\DataBase.dat") + "яя" + user.database);
            }
            else
            {
                Galbenia.Web.Common.WebUtils.LogError(string.Format("***********阿2 Dog     OSBit:{0}***********", System.IntPtr.Size == 4 ? "32位" : "64位"), new Exception());
                ReadWriteDog readWriteDog = new ReadWriteDog(AppUtils.productName, user.database);

                // Captured into the fields because the check at the very end of Login reads
                // upGradeValid again.
                upGradeValid = (int)readWriteDog.upGradeValid;
                leaveDays = readWriteDog.leaveDays;

                // The second argument is always 1 here, so the diagnostic file always shows a
                // found dog in that line.
                writeDogInfo(readWriteDog.dogInfo.validFlag, 1, readWriteDog.dogInfo.intDogUserCount, readWriteDog.dogInfo.intAccountNumber,
                    readWriteDog.dogInfo.strRegClientName, readWriteDog.dogInfo.strRegFlag, readWriteDog.dogInfo.strFirstUseDate,
                    readWriteDog.dogInfo.strDogID, readWriteDog.dogInfo.strDogRegionCode, readWriteDog.dogInfo.strUserCardNo,
                    readWriteDog.dogInfo.strRegDate, readWriteDog.dogInfo.strDogType, readWriteDog.dogInfo.intDogSymbol);
                // Only for one specific productName is the validation number written to the
                // database and the session filled; other products pass straight to the login-count
                // check.
                if (AppUtils.productName == "fznet2")
                {

                    // Session "flag" receives EncryptProductInfoToDB's result: a positive
                    // validation number on success, -8 for an unregistered dog past its trial
                    // window, or -5 when the write procedure fails.
                    AppUtils.CurrentSession["flag"] = EncryptProductInfoToDB(readWriteDog.dogInfo.intDogSymbol, readWriteDog.dogInfo.intDogUserCount, readWriteDog.dogInfo.intAccountNumber, readWriteDog.dogInfo.strRegClientName,
                        readWriteDog.dogInfo.strRegFlag, readWriteDog.dogInfo.strFirstUseDate, readWriteDog.dogInfo.strDogID, readWriteDog.dogInfo.strDogRegionCode, readWriteDog.dogInfo.strUserCardNo,
                        readWriteDog.dogInfo.strRegDate, readWriteDog.dogInfo.strDogType);
                    AppUtils.CurrentSession["upgradeFlag"] = upGradeValid;
                    AppUtils.CurrentSession["leaveDays"] = leaveDays;


                    IHashObject hashObj = new HashObject();
                    hashObj["flag"] = readWriteDog.dogInfo.validFlag;
                    hashObj["DogNumber"] = readWriteDog.dogInfo.strDogID;
                    hashObj["UserCount"] = readWriteDog.dogInfo.intDogUserCount;
                    hashObj["CardNumber"] = readWriteDog.dogInfo.strUserCardNo;
                    hashObj["Region"] = readWriteDog.dogInfo.strDogRegionName;
                    // CertNo is added to the session summary only when certificate slot 0 yields a
                    // value.
                    CertInfo? certInfo = GSecurityLib.GetCertInfo(0);
                    if (certInfo.HasValue)
                    {
                        hashObj["CertNo"] = certInfo.Value.CertCode;
                    }
                    AppUtils.CurrentSession["Dog"] = hashObj;
                    // Upgrade states 1 and 2 upload customer data with the session summary and the
                    // current user connection string.
                    if ((upGradeValid == 1 || upGradeValid == 2))
                    {
                        DogAutoValidate dogAutoValidate = new DogAutoValidate(hashObj, AppUtils.UserInfo.ConnectionString);
                        dogAutoValidate.UpLoadCustData();
                    }
   
                }

            }

            #endregion

            #region 绑定权限并检查用户登录数是否超上限
            // Only the return values -50 (operator limit exceeded) and -51 (trial limit of five
            // operators) stop the login; any other value passes.
            int intReturn = dbHelper.ExecuteReturnValueProcedure("Gp_CheckLoginNum", new object[] { AppUtils.UserInfo.UserID });
            if (intReturn == -50 || intReturn == -51)
            {
                return new LoginMessage()
                {
                    code = intReturn,
                    message = intReturn == -50 ? "对不起！操作员数量超过上限！\n\n请用管理员登录删除多余操作员！" : "对不起！此版本为试用版，操作员数量不能超过5个"
                };
            }

            #endregion

            #region 检查账套版本号

            cns = dbHelper.SelectFirstRow("Select SubValue from sysdata  WHERE SubName='Version'");
            string rev = string.Empty;
            string version = string.Empty;
            if (cns != null)
                rev = version = cns["subvalue"].ToString();

            #endregion

            #region 验证IP地址是否有效
            string ip = HttpContext.Current.Request.UserHostAddress;
            dbHelper.AddParameter("@etypeID", userID);
            // Each loginIP row gives a start address (ipaddr) and the highest last section
            // (ipmax). With no rows, or only rows with an empty ipaddr, valid stays true. Once one
            // row matches the loop stops, so a single match admits the user.
            IHashObjectList ipinfo = dbHelper.Select("SELECT * FROM loginIP WHERE ETypeID = @etypeID");
            // IsValidIP indexes four dot-separated sections of both the client and the stored
            // address, so addresses with fewer sections make it throw.
            string[] requiredIPAddrSec = ip.Split('.');
            string requiredIPAddr;
            string maxLength;
            bool valid = true;
            foreach (IHashObject item in ipinfo)
            {
                requiredIPAddr = item["ipaddr"].ToString();
                maxLength = item["ipmax"].ToString();
                string[] ipAddrSec = requiredIPAddr.Split('.');
                if (!string.IsNullOrEmpty(requiredIPAddr))
                {
                    if (!IsValidIP(ip, requiredIPAddrSec, maxLength, ipAddrSec))
                    {
                        valid = false;
                    }
                    else
                    {
                        valid = true;
                        break;
                    }
                }
            }
            if (!valid)
            {
                return new LoginMessage()
                {
                    code = -12,
                    message = string.Format("你的IP地址【{0}】无效\n\n请与你的系统管理员联系！", ip)
                };
            }
            #endregion 
            #region 检查安全钥匙
            dbHelper.AddParameter("@etypeID", userID);
            // openlock is 0 only when lockid is exactly empty text. The row must exist, because
            // the indexers below are used without a null check.
            cns = dbHelper.SelectFirstRow("select Top 1  lockid as locknum,case when lockid='' then 0 else 1 end as openlock,locklevel as userrank,validatelogin,ISNULL(MacAddress,'') AS macaddress,ISNULL(HardDiskNo,'') AS harddiskno from loginuser where etypeid = @etypeID");

            if (Convert.ToBoolean(cns["openlock"]))
            {
                if (cns["locknum"].ToString().Length == 0)
                {
                    return new LoginMessage()
                    {
                        code = -13,
                        message = "您需要进行安全钥匙管理才能进入系统！\n\n请确认你是否已经使用安全钥匙！"
                    };
                }
            }
            // Key checks, in order. The client lockNum "err" means the driver is missing (-14), an
            // empty value means no key (-15), and a different value is a mismatch (-16). A stored
            // level "1" also requires the client userRank "1" (-17).
            if (cns["locknum"].ToString() != string.Empty && Convert.ToBoolean(cns["openlock"]))
            {
                if (user.lockNum == "err")
                {
                    return new LoginMessage()
                    {
                        code = -14,
                        message = "您需要先安装安全钥匙的驱动程序，请按照系统提示安装！"
                    };
                }
                if (user.lockNum == string.Empty)
                {
                    return new LoginMessage()
                    {
                        code = -15,
                        message = "您需要进行安全钥匙管理才能进入系统！\n\n请确认你是否已经使用安全钥匙！"
                    };
                }
                if (user.lockNum != cns["locknum"].ToString())
                {
                    return new LoginMessage()
                    {
                        code = -16,
                        message = "您的用户名和安全钥匙不匹配，请确认！"
                    };
                }
                if (cns["userrank"].ToString() == "1" && user.userRank != "1")
                {
                    return new LoginMessage()
                    {
                        code = -17,
                        message = "该操作员安全钥匙级别错误，无法登陆系统，请重新绑定安全钥匙！"
                    };
                }
            }
            // Machine binding applies only when validatelogin is "1". The client sentinels
            // "errdisk" and "errmac" mean the driver is missing. A stored disk number or MAC
            // address, when not empty, must match case-insensitively. These failures clear
            // UserInfo.UserID before returning, unlike the earlier ones.
            if (cns["validatelogin"].ToString() == "1")
            {
                if (user.HardDiskNo == "errdisk" || user.MacAddress == "errmac")
                {
                    
                    AppUtils.UserInfo.UserID = null;
                    return new LoginMessage()
                    {
                        code = -24,
                        message = "您需要先安装本机信息的驱动程序，请按照系统提示安装！"
                    };
                }
                if (!string.IsNullOrEmpty(cns["harddiskno"].ToString()))
                {
                    if (user.HardDiskNo.ToLower() != cns["harddiskno"].ToString().ToLower())
                    {
                        AppUtils.UserInfo.UserID = null;
                        return new LoginMessage()
                        {
                            code = -18,
                            message = "您的用户名和本机信息不匹配，请确认！"
                        };
                    }
                }
                if (!string.IsNullOrEmpty(cns["macaddress"].ToString()))
                {
                    if (user.MacAddress.ToLower() != cns["macaddress"].ToString().ToLower())
                    {
                        AppUtils.UserInfo.UserID = null;
                        return new LoginMessage()
                        {
                            code = -18,
                            message = "您的用户名和本机信息不匹配，请确认！"
                        };
                    }
                }
            }
            #endregion
            #region 登录时间限制

            // The user id "00000" skips the time limits. The guard reads UserInfo.UserID, while
            // LoginCheckTime receives the local userID.
            if (AppUtils.UserInfo.UserID != "00000")
            {
                bool iscontinue;
                LoginMessage loginmessage = LoginCheckTime(userID, out iscontinue);
                if (iscontinue) return loginmessage;
            }
            #endregion
            #region 记录系统登录用户
            dbHelper.AddParameter("@etypeID", userID);
            // Upsert of the OA_OnlineUser row keyed by user id. An existing row gets fresh login
            // and connect times, the current IP and the status text. The parameters are added
            // again before each statement.
            cns = dbHelper.SelectFirstRow("SELECT [ID] FROM OA_OnlineUser WHERE [ETypeID_UserTypeID] = @etypeID");
            if (cns == null)
            {
                dbHelper.AddParameter("@etypeID", userID);
                dbHelper.AddParameter("@userName", AppUtils.UserInfo.UserName);
                dbHelper.AddParameter("@ipAddress", ip);
                dbHelper.ExecuteNonQuerySQL("INSERT INTO OA_OnlineUser ([ETypeID_UserTypeID],[LatestConnectTime],[LoginTime],[UserName],[IP],[Status]) VALUES(@etypeID, GETDATE(), GETDATE(), @userName, @ipAddress, '正常')");
            }
            else
            {
                dbHelper.AddParameter("@etypeID", userID);
                dbHelper.AddParameter("@ipAddress", ip);
                dbHelper.ExecuteNonQuerySQL("UPDATE OA_OnlineUser SET [LoginTime] = GETDATE(), [LatestConnectTime] = GETDATE(), [IP] = @ipAddress, [Status] = '正常' WHERE [ETypeID_UserTypeID] = @etypeID");
            }


            #endregion

            AppUtils.UserInfo.Password = user.password;
            #region 加载初始化数据
            //读取系统小数点定义
            string colname = "";
            // The union adds a fixed unitrate row (6 digits, format 0), so unitrate is set even
            // when numberconfig lacks it. Its digit count is always 6. A numberconfig row also
            // named unitrate is processed too, and the later row's numberformat wins.
            DataTable dt = dbHelper.ExecuteSQL("select typename,digits,numberformat FROM numberconfig union all select 'unitrate' typename,6 digits,0 numberformat");
            foreach (DataRow drow in dt.Rows)
            {
                colname = drow["typename"].ToString();
                switch (colname)
                {
                    case "qty":
                        // Convert.ToInt16 throws on a null or out-of-range value, which aborts
                        // Login after the online user was already recorded.
                        AppUtils.ConfigNum.Pub_Qty = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Fqty = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "price":
                        AppUtils.ConfigNum.Pub_Price = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Fprice = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "total":
                        AppUtils.ConfigNum.Pub_Total = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Ftotal = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "discount":
                        AppUtils.ConfigNum.Pub_Discount = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Fdiscount = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "tax":
                        AppUtils.ConfigNum.Pub_Tax = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Ftax = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "rate":
                        AppUtils.ConfigNum.Pub_Rate = Convert.ToInt16(drow["digits"]);
                        AppUtils.ConfigNum.Pub_Frate = Convert.ToInt16(drow["numberformat"]);
                        break;
                    case "unitrate":
                        AppUtils.ConfigNum.Pub_UnitRate = 6;
                        AppUtils.ConfigNum.Pub_FUnitRate = Convert.ToInt16(drow["numberformat"]);
                        break;
                    default:
                        break;
                }
            }


            //小票打印选项
            var quickPrint = dbHelper.ExecuteIntSQL("select [stats] from   syscon where [order]=70");
            AppUtils.Pub_QuickPrint = quickPrint;


            // Runs on every login that reaches this point, after the settings are loaded.
            dbHelper.ExecuteNonQueryProcedure("FzAutoStopGoods");

            #endregion

            // A 0 here is reported only after every other step has succeeded, so the session and
            // online record are already set when -999 is returned.
            if (upGradeValid == 0)
            {
                return new LoginMessage()
                {
                    code = -999,//特殊验证成功但需要进入注册程序
                    message = "软件未通过正版用户身份验证，并且已超过14天的使用期限！必须使用托盘【服装.netII系统维护工具】进行验证后才能登录\n如果您确认是正版用户但验证不能通过，请联系客服中心或代理商进行核实处理: \n\n1.您可以在我司在线官网提交申诉：\n      http://appeal.example/WebPages/Appeal.aspx \n2.请致电  000-00000000-0"
                };
            }

            return LoginMessage.Success;
        }

        /// <summary>
        /// 检查是否有数据库结构
        /// </summary>
        /// <param name="db"></param>
        /// <returns>匹配的系统数据条数，4表示数据结构完整，否则为0</returns>
        private int GetDataStruct(DbHelper db)
        {
            // Exactly four matching rows are required. The dogRip row counts only when its
            // subvalue starts with the given prefix, and a duplicated SubName changes the count
            // and fails the check.
            IHashObjectList result = db.Select("SELECT * FROM dbo.SysData WHERE SubName='dogErrInfo' or (SubName='dogRip'  and  CHARINDEX('==a2b2',subvalue)=1) or  SubName='rSQL'  or SubName='Cuid'");
            if (result == null) return 0;
            if (result.Count != 4) return 0;

            string emm = AppUtils.EveryDay;
            // Reloads the cached everyday, reip and DogFlag values once AppUtils.EveryDay is empty
            // or no longer today's yyyy-MM-dd string. EveryDay is set to the stored value, not to
            // today, so a stored value other than today's date repeats the reload on every call.
            if (string.IsNullOrEmpty(emm) || (emm != System.DateTime.Today.ToString("yyyy-MM-dd")))
            {
                IHashObject tmp2 = db.SelectFirstRow("select subvalue from sysdata where  SubName='everyday'");
                if (tmp2 != null)
                    AppUtils.EveryDay = tmp2.GetValue<string>("subvalue", "");
                else
                    AppUtils.EveryDay = string.Empty;

                DataRow tmp3 = db.ExecuteFirstRowSQL("select subvalue from sysdata where  SubName='dogRip'");
                if (tmp3 != null)
                    AppUtils.reip = tmp3["subvalue"].ToString();

                IHashObject tmp4 = db.SelectFirstRow("select subvalue from sysdata where  SubName='dogFlag'");
                if (tmp4 != null)
                    AppUtils.DogFlag = tmp4.GetValue<string>("subvalue", "0");
                else
                    AppUtils.DogFlag = "0";
            }
            // Only reached with Count equal to 4, so a non-exception path returns either 0 or 4.
            return result.Count;
        }

        internal LoginMessage LoginCheckTime(string userID, out bool shouldReturn)
        {
            shouldReturn = false;
            // The flag stays set on the shared helper, so the queries Login runs after this also
            // get lower-case column names.
            dbHelper.FieldNameToLower = true;//返回记录列名强转为小写
            dbHelper.AddParameter("@etypeID", userID);
            IHashObject cns = dbHelper.SelectFirstRow("SELECT * FROM LoginUserTimeSet WHERE EtypeId= @etypeID");
            if (cns != null)
            {
                string message = "由于您对本系统的使用时间受到限制，无法登录系统！\n\n请在规定时间使用！";
                // DayOfWeek counts from Sunday as 0, which GetWeekFieldName maps to "sun". A "1"
                // in that day's column blocks the login.
                int intDay = (int)System.DateTime.Today.DayOfWeek;
                string week = GetWeekFieldName(intDay);
                if (cns[week].ToString() == "1")
                {
                    shouldReturn = true;
                    return new LoginMessage()
                    {
                        code = -18,
                        message = message
                    };
                }
                // A non-empty startdate means a blocked date range, inclusive at both ends and
                // compared by date only. enddate must then parse as a date.
                if (cns["startdate"].ToString() != string.Empty)
                {
                    DateTime now = System.DateTime.Now.Date;
                    DateTime startdate = Convert.ToDateTime(cns["startdate"]);
                    DateTime enddate = Convert.ToDateTime(cns["enddate"]);
                    if (now >= startdate && now <= enddate)
                    {
                        shouldReturn = true;
                        return new LoginMessage()
                        {
                            code = -18,
                            message = message
                        };
                    }
                }
                // Times are "hour:minute" text; each needs at least two numeric parts, otherwise
                // the indexing or int.Parse throws.
                string starttime = cns["starttime"].ToString();
                string[] starthm = starttime.Split(':');
                string endtime = cns["endtime"].ToString();
                string[] endhm = endtime.Split(':');
                int[] startnum = new int[] { int.Parse(starthm[0]), int.Parse(starthm[1]) };
                int[] endnum = new int[] { int.Parse(endhm[0]), int.Parse(endhm[1]) };
                // For an end hour other than 24, both times are put on today's date and the login
                // is blocked outside them. For example, with 08:30 to 18:00, a login at 19:05 is
                // refused.
                if (endnum[0] != 24)
                {
                    string m = "{0} {1}";
                    DateTime startTime = DateTime.Parse(string.Format(m, DateTime.Now.ToShortDateString(), cns["starttime"]));
                    DateTime endTime = DateTime.Parse(string.Format(m, DateTime.Now.ToShortDateString(), cns["endtime"]));
                    if (System.DateTime.Now < startTime || System.DateTime.Now > endTime)
                    {
                        shouldReturn = true;
                        return new LoginMessage()
                        {
                            code = -18,
                            message = message
                        };
                    }
                }
                else
                {
                    // An end hour of 24 means open until midnight, so only the start is checked.
                    // For example, with start 08:30, a login at 08:15 is refused and one at 08:30
                    // passes.
                    if (System.DateTime.Now.Hour < startnum[0])
                    {
                        shouldReturn = true;
                        return new LoginMessage()
                        {
                            code = -18,
                            message = message
                        };
                    }
                    else if (System.DateTime.Now.Hour == startnum[0])
                    {
                        if (System.DateTime.Now.Minute < startnum[1])
                        {
                            shouldReturn = true;
                            return new LoginMessage()
                            {
                                code = -18,
                                message = message
                            };
                        }
                    }
                }
            }
            // No time-set row, or every check passed: returns null with shouldReturn false, and
            // Login carries on.
            return null;
        }

        /// <summary>
        /// 写软件狗信息到文件里,以便诊断问题
        /// </summary>
        /// <param name="validFlag"></param>
        /// <param name="ifFindDog"></param>
        /// <param name="personCount"></param>
        /// <param name="accountNum"></param>
        /// <param name="companyName"></param>
        /// <param name="regFlag"></param>
        /// <param name="erpUseDate"></param>
        /// <param name="erpDogNo"></param>
        /// <param name="erpAreaCode"></param>
        /// <param name="erpSeriaNo"></param>
        /// <param name="erpZCDate"></param>
        private void writeDogInfo(int validFlag, int ifFindDog, int personCount, int accountNum, string companyName, string regFlag,
            string erpUseDate, string erpDogNo, string erpAreaCode, string erpSeriaNo, string erpZCDate, string dogType, int intDogSymbol)
        {
            string servicePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // One diagnostic file per user id under the data folder of the application base.
            // Records are appended, or the file is created the first time.
            string dogInfoFilePath = servicePath + "\\data\\DogInfo_" + AppUtils.UserInfo.UserID + ".txt";
            FileMode fileMode = System.IO.FileMode.Append;
            if (!File.Exists(dogInfoFilePath))
            {
                fileMode = System.IO.FileMode.Create;
            }
            // FileShare.None makes a second writer on the same file fail with an IOException. That
            // exception is raised outside the try, so it reaches Login.
            using (FileStream fs = new FileStream(dogInfoFilePath, fileMode, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default))
                {
                    try
                    {
                        string s = "=============================================\n";
                        s += "软件狗返回信息\n";
                        s += " 1、是否找到狗（validFlag）=" + (validFlag == 1 ? "Yes" : "No") + "\n";
                        s += " 1、是否找到狗（ifFindDog）=" + ifFindDog + "\n";
                        s += " 2、狗用户数（personCount）=" + personCount + "\n";
                        s += " 3、激活账套数（accountNum）=" + accountNum + "\n";
                        s += " 4、注册公司名（companyName）=" + companyName + "\n";
                        s += " 5、注册标志（regFlag）=" + regFlag + "\n";
                        s += " 6、用户初次使用时间（erpUseDate）=" + erpUseDate + "\n";
                        s += " 7、狗号（erpDogNo）=" + erpDogNo + "\n";
                        s += " 8、注册用户地区编号（erpAreaCode）=" + erpAreaCode + "\n";
                        s += " 9、正版用户卡号（erpSeriaNo）=" + erpSeriaNo + "\n";
                        s += " 10、注册时间（erpZCDate）=" + erpZCDate + "\n";
                        s += " 11、子产品类型（dogType）=" + dogType + "\n";
                        s += " 12、狗类型（dogType）=" + intDogSymbol.ToString() + "\n";
                        sw.WriteLine(s);
                        sw.Close();
                    }
                    catch (Exception ex)
                    {
                        sw.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 写入狗验证信息到数据库
        /// </summary>
        /// <param name="ifFindDog"></param>
        /// <param name="personCount"></param>
        /// <param name="accountNum"></param>
        /// <param name="companyName"></param>
        /// <param name="regFlag"></param>
        /// <param name="erpUseDate"></param>
        /// <param name="erpDogNo"></param>
        /// <param name="erpAreaCode"></param>
        /// <param name="erpSeriaNo"></param>
        /// <param name="erpZCDate"></param>
        /// <param name="dogType"></param>
        /// <returns></returns>
        private int EncryptProductInfoToDB(int ifFindDog, int personCount, int accountNum, string companyName,
            string regFlag, string erpUseDate, string erpDogNo, string erpAreaCode, string erpSeriaNo, string erpZCDate, string dogType)
        {
            int intReturnValue = -1;//错误返回值

            int Validate = 2;//脱机(0) 联机(1)  X   ---001
            // The default registration text used when no dog is found. The registered form below
            // shows the layout: the found flag, '|', the registration flag, '@', the first-use
            // date, then dog number, area code, serial number and registration date after '#',
            // '$', '^' and '&'.
            string erp_info = "0|0@2000-01-01# $ ^ &2000-01-01";

            Random rd = new System.Random();

            //加载是否注册
            string offLine = dbHelper.SelectFirstRow("SELECT TOP 1 subvalue FROM SysData1 WHERE SubName='OffLine'")["subvalue"].ToString();
            Validate = Convert.ToInt16(offLine);
            if (ifFindDog != -1)    //找到狗
            {
                string validFlag = AppUtils.IsTopEdition() ? "1" : "TR";
                // An unregistered dog has a 30-day window counted from its first-use date.
                // dateDiff is the number of days since that date. For example, 10 days passes,
                // while 31 days, or a first-use date in the future, returns -8. The date string
                // equal to today also passes.
                if (regFlag != "1")
                {
                    erp_info = "1|0@" + erpUseDate + "# $ ^ &2000-01-01";

                    //判断用户是否第一次使用
                    int dateDiff = (DateTime.Now.Date - Convert.ToDateTime(erpUseDate)).Days;
                    if ((dateDiff > 30 || dateDiff <= 0) && (DateTime.Now.Date.ToString("yyyy-MM-dd") != erpUseDate))
                    {
                        intReturnValue = -8;//用户不是第一次使用，但是未注册
                        return intReturnValue;
                    }
                }
                else
                {
                    erp_info = "1|1@" + erpUseDate + "#" + erpDogNo + "$" + erpAreaCode + "^" + erpSeriaNo + "&" + erpZCDate;
                }
                Validate = 6;
            }
            else
            {
                // With ifFindDog -1, fixed limits of 5 operators and 2 account sets and a blank
                // company name are written instead of the dog's values.
                personCount = 5;    //最大用户数
                accountNum = 2;   //激活账套数
                companyName = " ";
                Validate = 7;
            }
            // A positive number from CreateVlidate allows the write and is returned on success. A
            // nonzero procedure result turns it into -5.
            intReturnValue = CreateVlidate(rd, Validate);
            if (intReturnValue > 0)
            {
                // The validation parameter joins three MakeValidate numbers with '|' and '@'. They
                // carry Validate, the constant 12 and the account count; the operator count goes
                // through the intFlag 1 form.
                dbHelper.AddParameter("@chvValidateNum", MakeValidate(rd, 0, Validate, 0) + "|" + MakeValidate(rd, 0, 12, 0) + "@" + MakeValidate(rd, 0, accountNum, 0));
                dbHelper.AddParameter("@chvOpCounter", MakeValidate(rd, personCount, 0, 1).ToString());
                dbHelper.AddParameter("@chvZCInfo", erp_info);
                dbHelper.AddParameter("@chvCompanyName", companyName);
                int __ret = dbHelper.ExecuteReturnValueProcedure("gp_WriteValdateNum_Pro");
                if (__ret != 0)
                {
                    intReturnValue = -5;//无法将狗验证信息写入数据库
                }
            }
            return intReturnValue;
        }

        private int CreateVlidate(Random rd, int Validate)
        {
            int result = 0;
            // rd.Next(15) is 0 to 14, so B = A + 1 lies in 1 to 15 and is raised to at least 4.
            // The random part then loses its low B+6 bits, and Validate shifted left by B, plus B,
            // is added. Because B is at least 4 and at most 15, the low four bits always hold B.
            // Example: B=4, random 1000, Validate 6 gives 1000 masked to 0, plus 96, plus 4, which
            // is 100.
            int A = rd.Next(15);
            int B = A & 15;
            B = B + 1;
            if (B < 4) B = 4;
            result = rd.Next(200000);
            double i1 = Math.Pow(2, B + 6) - 1;
            int j1 = (int)Math.Truncate(i1);
            j1 = ~j1;
            result = result & j1;
            double i4 = Math.Pow(2, B) * Validate;
            int j4 = (int)Math.Truncate(i4);
            result = result + j4 + B;
            if (result < 0)
            {
                // A negative result is only logged; it is still returned, and
                // EncryptProductInfoToDB then skips the write.
                Log.Info(string.Format("CreateVlidate(Random,string)方法返回值异常:Validate=【{0}】,B= 【{1}】,Result= 【{2}】,j = 【{3}】", Validate, B, result, j4));
            }
            return result;
        }
        private int MakeValidate(Random rd, int intNum, int intVer, int intFlag)
        {
            int iniT = 0;
            //随机数种子部分
            if (intFlag == 0)
            {
                //产品ID等部分
                int iniT01 = rd.Next(15);
                // Same scheme as CreateVlidate, except that the random part is the sum of two
                // draws (0 to 399998) and intVer is the value shifted left by the chosen bit
                // count.
                int iniT02 = iniT01 & 15;
                iniT02 = iniT02 + 1;
                if (iniT02 < 4) { iniT02 = 4; }

                iniT = rd.Next(200000);
                iniT = iniT + rd.Next(200000);


                double RetIniTj = Math.Pow(2, iniT02 + 6) - 1;
                int RetIniT = (int)Math.Truncate(RetIniTj);
                RetIniT = ~RetIniT;
                iniT = iniT & RetIniT;


                double dbl1 = Math.Pow(2, iniT02) * intVer;
                int dblint1 = (int)Math.Truncate(dbl1);
                iniT = iniT + dblint1 + iniT02;


            }
            else
            {
                // The operator-count form clears the low 18 bits of a random draw below 2000000.
                // It then adds intNum shifted left by 2, with bits 18 to 20 cleared, and the
                // constant 3. Example: draw 300000 leaves 262144; intNum 5 gives 20, so the result
                // is 262167.
                int iniR = rd.Next(2000000);

                double iniR1 = Math.Pow(2, 18) - 1;
                int iniR2 = (int)Math.Truncate(iniR1);
                int iniR3 = (int)Math.Truncate(iniR1);
                iniR3 = ~iniR3;
                iniR = iniR & iniR3;

                int iniR4 = (int)Math.Truncate(Math.Pow(2, 21) - 1) ^ (int)Math.Truncate(Math.Pow(2, 18) - 1);
                iniR4 = ~iniR4;

                iniR1 = Math.Pow(2, 2) * intNum;
                iniR2 = (int)Math.Truncate(iniR1);
                iniR2 = iniR2 & iniR4;

                iniR = iniR + iniR2 + 3;
                iniT = iniR;
            }
            return iniT;
        }

        private void DoCache(object connectionString)
        {
            // Opens and disposes its own DbHelper from the object's string form, independent of
            // the instance helper, just to run Web_IniBigDbData.
            using (DbHelper db = new DbHelper(connectionString.ToString()))
            {
                db.ExecuteProcedure("Web_IniBigDbData");
            }
        }

        private string GetWeekFieldName(int index)
        {
            // Maps System.DayOfWeek numbers to LoginUserTimeSet column names. Any value outside 0
            // to 5 falls through to "sat".
            switch (index)
            {
                case 0:
                    return "sun";
                case 1:
                    return "mon";
                case 2:
                    return "tue";
                case 3:
                    return "wed";
                case 4:
                    return "thu";
                case 5:
                    return "fri";

                case 6:
                default:
                    return "sat";

            }
        }

        private bool IsValidIP(string ip, string[] ipSec, string ipMax, string[] requiredIPAddrSec)
        {
            return requiredIPAddrSec[0] == ipSec[0] && requiredIPAddrSec[1] == ipSec[1] && requiredIPAddrSec[2] == ipSec[2] &&
                ((Convert.ToInt32(requiredIPAddrSec[3]) > Convert.ToInt32(ipSec[3]) || Convert.ToInt32(ipMax) < Convert.ToInt32(ipSec[3])) ? false : true);


        }
        #endregion

        public string GetLanSign()
        {
            return "1888";
        }

        public class InvalidLoginException : Exception
        {
            public InvalidLoginException(string message)
                : base(message)
            { }
        }
        /// <summary>
        /// 校验是否超过登录用户数（带入门版处理）
        /// </summary>
        /// <param name="db"></param>
        /// <param name="userCode"></param>
        /// <returns>存储过程的返回值</returns>
        private static int CheckCurLoginUserCountForASP(DbHelper db, string userCode, ref int loginUserCount, ref int dogUserCount)
        {
            // Adds the operator code and two output parameters seeded from the ref values, then
            // returns the return value of gp_CheckCurLoginUserCountForASP.
            db.AddParameter("chvOperator", userCode);
            db.AddOutputParameter("intOpCounter", loginUserCount);
            db.AddOutputParameter("intCurOpCounter", dogUserCount);

            int rValue = 0;
            IHashObject outPutParams = new HashObject();
            rValue = db.ExecuteOutputParameterProcedureAndReturnValue("gp_CheckCurLoginUserCountForASP", out outPutParams);

            return rValue;
        }
    }
}
