/*
 * Serves the account-set management tool. Web methods list the account databases and read each
 * one's info table and sysdata values. They also mark sets deleted, active or hidden, swap display
 * orders, run an upgrade script and start a set. Most SQL is a batch that switches database with
 * USE and then works on a table named by TrayAppUtils.ZTInfo or by the caller's tname,
 * bracket-escaped through EscapeName and TableName. GetAccount reseeds bad info rows and renumbers
 * new or duplicate orders through GetNewDisporder and DealWithList.
 */
using System;
using Galbenia.Web.Script;
using System.IO;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.IO.Compression;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Configuration;


namespace CarpaServer.Tray
{
    [NeedLogin]
    public class accountManageService : PageService
    {
        /// <summary>
        /// Exit code of the last osql run in UpDateDatabase. It stays -1 until a run finishes.
        /// </summary>
        private Int32 code = -1;
        #region 登陆服务器
        public override void Initialize()
        {
            // Set before base.Initialize runs, so anything the base setup reads from TrayAppUtils
            // already sees manager mode.
            TrayAppUtils.IsManager = true;
            base.Initialize();
            // True unless the reportservers appSetting is exactly "0". If the key is missing,
            // AppSettings returns null and ToString throws.
            Context["reportservers"] = ConfigurationManager.AppSettings["reportservers"].ToString() != "0";
        }
        #endregion

        /// <summary>
        /// Doubles every ] so the name can sit inside [ ] delimiters in T-SQL; for example, a]b
        /// becomes a]]b. Null stays null.
        /// </summary>
        private static string EscapeName(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Wraps an escaped name in brackets, so Info becomes [Info]. A null name gives [], because
        /// concatenating null adds nothing.
        /// </summary>
        private static string TableName(string name)
        {
            return "[" + EscapeName(name) + "]";
        }

        /// <summary>
        /// Removes double quotes, so a database name cannot close the quoted -d argument passed to
        /// osql. Null stays null.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", "");
        }

        #region  判断是否新建库
        [WebMethod]
        [NeedSyncProxy]
        public bool GetIsNewVerison(IHashObject data)
        {
            // Opens a helper on the named database. Returns true only when an object called
            // Ac_Period exists there, since the query yields 1 or no row.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper(data.GetValue<String>("dataname")))
            {
                object obj1 = dbHelper.ExecuteScalerSQL("SELECT TOP 1 1 FROM SYSOBJECTS  WHERE NAME='Ac_Period'");
                return ((obj1 != null) && (obj1.ToString() == "1")) ? true : false;
            }
        }
        #endregion

        #region 获取列表

        /// <summary>
        /// Returns the live account sets sorted by disporder. Rows with deleted 0 are listed with
        /// labels and sysdata details, and rows with deleted 1 are skipped. In any other case (no
        /// row or another value), the info table is emptied and reseeded, and the set is appended
        /// after the others with a new order. Any exception shows a message box, and the method
        /// returns whatever mainList holds at that point.
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObjectList GetAccount()
        {
            IHashObjectList mainList = new HashObjectList();
            try
            {
                IHashObjectList evenList = new HashObjectList();
                IHashObjectList oddList = new HashObjectList();
                IHashObjectList list = TrayAppUtils.DataBases();
                IHashObject returnData = new HashObject();
                StringBuilder sqccli = new StringBuilder();
                object obj1 = null;
                object obj2 = null;
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    foreach (IHashObject item in list)
                    {
                        // The same builder is reused for every database, so it is emptied at the
                        // start of each pass.
                        sqccli.Remove(0, sqccli.Length);
                        obj1 = TrayAppUtils.ZTInfo(item.GetValue<String>("name"));

                        // Databases for which ZTInfo gives null or an empty name are left out of
                        // the result.
                        if (obj1 == null || obj1.ToString() == "")
                        {
                            continue;
                        }

                        IHashObject haso = new HashObject();
                        // The batch switches database first, so one helper on
                        // CurrentConnectionString can read every database's info table.
                        sqccli.Append(" use [");
                        sqccli.Append(EscapeName(item.GetValue<String>("name")));
                        sqccli.Append("] select * from ");
                        sqccli.Append(TableName(obj1.ToString()));
                        returnData = dbHelper.SelectFirstRow(sqccli.ToString());
                        if (returnData != null && returnData.Count > 0 && returnData.GetValue<string>("deleted") == "0")
                        {
                            haso["tname"] = obj1.ToString();
                            haso["dataname"] = item.GetValue<String>("name");
                            haso["ztcode"] = returnData.GetValue<String>("ztcode");
                            haso["ztname"] = returnData.GetValue<String>("ztname");
                            // display 0 maps to the hidden label and actived 1 to the active
                            // label; any other value gives an empty string. DisplayAccount and
                            // ModflyActived test for that empty string to choose their toggle
                            // direction.
                            haso["display"] = returnData.GetValue<String>("display") == "0" ? "隐藏" : "";
                            haso["actived"] = returnData.GetValue<String>("actived") == "1" ? "激活" : "";
                            haso["disporder"] = returnData.GetValue<Int32>("disporder", 0);
                            // The sysdata queries carry no database name, so they read whichever
                            // database the helper's connection is using at that point.
                            haso["version"] = GetVersionInfo(dbHelper); 
                            haso["editon"] = ReturnEditionName(dbHelper);
                            haso["qpediton"] = ReturnqpEdition(dbHelper);
                            // isinvocation keeps the raw sysdata value. isinvocationname maps 1 to
                            // the enabled label and anything else to the not-enabled label.
                            haso["isinvocationname"] = GetInVocation(dbHelper) != "1" ? "未启用" : "已启用";
                            haso["isinvocation"] = GetInVocation(dbHelper) ?? "";
                            mainList.Add(haso);
                        }
                        else
                        {
                            // deleted 1 is the value delAccount writes, so the set stays out of
                            // the list and its table is not reseeded.
                            if (returnData != null && returnData.Count > 0 && returnData.GetValue<string>("deleted") == "1")
                            {
                                continue;
                            }

                            sqccli.Append(" use [");
                            sqccli.Append(EscapeName(item.GetValue<String>("name")));
                            sqccli.Append("] delete ");
                            sqccli.Append(TableName(obj1.ToString()));
                            sqccli.Append(" insert into ");
                            sqccli.Append(TableName(obj1.ToString()));
                            // Leaves one row with blank code and name and DispOrder 0. The real
                            // order is assigned afterwards by GetNewDisporder.
                            sqccli.Append(" (ZTCode, ZTName, DispOrder) values('','',0)");
                            dbHelper.ExecuteIntSQL(sqccli.ToString());
                            haso["tname"] = obj1.ToString();
                            haso["dataname"] = item.GetValue<String>("name");
                            haso["ztcode"] = "";
                            haso["ztname"] = "";
                            haso["display"] = "";
                            haso["actived"] = "";
                            haso["disporder"] = 0;
                            haso["version"] = GetVersionInfo(dbHelper);
                            haso["editon"] = ReturnEditionName(dbHelper);
                            haso["qpediton"] = ReturnqpEdition(dbHelper);
                            evenList.Add(haso);
                        }
                    }
                    if (evenList.Count > 0)
                    {
                        // Sorting first puts the highest existing disporder last, and
                        // GetNewDisporder numbers the reseeded sets from that value.
                        mainList.Sort("disporder", true);
                        IHashObjectList newList = GetNewDisporder(mainList, evenList);
                        mainList = newList;
                    }
                    mainList.Sort("disporder", true);
                    // Renumbers every entry after the first duplicate disporder, then returns the
                    // list re-sorted.
                    IHashObjectList tableData = DealWithList(mainList);
                    mainList = tableData;
                }
            }
            catch
            {
                TrayAppUtils.MessageBox("数据库有更新，请检查您的数据库是否正处于还原状态或删除状态后重新登录或重新打开帐套管理工具！");
            }
            return mainList;
        }

        private string GetVersionInfo(DbHelper db)
        {
            // Prefixes the sysdata Version value with a product label: A8 or V3, and the 汽配 label
            // for any other CruVersion. For example, A8 with version 5.1 gives "A8 Ver5.1".
            String version = "";
            String v = db.ExecuteScalerSQL("select SubValue from sysdata where SubName='Version'").ToString();
                version =(TrayAppUtils.CruVersion == "A8")? "A8 Ver" + v: (TrayAppUtils.CruVersion == "V3")? "V3 Ver" +v:"汽配 Ver" +v;
            return version;
        }
        /// <summary>
        /// 获取版本信息
        /// </summary>
        private string ReturnEditionName(DbHelper db)
        {
            // Maps the sysdata Edition code to a display name. Codes DC, 1, 2, 5 and 6 have names,
            // an empty value counts as the basic edition, and any other code gives an empty name.
            string ed = Convert.ToString(db.ExecuteScalerSQL("select SubValue from sysdata where SubName='Edition'"));
            string editioname= "";
            if (ed != null && ed != "")
            {
                switch (ed)
                {
                    case "DC": editioname = "DC";
                        break ;
                    case "1": editioname = "基础版";
                        break ;
                    case "2": editioname = "通讯版";
                        break;
                    case "5": editioname = "电脑版";
                        break;
                    case "6": editioname = "食品版";
                        break ;
                    default:
                        break;
                }
            }
            else { editioname = "基础版"; }
            return editioname;
        }

        /// <summary>
        /// 获取汽配版本信息
        /// </summary>
        private string ReturnqpEdition(DbHelper db)
        {
            // Returns the raw QPEdition value; Convert.ToString turns a null result into an empty
            // string.
            return Convert.ToString(db.ExecuteScalerSQL("select SubValue from sysdata where SubName='QPEdition'"));
        }
        /// <summary>
        /// 获取账套启用状态
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        private string GetInVocation(DbHelper db)
        {
            // Raw IsInvocation value from sysdata; GetAccount treats only "1" as enabled.
            return Convert.ToString(db.ExecuteScalerSQL("select SubValue from sysdata where SubName='" + "IsInvocation" + "'"));
        }

        private IHashObjectList GetNewDisporder(IHashObjectList MainList, IHashObjectList NewLish)
        {
            // Appends each NewLish entry to MainList, writing each new DispOrder to that set's
            // info table first. MainList must already be sorted ascending; for example, a last
            // order of 4 and two new sets gives 5 and 6. An entry is added only after its update
            // succeeds. A failure is rethrown with the same message, and earlier updates stay
            // applied. MainList itself is changed and returned.
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                // Convert.ToInt16 throws OverflowException if the last disporder is above 32767.
                Int32 Maxdis = (MainList.Count == 0) ? 0 : Convert.ToInt16(MainList[MainList.Count - 1]["disporder"]);
                for (Int32 i = 0; i < NewLish.Count; i++)
                {
                    StringBuilder str = new StringBuilder();
                    str.Append(" use [");
                    str.Append(EscapeName(NewLish[i].GetValue<String>("dataname")));
                    str.Append("] update ");
                    str.Append(TableName(NewLish[i].GetValue<String>("tname")));
                    str.Append(" set DispOrder=");
                    str.Append((Maxdis + i + 1));
                    try
                    {
                        dbHelper.ExecuteIntSQL(str.ToString());
                        NewLish[i]["disporder"] = (Maxdis + i + 1);
                        MainList.Add(NewLish[i]);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }

                }
                return MainList;
            }
        }
        #endregion

        #region 调整列表

        private IHashObjectList DealWithList(IHashObjectList Data)
        {
            // Finds the first adjacent pair with equal disporder in a list sorted ascending. If
            // one exists, it keeps the entries up to the first of that pair and renumbers all
            // later entries after it. For example, orders 1,2,2,3 give Err=1, keep 1 and 2, and
            // renumber the rest as 3 and 4. A list with no duplicates, including an empty one,
            // comes back unchanged.
            IHashObjectList firsthas = new HashObjectList();
            IHashObjectList secondhas = new HashObjectList();
            Int32 Err = -1;
            for (var x = 0; x < Data.Count; x++)
            {
                // Stops before the last index, so Data[x + 1] is always in range.
                if (x != (Data.Count - 1))
                {
                    if (Data[x].GetValue<Int32>("disporder") == Data[x + 1].GetValue<Int32>("disporder"))
                    {
                        Err = x;
                        break;
                    }
                }
            }
            if (Err != -1)
            {
                for (var x = 0; x < (Err + 1); x++)
                {
                    firsthas.Add(Data[x]);
                }
                for (var z = (Err + 1); z < Data.Count; z++)
                {
                    secondhas.Add(Data[z]);
                }
                IHashObjectList tableData = GetNewDisporder(firsthas, secondhas);
                Data = tableData;
                Data.Sort("disporder", true);
            }
            return Data;
        }

        #endregion

        #region 删除帐套

        [WebMethod]
        [NeedSyncProxy]
        public bool delAccount(IHashObject pdata)
        {
            // Sets Deleted=1 on the set's info table and counts rows with Deleted=1 in the same
            // batch. Returns true when that count is positive; after that, GetAccount leaves the
            // set out.
            object obj = null;
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                StringBuilder sqccli = new StringBuilder();
                sqccli.Append(" use [");
                sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                sqccli.Append("] update ");
                sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                sqccli.Append(" set Deleted=1 ");
                sqccli.Append(" select count(0) from ");
                sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                sqccli.Append(" where Deleted=1 ");
                obj = dbHelper.ExecuteScalerSQL(sqccli.ToString());
            }
            return (obj != null && Convert.ToInt16(obj.ToString()) > 0) ? true : false;
        }

        #endregion

        #region 账套激活

        [WebMethod]
        [NeedSyncProxy]
        public bool ModflyActived(IHashObject pdata)
        {
            // Toggles Actived. An empty actived value, which is how GetAccount reports an inactive
            // set, writes 1. Otherwise the flag is cleared to 0, but only while ZTInfo still finds
            // an info table for that database. Each branch returns true when a follow-up count
            // finds rows with the new value. A database without an info table returns false.
            IHashObjectList list = TrayAppUtils.DataBases();
            object obj = null;
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                StringBuilder sqccli = new StringBuilder();
                if (pdata.GetValue<String>("actived") == "")
                {
                    try
                    {
                        sqccli.Remove(0, sqccli.Length);
                        sqccli.Append(" use [");
                        sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                        sqccli.Append("] update ");
                        sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                        sqccli.Append(" set Actived=1 ");
                        sqccli.Append(" select count(0) from ");
                        sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                        sqccli.Append(" where Actived=1 ");
                        obj = dbHelper.ExecuteScalerSQL(sqccli.ToString());
                        return (obj != null && Convert.ToInt16(obj.ToString()) > 0) ? true : false;
                    }
                    catch
                    {
                        // Any error from the activation batch is replaced by this fixed message,
                        // so the original error text is lost.
                        throw new Exception("激活失败！");
                    }
                }
                obj = TrayAppUtils.ZTInfo(pdata.GetValue<String>("dataname"));
                if ((obj != null) && (obj.ToString() != ""))
                {
                    sqccli.Remove(0, sqccli.Length);
                    sqccli.Append(" use [");
                    sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                    sqccli.Append("] update ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" set Actived=0 ");
                    sqccli.Append(" select count(0) from ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" where Actived=0 ");
                    obj = dbHelper.ExecuteScalerSQL(sqccli.ToString());
                    return (obj != null && Convert.ToInt16(obj.ToString()) > 0) ? true : false;
                }
                return false;
            }
        }
        #endregion

        #region 账套隐藏

        [WebMethod]
        [NeedSyncProxy]
        public bool DisplayAccount(IHashObject pdata)
        {
            // Toggles Display. An empty display value (a visible set in GetAccount's labels)
            // writes 0, and any other value writes 1. Returns true when rows with the new value
            // exist afterwards.
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                object obj = null;
                StringBuilder sqccli = new StringBuilder();
                sqccli.Append(" use [");
                sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                sqccli.Append("]");
                if (pdata.GetValue<String>("display") == "")
                {
                    sqccli.Append(" update [");
                    sqccli.Append(EscapeName(pdata.GetValue<String>("tname")));
                    sqccli.Append("] set Display=0 ");
                    sqccli.Append(" select count(0) from ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" where Display=0 ");
                }
                else
                {
                    sqccli.Append(" update [");
                    sqccli.Append(EscapeName(pdata.GetValue<String>("tname")));
                    sqccli.Append("] set Display=1 ");
                    sqccli.Append(" select count(0) from ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" where Display=1 ");
                }
                obj = dbHelper.ExecuteScalerSQL(sqccli.ToString());
                return (obj != null && Convert.ToInt16(obj.ToString()) > 0) ? true : false;
            }
        }
        #endregion

        #region 判断账套是否存在

        [NeedSyncProxy]
        [WebMethod]
        public bool ExistAccount(IHashObject pdata)
        {
            return TrayAppUtils.ExistAccount(pdata);
        }
        #endregion

        #region 向上移动

        [WebMethod]
        [NeedSyncProxy]
        public bool UpRemove(IHashObject pdata ,IHashObject tdata)
        {
            // Swaps two sets' orders: pdata takes tdata's disporder and tdata takes pdata's, each
            // in its own database. The updates run as two separate batches, so if the second fails
            // the first stays applied. Any exception makes the method return false.
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sqccli = new StringBuilder();
                    sqccli.Append(" use [");
                    sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                    sqccli.Append("] update ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" set disporder=");
                    // Converting to Int32 means only an integer is written into the SQL text. A
                    // non-numeric value throws, and the method returns false.
                    sqccli.Append(Convert.ToInt32(tdata.GetValue<String>("disporder")));
                    dbHelper.ExecuteScalerSQL(sqccli.ToString());
                    sqccli.Remove(0, sqccli.Length);
                    sqccli.Append(" use [");
                    sqccli.Append(EscapeName(tdata.GetValue<String>("dataname")));
                    sqccli.Append("] update ");
                    sqccli.Append(TableName(tdata.GetValue<String>("tname")));
                    sqccli.Append(" set disporder=");
                    sqccli.Append(Convert.ToInt32(pdata.GetValue<String>("disporder")));
                    dbHelper.ExecuteScalerSQL(sqccli.ToString());
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 向下移动

        [WebMethod]
        [NeedSyncProxy]
        public bool DownRemove(IHashObject pdata, IHashObject tdata)
        {
            // Runs the same swap as UpRemove. Which neighbour moves depends only on the two
            // objects the caller passes.
            try
            {
                using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    StringBuilder sqccli = new StringBuilder();
                    sqccli.Append(" use [");
                    sqccli.Append(EscapeName(pdata.GetValue<String>("dataname")));
                    sqccli.Append("] update ");
                    sqccli.Append(TableName(pdata.GetValue<String>("tname")));
                    sqccli.Append(" set disporder= ");
                    sqccli.Append(Convert.ToInt32(tdata.GetValue<String>("disporder")));
                    dbHelper.ExecuteScalerSQL(sqccli.ToString());
                    sqccli.Remove(0, sqccli.Length);
                    sqccli.Append(" use [");
                    sqccli.Append(EscapeName(tdata.GetValue<String>("dataname")));
                    sqccli.Append("] update ");
                    sqccli.Append(TableName(tdata.GetValue<String>("tname")));
                    sqccli.Append(" set disporder= ");
                    sqccli.Append(Convert.ToInt32(pdata.GetValue<String>("disporder")));
                    dbHelper.ExecuteScalerSQL(sqccli.ToString());
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion
        #region 解压缩
        public bool  Decompression()
        {
            // Extracts each entry of Script\combin.zip into the same Script folder under the
            // application base directory, overwriting files of the same name. Returns false on any
            // exception. It also returns false as soon as an entry has no file-name part, which
            // stops extraction partway through.
            string zipFileName = AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.zip";
            // Removing the file name leaves the folder path, and the trailing-backslash check
            // keeps the concatenation below a valid path.
            var targzFile = zipFileName.Replace(Path.GetFileName(zipFileName), "");
            if (!targzFile.EndsWith("\\")) targzFile += "\\";
            try
            {
                using (var s = new ZipInputStream(File.OpenRead(zipFileName)))
                {
                    s.Password = "123456";
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {

                        string directoryName = Path.GetFileName(theEntry.Name);
                        if (string.IsNullOrEmpty(directoryName)) return false;
                        // Entry names are appended to the folder unchanged, so an entry inside a
                        // subfolder fails unless that folder already exists. The catch then
                        // returns false.
                        using (FileStream streamWriter = File.Create(targzFile + theEntry.Name))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Copies in 2048-byte chunks until Read returns 0, which marks the
                                // end of the current entry.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;

        }
        #endregion
        #region 服务器存储的工具

        /// <summary>
        /// 获取osql.exe的地址
        /// </summary>
        /// <returns></returns>
        private string getOsqlPath()
        {
            // Reads the Path value under the SQL Server 100 client-tools key in HKLM; the caller
            // appends osql.exe to it. If the key is absent, OpenSubKey returns null and the
            // GetValue call throws, which UpDateDatabase's catch handles. A missing value yields
            // the default empty string.
            string keyName;
            string valueName;
            keyName = "SOFTWARE\\Microsoft\\Microsoft SQL Server\\100\\Tools\\ClientSetup";
            valueName = "Path";
            Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey key = localKey.OpenSubKey(keyName);
            object osql = key.GetValue(valueName, "");
            if (osql == null)
                return "";
            else
                return osql.ToString();
        }
        [WebMethod]
        [NeedSyncProxy]
        public int UpDateDatabase(HashObject has)
        {

            // Returns -1 when unpacking fails or combin.sql is missing. Otherwise it runs
            // combin.sql through osql against the database named by dataname and returns osql's
            // exit code. The -b switch makes osql exit with an error level when a statement fails.
            if (!Decompression()) return -1; else if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql")) return -1;
            else
            {
                //1. 读取数据库连接字符串

                //得到连接字符串
                try
                {
                    // The pattern needs the keys in exactly this order: Password, Persist Security
                    // Info=True, User ID, Initial Catalog, Data Source. If the order differs, the
                    // match fails and each group reads as an empty string.
                    Match match1 = Regex.Match(AppUtils.MasterConnectionString.Trim(), "Password=(?<pwd>.*);Persist Security Info=True;User ID=(?<userid>.*);Initial Catalog=(?<catalog>.*);Data Source=(?<servername>.*)");
                    //2.查找文件实际位置
                     Process p = new Process();
                    string sqlFilePath = AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql";
                    string osqlPath = getOsqlPath() + "osql.exe";
                    p.StartInfo.FileName = osqlPath; 
                    p.StartInfo.Arguments = string.Format("  -U{0}   -P{1}   -S{2}   -d\"{3}\"   -i\"{4}\" -b", match1.Groups["userid"].ToString(), match1.Groups["pwd"].ToString(), match1.Groups["servername"].ToString(), StripQuotes(has.GetValue<string>("dataname")), sqlFilePath);
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    StreamReader reader = p.StandardOutput;
                    // Reading all output before WaitForExit keeps a full output pipe from blocking
                    // osql while this thread waits.
                    Console.WriteLine(reader.ReadToEnd());
                    p.WaitForExit();
                    code = p.ExitCode;
                    p.Close();
                    // combin.sql is removed after a completed run, so the next run must unpack it
                    // again. If an exception occurs, the file stays until deletesql removes it.
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql")) File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql");
                    return code;
                }
                catch (Exception ex)
                {
                    // Shows the message, source and stack trace in three message boxes, then
                    // reports -1.
                    MessageBox.Show(ex.Message);
                    MessageBox.Show(ex.Source);
                    MessageBox.Show(ex.StackTrace);             
                    
                    return -1;
                }
            }

        }

        #endregion
        
        #region 帐套报表下移到统一库
        [WebMethod]
        [NeedSyncProxy]
        public bool IsWebHostSepre()
        {
            return TrayAppUtils.IsWebHostSep();
        }

        [WebMethod]
        [NeedSyncProxy]
        public string backupData(String basename)
        {
            YearEnddbHelper yearEnddbHelper = new YearEnddbHelper();
            // Forwards basename to YearEnddbHelper.backupData with the fixed tag "manage" and
            // returns its string.
            return yearEnddbHelper.backupData("manage", basename);
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool UpDatesysdata(String basename)
        {
            // Makes sure the named database's sysdata has a ProInfo row. When none exists, it
            // inserts SubNo 840 with value 3 and returns true only if exactly one row went in. An
            // existing row is left unchanged, and the method returns true.
            using (DbHelper dbManzign = AppUtils.CreateDbHelper())
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" USE [");
                sb.Append(EscapeName(basename));
                sb.Append("] SELECT TOP 1 SubValue FROM dbo.sysdata  WHERE SubName='ProInfo'");
                IHashObjectList data = dbManzign.Select(sb.ToString());
                if (data.Count == 0)
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append(" USE [");
                    sb1.Append(EscapeName(basename));
                    sb1.Append("] INSERT INTO sysdata (SubNo,SubName,SubValue,SubComment) VALUES (840,'ProInfo','3','')");
                    int i = dbManzign.ExecuteNonQuerySQL(sb1.ToString());
                    return i == 1 ? true : false;
                }
                return true;
            }
        }

        /// <summary>
        /// 删除批处理文件
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public void deletesql()
        {
            // Performs the same cleanup UpDateDatabase does after a run, for the case where the
            // file was left behind.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql")) File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Script\\combin.sql");

        }

        #endregion

        #region 账套启用
       
        /// <summary>
        /// 账套启用
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public int doInvocation(IHashObject data)
        {
            // Reads A8ZTInfo when productName is A8 and V3ZTInfo for any other product. It then
            // calls Gp_DoInvocationAccountManage with the request data and returns that call's
            // result.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper(data.GetValue<String>("dataname")))
            {
                String sql1, sql2;
                if (AppUtils.productName == "A8")
                {
                    sql1 = "SELECT count(*) FROM A8ZTInfo";
                    sql2 = "SELECT TOP 1 1 FROM A8ZTInfo WHERE ISNULL(ZTCode,'')='' OR ISNULL(ZTName,'')=''";
                }
                else
                {
                    sql1 = "SELECT count(*) FROM V3ZTInfo";
                    sql2 = "SELECT TOP 1 1 FROM V3ZTInfo WHERE ISNULL(ZTCode,'')='' OR ISNULL(ZTName,'')=''";
                }
                object o = dbHelper.ExecuteScalerSQL(sql1);
                object o1 = dbHelper.ExecuteScalerSQL(sql2);
                // The condition is true when the info table has no rows or has a row with blank
                // code or name, which is the case the message describes.
                AppUtils.CheckError(o.ToString() == "0" || (o1 != null && o1.ToString() == "1"), "账套启用前必须设置账套编号/名称!");

                return dbHelper.ExecuteNonQueryProcedure("Gp_DoInvocationAccountManage", data);
            }
        }
        #endregion
    }

  

}
