/*
 * Static helpers for the base-information pages, which turn stored procedure and SQL results into
 * DataTables, IHashObjects or strings through DbHelper, usually replacing a null result with an
 * empty one. Failures come back as integer status codes, which the error-mapping methods turn into
 * user messages that CheckError throws as Exception. DeleteBase sends a deletion either to
 * ColorSizePageHelper or to FZInfoDelete and clears XWProfileCache lists on success. Most methods
 * create and dispose their own DbHelper, the Exists* methods dispose the one passed in, and the
 * rest leave the caller's open. The Init*Limits methods copy UserLimit flags into a ServerContext.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base{
    /// <summary>
    /// Holds no fields; every member is static and takes its state from its arguments,
    /// AppUtils.UserInfo, CurrUser, UserLimit, the profile cache or the database, so members can be
    /// called in any order.
    /// </summary>
    internal class BaseUtils
    {
        /// <summary>
        /// Returns one page of rows: those whose zero-based index i satisfies first &lt;= i &lt;
        /// first + count, copied in order into a table with the same schema. For example, first 20
        /// and count 10 on a 25-row table give rows 20 to 24, five rows, and a first past the end
        /// gives an empty table that still has its columns. The source table is left unchanged.
        /// </summary>
        public static DataTable doPage(DataTable table, int first, int count)
        {
            DataTable newtable = new DataTable();
            // Clone copies columns and constraints but no rows, so the result has the source
            // schema and rows can be added to it by value.
            newtable = table.Clone();
            int i = 0;
            foreach (DataRow row in table.Rows)
            {
                if (i >= first && i < first + count)
                    newtable.Rows.Add(row.ItemArray);

                i++;

            }
            return newtable;
        }
        /// <summary>
        /// Asks Web_GetParentPath for the parent path, passing the current user's ID from
        /// AppUtils.UserInfo first, then typeId and xtype. It uses the caller's db and does not
        /// dispose it.
        /// </summary>
        public static string GetParentPath(DbHelper db, string typeId, BaseTypeOfDeleteBaseInfo xtype)
        {
            DataTable data = db.ExecuteProcedure("Web_GetParentPath", AppUtils.UserInfo.UserID, typeId, xtype);
            // Only the path column of the first row is read. No rows gives an empty string, and a
            // DBNull path also becomes empty because Convert.ToString turns DBNull into an empty
            // string.
            if (data.Rows.Count > 0)
            {
                return Convert.ToString(data.Rows[0]["path"]);
            }
            return "";
        }

        /// <summary>
        /// 取上级路径（自建数据库连接）
        /// </summary>
        public static string GetParentPath(string typeId, BaseTypeOfDeleteBaseInfo xtype)
        {
            // Creates its own helper and disposes it through using once the other overload
            // returns, so callers need no helper of their own.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetParentPath(db, typeId, xtype);
            }
        }
        
        /// <summary>
        /// Returns the base path that FZGetBasicPath reports for typeid under mode. The result is
        /// an empty string when mode is one of the four color and size codes or when the
        /// procedure's return value is not 0.
        /// </summary>
        public static string FzGetPath(string mode, string typeid){
            string path = "";
            int r = 0;
            if (mode == "C" || mode == "CG" || mode == "S" || mode == "SG")  //颜色尺码没有路径
            {
              return "";
            } else{
                  using(DbHelper db = AppUtils.CreateDbHelper()){
                        IHashObject ho = new HashObject();
                        string szBasicPath = "";
                        string flagSubAttribute = "";
                        if (mode == "A")
                        {
                            // For mode A, typeid holds two parts joined by its first underscore.
                            // The text after the underscore becomes flagSubAttribute, so "15_2"
                            // gives "2" and "15_2_9" gives "2_9".
                            flagSubAttribute = typeid.Substring(typeid.IndexOf('_') + 1);
                            // Must run after the previous line: it cuts typeid at the underscore's
                            // index with AppUtils.Left, so reading the flag afterwards would no
                            // longer find the suffix.
                            typeid = AppUtils.Left(typeid, typeid.IndexOf('_'));
                            // The A variant passes flagSubAttribute as a fourth procedure
                            // argument. szBasicPath goes in empty, and the procedure's output
                            // values come back in ho.
                            r = db.ExecuteOutputParameterProcedureAndReturnValue("FZGetBasicPath", out ho, mode, typeid, szBasicPath, flagSubAttribute);
                        }
                        else
                        {
                            r = db.ExecuteOutputParameterProcedureAndReturnValue("FZGetBasicPath", out ho, mode, typeid, szBasicPath);
                        }
                        // Only a zero return value is read as success. Any other value leaves path
                        // empty rather than throwing, so the caller sees the same result for a
                        // failed lookup and for an empty path.
                        if (r == 0)
                        {
                            path = ho["szBasicPath"].ToString();
                        }

              }
              return path;
}
        }

        /// <summary>
        /// Stop guard: counts the rows whose parid equals the given parent in the table named by
        /// XTypeToString, and throws when the count is exactly one, so a category's only record
        /// must be deleted rather than stopped. Counts of 0 or of 2 and more pass, and rows marked
        /// deleted are included in the count.
        /// </summary>
        public static void CheckSingleXType(string parid,BaseTypeOfDeleteBaseInfo xtype)
        {       
            AppUtils.GetBaseInfo (XTypeToString(xtype),parid , 0);
            // A table name cannot be a SQL parameter, so it is formatted in from XTypeToString,
            // which returns one of a fixed set of names or throws; parid stays a parameter.
            string strSql = "select count(*) from {0} where parid=@parid";
            strSql = string.Format(strSql, XTypeToString(xtype));

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@parid", parid);
                int r = db.ExecuteIntSQL (strSql);

                CheckError(r == 1, "分类下只有一条基本信息记录，不可停用只能删除");
            }
        }
        /// <summary>
        /// Chooses a heading for a branch list from the first five characters of parid: 00003,
        /// 00004 and 00007 give the mall-counter, franchise-store and self-run-store titles, and
        /// any other prefix gives an empty title.
        /// </summary>
        public static string GetBCTitle(string parid)
        {
            string Title = "";
            switch(AppUtils.Left(parid,5)){
               case "00003":
                    Title = "商场专柜";
                    break;
               case "00004":
                    Title = "加盟店";
                    break;
               case "00007":
                    Title = "自营店";
                    break;
               default:
                    Title = "";
                    break;

            }

            // Runs after the switch so it overrides it: a parid of exactly five characters always
            // gets the branch-organization title. For example, "00004" gets that title, while
            // "0000400012" keeps the franchise-store one.
            if (parid.Length == 5)
            {
                Title = "分支机构";
            }

            return Title;
        }


        /// <summary>
        /// The same prefix lookup for trading units, with seven prefixes 00001 to 00007 mapped to
        /// supplier, general customer, consignment unit, franchise store, agent, franchise customer
        /// and franchise supplier. There is no five-character override here, so "00002" and
        /// "0000200005" both give the general-customer title.
        /// </summary>
        public static string GetBtypeTitle(string parid)
        {
            string Title = "";
            switch (AppUtils.Left(parid, 5))
            {
                case "00001":
                    Title = "供应商";
                    break;
                case "00002":
                    Title = "一般客户";
                    break;
                case "00003":
                    Title = "代销单位";
                    break;
                case "00004":
                    Title = "加盟店";
                    break;
                case "00005":
                    Title = "代理商";
                    break;
                case "00006":
                    Title = "加盟店客户";
                    break;
                case "00007":
                    Title = "加盟店供应商";
                    break;
                default:
                    Title = "";
                    break;

            }

            return Title;
        }



        /// <summary>
        /// Loads color, size or attribute lists. An empty typeid asks FZGetBaseInfoCommon with
        /// AppUtils.Left(mode, 1) and a fixed 0. Otherwise right picks the relation query: 0 calls
        /// FZGetColorSizeRelation and 1 calls FZGetColorSizeRelationOut. Any other value of right
        /// returns the empty starting table with only the added mode column.
        /// </summary>
        public static DataTable GetBaseTable(string typeid, string mode, int right)
        {
            DataTable dt = new DataTable();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                if(typeid==""){
                    dt = db.ExecuteProcedure("FZGetBaseInfoCommon",AppUtils.Left(mode,1),0);
                }else{
                    if(right == 0){
                        // Convert.ToInt16 needs typeid to be a whole number from -32768 to 32767.
                        // Text such as "abc" throws FormatException, and "40000" throws
                        // OverflowException.
                        dt = db.ExecuteProcedure("FZGetColorSizeRelation", mode, Convert.ToInt16(typeid));
                    }else if(right == 1){
                        // The Out procedure takes its arguments in the reverse order, with the id
                        // first and the mode second.
                        dt = db.ExecuteProcedure("FZGetColorSizeRelationOut", Convert.ToInt16(typeid), mode);
                    }
                }
                // Every result gets an extra string column named mode, whose cells start as
                // DBNull.
                dt.Columns.Add("mode",typeof(string));
            }
            if (dt == null)
            {
                dt = new DataTable();
            }
            return dt;
        }



        /// <summary>
        /// Runs the procedure named by proc with mode, a fixed 0 and typeid, and returns its table
        /// or an empty one. Because the caller picks the procedure, proc must name one that takes
        /// these three arguments in this order.
        /// </summary>
        public static DataTable GetColorSizeData(string typeid, string proc,string mode)
        {
            DataTable dt = new DataTable();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                dt = db.ExecuteProcedure(proc,mode, 0, typeid);
            }
            if (dt == null)
            {
                dt = new DataTable();
            }
            return dt;
        }



        /// <summary>
        /// Same as the three-argument overload, with colorname passed as a fourth procedure
        /// argument.
        /// </summary>
        public static DataTable GetColorSizeData(string typeid, string proc, string mode, string colorname)
        {
            DataTable dt = new DataTable();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                dt = db.ExecuteProcedure(proc, mode, 0, typeid, colorname);
            }
            if (dt == null)
            {
                dt = new DataTable();
            }
            return dt;
        }



        /// <summary>
        /// Reads the size rows for product ptypeid and size group sizegroupid through
        /// GetPtypeSizeData, and returns an empty table instead of null.
        /// </summary>
        public static DataTable GetSizeData(string ptypeid, int sizegroupid)
        {
            DataTable dt = new DataTable();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                dt = db.ExecuteProcedure("GetPtypeSizeData", ptypeid, sizegroupid);

            }
            if (dt == null)
            {
                dt = new DataTable();
            }
            return dt;
        }
        /// <summary>
        /// Lists every AssistType row together with the attribute value that product typeid has for
        /// it; here typeid is compared with ptypeAttribute.ptypeid. The left join keeps types that
        /// have no value, whose username, usercode and attributeid come back null. A product with
        /// two values of one type lists that type twice. delflag is a constant "×" on every row,
        /// and rows are sorted by type id.
        /// </summary>
        public static IHashObjectList GetAssistType(string typeid)
        {
            IHashObjectList list = new HashObjectList();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                list = db.Select(@"select a.typeid,a.typename,ls.username,ls.usercode,ls.attributeid,'×' as delflag from AssistType a   
                                    left join (select c.* from ptypeAttribute b,AssistAttribute c  
                                    where b.attributeid = c.attributeid and b.ptypeid = @typeid) ls on a.typeid = ls.typeid order by a.typeid");
            }

            if (list == null)
            {
                list = new HashObjectList();
            }
            return list;
        }
        /// <summary>
        /// Returns one blank row (attributeid 0, typeid 0, empty strings) followed by all
        /// AssistAttribute rows of the given type. The union all needs select * on AssistAttribute
        /// to give exactly five columns, compatible with attributeid, typeid, typename, username
        /// and usercode in that order.
        /// </summary>
        public static IHashObjectList GetAssistAttribute(string typeid)
        {
            IHashObjectList list = new HashObjectList();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                list = db.Select(@"select 0 as attributeid,0 as typeid,'' as typename,'' as username,'' as usercode union all select * from AssistAttribute where typeid = @typeid");
            }

            if (list == null)
            {
                list = new HashObjectList();
            }
            return list;
        }




        /// <summary>
        /// Loads one account record for branchid through FzGetBaseAtypeInfo. A non-empty copyTypeid
        /// takes priority over typeid, and when both are empty no procedure runs. Any result other
        /// than exactly one row returns an empty HashObject, never null.
        /// </summary>
        public static IHashObject GetBaseAtypeHashObject(string branchid, string typeid, string copyTypeid)
        {
            IHashObject dt = new HashObject();

            IHashObjectList list = new HashObjectList();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                if (copyTypeid != "")
                {
                    list = db.ProcedureSelect("FzGetBaseAtypeInfo", copyTypeid,branchid);
                }
                else
                {
                    if (typeid != "")
                    {
                        list = db.ProcedureSelect("FzGetBaseAtypeInfo", typeid, branchid);

                    }
                }
                if (list.Count == 1)
                {
                    dt = list[0];
                }
            }

            if (dt == null)
            {
                dt = new HashObject();
            }

            return dt;
        }

        /// <summary>
        /// Loads one base record of kind type as a HashObject. C, S, CG and SG read their tables
        /// directly, and AV and AT go through FZGetBaseInfoCommon; these six ignore copyTypeid and
        /// return an empty object when typeid is empty. Every other kind goes through
        /// FzGetBaseInfo, preferring copyTypeid, and throws the record-deleted message when an id
        /// was given but not exactly one row came back.
        /// </summary>
        public static IHashObject GetBaseHashObject(string type, string typeid, string copyTypeid)
        {
            IHashObject dt = new HashObject();

            IHashObjectList list = new HashObjectList();

            // Upper-casing first makes the kind code case-insensitive, so "cg" is handled as "CG".
            type = type.ToUpper();

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                if (type == "C" || type == "S" || type == "AV" || type == "AT" || type == "CG" || type == "SG")
                {
                    if (typeid != "")
                    {
                        switch (type)
                        {
                            case "C":
                                db.AddParameter("@typeid", typeid);
                                // SelectFirstRow's result can be null when nothing matches; that
                                // null is replaced by an empty object before return.
                                dt = db.SelectFirstRow("select name,Remark,Barcode,colorid from color where colorid=@typeid");
                                break;

                            case "S":
                                db.AddParameter("@typeid", typeid);
                                dt = db.SelectFirstRow("select name,Remark,Barcode,sizeid from size where sizeid=@typeid");
                                break;

                            case "CG":
                                db.AddParameter("@typeid", typeid);
                                // The group queries alias their key column as typeid, while the
                                // color and size queries keep colorid and sizeid.
                                dt = db.SelectFirstRow("SELECT [name],Remark,colorgroupid as typeid FROM colorGroup WHERE colorgroupid=@typeid");
                                break;
                            case "SG":
                                db.AddParameter("@typeid", typeid);
                                dt = db.SelectFirstRow("SELECT [name],Remark,sizegroupid as typeid FROM SizeGroup WHERE sizegroupid=@typeid");
                                break;


                            case "AV":
                                // AV and AT need a numeric typeid in the Int16 range and accept
                                // only a single-row result. Zero or several rows leave dt empty
                                // without an error, unlike the FzGetBaseInfo kinds.
                                list = db.ProcedureSelect("FZGetBaseInfoCommon", type, Convert.ToInt16(typeid));
                                if (list.Count == 1)
                                {
                                    dt = list[0];
                                }
                                break;

                            case "AT":
                                list = db.ProcedureSelect("FZGetBaseInfoCommon", type, Convert.ToInt16(typeid));
                                if (list.Count == 1)
                                {
                                    dt = list[0];
                                }
                                break;

                        }
                    }
                }
                else
                {
                    if (copyTypeid != "")
                    {
                        // A copy source replaces typeid entirely; when copyTypeid is set, typeid
                        // is not used for the lookup.
                        list = db.ProcedureSelect("FzGetBaseInfo", type, copyTypeid);
                    }
                    else
                    {
                        if (typeid != "")
                        {
                            list = db.ProcedureSelect("FzGetBaseInfo", type, typeid);

                        }
                    }
                    if (list.Count == 1)
                    {
                        dt = list[0];

                        // E and K records carry bctypeid, and their cfullname is set to that
                        // branch's full name from AppUtils.GetBaseFullName before return.
                        if (type == "E")
                        {
                            dt["cfullname"] = AppUtils.GetBaseFullName("Branch", dt["bctypeid"].ToString());
                        }
                        else if (type == "K")
                        {
                            dt["cfullname"] = AppUtils.GetBaseFullName("Branch", dt["bctypeid"].ToString());
                        }
                        // Throws only when an id was supplied and the single row has no fields; a
                        // row with fields passes.
                        AppUtils.CheckError((typeid != "" || copyTypeid != "") && (dt == null || dt.Count == 0), "相关信息已被删除！");
                    }
                    else
                    {
                        // With an id supplied, zero or several rows both count as a deleted
                        // record. With both ids empty, the method returns an empty object.
                        AppUtils.CheckError((typeid != "" || copyTypeid != ""), "相关信息已被删除！");
                    }
                }


                // Every branch ends here, so the method never returns null.
                if (dt == null)
                {
                    dt = new HashObject();
                }

                return dt;
            }
        }


            //只停用时用的检查
        public static void CheckSingleNonStopXType(string parid, BaseTypeOfDeleteBaseInfo xtype)
        {
            // Counts all rows under parid (a), then those marked deleted=1 (b), each with its own
            // helper. It throws when exactly one undeleted row remains and at least one deleted
            // row exists. Examples: a=3, b=2 gives 3-2=1 with b not zero, so it throws; a=3, b=1
            // leaves two and passes; a=1, b=0 passes here.
            AppUtils.GetBaseInfo (XTypeToString(xtype),parid , 0);
            string strSql = "select count(*) from {0} where parid=@parid";
            strSql = string.Format (strSql, XTypeToString(xtype));
            int a = 0;
            int b = 0;
            using (DbHelper db = AppUtils.CreateDbHelper()){
                db.AddParameter("@parid", parid);
                a = db.ExecuteIntSQL (strSql);
            }
            strSql = "select count(*) from {0} where parid=@parid and deleted=1";
            strSql = string.Format(strSql, XTypeToString(xtype));
            // A fresh helper is opened because the first one was disposed at the end of its using
            // block, and @parid is added to it again.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@parid", parid);
                b = db.ExecuteIntSQL(strSql);
            }

            CheckError(a - b == 1 && b !=0, "此条基本信息不可停用或删除，只有把同级的停用信息全部删除后才可以进行");

        }

        /// <summary>
        /// Maps a BaseTypeOfDeleteBaseInfo value to the table name used in SQL and procedure calls:
        /// AreaType, Department, Ptype, Atype, Employee, Stock, Btype and Ltype map to the same
        /// text. Any other value, Stype included, throws the SysErr message, so only these eight
        /// work wherever a table name is built from xtype.
        /// </summary>
        public static string XTypeToString(BaseTypeOfDeleteBaseInfo xtype)
        {
            if (xtype == BaseTypeOfDeleteBaseInfo.AreaType)
                return "AreaType";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Department)
                return "Department";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Ptype)
                return "Ptype";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Atype)
                return "Atype";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Employee)
                return "Employee";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Stock)
                return "Stock";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Btype)
                return "Btype";

            else if (xtype == BaseTypeOfDeleteBaseInfo.Ltype)
                return "Ltype";
            else
            {
                // CheckError with true always throws, so the following return is never reached; it
                // is there because every path must return a value.
                CheckError(true, "SysErr:未定义的XType!");
                return "";
            }

            

        }

        /// <summary>
        /// 删除 obj 的 typeid 所指的基础资料：表与缓存名按 xtype（仓库为 stock/ktype，职员为 employee/etype，
        /// 机构为 branch/bctype，其它为同名的表和缓存），分支机构取 obj 的 branchid
        /// </summary>
        public static bool DeleteBase(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            // typeid is read through Convert.ToString, which turns a null value into an empty
            // string. branchid falls back to an empty string when it is absent.
            string typeId = Convert.ToString(obj["typeid"]);
            string branchid = obj.GetValue<string>("branchid", "");
            // Stype has to be handled here, because XTypeToString throws for it. In the default
            // branch, any type that XTypeToString does not know raises the SysErr exception before
            // anything is deleted.
            switch (xtype)
            {
                case BaseTypeOfDeleteBaseInfo.Stock: return DeleteBase(typeId, "stock", "ktype", branchid);
                case BaseTypeOfDeleteBaseInfo.Employee: return DeleteBase(typeId, "employee", "etype", branchid);
                case BaseTypeOfDeleteBaseInfo.Stype: return DeleteBase(typeId, "branch", "bctype", branchid);
                default: return DeleteBase(typeId, XTypeToString(xtype), XTypeToString(xtype).ToLower(), branchid);
            }
        }

        /// <summary>
        /// Deletes one record and returns true when the delete step returns 0. Color, size, group
        /// and attribute tables go to ColorSizePageHelper with mode "D", and every other table goes
        /// to FZInfoDelete. Non-zero codes that have a message throw; codes without one fall
        /// through, and the method returns false, so callers must handle both an exception and a
        /// false result.
        /// </summary>
        public static bool DeleteBase(string typeId, string tbname, string baseInfoCacheType, string branchid)
        {
            int ret = 0;
            string msg = "";
            // Lower-casing first lets callers pass "Ptype" or "ptype"; every later comparison uses
            // lowercase names.
            tbname = tbname.ToLower();
            switch (tbname)
            {
                case "atype": msg = "会计科目"; break;
                case "btype": msg = "往来单位"; break;
                case "employee": msg = "职员"; break;
                case "stock": msg = "仓库"; break;
                case "ptype": msg = "商品"; break;
                case "branch": msg = "机构"; break;
                case "colorgroup": msg = "颜色组"; break;
                case "sizegroup": msg = "尺码组"; break;
            }
            IHashObject parm = new HashObject();

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                switch (tbname)
                {
                    case "color":
                        // Color, size, group and attribute ids must be whole numbers in the Int16
                        // range, otherwise Convert.ToInt16 throws before anything is deleted.
                        parm["csid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "C";
                        // C and S share Save, the two groups use DelGroup, and AV and AT use
                        // SaveAttribute; each is given mode "D" and its one- or two-letter table
                        // code in parm.
                        ret = ColorSizePageHelper.Save(parm);
                        break;
                    case "colorgroup":
                        parm["csgroupid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "CG";
                        ret = ColorSizePageHelper.DelGroup(parm);
                        break;
                    case "size":
                        parm["csid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "S";
                        ret = ColorSizePageHelper.Save(parm);
                        break;
                    case "sizegroup":
                        parm["csgroupid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "SG";
                        ret = ColorSizePageHelper.DelGroup(parm);
                        break;

                    case "assistattribute":
                        parm["typeid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "AV";
                        ret = ColorSizePageHelper.SaveAttribute(parm);
                        break;
                    case "assisttype":
                        parm["typeid"] = Convert.ToInt16(typeId);
                        parm["mode"] = "D";
                        parm["tablename"] = "AT";
                        ret = ColorSizePageHelper.SaveAttribute(parm);
                        break;
                    default:
                        // FZInfoDelete receives the lowercased table name and branchid, and its
                        // return value is the status code decoded below.
                        ret = db.ExecuteReturnValueProcedure("FZInfoDelete", typeId, tbname, branchid);

                        break;
                }
            }
            if (ret == 0)
            {
                // After a successful delete, the cached base list named by baseInfoCacheType is
                // cleared; attribute and group tables skip this step.
                if ((tbname != "assistattribute") && (tbname != "assisttype") && (tbname != "colorgroup") && (tbname != "sizegroup"))
                {
                    XWProfileCache.Current.ClearBaseInfoCache(baseInfoCacheType);
                }
                // Deleting a branch, whose cache type is bctype, also clears the btype cache, so
                // both cached lists are emptied.
                if (baseInfoCacheType == "bctype")
                {
                    XWProfileCache.Current.ClearBaseInfoCache("btype");
                }
            }
            else
            {
                // -201 is checked before the per-table lists and throws for every table, with the
                // message that the record is already deleted.
                CheckError(ret == -201, "该基本信息已被删除");
                // Each branch below decodes the codes of one family of tables. ptype is matched
                // first, so its own list is used instead of the general list at the end.
                if (tbname == "ptype")
                {
                    switch (ret)
                    {
                        case -8:
                            CheckError(true, "此记录已经被使用，不能删除");
                            break;
                        case -124:
                            CheckError(true, "业务草稿有该商品数据，不能删除");
                            break;
                        case -126:
                            CheckError(true, "对照码有该商品数据，不能删除");
                            break;
                        case -127:
                            CheckError(true, "POS小票单有该商品数据，不能删除");
                            break;
                        case -128:
                            CheckError(true, "多级权限范围内有该商品数据，不能删除");
                            break;
                        case -129:
                            // -129 and -134 produce the same card-type message; msg is the product
                            // noun here, because tbname is ptype.
                            CheckError(true, "卡类型设置使用了该" + msg + "，不能删除");
                            break;
                        case -130:
                            CheckError(true, "会计凭证中应收/应付款合计使用过的往来单位，不能删除");
                            break;
                        case -131:
                            CheckError(true, "POS登记使用了该" + msg + "，不能删除");
                            break;
                        case -132:
                            CheckError(true, "商品主供应商使用了该" + msg + "，不能删除");
                            break;
                        case -133:
                            CheckError(true, "该基本信息在促销处使用过不能删除");
                            break;
                        case -134:
                            CheckError(true, "卡类型设置使用了该" + msg + "，不能删除");
                            break;
                        case -135:
                            CheckError(true, "盘点使用了该" + msg + "，不能删除");
                            break;
                        case -138:
                            CheckError(true, "物价管理使用了该" + msg + "，不能删除");
                            break;
                        case -150:
                            CheckError(true, "POS小票使用了该" + msg + "，不能删除");
                            break;
                        case -151:
                            CheckError(true, "业务信息使用了该" + msg + "，不能删除");
                            break;
                        case -152:
                            CheckError(true, "退换货率设置使用了该" + msg + "，不能删除");
                            break;
                        case -153:
                            CheckError(true, "智能配货设置使用了该" + msg + "，不能删除");
                            break;
                        case -155:
                            CheckError(true, "VIP设置使用了该" + msg + "，不能删除");
                            break;
                        case -156:
                            CheckError(true, "退换货调整单使用了该" + msg + "，不能删除");
                            break;
                        case -158:
                            CheckError(true, "智能配货使用了" + msg + "，不能删除");
                            break;
                        case -159:
                            CheckError(true, "职员创利报表使用了该" + msg + "，不能删除");
                            break;
                        case -162:
                            CheckError(true, "店账通中使用过该商品，不能删除");
                            break;
                        case -100:
                            CheckError(true, "数据库操作失败，请稍后重试");
                            break;
                        case -101:
                            CheckError(true, "期初库存有该商品数据，不能删除");
                            break;
                        case -102:
                            CheckError(true, "库存有该商品数据，不能删除");
                            break;
                        case -125:
                            CheckError(true, "加盟店库存有该商品数据，不能删除");
                            break;
                        case -105:
                            CheckError(true, "期初委托或受托库有该商品数据，不能删除");
                            break;
                        case -106:
                            CheckError(true, "委托或受托库有该商品数据，不能删除");
                            break;
                        case -107:
                            CheckError(true, "期初加盟店库存有该商品数据，不能删除");
                            break;
                        case -108:
                            CheckError(true, "该商品有子类，不能删除");
                            break;
                        case -109:
                            CheckError(true, "订单有该商品数据，不能删除");
                            break;
                        case -115:
                            CheckError(true, "盘点单有该商品数据，不能删除");
                            break;
                        // Paired codes such as -121 and -116 share one message, and so do the
                        // other pairs below.
                        case -121:
                        case -116:
                            CheckError(true, "采购类单据有该商品数据，不能删除");
                            break;
                        case -122:
                        case -117:
                            CheckError(true, "销售类单据有该商品数据，不能删除");
                            break;
                        case -123:
                        case -118:
                            CheckError(true, "配货类或库存类单据有该商品数据，不能删除");
                            break;
                        case -120:
                        case -119:
                            CheckError(true, "加盟店单据有该商品数据，不能删除");
                            break;
                        case -112:
                        case -113:
                        case -114:
                        case -110:
                        case -111:
                            CheckError(true, "促销有该商品数据，不能删除");
                            break;
                    }
                }
                else if (tbname == "color" || tbname == "size")
                {
                    // Color and size codes come from ColorSizePageHelper.Save: -1 is a failed run,
                    // -2 means in use, and -7 means missing or already deleted. Any other code
                    // returns false without a message.
                    switch (ret)
                    {
                        case -1:
                            CheckError(true, "执行失败");
                            break;
                        case -2:
                            CheckError(true, "该记录正在使用");
                            break;
                        case -7:
                            CheckError(true, "该信息不存在或已被删除,无法操作");
                            break;
                    }
                }
                else if (tbname == "colorgroup" || tbname == "sizegroup")
                {
                    // Group codes come from DelGroup, and each code from -1 to -7 has its own
                    // message; other codes return false without a message.
                    switch (ret)
                    {
                        case -1:
                            CheckError(true, "插入颜色组主表失败");
                            break;
                        case -2:
                            CheckError(true, "更新颜色组主表失败");
                            break;
                        case -3:
                            CheckError(true, "插入尺码组主表失败");
                            break;
                        case -4:
                            CheckError(true, "更新尺码组主表失败");
                            break;
                        case -5:
                            CheckError(true, "有相同的颜色组存在");
                            break;
                        case -6:
                            CheckError(true, "有相同的尺码组存在");
                            break;
                        case -7:
                            CheckError(true, "该尺码组正在使用不能删除");
                            break;
                    }
                }
                else if (tbname == "assistattribute" || tbname == "assisttype")
                {
                    // Attribute codes come from SaveAttribute: -1 is a failed run, -2 and -3 are
                    // duplicate code or duplicate name, and -4 to -6 mean the record is in use
                    // elsewhere.
                    switch (ret)
                    {
                        case -1:
                            CheckError(true, "执行失败");
                            break;
                        case -2:
                            CheckError(true, "有相同编码的数据存在");
                            break;
                        case -3:
                            CheckError(true, "有相同名称的数据存在");
                            break;
                        case -4:
                            CheckError(true, "该记录正在使用");
                            break;
                        case -5:
                            CheckError(true, "VIP类型设置正在使用");
                            break;
                        case -6:
                            CheckError(true, "POS前台使用了该信息,不能删除");
                            break;
                    }
                }
                else
                {
                    // The general list covers atype, btype, employee, stock, branch and any other
                    // table sent to FZInfoDelete.
                    switch (ret)
                    {
                        case -1:
                            CheckError(true, "该记录已经被使用，不能删除");
                            break;
                        case -2:
                            // The -2 message depends on the table, each naming the balance or data
                            // that blocks the delete. A table not listed here throws nothing for
                            // -2 and the method returns false.
                            switch (tbname)
                            {
                                case "atype":
                                    CheckError(true, "此记录还有会计金额，不能删除");
                                    break;
                                case "btype":
                                    CheckError(true, "此记录还有应收应付或预收预付，不能删除");
                                    break;
                                case "employee":
                                    CheckError(true, "此记录还有相关数据，不能删除");
                                    break;
                                case "stock":
                                    CheckError(true, "此记录还有相关数据，不能删除");
                                    break;
                                case "ptype":
                                    CheckError(true, "此记录已有库存（期初）数量，不能删除");
                                    break;
                                case "Z":
                                    CheckError(true, "此记录还有相关数据，不能删除");
                                    break;
                            }
                            break;
                        case -3:
                            CheckError(true, "父亲ID号不存在");
                            break;
                        case -4:
                            CheckError(true, "系统行不允许删除");
                            break;
                        case -5:
                            CheckError(true, "此记录已使用，不能删除");
                            break;
                        case -7:
                            CheckError(true, "该记录有下级记录，故不能删除");
                            break;
                        case -11:
                            CheckError(true, "系统记录，不能删除");
                            break;
                        case -111:
                            CheckError(true, "该类型的科目不能全部删除");
                            break;
                        case -112:
                            CheckError(true, "此记录有对应的科目辅助核算项目的期初数据，不能删除");
                            break;
                        case -8:
                            CheckError(true, "此记录已经被使用，不能删除");
                            break;
                        case -9:
                            CheckError(true, "此机构有下级仓库，不能删除");
                            break;
                        case -10:
                            CheckError(true, "此机构有往来单位被使用过，不能删除");
                            break;
                        case -118:
                            CheckError(true, "此往来单位作为代销机构对应该的代销单位，不能删除");
                            break;
                        case -129:
                            CheckError(true, "卡类型设置使用了该" + msg + "，不能删除");
                            break;
                        case -130:
                            CheckError(true, "会计凭证中应收/应付款合计使用过的往来单位，不能删除");
                            break;
                        case -131:
                            CheckError(true, "POS登记使用了该" + msg + "，不能删除");
                            break;
                        case -132:
                            CheckError(true, "商品主供应商使用了该" + msg + "，不能删除");
                            break;
                        case -133:
                            CheckError(true, "该基本信息在促销处使用过不能删除");
                            break;
                        case -134:
                            CheckError(true, "卡类型设置使用了该" + msg + "，不能删除");
                            break;
                        case -135:
                            CheckError(true, "盘点使用了该" + msg + "，不能删除");
                            break;
                        case -138:
                            CheckError(true, "物价管理使用了该" + msg + "，不能删除");
                            break;
                        case -150:
                            CheckError(true, "POS小票使用了该" + msg + "，不能删除");
                            break;
                        case -151:
                            CheckError(true, "业务信息使用了该" + msg + "，不能删除");
                            break;
                        case -152:
                            CheckError(true, "退换货率设置使用了该" + msg + "，不能删除");
                            break;
                        case -153:
                            CheckError(true, "智能配货设置使用了该" + msg + "，不能删除");
                            break;
                        case -155:
                            CheckError(true, "VIP设置使用了该" + msg + "，不能删除");
                            break;
                        case -156:
                            CheckError(true, "退换货调整单使用了该" + msg + "，不能删除");
                            break;
                        case -158:
                            CheckError(true, "智能配货使用了" + msg + "，不能删除");
                            break;
                        case -159:
                            CheckError(true, "职员创利报表使用了该" + msg + "，不能删除");
                            break;
                        case -162:
                            CheckError(true, "店账通中使用过该商品，不能删除");
                            break;
                        case -161:
                            CheckError(true, "店账通中使用过该会计科目，不能删除");
                            break;
                        case -160:
                            CheckError(true, "店账通中使用过该会计科目，不能删除");
                            break;
                        case -165:
                            CheckError(true, "店账通中使用过该仓库，不能删除");
                            break;
                        case -164:
                            CheckError(true, "店账通中使用过该职员，不能删除");
                            break;
                        case -163:
                            CheckError(true, "店账通中使用过该往来单位，不能删除");
                            break;
                        case -170:
                            CheckError(true, "零售计划中使用过该信息，不能删除");
                            break;
                        case -171:
                            CheckError(true, "VIP卡中使用过该信息，不能删除");
                            break;
                        case -172:
                            CheckError(true, "店账通中使用过该信息，不能删除");
                            break;
                        case -173:
                            CheckError(true, "POS店铺分组管理中使用过该信息，不能删除");
                            break;
                        case -174:
                            CheckError(true, "POS收款方式中使用过该信息，不能删除");
                            break;
                        case -175:
                            CheckError(true, "职员信息已在前台POS中使用，不能删除");
                            break;
                        case -181:
                            CheckError(true, "机构付款科目中使用过该会计科目，不能删除");
                            break;
                    }
                }
            }

            // True only for a zero status. An unrecognized failure code also reaches here and
            // gives false.
            return ret == 0;

        }

        /// <summary>
        /// Runs both stop guards on the parid in obj, in order: first the single-record check, then
        /// the last-undeleted-sibling check. Either one throws on failure; if both pass, the method
        /// returns true.
        /// </summary>
        public static bool Stop(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            CheckSingleXType(Convert.ToString(obj["parid"]),xtype);
            CheckSingleNonStopXType(Convert.ToString(obj["parid"]), xtype);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                return true;

            }
        }

        public static bool Start(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the fullname of another record in the xtype table that already uses fullname, or
        /// an empty string if none does. With a typeId the record itself is excluded, so re-saving
        /// its own name does not match; without one, every row counts. For example, with record
        /// 0005 renamed to "North" while record 0007 is already "North", the result is "North".
        /// </summary>
        public static string ExistsFullName(DbHelper db,BaseTypeOfDeleteBaseInfo type, string typeId,object fullname)
        {
            try
            {
                // @typeId is added only when the SQL below refers to it, so this condition and the
                // SQL choice must stay in step.
                if (!string.IsNullOrEmpty(typeId))
                    db.AddParameter("@typeId", typeId);

                string sql = "";

                if (!string.IsNullOrEmpty(typeId))
                    sql = "select fullname from " + XTypeToString(type) + " where fullname= @fullname and typeId <> @typeId";
                else
                    sql = "select fullname from " + XTypeToString(type) + " where fullname= @fullname ";

                db.AddParameter("@fullname", fullname);
                var obj = db.SelectFirstRow(sql);

                return obj != null && obj["fullname"] != null ? obj["fullname"].ToString() : "";
            }
            finally
            {
                // The finally block disposes the caller's db whether or not the query throws, so
                // the caller must not use that helper after this call.
                db.Dispose();
            }
        }

        /// <summary>
        /// The same check as ExistsFullName, on the entrycode column: it returns the clashing entry
        /// code of another record or an empty string, and it also disposes the caller's db.
        /// </summary>
        public static string ExistsEntryCode(DbHelper db, BaseTypeOfDeleteBaseInfo type, string typeId, object entrycode)
        {
            try
            {
                if (!string.IsNullOrEmpty(typeId))
                    db.AddParameter("@typeId", typeId);

                string sql = "";

                if (!string.IsNullOrEmpty(typeId))
                    sql = "select entrycode from " + XTypeToString(type) + " where entrycode= @entrycode and typeId <> @typeId";
                else
                    sql = "select entrycode from " + XTypeToString(type) + " where entrycode= @entrycode ";

                db.AddParameter("@entrycode", entrycode);
                var obj = db.SelectFirstRow(sql);

                return obj != null && obj["entrycode"] != null ? obj["entrycode"].ToString() : "";
            }
            finally
            {
                db.Dispose();
            }
 
        }

        /// <summary>
        /// Asks FZBuildNewID about usercode for the given table and column. The output "OldID" is
        /// copied into "usercode". "re" holds the value the procedure returned.
        /// This disposes the caller's db.
        /// </summary>
        public static IHashObject ExistsUserCode(DbHelper db, string dbname, string colname, string usercode, int flag)
        {
            // try/finally ties disposal to every exit, including an exception from the procedure
            // call, so the helper is gone even when nothing is returned.
            try
            {
                int re = 0;
                IHashObject oldid = new HashObject();
                re = db.ExecuteOutputParameterProcedureAndReturnValue("FZBuildNewID", out oldid, dbname, colname, usercode, flag);
                oldid["re"] = re;
                oldid["usercode"] = oldid["OldID"].ToString();

                return oldid;
            }
            finally
            {
                db.Dispose();
            }

        }

        
        
        /// <summary>
        /// Lists the records under parid in the xtype table through the SelE procedure, with
        /// ifDeleted and the current user's ID from AppUtils.UserInfo. A non-zero return value
        /// throws with the code in the message, so callers get either the table or an exception.
        /// The caller's db stays open.
        /// </summary>
        public static DataTable SelE(DbHelper db, BaseTypeOfDeleteBaseInfo type, string parid, int ifDeleted, string userId)
        {
            int r = 0;
            DataTable dt = db.ExecuteProcedureAndReturnValue("SelE", ref r, parid, XTypeToString(type), ifDeleted, AppUtils.UserInfo.UserID);
            if (r == 0)
                return dt;
            else
            {
                // CheckError(true, …) always throws, so the null return after it is never reached;
                // the same holds in SelEAtype and SelB.
                CheckError(true, "SelE 异常:retValue:{0}", r);
                return null;
            }

        }



        /// <summary>
        /// 列表页的 SelE：表名（DbName，同 XTypeToString 的名称）、parid、ifDeleted 与操作员（chvOperatorID）取自查询参数
        /// </summary>
        public static DataTable SelE(IHashObject queryParams)
        {
            // Uses its own helper. parid defaults to "00000" and ifDeleted to 0, while DbName and
            // chvOperatorID have no defaults. Unlike the other overload, the operator comes from
            // the parameters and not from AppUtils.UserInfo.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int r = 0;
                DataTable dt = db.ExecuteProcedureAndReturnValue("SelE", ref r, queryParams.GetValue<string>("parid", "00000"),
                    queryParams.GetValue<string>("DbName"), queryParams.GetValue<int>("ifDeleted", 0), queryParams.GetValue<string>("chvOperatorID"));
                // The check and the throw are one call here: any non-zero code throws, and
                // otherwise the table is returned.
                CheckError(r != 0, "SelE 异常:retValue:{0}", r);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as SelE, but calls the SelAtype procedure with the same arguments.
        /// </summary>
        public static DataTable SelEAtype(DbHelper db, BaseTypeOfDeleteBaseInfo type, string parid, int ifDeleted, string userId)
        {
            int r = 0;
            DataTable dt = db.ExecuteProcedureAndReturnValue("SelAtype", ref r, parid, XTypeToString(type), ifDeleted, AppUtils.UserInfo.UserID);
            if (r == 0)
                return dt;
            else
            {
                CheckError(true, "SelE 异常:retValue:{0}", r);
                return null;
            }

        }



        /// <summary>
        /// Same pattern as SelE through the SelB procedure, with startdate and enddate passed as
        /// strings, in that order, before the current user's ID.
        /// </summary>
        public static DataTable SelB(DbHelper db, BaseTypeOfDeleteBaseInfo type, string parid, int ifDeleted, string startdate, string enddate)
        {
            int r = 0;
            DataTable dt = db.ExecuteProcedureAndReturnValue("SelB", ref r, parid, XTypeToString(type), ifDeleted, startdate, enddate, AppUtils.UserInfo.UserID);

            if (r == 0)
                return dt;
            else
            {
                CheckError(true, "SelB 异常:retValue:{0}", r);
                return null;
            }

        }



        /// <summary>
        /// 这里会议化，有几个单据的添加的条件做统一的处理
        /// </summary>
        /// <param name="userCode">限制条件之一</param>
        /// <param name="fullName">限制条件之一</param>
        /// <param name="pageNo">分页ID</param>
        /// <param name="pageCount">分页数量</param>
        /// <param name="filters">限制条件之一</param>
        /// <param name="barcode">限制条件之一</param>
        /// <param name="KTypeId">限制条件之一</param>
        /// <param name="parid">分类ID</param>
        /// <returns></returns>
        public static DataTable SearchBase(DbHelper db, string loginUserCode, BaseTypeOfSearch mode, string userCode, string fullName, int pageNo, int pageCount, string filters, string barcode, string KTypeId, string parid,int pageSize)
        {
            // Runs Web_SearchBase with the search mode as its int value and the paging values in
            // the order pageNo, pageCount, pageSize. On success the rows are formatted by mode:
            // Btype1 and Btype2 through FormatData, Etype through FormatEmployeeData, and other
            // modes left unchanged. A non-zero code throws.
            int r = 0;
            IHashObject outValues = new HashObject();

            DataTable dt = db.ExecuteProcedureAndReturnValue("Web_SearchBase", ref r, loginUserCode, (int)mode, userCode, fullName, pageNo, pageCount, filters, barcode, KTypeId, parid, pageSize);

            if (r == 0)
            {
                // The formatters read the columns those modes return, such as arlimittime or sex,
                // so they are applied only to the matching modes.
                if (mode == BaseTypeOfSearch.Btype1 || mode == BaseTypeOfSearch.Btype2)
                {
                    dt = FormatData(dt);
                }
                else if (mode == BaseTypeOfSearch.Etype)
                {
                    dt = FormatEmployeeData(dt);
                }

                return dt;
            }
            else
            {
                CheckError(true, "Store Proc/SearchBase Exception code :{0}", r);
                return null;
            }
        }




        /// <summary>
        /// 对客户 和 供应商 客户表中的 电话字段简单 联系人字段进行 处理
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static DataTable FormatData(DataTable table)
        {
            // Adds three display columns and fills them row by row, changing the table in place
            // and returning the same instance. Columns.Add throws DuplicateNameException if
            // linkman, tel or priceName already exists, so a table can be formatted only once. The
            // source columns read below must all be present.
            table.Columns.Add("linkman", typeof(string));
            table.Columns.Add("tel", typeof(string));
            table.Columns.Add("priceName", typeof(string));

            // These three hold one row's values and are reset at the end of each pass. tel is
            // assigned only when tel1 is present, so without the reset the previous row's phones
            // would be carried into the next row.
            string tel = "";
            string price = "";
            string linkman = "";
            
            foreach (DataRow row in table.Rows)
            {
                // Sentinel values become empty cells: 9999 in a receivable or payable period and 0
                // in arlimit are cleared to DBNull. DBNull is checked first because
                // Convert.ToInt32 of DBNull throws InvalidCastException.
                if (row["arlimittime"] != DBNull.Value)  
                {
                    if (Convert.ToInt32(row["arlimittime"]) == 9999)
                    {
                        row["arlimittime"] = DBNull.Value;//应收周期  
                    }
                }
                if (row["paymentltime"] != DBNull.Value)
                {
                    if (Convert.ToInt32(row["paymentltime"]) == 9999)
                    {
                        row["paymentltime"] = DBNull.Value;  //应付周期
                    }
                        
                }
                if (row["arlimit"] != DBNull.Value)
                {
                    if (Convert.ToDecimal(row["arlimit"]) == 0)
                    {
                        row["arlimit"] = DBNull.Value;    //应收额度
                    }
                       
                }
                // Discounts use -9999 as their sentinel. Convert.ToInt32 rounds a fractional value
                // first, so -9999.4 is cleared too.
                if (row["buyzekou"] != DBNull.Value  )  
                {
                    if(Convert.ToInt32(row["buyzekou"]) == -9999)
                    {
                        row["buyzekou"] = DBNull.Value;  //供应商额外折扣
                    }
                }
                if (row["salezekou"] != DBNull.Value )
                {
                    if(Convert.ToInt32(row["salezekou"])  == -9999)
                    {
                        row["salezekou"] = DBNull.Value;//客户额外折扣
                    }
                       

                    
                }
                // as string gives null for DBNull or any non-string value, so such cells count as
                // empty. Phones are joined with one backslash, which the literal "\\" stands for:
                // tel1 "8801", empty tel2 and tel3 "8803" give 8801\8803, and an empty tel1 with
                // tel2 "8802" gives 8802.
                if (!string.IsNullOrEmpty(row["tel1"] as string))
                {
                    tel = row["tel1"] as string;
                }
                if (!string.IsNullOrEmpty(row["tel2"] as string))
                {
                    if (string.IsNullOrEmpty(tel))
                    {
                        tel = row["tel2"] as string;
                    }
                    else
                    {
                        tel = tel + "\\" + row["tel2"];
                    }
                }
                if (!string.IsNullOrEmpty(row["tel3"] as string))
                {
                    if (string.IsNullOrEmpty(tel))
                    {
                        tel = row["tel3"] as string;
                    }
                    else
                    {
                        tel = tel + "\\" + row["tel3"];
                    }
                }
                // price must hold the string "1" to "4" to show as preset sale price 1 to 4.
                // Anything else, including DBNull or a number stored as int (which as string turns
                // into null), shows as none.
                switch (row["price"] as string)
                {
                    case "1":
                        price = "预设售价1";
                        break;
                    case "2":
                        price = "预设售价2";
                        break;
                    case "3":
                        price = "预设售价3";
                        break;
                    case "4":
                        price = "预设售价4";
                        break;
                    default:
                        price = "无";
                        break;
                }
                // Gives linkman1 alone, linkman1\linkman2, or linkman2 alone when linkman1 is
                // empty; for example "A" and "B" give A\B.
                linkman = String.IsNullOrEmpty(row["linkman1"] as string) ? row["linkman2"] as string : (row["linkman1"] as string) + (String.IsNullOrEmpty(row["linkman2"] as string) ? "" : "\\" + row["linkman2"]);


                row["tel"] = tel;
                row["priceName"] = price;
                row["linkman"] = linkman;
                price = "";
                tel = "";
                linkman = "";

            }

            return table;
        }

        /// <summary>
        /// Adds sexname and marriagename text columns, fills them from the numeric sex and marriage
        /// columns in place, and, like FormatData, can run only once per table. An empty or
        /// non-zero sex shows as male and 0 as female. marriage empty or 0 shows unmarried, 1
        /// married and 2 divorced; any other value leaves marriagename empty.
        /// </summary>
        public static DataTable FormatEmployeeData(DataTable table)
        {
            table.Columns.Add("sexname", typeof(string));
            table.Columns.Add("marriagename", typeof(string));



            foreach (DataRow row in table.Rows)
            {
                if (row["sex"] == DBNull.Value)
                    row["sexname"] = "男";
                else if (Convert.ToInt16(row["sex"]) == 0)
                    row["sexname"] = "女";
                else row["sexname"] = "男";

                if (row["marriage"] == DBNull.Value)
                    row["marriagename"] = "未婚";
                else if (Convert.ToInt16(row["marriage"]) == 0)
                    row["marriagename"] = "未婚";
                else if (Convert.ToInt16(row["marriage"]) == 1)
                    row["marriagename"] = "已婚";
                else if (Convert.ToInt16(row["marriage"]) == 2)
                    row["marriagename"] = "离异";
            }
            return table;

        }

        /// <summary>
        /// Print variant of SearchBase: it takes the same arguments minus pageSize, calls
        /// Web_SearchBasePrint, and takes pageNo as object. Formatting by mode and the throw on a
        /// non-zero code match SearchBase.
        /// </summary>
        public static DataTable SearchBasePrint(DbHelper db, string loginUserCode, BaseTypeOfSearch mode, string userCode, string fullName, object pageNo, int pageCount, string filters, string barcode, string KTypeId, string parid)
        {
            int r = 0;
            IHashObject outValues = new HashObject();

            DataTable dt = db.ExecuteProcedureAndReturnValue("Web_SearchBasePrint", ref r, loginUserCode, (int)mode, userCode, fullName, pageNo, pageCount, filters, barcode, KTypeId, parid);

            if (r == 0)
            {
                if (mode == BaseTypeOfSearch.Btype1 || mode == BaseTypeOfSearch.Btype2)
                {
                    dt = FormatData(dt);
                }
                else if (mode == BaseTypeOfSearch.Etype)
                {
                    dt = FormatEmployeeData(dt);
                }

                return dt;
            }
            else
            {
                CheckError(true, "Store Proc/SearchBase Exception code :{0}", r);
                return null;
            }
        }





        /// <summary>
        /// Returns the FullName of the xtype record whose typeID equals parid, or an empty string.
        /// It adds a parameter to the caller's db and leaves the helper open, which lets
        /// InsertError call it with the helper it was given.
        /// </summary>
        private static string GetNameFromTypeId(DbHelper db, BaseTypeOfDeleteBaseInfo xtype, string parid)
        {
            string strSql = "select FullName from {0} where typeID=@typeid";
            strSql = string.Format(strSql, XTypeToString(xtype));
            db.AddParameter("@typeid", parid);
            var obj = db.SelectFirstRow(strSql);
            if (obj != null && obj["fullname"] != null)
                return obj["fullname"].ToString();
            else
                return string.Empty;

        }
        /// <summary>
        /// Throws the message for a status code from an insert or reclassification. -6, -7 and -117
        /// return without throwing, and so does any code not listed, because there is no default; 0
        /// and unknown codes therefore pass silently. typeName picks the wording for -5 and is
        /// inserted into the -131 message.
        /// </summary>
        public static void FzInsertError(DbHelper db,int r, string parid,string typeName)
        {
            switch (r)
            {
                case -1:
                    CheckError(true, "数据库操作失败，请稍后重试");
                    // The codes down to -8 end with return and the later ones with break; either
                    // way the method ends after at most one message.
                    return;

                case -2:
                    if (typeName == "往来单位")
                    {
                        CheckError(true, "此记录已被使用过，不能再分类");
                    }
                    else
                    {
                        CheckError(true, "此记录已被使用过，不能再分类");
                    }
                    return;
                case -3:
                    CheckError(true, "当前记录的上级ID号不存在，新建失败");
                    return;
                case -4:
                    CheckError(true, "系统行不允许修改");
                    return;
                // -5 is the duplicate code-or-name case, with its own wording for employees.
                case -5: 
                    if (typeName == "职员信息")
                    {
                        CheckError(true, "职员编号或职员名称不能与其它职员信息重复");
                    }
                    else 
                    {
                        CheckError(true, "该记录的编号或全名与其它记录相同，与你的配置不符！\n请更改记录或在基本信息设置模块更改配置");
                    }
                    return;
                case -7:
                    return ;
                case -8:
                    CheckError(true, "自动生成的编码重复，请手动添加");
                    return;
                case -108:
                    CheckError(true, "盘点使用过，不能分类");
                    break;
                case -109:
                    CheckError(true, "订单有该商品数据，不能分类");
                    break;
                case -115:
                    CheckError(true, "该科目在零售收银配置处使用过，不能分类");
                    break;
                case -116:
                    CheckError(true, "零售单配置处使用过，不能分类");
                    break;

                case -117:
                    return;
                case -118:
                    CheckError(true, "该单位作为机构的代销单位使用过，不能分类");
                    break;
                case -6:
                    return;
                case -129:
                    CheckError(true, "卡类型设置使用了该科目，不能分类");
                    break; 
                case -131:
                    CheckError(true, "POS登记使用了该" + typeName + "，不能分类");
                    break;
                case -132:
                    CheckError(true, "作为商品主供应商，不能分类");
                    break;
                case -133:
                    CheckError(true, "该信息在促销处使用过，不能分类");
                    break;
                case -134:
                    CheckError(true, "卡类型设置使用了该机构，不能分类");
                    break;
                case -136:
                    CheckError(true, "盘点使用过，不能分类");
                    break;
                case -138:
                    CheckError(true, "物价管理使用过，不能分类");
                    break;
                case -150:
                    CheckError(true, "POS小票使用过，不能分类");
                    break;
                case -151:
                    CheckError(true, "业务信息使用过，不能分类");
                    break;
                case -152:
                    CheckError(true, "退换货率设置使用过，不能分类");
                    break;
                case -153:
                    CheckError(true, "智能配货设置使用过，不能分类");
                    break;
                case -155:
                    CheckError(true, "VIP设置使用过，不能分类");
                    break;
                case -156:
                    CheckError(true, "退换货调整单使用过，不能分类");
                    break;
                case -158:
                    CheckError(true, "智能配货使用过，不能分类");
                    break;
                case -160:
                    CheckError(true, "该信息在店账通中使用过，不能分类");
                    break;
                case -170:
                    CheckError(true, "该信息在零售计划中使用过，不能分类");
                    break;               
            }
        }



        /// <summary>
        /// Same pattern for update codes: -1, -2, -3 and -30 to -32 throw, and every other code, 0
        /// included, returns silently. For -2, typeName picks the employee, branch or trading-unit
        /// duplicate message, with a general message for any other name.
        /// </summary>
        public static void FzUpdateError(DbHelper db, int r, string parid, string typeName)
        {
            switch (r)
            {
                case -1:
                    CheckError(true, "数据库操作失败，请稍后重试");
                    return;

                case -2:
                    if (typeName == "职员信息")
                    {
                        CheckError(true, "职员编号或职员名称不能与其它职员信息重复");
                    }
                    else if (typeName == "分支机构")
                    {
                        CheckError(true, "分支机构的编号或全名与其它分支机构【或往来单位】相同，与你的配置不符！\n\n请更改记录或在基本信息设置模块更改配置");
                    }
                    else if (typeName == "往来单位")
                    {
                        CheckError(true, "往来单位的编号或全名与其它往来单位【或分支机构】相同，与你的配置不符！\n\n请更改记录或在基本信息设置模块更改配置");
                    }
                    else
                    {
                        CheckError(true, "该记录的编号或全名与其它记录相同，与你的配置不符！\n\n请更改记录或在基本信息设置模块更改配置");
                    }
                    return;
                case -3:
                    CheckError(true, "往来单位的单位类型设置不正确");
                    return;

                case -30:
                    CheckError(true, "该机构还有未验收的单据，不能由启用验收流程改为不启用验收流程");
                    return;
                case -31:
                    CheckError(true, "该机构还有未过账的差额调整单，不能由启用验收流程改为不启用验收流程");
                    return;
                case -32:
                    CheckError(true, "当前信息不存在或已被删除");
                    return;
            }
        }


        /// <summary>
        /// Counterpart of FzInsertError in which every code throws, 0 included through the default
        /// branch, so it must be called only after a failure. It first looks up the parent record's
        /// name for the listed kinds, using parid as that record's typeID, so the message can show
        /// it; name2 is set only for customer and supplier.
        /// </summary>
        public static void InsertError(DbHelper db ,int r, string parid , string typeName)
        {

            string name ="";
            string name2 = "";
            // An unlisted typeName leaves name empty, and the messages that use it then show an
            // empty 【】 pair.
            switch (typeName)
            {
                case "商品":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Ptype, parid);
                    break;
                case "客户":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Btype, parid);
                    name2 = "往来单位(包括客户和供货商)";
                    break;
                case "供货商":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Btype, parid);
                    name2 = "往来单位(包括客户和供货商)";
                    break;
                case "职员":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Employee, parid);
                    break;
                case "会计科目":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Atype, parid);
                    break;
                case "仓库":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Stock, parid);
                    break;
                case "部门":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.Department, parid);
                    break;
                case "地区档案":
                    name = GetNameFromTypeId(db, BaseTypeOfDeleteBaseInfo.AreaType, parid);
                    break;
            }
            switch (r)
            {
                case -801:
                    // -801 and -802 end with break rather than return; both leave the method once
                    // the message is thrown.
                    CheckError(true, "该{0}已有，{1}已在系统中使用，不能分类", typeName, name);
                    break;

                // Depth limit: customer, supplier and employee categories stop at 9 levels and
                // other kinds at 10, with typeName filling the general message.
                case -1:
                    if (typeName == "客户" || typeName == "供货商")
                    {
                        CheckError(true, "客户和供货商的分类不能超过9层");
                    }
                    else if (typeName == "职员")
                    {
                        CheckError(true, "职员分类不能超过9层");
                    }
                    else
                    {
                        CheckError(true, "{0}分类不能超过10层", typeName);
                    }
                    return;

                // Products get their own -3 wording. Other kinds show name2, which is empty unless
                // typeName is customer or supplier; for a customer the message names trading
                // units, including customers and suppliers.
                case -3:
                    if (typeName == "商品")
                    {
                        CheckError(true, "此商品编号已经存在，请更换商品编号");
                    }
                    else 
                    {
                        CheckError(true, "该{0}已有，{1}编号或名称不能相同", typeName, name2);
                    }
                    return;

                case -4:
                    CheckError(true, "该{0}【{1}】库存余量不为零，不能分类", typeName, name);
                    return;


                case -5:

                    CheckError(true, "该{0}【{1}】商品有借进借出，不能分类", typeName, name);
                    return;

                case -6:
                    CheckError(true, "该{0}【{1}】商品已经经营过，不能分类", typeName, name);
                    return;

                case -7:
                    CheckError(true, "该{0}【{1}】单位往来账不为零，不能分类", typeName, name);
                    return;

                case -8:
                    CheckError(true, "该{0}【{1}】账户金额不为零，不能分类", typeName, name);
                    return;

                case -9:
                    CheckError(true, "该{0}【{1}】职员已经使用，不能分类", typeName, name);
                    return;


                case -10:
                    CheckError(true, "{0}名称或编号不能与已有的名称或编号重复", typeName);
                    return;

                case -11:
                    CheckError(true, "在此节点下不能增加新节点");
                    return;

                case -12:
                    CheckError(true, "该{0}【{1}】职员已经是操作员，不能分类！\n\n要分类请先将其从操作员中删除", typeName, name);
                    return;

                case -13: //是代销单位，不能再分类
                    CheckError(true, "该{0}已有，{1}存在代销情况，不能分类", typeName, name);
                    return;
                case -14: //是代销单位，不能再分类
                    CheckError(true, "该{0}已有，{1}存在代销情况，不能分类", typeName, name);
                    return;

                case -15:
                    CheckError(true, "该{0}已有，{1}有序列号关联情况，不能分类", typeName, name);
                    return;

                case -16:
                    CheckError(true, "该{0}已有，{1}有期初序列号关联情况，不能分类", typeName, name);
                    return;

                case -17:
                    CheckError(true, "商品设置了多编码，不能分类");
                    return;

                case -18:
                    CheckError(true, "商品有借欠序列号，不能分类");
                    return;

                case -19:
                    CheckError(true, "商品有生产模板，不能分类");
                    return;

                case -20:
                    CheckError(true, "商品有盘点单，不能分类");
                    return;

                case -31:
                   if (typeName == "商品")
                   {
                       CheckError(true, "此编号被已停用商品使用，请更换商品编号或删除该停用商品");
                   }
                   else
                   {
                       CheckError(true, "该{0}的编号或名称已被已停用的{1}使用，请更换或删除该停用的编号或名称", typeName, name2);
                   }
                   return;

                case -33:
                   CheckError(true, "此商品名称已经存在，请更换商品名称");
                   return;

                case -88:
                    CheckError(true, "该{0}【{1}】会计科目为系统科目，不能分类", typeName, name);
                    return;

                case -99:
                    CheckError(true, "仓库数量已经超过本版本的最大限制数量");
                    return;

                case -101:
                    CheckError(true, "{0}名称或编号不能与已停用的名称或编号重复", typeName);
                    return;

                case -301:
                    CheckError(true, "该{0}已有，{1}存在经营历程或已经在职员信息中使用，不能分类", typeName, name);
                    return;

                case -302:
                    CheckError(true, "该{0}已有，{1}存在预设售价，不能分类", typeName, name);
                    return;

                case -303:
                    CheckError(true, "该{0}名称或编号不能与已有的名称或编号重复", typeName);
                    return;

                case -331:
                    CheckError(true, "此名称被已停用商品使用，请更换商品名称或删除该停用商品");
                    return;


                case -501:
                    CheckError(true, "该{0}已有，{1}已在订单中使用，不能分类", typeName, name);
                    return;
                case -502:
                    CheckError(true, "该{0}已有，{1}已在借欠单中使用，不能分类", typeName, name);
                    return;
                case -503:
                    CheckError(true, "该{0}已有，{1}已在维修单中使用，不能分类", typeName, name);
                    return;
                case -504:
                    CheckError(true, "该{0}已有，{1}已在日程中使用，不能分类", typeName, name);
                    return;
                case -505:
                    CheckError(true, "该{0}已有，{1}已创建了CRM客户，不能分类", typeName, name);
                    return;
                case -506:
                    CheckError(true, "该{0}已有，{1}已创建了CRM联系人，不能分类", typeName, name);
                    return;
                case -507:
                    CheckError(true, "该{0}已有，{1}有作为发票经手人，不能分类", typeName, name);
                    return;

                case -508:
                    CheckError(true, "该{0}已有，{1}有价保通知，不能分类", typeName, name);
                    return;

                case -509:
                    CheckError(true, "该{0}已有，{1}有价保通知，不能分类", typeName, name);
                    return;

                case -510:
                    CheckError(true, "该{0}已有，{1}有发票，不能分类", typeName, name);
                    return;

                case -511:
                    CheckError(true, "该{0}已有，{1}有作为发票开单的部门，不能分类", typeName, name);
                    return;
                case -512:
                    CheckError(true, "该{0}已有，{1}有作为发票审核人或制单人，不能分类", typeName, name);
                    return;
                case -513:
                    CheckError(true, "该{0}已有，{1}有作为提成规则单制单人或审核人，不能分类", typeName, name);
                    return;
                case -514:
                    CheckError(true, "该{0}已有，{1}有作为vip卡中的发卡人，不能分类", typeName, name);
                    return;

                case -515:
                    CheckError(true, "该{0}已有,{1}作为返利标准制作人，不能分类", typeName, name);
                    return;
                case -802:
                      CheckError(true, "该{0}已有，{1}已在CRM客户管理中使用，不能分类", typeName, name);
                      break;
                case -961:
                      CheckError(true, "你的权限不能够在{0}【{1}】下添加节点", typeName, name);
                      break;


                // Any code not listed, including 0, throws the general "network busy, database
                // operation failed" message.
                default:
                    CheckError(true, "网络忙，数据库操作失败，请重试");
                    return;

            }

        }


        /// <summary>
        /// Throws a plain Exception when cond is true and otherwise does nothing. The message is
        /// msg formatted with args plus a full-width exclamation mark, so CheckError(true, "SelE
        /// 异常:retValue:{0}", -3) throws "SelE 异常:retValue:-3！". msg is always a composite format
        /// string, even with no args, so literal braces in it must be doubled.
        /// </summary>
        public static void CheckError(bool cond, string msg, params object[] args)
        {
            if (cond)
            {
                string header = "";
                throw new Exception(header + string.Format(msg, args) + "！");
            }

        }

        /// <summary>
        /// Uses the current user's DisplayRowCount for both the displayed row count and the pager's
        /// page size, so the two values are always equal.
        /// </summary>
        public static void InitPageRows(ServerContext Context)
        {
            Context["DisplayRowCount"] = CurrUser.DisplayRowCount;
            Context["PagerPageSize"] = CurrUser.DisplayRowCount;
        }

        /// <summary>
        /// jmtype 1 copies the BM_JM* flags into the four enable keys, and any other value copies
        /// the BM_* flags.
        /// </summary>
        public static void InitDeptLimits(ServerContext context, bool searchflag, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = UserLimit.BM_JMXZ;
                context["enableEdit"] = UserLimit.BM_JMXG;
                context["enableDelete"] = UserLimit.BM_JMSC;
                context["enablePrint"] = UserLimit.BM_JMDY;
            }
            else
            {
                context["enableAdd"] = UserLimit.BM_XZ;
                context["enableEdit"] = UserLimit.BM_XG;
                context["enableDelete"] = UserLimit.BM_SC;
                context["enablePrint"] = UserLimit.BM_DY;
            }
        }

        /// <summary>
        /// Products get seven keys, adding category, stock-detail and import flags to the usual
        /// four; there is no jmtype choice.
        /// </summary>
        public static void InitPtypeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.SPXX_XZ;
            context["enableAddCategory"] = UserLimit.SPXX_FL;
            context["enableEdit"] = UserLimit.SPXX_XG;
            context["enableDelete"] = UserLimit.SPXX_SC;
            context["enablePrint"] = UserLimit.SPXX_DY;
            context["enableKDetail"] = UserLimit.SPXX_KCXQ;
            context["enableInport"] = UserLimit.SPXX_SPDR;
        }

        /// <summary>
        /// This method and the five after it each set the same four keys, from the YS, YSZ, CM,
        /// CMZ, FZSX and FZSXLX groups of UserLimit flags.
        /// </summary>
        public static void InitPctypeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.YS_XZ;
            context["enableEdit"] = UserLimit.YS_XG;
            context["enableDelete"] = UserLimit.YS_SC;
            context["enablePrint"] = UserLimit.YS_DY;
        }

        public static void InitPcgtypeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.YSZ_XZ;
            context["enableEdit"] = UserLimit.YSZ_XG;
            context["enableDelete"] = UserLimit.YSZ_SC;
            context["enablePrint"] = UserLimit.YSZ_DY;
        }

        public static void InitPstypeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.CM_XZ;
            context["enableEdit"] = UserLimit.CM_XG;
            context["enableDelete"] = UserLimit.CM_SC;
            context["enablePrint"] = UserLimit.CM_DY;
        }

        public static void InitPsgtypeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.CMZ_XZ;
            context["enableEdit"] = UserLimit.CMZ_XG;
            context["enableDelete"] = UserLimit.CMZ_SC;
            context["enablePrint"] = UserLimit.CMZ_DY;
        }

        public static void InitAttributeLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.FZSX_XZ;
            context["enableEdit"] = UserLimit.FZSX_XG;
            context["enableDelete"] = UserLimit.FZSX_SC;
            context["enablePrint"] = UserLimit.FZSX_DY;
        }

        public static void InitAttributeVLimits(ServerContext context)
        {
            context["enableAdd"] = UserLimit.FZSXLX_XZ;
            context["enableEdit"] = UserLimit.FZSXLX_XG;
            context["enableDelete"] = UserLimit.FZSXLX_SC;
            context["enablePrint"] = UserLimit.FZSXLX_DY;
        }

        /// <summary>
        /// jmtype 1 uses the ZY_JM* flags, disables import and hides its button. Any other value
        /// uses the ZY_* flags, shows import, and enables it according to ZY_ZYDR.
        /// </summary>
        public static void InitEtypeLimits(ServerContext context, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = UserLimit.ZY_JMXZ;
                context["enableAddCategory"] = UserLimit.ZY_JMFL;
                context["enableEdit"] = UserLimit.ZY_JMXG;
                context["enableDelete"] = UserLimit.ZY_JMSC;
                context["enablePrint"] = UserLimit.ZY_JMDY;
                context["enableInport"] = false;
                context["InportVisible"] = false;
            }
            else
            {
                context["enableAdd"] = UserLimit.ZY_XZ;
                context["enableAddCategory"] = UserLimit.ZY_FL;
                context["enableEdit"] = UserLimit.ZY_XG;
                context["enableDelete"] = UserLimit.ZY_SC;
                context["enablePrint"] = UserLimit.ZY_DY;
                context["enableInport"] = UserLimit.ZY_ZYDR;
                context["InportVisible"] = true;
            }
        }

        /// <summary>
        /// Fills all seven keys from the GYS_* flags, with import always visible.
        /// </summary>
        public static void InitBtype1Limits(Galbenia.Web.Ajax.ServerContext context, int jmtype)
        {
            context["enableAdd"] = UserLimit.GYS_XZ;
            context["enableAddCategory"] = UserLimit.GYS_FL;
            context["enableEdit"] = UserLimit.GYS_XG;
            context["enableDelete"] = UserLimit.GYS_SC;
            context["enablePrint"] = UserLimit.GYS_DY;
            context["enableInport"] = UserLimit.GYS_GYSDR;
            context["InportVisible"] = true; //导入按钮是否可见
        }

        /// <summary>
        /// Fills the same seven keys from the DXDW_* flags, with import always visible.
        /// </summary>
        public static void InitBtype3Limits(Galbenia.Web.Ajax.ServerContext context, int jmtype)
        {
            context["enableAdd"] = UserLimit.DXDW_XG;
            context["enableAddCategory"] = UserLimit.DXDW_FL;
            context["enableEdit"] = UserLimit.DXDW_XG;
            context["enableDelete"] = UserLimit.DXDW_SC;
            context["enablePrint"] = UserLimit.DXDW_DY;
            context["enableInport"] = UserLimit.DXDW_DXDWDR;
            context["InportVisible"] = true;
        }

        /// <summary>
        /// jmtype 1 uses the KH_JM* flags and turns import off and hides it. Any other value uses
        /// the KH_* flags and shows import.
        /// </summary>
        public static void InitBtype2Limits(ServerContext context, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = UserLimit.KH_JMXZ;
                context["enableAddCategory"] = UserLimit.KH_JMFL;
                context["enableEdit"] = UserLimit.KH_JMXG;
                context["enableDelete"] = UserLimit.KH_JMSC;
                context["enablePrint"] = UserLimit.KH_JMDY;
                context["enableInport"] = false;
                context["InportVisible"] = false;
            }
            else
            {
                context["enableAdd"] = UserLimit.KH_XZ;
                context["enableAddCategory"] = UserLimit.KH_FL;
                context["enableEdit"] = UserLimit.KH_XG;
                context["enableDelete"] = UserLimit.KH_SC;
                context["enablePrint"] = UserLimit.KH_DY;
                context["enableInport"] = UserLimit.KH_KHDR;
                context["InportVisible"] = true;
            }
        }

        /// <summary>
        /// Uses the CHCK_JM* flags for jmtype 1 and the CHCK_* flags otherwise. In both branches
        /// enableAddCategory takes the same flag as enableAdd.
        /// </summary>
        public static void InitKtypeLimits(ServerContext context, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = UserLimit.CHCK_JMXZ;
                context["enableAddCategory"] = UserLimit.CHCK_JMXZ;
                context["enableEdit"] = UserLimit.CHCK_JMXG;
                context["enableDelete"] = UserLimit.CHCK_JMSC;
                context["enablePrint"] = UserLimit.CHCK_JMDY;
                context["enableInport"] = false;
                context["InportVisible"] = false;
            }
            else
            {
                context["enableAdd"] = UserLimit.CHCK_XZ;
                context["enableAddCategory"] = UserLimit.CHCK_XZ;
                context["enableEdit"] = UserLimit.CHCK_XG;
                context["enableDelete"] = UserLimit.CHCK_SC;
                context["enablePrint"] = UserLimit.CHCK_DY;
                context["enableInport"] = UserLimit.CHCK_CKDR;
                context["InportVisible"] = true;
            }
        }
        /// <summary>
        /// The root parid "00000" disables add, edit and delete whatever the user's rights. Add is
        /// also off while searchflag is set, and the layer is shown only when not searching. For
        /// example, parid "00001" with all FZJG flags true makes every key true, but with
        /// searchflag true enableAdd and visibleLayer become false.
        /// </summary>
        public static void InitBranchLimits(ServerContext context, string parid, bool searchflag)
        {
            context["enableAdd"] = parid != "00000" && !searchflag && UserLimit.FZJG_XZ;
            context["enableAddCategory"] = UserLimit.FZJG_FL;
            context["enableDelete"] = parid != "00000" && UserLimit.FZJG_SC;
            context["enablePrint"] = UserLimit.FZJG_DY;
            context["enableEdit"] = parid != "00000" && UserLimit.FZJG_XG;
            // (searchflag ? 0 : 1) == 1 has the same value as !searchflag.
            context["visibleLayer"] = (searchflag ? 0 : 1) == 1;
        }

        /// <summary>
        /// Uses the KJKM_JM* flags for jmtype 1 and the KJKM_* flags otherwise, whatever the
        /// current node.
        /// </summary>
        public static void InitAtypeLimits(ServerContext context, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = UserLimit.KJKM_JMXZ;
                context["enableAddCategory"] = UserLimit.KJKM_JMFL;
                context["enableEdit"] = UserLimit.KJKM_JMXG;
                context["enableDelete"] = UserLimit.KJKM_JMSC;
                context["enablePrint"] = UserLimit.KJKM_JMDY;
            }
            else
            {
                context["enableAdd"] = UserLimit.KJKM_XZ;
                context["enableAddCategory"] = UserLimit.KJKM_FL;
                context["enableEdit"] = UserLimit.KJKM_XG;
                context["enableDelete"] = UserLimit.KJKM_SC;
                context["enablePrint"] = UserLimit.KJKM_DY;
            }
        }

        /// <summary>
        /// Like InitAtypeLimits, except that at the root parid "00000" every key but enablePrint is
        /// false, so the root node can only be printed.
        /// </summary>
        public static void InitAtypeLimits2(string parid, ServerContext context, int jmtype)
        {
            if (jmtype == 1)
            {
                context["enableAdd"] = parid != "00000" && UserLimit.KJKM_JMXZ;
                context["enableAddCategory"] = parid != "00000" && UserLimit.KJKM_JMFL;
                context["enableEdit"] = parid != "00000" && UserLimit.KJKM_JMXG;
                context["enableDelete"] = parid != "00000" && UserLimit.KJKM_JMSC;
                context["enablePrint"] = UserLimit.KJKM_JMDY;
            }
            else
            {
                context["enableAdd"] = parid != "00000" && UserLimit.KJKM_XZ;
                context["enableAddCategory"] = parid != "00000" && UserLimit.KJKM_FL;
                context["enableEdit"] = parid != "00000" && UserLimit.KJKM_XG;
                context["enableDelete"] = parid != "00000" && UserLimit.KJKM_SC;
                context["enablePrint"] = UserLimit.KJKM_DY;
            }
        }

        /// <summary>
        /// Sets the same two keys from the same value as InitPageRows.
        /// </summary>
        public static void InitPageRows14(ServerContext Context)
        {
            Context["DisplayRowCount"] = CurrUser.DisplayRowCount;
            Context["PagerPageSize"] = CurrUser.DisplayRowCount;
        }

        /// <summary>
        /// 按编号找基础资料：pdata 的 tname 为表名，usercode 为编号；返回第一条未删除的记录，无则为空
        /// </summary>
        public static IHashObject getBase(IHashObject pdata)
        {
            // Uses its own helper. A table name cannot be a SQL parameter, so tname is added to
            // the query after AppUtils.QuoteName while usercode stays a parameter. deleted = 0
            // means stopped records never match, and TOP 1 with no ORDER BY returns an unspecified
            // one of several rows that share a code.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@usercode", pdata.GetValue<string>("usercode", ""));
                IHashObject row = db.SelectFirstRow("SELECT TOP 1 * FROM " + AppUtils.QuoteName(pdata.GetValue<string>("tname", "")) + " WHERE UserCode = @usercode AND deleted = 0");
                return row ?? new HashObject();
            }
        }

        /// <summary>
        /// 以当前操作员按 queryParams 查基础资料（Web_SearchBase）：mode、usercode、fullname、pageno、pagecount、
        /// FiltVal、barcode、ktypeid、parid、pagesize
        /// </summary>
        public static DataTable SearchBase(IHashObject queryParams)
        {
            // Passes the values in queryParams to the main overload for the current user. A null
            // mode becomes 0, because Convert.ToInt32 returns 0 for null, and the other keys
            // default to empty strings or 0. A DataTable holds its rows after the helper is
            // disposed, so the result stays usable after return.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return SearchBase(db, AppUtils.UserInfo.UserID, (BaseTypeOfSearch)Convert.ToInt32(queryParams["mode"]),
                    queryParams.GetValue<string>("usercode", ""), queryParams.GetValue<string>("fullname", ""),
                    queryParams.GetValue<int>("pageno", 0), queryParams.GetValue<int>("pagecount", 0),
                    queryParams.GetValue<string>("FiltVal", ""), queryParams.GetValue<string>("barcode", ""),
                    queryParams.GetValue<string>("ktypeid", ""), queryParams.GetValue<string>("parid", ""),
                    queryParams.GetValue<int>("pagesize", 0));
            }
        }
    }
}
