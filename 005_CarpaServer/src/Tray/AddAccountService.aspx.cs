/*
 * Restores an account-set database from a backup file and registers it in that database's account
 * table, whose name comes from TrayAppUtils.ZTInfo. It picks a display order by scanning every
 * account-set database on the server. Along the way, databases with no account row are reset to a
 * blank row and numbered after the highest existing order. The other web methods locate bundled
 * backup files relative to the application directory, or pass existence and length checks to
 * TrayAppUtils. Names and values go into SQL through SqlText or SqlName, which double single
 * quotes and closing brackets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Tray
{
    /// <summary>
    /// AddAccount实现.
    /// </summary>
    [NeedLogin]
    public class AddAccountService : PageService
    {
        public override void Initialize()
        {
            TrayAppUtils.IsManager = true;
            base.Initialize();

            Context["version"] = AppUtils.productName;
        }
        
        [WebMethod, NeedSyncProxy]
        public bool IsWebHostSepre() {
            return TrayAppUtils.IsWebHostSep();
        }
        [WebMethod, NeedSyncProxy]
        public bool AddAccount(IHashObject pdata) {
            StringBuilder strSql = new StringBuilder();
            IHashObjectList BlotList = null;
            bool b = false;
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString)) {
                // RESTORE FILELISTONLY lists the logical files inside the backup, one row per
                // file, without restoring anything.
                strSql.Append(" RESTORE FILELISTONLY FROM disk ='");
                strSql.Append(SqlText(pdata.GetValue<string>("edfile")));
                strSql.Append("'");

                BlotList = dbHelper.Select(strSql.ToString());
                // Only a backup listing at least two files is restored; otherwise nothing runs and
                // false is returned. The first listed file becomes the data file and the second
                // the log file.
                if(BlotList.Count>1){
                    strSql.Remove(0, strSql.Length);
                    strSql.Append(" restore database [");
                    strSql.Append(SqlName(pdata.GetValue<string>("dbname")));
                    strSql.Append("] from disk='");
                    strSql.Append(SqlText(pdata.GetValue<string>("edfile")));
                    strSql.Append("' with move '");
                    strSql.Append(SqlText(Convert.ToString(BlotList[0]["logicalname"])));
                    strSql.Append("' to '");
                    strSql.Append(SqlText(pdata.GetValue<string>("bedfolder")));
                    // Example: bedfolder C:\Db and dbname ZT01 give the targets C:\Db\ZT01.mdf and
                    // C:\Db\ZT01.ldf; REPLACE overwrites any existing database of that name.
                    strSql.Append("\\");
                    strSql.Append(SqlText(pdata.GetValue<string>("dbname")));
                    strSql.Append(".mdf");
                    strSql.Append("',");
                    strSql.Append(" move '");
                    strSql.Append(SqlText(Convert.ToString(BlotList[1]["logicalname"])));
                    strSql.Append("' to '");
                    strSql.Append(SqlText(pdata.GetValue<string>("bedfolder")));
                    strSql.Append("\\");
                    strSql.Append(SqlText(pdata.GetValue<string>("dbname")));
                    strSql.Append(".ldf',replace");
                    try{
                        // A failed restore is caught and leaves b false, but the finally block
                        // still runs.
                        dbHelper.ExecuteNonQuerySQL(strSql.ToString());
                        b=true;
                    }
                    catch{
                    } 
                    finally{
                        // Runs whether or not the restore succeeded. If a database with that name
                        // exists afterwards, even one that was already there, its account table is
                        // rewritten and b then reflects only the insert.
                        object obj = null;
                        strSql.Remove(0, strSql.Length);
                        strSql.Append(" use master ");
                        strSql.Append(" select count(0) from sysdatabases  where [name]='");
                        strSql.Append(SqlText(pdata.GetValue<string>("dbname")));
                        strSql.Append("'");
                        obj = dbHelper.ExecuteScalerSQL(strSql.ToString());
                        if(obj!=null&&Convert.ToInt16(obj)>0){
                            // ZTInfo yields the name of the database's account table; null or
                            // empty means there is none, and b keeps the restore result.
                            obj = TrayAppUtils.ZTInfo(pdata.GetValue<string>("dbname"));
                            if (obj != null && obj.ToString()!="")
                            {
                                strSql.Remove(0, strSql.Length);
                                strSql.Append(" use [");
                                strSql.Append(SqlName(pdata.GetValue<string>("dbname")));
                                // The table is emptied first so it holds exactly the one new row.
                                strSql.Append("] delete ");
                                strSql.Append(obj.ToString());
                                strSql.Append(" insert into ");
                                strSql.Append(obj.ToString());
                                strSql.Append(" (ZTCode, ZTName, DispOrder,Actived) values('");
                                strSql.Append(SqlText(pdata.GetValue<string>("ztcode")));
                                strSql.Append("','");
                                strSql.Append(SqlText(pdata.GetValue<string>("ztname")));
                                strSql.Append("','");
                                // TheMaxDisporder runs here, while the statement is being built,
                                // and can itself rewrite other databases' account tables.
                                strSql.Append(TheMaxDisporder());
                                strSql.Append("','");
                                // Actived defaults to "1" when the caller leaves it out.
                                strSql.Append(SqlText(pdata.GetValue<string>("Actived","1")));
                                strSql.Append("')");
                                // b is true only if the insert affected rows.
                                b=(dbHelper.ExecuteNonQuerySQL(strSql.ToString()) > 0) ? true : false;
                            }
                        }
                    }
                }
            }

            return b;
        }
        /// <summary>
        /// 判断此新加账套用的数据库是否是正确账套
        /// </summary>
        /// <param name="database">数据库备份文件</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string IsCorrectDatabase(string database) {
            // Returns null when ZTInfo finds an account table in the database and the product name
            // otherwise, so any non-null result means the database was not recognised.
            bool b = TrayAppUtils.ZTInfo(database)==null ? false : true;
            if (!b)
                return AppUtils.productName;
            return null;
        }

        /// <summary>
        /// 目录长度是否超过260个字符
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod()]
        public bool IsOverLength(string path)
        {
                return TrayAppUtils.IsOverLength(path); 
        }
        /// <summary>
        /// 账套新增时，该账套在账套管理账套列表里的位置显示排序值
        /// </summary>
        private int TheMaxDisporder()
        {
            // Splits every account-set database into those with a live account row and those
            // without one, renumbers the latter, and derives the display order for the new account
            // from the result.
            IHashObjectList satisfyList = new HashObjectList();                //符合条件的数据列表
            IHashObjectList satisfyNULLList = new HashObjectList();            //默认账套的数据列表
            IHashObjectList maxDisporderList = new HashObjectList();        //用于计算最大值的那份数据列表
            IHashObjectList arrList = TrayAppUtils.DataBases();  //账套
            IHashObject tRow = new HashObject();

            StringBuilder strSql = new StringBuilder();
            object obj = null;
            IHashObject iHashObject;

            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString)) {
                foreach (IHashObject row in arrList)
                {
                    // Databases whose names TrayAppUtils.IsNumber accepts are skipped.
                    if (TrayAppUtils.IsNumber(row.GetValue<string>("name")))
                    {
                        continue;
                    }
                    strSql.Remove(0, strSql.Length);
                    obj = TrayAppUtils.ZTInfo(row.GetValue<string>("name"));
                    if (obj == null || obj.ToString() == "")	//如果常量表不存在则继续，判断下一个账套
                    {
                        continue;
                    }
                    strSql.Append(" use [");
                    strSql.Append(SqlName(row.GetValue<string>("name")));
                    strSql.Append("] select * from ");
                    strSql.Append(obj.ToString());
                    tRow = dbHelper.SelectFirstRow(strSql.ToString());
                    // Only the first row of the account table is read; deleted "0" counts as a
                    // live account carrying its stored order.
                    if (tRow != null && tRow.Count > 0 && tRow.GetValue<string>("deleted") == "0")
                    {
                        iHashObject = ReturnRightAccount(row.GetValue<string>("name"), obj.ToString(), tRow);
                        satisfyList.Add(iHashObject);
                    }
                    else if ((tRow != null && tRow.Count > 0) && tRow.GetValue<string>("deleted") == "1")
                    {
                        // Rows marked deleted "1" are left out entirely.
                        continue;
                    }
                    else
                    {
                        // If there is no row, or deleted is neither 0 nor 1, the table is reset to
                        // a blank row and the database is queued for renumbering.
                        iHashObject = ReturnNullAccount(row.GetValue<string>("name"), obj.ToString());
                        satisfyNULLList.Add(iHashObject);
                    }

                }
            }

            // GetMaxDisporder appends the renumbered blank accounts to satisfyList, and after
            // sorting the last entry is taken as the largest order.
            maxDisporderList = GetMaxDisporder(satisfyList,satisfyNULLList);
            maxDisporderList.Sort("disporder", true);

            int result = 0;
            // Example: live orders 1 and 2 plus one blank account renumbered to 3 give 3, the
            // number just assigned. With no blank accounts, the same live orders give 2 + 1 = 3.
            // With no accounts at all, the result is 0.
            if (satisfyNULLList.Count > 0)
            {
                // Convert.ToInt16 throws if a stored order is above 32767.
                result = (maxDisporderList.Count > 0) ? Convert.ToInt16(maxDisporderList[maxDisporderList.Count - 1]["disporder"]) : 0;
            }
            else
            {
                result = ((maxDisporderList.Count == 0) ? 0 : Convert.ToInt16(maxDisporderList[maxDisporderList.Count - 1]["disporder"]) + 1);
            }
            return result;
        }
        /// <summary>
        /// 返回排序值存在的行
        /// </summary>
        public IHashObject ReturnRightAccount(string DataBaseName, string DataZTInfo, IHashObject tRow)
        {
            StringBuilder strSql = new StringBuilder();
            IHashObject iHashObject = new HashObject();
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString)) {
                // Copies code and name and turns display "0" and actived "1" into fixed labels,
                // with any other value becoming empty. A missing order defaults to 0, and version
                // and edition are read from the database itself.
                iHashObject["tname"] = DataZTInfo;
                iHashObject["dataname"] = DataBaseName;
                iHashObject["ztcode"] = tRow.GetValue<string>("ztcode");
                iHashObject["ztname"] = tRow.GetValue<string>("ztname");
                iHashObject["display"] = (tRow.GetValue<string>("display") == "0") ? "隐藏" : "";
                iHashObject["actived"] = (tRow.GetValue<string>("actived") == "1") ? "激活" : "";
                iHashObject["disporder"] = tRow.GetValue<int>("disporder", 0);
                iHashObject["version"] = getVersion(DataBaseName);
                iHashObject["editon"] = getEditon(DataBaseName);
            }
            return iHashObject;
        }
        /// <summary>
        /// 返回排序值不存在的行
        /// </summary>
        public IHashObject ReturnNullAccount(string DataBaseName, string DataZTInfo)
        {
            StringBuilder strSql = new StringBuilder();
            IHashObject iHashObject = new HashObject();
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString)) {
                // Deletes every row of the account table and inserts a blank one with DispOrder 0;
                // GetMaxDisporder later updates that row.
                strSql.Append(" use [");
                strSql.Append(SqlName(DataBaseName));
                strSql.Append("] delete ");
                strSql.Append(DataZTInfo);
                strSql.Append(" insert into ");
                strSql.Append(DataZTInfo);
                strSql.Append(" (ZTCode, ZTName, DispOrder) values('','',0)");
                try
                {
                    // A failure here is caught and only its message is kept, so the blank summary
                    // below is returned either way.
                    dbHelper.ExecuteIntSQL(strSql.ToString());
                }
                catch (Exception exception)
                {
                    string Exception = exception.Message;
                }

                iHashObject["tname"] = DataZTInfo;
                iHashObject["dataname"] = DataBaseName;
                iHashObject["ztcode"] = "";
                iHashObject["ztname"] = "";
                iHashObject["display"] = "";
                iHashObject["actived"] = "";
                iHashObject["disporder"] = 0;
                iHashObject["version"] = getVersion(DataBaseName);
                iHashObject["editon"] = getEditon(DataBaseName);
            }
            return iHashObject;
        }
        /// <summary>
        /// 获取版本
        /// </summary>
        public string getVersion(string DataBaseName)
        {
            string resultStr = "";
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                string sqlversion = string.Format("use [{0}] select SubValue from sysdata where SubName='Version'", SqlName(DataBaseName));
                // The prefix follows TrayAppUtils.CruVersion: A8 gives "A", V3 gives "V" and QP
                // gives "QP", while any other value leaves the result empty. A null scalar
                // concatenates as empty, so a missing Version row under A8 gives just "A".
                if (TrayAppUtils.CruVersion == "A8")
                    resultStr = "A" + dbHelper.ExecuteScalerSQL(sqlversion);
                else if (TrayAppUtils.CruVersion == "V3")
                    resultStr = "V" + dbHelper.ExecuteScalerSQL(sqlversion);
                else if (TrayAppUtils.CruVersion == "QP")
                {
                    resultStr = "QP" + dbHelper.ExecuteScalerSQL(sqlversion);
                }
            }
            return resultStr;
        }
        /// <summary>
        /// 获取版本
        /// </summary>
        public string getEditon(string DataBaseName)
        {
            string resultStr = "";
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                string sqlEditon = string.Format("use [{0}] select SubValue from sysdata where SubName='Edition'", SqlName(DataBaseName));
                // Convert.ToString turns a null scalar into an empty string, so a missing Edition
                // row lands in the else branch and gets the same label as code 1.
                string Edition = Convert.ToString(dbHelper.ExecuteScalerSQL(sqlEditon));
                if (Edition != null && Edition != "")
                {
                    switch (Edition)
                    {
                        case "1":
                            resultStr = "基础版";
                            break;
                        case "2":
                            resultStr = "通讯版";
                            break;
                        case "5":
                            resultStr = "电脑版";
                            break;
                        case "6":
                            resultStr = "食品版";
                            break;
                        case "DC":
                            resultStr = "DC";
                            break;
                        // Unlisted codes return an empty string.
                        default:
                            break;
                    }
                }
                else
                {
                    resultStr = "基础版";
                }
            }
            return resultStr;
        }
        /// <summary>
        /// 账套列表的显示排序进行重新排序
        /// </summary>
        /// <param name="pdata">存在的账套</param>
        /// <param name="Ddata">没有账套</param>
        public IHashObjectList GetMaxDisporder(IHashObjectList pdata,IHashObjectList Ddata)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString)) {
                // Does nothing when Ddata is empty and returns pdata as given.
                if (Ddata.Count > 0)
                {
                    pdata.Sort("disporder", true);
                    // The base is the largest live order, taken as the last entry after sorting,
                    // or 0 when there are none.
                    int disCount = pdata.Count>0 ? Convert.ToInt16(pdata[pdata.Count - 1]["disporder"]) : 0;
                    for (int i = 0; i < Ddata.Count; i++)
                    {
                        StringBuilder td = new StringBuilder();
                        td.Append(" use [");
                        td.Append(SqlName(Ddata[i].GetValue<string>("dataname")));
                        td.Append("] update ");
                        td.Append(Ddata[i].GetValue<string>("tname"));
                        td.Append(" set DispOrder=");
                        // Example: base 4 with two blank accounts numbers them 5 and 6. The UPDATE
                        // sets every row of the table, which ReturnNullAccount left as a single
                        // row.
                        td.Append((disCount +i+ 1));
                        try
                        {
                            dbHelper.ExecuteIntSQL(td.ToString());
                            Ddata[i]["disporder"]=(disCount +i+ 1);
                            // Each renumbered summary is appended to pdata, so the list returned
                            // is pdata itself holding both groups.
                            pdata.Add(Ddata[i]);
                        }
                        catch (Exception ex)
                        {
                            // A failed update stops the loop, and the blank accounts after it keep
                            // order 0 in their tables.
                            throw new Exception(ex.Message);
                        }
                    }
                }
            }
            return pdata;
        }
        /// <summary>
        /// 账套是否已存在
        /// </summary>
        [NeedSyncProxy,WebMethod()]
        public bool ExistAccount(IHashObject pdata)
        {
            return TrayAppUtils.ExistAccount(pdata);
        }

        /// <summary>
        /// 得到计算机当前账套备份路径
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string getDirectory()
        {
            // Resolves ..\DataBase\ relative to the application base directory; returns the full
            // path only when the folder exists, otherwise an empty string.
            string strBackupPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\DataBase\\");
            return Directory.Exists(strBackupPath) ? Path.GetFullPath(strBackupPath) : "";
        }
        /// <summary>
        /// 得到计算机当前账套备份路径
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string getBakPath()
        {
            // A8 and V3 each pick their own demo backup; QP with QPVer "4" picks Qp3s, and every
            // other case, including any other product, falls to Qp2s.
            string source = (AppUtils.productName == "A8") ? "..\\SysTools\\A8Demo_Data.bak" : (AppUtils.productName == "V3") ? "..\\SysTools\\V3Demo_Data.bak" : ((AppUtils.productName == "QP" && AppUtils.QPVer == "4") ? "..\\SysTools\\Qp3sDemo_Data.bak" : "..\\SysTools\\Qp2sDemo_Data.bak");
            string strBackupPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, source);
            return File.Exists(strBackupPath) ? Path.GetFullPath(strBackupPath) : "";
        }
        [WebMethod, NeedSyncProxy]
        public string GetBakFilePath(int type)
        {
            // Type 1 selects a demo backup and anything else the plain one; only A8 is told apart,
            // and every other product gets the V3 file.
            string source = string.Empty;
            //type boss为1，非boss为其他
            if (type == 1)
                source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppUtils.productName == "A8" ? "..\\SysTools\\A8Demo_Data.bak" : "..\\SysTools\\V3Demo_Data.bak");
            else
                source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppUtils.productName == "A8" ? "..\\SysTools\\A8_Data.bak" : "..\\SysTools\\V3_Data.bak");
            // An empty string means the chosen file is missing.
            return File.Exists(source) ? Path.GetFullPath(source) : "";
        }
        /// <summary>
        /// 新的备份路径
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod()]
        public string getNewBakPath()
        {
            // Makes the same choice as getBakPath, but among the non-demo backups.
            string source = (AppUtils.productName == "A8") ? "..\\SysTools\\A8_Data.bak" : (AppUtils.productName == "V3") ? "..\\SysTools\\V3_Data.bak" : ((AppUtils.productName == "QP" && AppUtils.QPVer == "4") ? "..\\SysTools\\Qp3s_Data.bak" : "..\\SysTools\\Qp2s_Data.bak");
            string strBackupPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, source);
            return File.Exists(strBackupPath) ? Path.GetFullPath(strBackupPath) : "";

        }

        /// <summary>
        /// 判断备份路径是否存在
        /// </summary>
        /// <param name="datFileName">备份路径</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool PathExists(string datFileName)
        {
            return TrayAppUtils.PathExists(datFileName);
        }

        /// <summary>
        /// 备份文件中是否存在数据库
        /// </summary>
        /// <param name="datFileName">备份文件路径</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool DataExists(string datFileName)
        {
            // True when TrayAppUtils.ExistDataBase reports a count above zero.
            bool result = (TrayAppUtils.ExistDataBase(datFileName) > 0) ? true : false;
            return result;
        }
        /// <summary>
        /// 判断数据库文件夹是否存在
        /// </summary>
        /// <param name="datFileName">数据库下的文件夹</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool DirectoryExists(string datFileName)
        {
            return TrayAppUtils.DirectoryExists(datFileName);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null passes
            // through, and appending it adds nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义方括号中的名称
        /// </summary>
        private static string SqlName(string value)
        {
            // Doubles closing brackets for use inside a bracketed identifier; null passes through.
            return value == null ? null : value.Replace("]", "]]");
        }
    }
}
