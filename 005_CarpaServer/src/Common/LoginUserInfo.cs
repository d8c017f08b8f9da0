/*
 * Gives per-user login state and permission checks through one shared instance. Every stored
 * property reads or writes a key of HttpContext.Current.Session, so the instance holds no user
 * data and each request sees its own session. DepartmentID, DepartmentName and the OA and
 * CheckLimit methods query the database on each call. The CheckLimit overloads cut enum names down
 * to module and action codes before asking the FZCheckPower procedure. Setting Database also
 * rewrites the stored connection string, and reading ConnectionString first checks for a data move
 * in progress.
 */
namespace CarpaServer.Common
{
	using System;
	using System.Web;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;
	using Galbenia.Web.Ajax;
	using CarpaServer.Service;
	using Galbenia.XiWa;
	using System.Data.OleDb;
	using CarpaServer;
	using CarpaServer.Sale;

    public sealed class LoginUserInfo
    {
        /// <summary>
        /// Created on the first GetInstance call. The class has no instance fields, so sharing this
        /// object across sessions shares no user values.
        /// </summary>
        private static LoginUserInfo instance;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain the object.
        /// </summary>
        private LoginUserInfo()
        {
        }

        public static LoginUserInfo GetInstance()
        {
            if (instance == null) instance = new LoginUserInfo();
            return instance;
        }

        #region look this
        public string UserID
        {
            get
            {
#pragma warning disable 612, 618
                // Returns null when the key is absent or holds a non-string. Warnings 612 and 618,
                // for obsolete members, are silenced from each getter through its setter.
                return HttpContext.Current.Session["userID"] as string
;
            }
            set
            {
                HttpContext.Current.Session["userID"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string MachineName
        {
            get
            {
#pragma warning disable 612, 618
                return HttpContext.Current.Session["machineName"] as string;
            }
            set
            {
                HttpContext.Current.Session["machineName"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string UserName
        {
            get
            {
#pragma warning disable 612, 618
                return HttpContext.Current.Session["userName"] as string;
            }
            set
            {
                HttpContext.Current.Session["userName"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string BranchID
        {
            get
            {
#pragma warning disable 612, 618
                // IsJmOperator reads the first five characters of this value through
                // AppUtils.UserInfo.
                return HttpContext.Current.Session["BranchID"] as string;
            }
            set
            {
                HttpContext.Current.Session["BranchID"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string BranchName
        {
            get
            {
#pragma warning disable 612, 618
                return HttpContext.Current.Session["BranchName"] as string;
            }
            set
            {
                HttpContext.Current.Session["BranchName"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public bool IsJmOperator
        {
            get
            {
                // True when the first five characters of AppUtils.UserInfo.BranchID are "00004".
                // It is worked out on each read and not stored.
                return AppUtils.Left(AppUtils.UserInfo.BranchID, 5) == "00004";
            }
        }
        #endregion

        #region look this
        public string ConnectionString
        {
            get
            {
                #region 正在进行数据搬移, 用户不可以继续操作
                // CheckError receives a condition that holds while a data move is active on this
                // user's database and was started by another operator, with names compared in
                // lower case. The operator running the move, and users of other databases, do not
                // meet it. A null UserID or Database is compared as an empty string.
                AppUtils.CheckError(AppUtils.DataMovingInfo.State
                    && !AppUtils.DataMovingInfo.Operator.Equals((AppUtils.UserInfo.UserID ?? "").ToLower())
                    && AppUtils.DataMovingInfo.DB.Equals((AppUtils.UserInfo.Database  ?? "").ToLower()),
                    "正在进行数据搬移，请稍后在进行您的操作");
                #endregion
#pragma warning disable 612, 618
                // After the data-move check, the session's string is returned; it is null until
                // Database or ConnectionString has been set.
                return HttpContext.Current.Session["connectionString"] as string;
            }
            set
            {
                HttpContext.Current.Session["connectionString"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion
        
        #region look this
        public string Database
        {
            get
            {
#pragma warning disable 612, 618
                return HttpContext.Current.Session["database"] as string;
            }
            set
            {
                HttpContext.Current.Session["database"] = value;
                // The connection string is built by replacing every occurrence of
                // AppUtils.DefaultDatabase in the master connection string with the new name. A
                // later ConnectionString assignment overwrites it, so set Database first.
                HttpContext.Current.Session["connectionString"] = AppUtils.connectConfigNum.MasterConnectionString.Replace(AppUtils.DefaultDatabase, value);
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        /// <summary>
        /// Returns false when there is no session user and true for user "00000", with no database
        /// call in either case. Otherwise FZCheckPower decides, and only a return value of 1 grants
        /// the right.
        /// </summary>
        public bool CheckLimit(ModuleList m, ActionList a)
        {
            if (HttpContext.Current.Session["userID"] == null) return false;
            if (AppUtils.UserInfo.UserID == "00000") return true;

            // Enum.GetName returns null for a value the enum does not define, and moduleID.Length
            // then throws NullReferenceException.
            string moduleID = Enum.GetName(typeof(ModuleList), m);

            string moduleLimit = Enum.GetName(typeof(ActionList), a);

            // 7 is the length of "_LIMIT_". For a name "A_LIMIT_0101", LastIndexOf gives 1, so a1
            // = 12 - 1 - 7 = 4 and Right yields "0101". A name without "_LIMIT_" gives Length - 6
            // instead.
            int a1 = moduleID.Length - moduleID.LastIndexOf("_LIMIT_") - 7;
            int b1 = moduleLimit.Length - moduleLimit.LastIndexOf("_LIMIT_") - 7;

            string moduleid = AppUtils.Right(moduleID, a1);

            string limitaction = AppUtils.Right(moduleLimit, b1);

            int nret = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The answer comes back as the procedure's return value, not as a result set, and
                // the DbHelper is disposed right after.
                nret = dbHelper.ExecuteReturnValueProcedure("FZCheckPower", AppUtils.UserInfo.UserID, moduleid, limitaction);
            }

            return nret == 1;
        }


        #endregion

        #region look this
        /// <summary>
        /// Extracts the module code the same way as above, then checks action "000" through the
        /// string overload, so that overload's shortcuts apply too.
        /// </summary>
        public bool CheckLimit(ModuleList m)
        {
            string moduleID = Enum.GetName(typeof(ModuleList), m);

            int a1 = moduleID.Length - moduleID.LastIndexOf("_LIMIT_") - 7;

            string moduleid = AppUtils.Right(moduleID, a1);

            return CheckLimit(moduleid, "000");
        }

        #endregion

        #region look this
        public bool CheckLimit(string moduleid, string actionid)
        {
            if (HttpContext.Current.Session["userID"] == null) return false;
            if (AppUtils.UserInfo.UserID == "00000") return true;
            // Operators for whom IsJmOperator is false are granted action "011" on modules 0604 to
            // 0607 without a database call. Other operators go to FZCheckPower like any other
            // pair.
            if (!AppUtils.UserInfo.IsJmOperator && 
                (moduleid == "0604" && actionid == "011" || moduleid == "0605" && actionid == "011" || moduleid == "0606" && actionid == "011" || moduleid == "0607" && actionid == "011")) return true;

            int nret = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // As in the enum overload, only a return value of exactly 1 counts as permission.
                nret = dbHelper.ExecuteReturnValueProcedure("FZCheckPower", AppUtils.UserInfo.UserID, moduleid, actionid);
            }

            return nret == 1;
        }

        #endregion

        #region look this
        public bool IsAdmin
        {
            get
            {
                // Uses the same test as the CheckLimit shortcut: true only for user ID "00000".
                return AppUtils.UserInfo.UserID == "00000";
            }
        }
        #endregion

        #region look this
        public string PublicManBty
        {
            get
            {
#pragma warning disable 612, 618
                // Each session key is a fixed upper-case name, so renaming one here loses values
                // already stored under the old key in live sessions.
                return HttpContext.Current.Session["PUBLIC_MAN_BTY"] as string;
            }
            set
            {
                HttpContext.Current.Session["PUBLIC_MAN_BTY"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string PublicManBty2
        {
            get
            {
#pragma warning disable 612, 618
                // Uses its own key, separate from PublicManBty; each setter changes only its own
                // entry.
                return HttpContext.Current.Session["PUBLIC_MAN_BTY2"] as string;
            }
            set
            {
                HttpContext.Current.Session["PUBLIC_MAN_BTY2"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string PublicManEty
        {
            get
            {
#pragma warning disable 612, 618
                return HttpContext.Current.Session["PUBLIC_MAN_ETY"] as string;
            }
            set
            {
                HttpContext.Current.Session["PUBLIC_MAN_ETY"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string PublicManKty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_KTY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_KTY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region
        public string PublicManDty
        {
        get
        {
#pragma warning disable 612, 618
            // Read and written like the neighbouring properties; a value that was never set reads
            // as null.
            return HttpContext.Current.Session["PUBLIC_MAN_DTY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_DTY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion
        #region look this
        public string PublicManPty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_PTY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_PTY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion
        #region look this
        public string PublicManAty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_ATY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_ATY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManFty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_FTY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_FTY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManIty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_ITY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_ITY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManCty
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_CTY"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_CTY"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManBtyM
        {
        get
        {
#pragma warning disable 612, 618
            // The M-suffixed properties mirror those above under keys ending in M, so each pair is
            // stored and overwritten independently.
            return HttpContext.Current.Session["PUBLIC_MAN_BTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_BTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManBty2M
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_BTY2M"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_BTY2M"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManEtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_ETYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_ETYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManKtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_KTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_KTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManDtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_DTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_DTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManPtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_PTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_PTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManAtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_ATYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_ATYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManFtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_FTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_FTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManItyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_ITYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_ITYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string PublicManCtyM
        {
        get
        {
#pragma warning disable 612, 618
            return HttpContext.Current.Session["PUBLIC_MAN_CTYM"] as string;
        }
        set
        {
            HttpContext.Current.Session["PUBLIC_MAN_CTYM"] = value;

#pragma warning restore 612, 618
        }
        }
        #endregion

        #region look this
        public string DefaultDatabase
        {
            get
            {
#pragma warning disable 612, 618
                // This session copy is distinct from AppUtils.DefaultDatabase, which is the name
                // the Database setter replaces in the master connection string.
                return HttpContext.Current.Session["defaultDatabase"] as string;
            }
            set
            {
                HttpContext.Current.Session["defaultDatabase"] = value;
#pragma warning restore 612, 618
            }
        }
        #endregion

        #region look this
        public string DepartmentID
        {
            get
            {
                // Not cached: each read opens a DbHelper and looks up the department for the
                // session's UserID, disposing the helper afterwards.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    UserConfigHelper helper = new UserConfigHelper(dbHelper);
                    return helper.GetDepartmentID(UserID);
                }
            }
        }
        #endregion

        #region look this
        public string Password
        {
            get
            {
                return HttpContext.Current.Session["password"] as string;
            }
            set
            {
                HttpContext.Current.Session["password"] = value;
            }
        }
        #endregion

        #region look this
        public string DepartmentName
        {
            get
            {
                // Like DepartmentID, each read runs a fresh lookup for the current session's
                // UserID.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    UserConfigHelper helper = new UserConfigHelper(dbHelper);
                    return helper.GetDepartmentName(UserID);
                }
            }
        }
        #endregion

        #region OA rights
        /// <summary>
        /// The right string of an operator in an OA catalog (OA_Right.RightString; "" when the operator has no row there).
        /// </summary>
        public string OA_GetRightString(string catalogId, string userId)
        {
            // Catalog and operator are bound as parameters. A DBNull RightString also comes out as
            // an empty string through Convert.ToString.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@catalogid", catalogId);
                dbHelper.AddParameter("@etypeid", userId);
                IHashObject row = dbHelper.SelectFirstRow("SELECT RightString FROM OA_Right WHERE CatalogID = @catalogid AND ETypeID_EmployeeTypeID = @etypeid");
                return row == null ? string.Empty : Convert.ToString(row["RightString"]);
            }
        }

        /// <summary>
        /// Whether right string holds the right: one character a right, "1" at the right's position
        /// (BBS_RIGHT_READ the first, as BBS_ArticleRightListService writes them).
        /// </summary>
        public bool OA_IsRightCatalog(OperatorLimit right, string rightString)
        {
            // An enum value of 2 gives index 1, so for the right string "101" the check reads '0'
            // and returns false. A value of 0 or below, a null string or a string too short for
            // the index also return false.
            int index = (int)right - 1;
            return rightString != null && index >= 0 && index < rightString.Length && rightString[index] == '1';
        }

        /// <summary>
        /// As OA_IsRightCatalog; a catalog listed without a right row of its own ('NULL': every catalog for the
        /// system administrator, the root's children for the others, as the desktop's query lists them) is open.
        /// </summary>
        public bool OA_IsRight(OperatorLimit right, string rightString)
        {
            // Only the literal text "NULL" grants every right; a null reference goes on to
            // OA_IsRightCatalog and returns false.
            return rightString == "NULL" || OA_IsRightCatalog(right, rightString);
        }
        #endregion
    }
}
