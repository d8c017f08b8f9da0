/*
 * Static helpers that let the base-information pages check, stop, restart and delete tree-shaped
 * records, with the table picked by a BaseTypeOfDeleteBaseInfo value. XTypeToString turns that
 * value into a table name, and most queries below build their SQL around it, so an unmapped value
 * throws before any SQL runs. DeleteBase is the central path: Stop, Start and the delete-button
 * handler all route into it with a mode. It checks the record through ChargeExists and then hands
 * the work to a stored procedure. Failures surface as exceptions raised by CheckError rather than
 * as return codes.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.QP.Base
{
    class BaseUtils
    {

        /// <summary>
        /// 取上级路径
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="xtype"></param>
        /// <returns></returns>
        public static string GetParentPath(string typeId, BaseTypeOfDeleteBaseInfo xtype)
        {
            // The procedure receives the current session user, the record ID and the type enum as
            // its flag. Only the path column of the first result row is used, and null comes back
            // when the procedure returns no rows.
            IHashObject para = new HashObject();
            para.Add("operaterid", UserInfo.UserID);
            para.Add("typeid", typeId);
            para.Add("flag", xtype);

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_GetParentPath", para);
            if (dt.Rows.Count > 0) return Convert.ToString(dt.Rows[0]["path"]);
            return null;
        }

        /// <summary>
        /// 按编号找基础资料（同 CarpaServer.Base.BaseUtils.getBase）
        /// </summary>
        public static IHashObject getBase(IHashObject pdata)
        {
            return CarpaServer.Base.BaseUtils.getBase(pdata);
        }

        /// <summary>
        /// 检查对应类型的编码是否存在
        /// </summary>
        /// <returns></returns>
        public static bool BaseInfoNotExist(string dbname, string typeId)
        {

            // Returns true when no row in the given table has this typeid, and false when one
            // does. A null ID is searched as an empty string. dbname must name a table with a
            // typeid column.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeId ?? string.Empty);
                return db.SelectFirstRow(string.Format("select typeid from {0}  where typeid =@typeid", dbname)) == null;
            }

        }

        /// <summary>
        /// 检查同级是否只剩一条
        /// </summary>
        /// <param name="parid"></param>
        /// <returns></returns>
        public static void CheckSingleXType(string parid, BaseTypeOfDeleteBaseInfo xtype)
        {

            // Counts every record under the parent, stopped or not, and throws when exactly one
            // exists. As a result, the last child of a category can't pass this check for
            // stopping.
            int cnt = GetRowCount(parid, xtype, null);
            CheckError(cnt == 1, "分类下只有一条基本信息记录，不可停用只能删除");
        }

        private static int GetRowCount(string parId, BaseTypeOfDeleteBaseInfo xtype, string queryCondition)
        {
            // queryCondition is appended before string.Format runs, so it becomes part of the
            // format string. A null condition adds nothing, which counts every child of parId. A
            // missing row yields 0.
            string cmd = "select count(*) as cnt from {0} where parid=@parid" + queryCondition;
            cmd = string.Format(cmd, XTypeToString(xtype));
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@parid", parId ?? string.Empty);
                IHashObject row = db.SelectFirstRow(cmd);
                return row == null ? 0 : Convert.ToInt32(row["cnt"]);
            }
        }
        /// <summary>
        /// 检查同级非停用信息是否只剩一条
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="xtype"></param>
        public static void CheckSingleNonStopXType(string typeid, BaseTypeOfDeleteBaseInfo xtype)
        {
            string xTypeStr = XTypeToString(xtype);
            // The parent ID is the type ID without its last five characters. For example, typeid
            // 0000100002 gives parent 00001.
            string parId = AppUtils.Left(typeid, typeid.Length - 5);
            // cnt2 counts every sibling, including this record. cnt1 counts only the stopped ones
            // (deleted=1).
            int cnt2 = GetRowCount(parId, xtype, null);
            int cnt1 = GetRowCount(parId, xtype, " and deleted=1");

            // Throws when this is the only active child while stopped siblings still exist. With 3
            // siblings and 2 of them stopped, 3-2=1 and cnt1=2, so it throws. A lone child with no
            // stopped siblings gives 1-0=1 but cnt1=0, so it passes.
            CheckError(cnt2 - cnt1 == 1 && cnt1 != 0, "此条基本信息不可停用或删除，只有把同级的停用信息全部删除后才可以进行");
        }

        public static String XTypeToString(BaseTypeOfDeleteBaseInfo xtype)
        {
            // Maps each enum value to its table name; Stype maps to SType with a capital T. Any
            // other value throws through CheckError, so the final empty-string return is never
            // reached.
            if (xtype == BaseTypeOfDeleteBaseInfo.AreaType) return "AreaType";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Department) return "Department";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Ptype) return "Ptype";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Atype) return "Atype";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Employee) return "Employee";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Stock) return "Stock";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Btype) return "Btype";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Ltype) return "Ltype";
            else if (xtype == BaseTypeOfDeleteBaseInfo.Stype) return "SType";
            else if (xtype == BaseTypeOfDeleteBaseInfo.AutoType) return "AutoType";
            CheckError(true, "SysErr:未定义的XType!");
            return "";
        }

        /// <summary>
        /// Confirms the target row is in the state the mode requires before GP_DeleteBaseInfo runs.
        /// Mode 1 needs a stopped row (deleted=1), mode 0 an active row (deleted=0), and mode -1
        /// any row. Each case throws its own message when the row is missing, and any other mode
        /// value skips the check entirely.
        /// </summary>
        private static void ChargeExists(string typeId, int mode, string xtypestr)
        {
            IHashObject dr = null;
            string cmdText = "select usercode,SONNUM from " + xtypestr + " where  typeid=@typeid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeId ?? string.Empty);
                switch (mode)
                {
                    case 1:
                        dr = db.SelectFirstRow(cmdText + " and deleted=1");
                        CheckError(dr == null, "要启用的记录不存在");
                        break;
                    case -1:
                        dr = db.SelectFirstRow(cmdText);
                        CheckError(dr == null, "要删除的记录不存在");
                        break;
                    case 0:
                        dr = db.SelectFirstRow(cmdText + " and deleted=0");
                        CheckError(dr == null, "要停用的记录不存在");
                        break;
                }
            }
        }

        //检查名称是否重复
        [WebMethod, NeedSyncProxy]
        public static bool IfHavedata(string typeid, string name, string dataname)
        {
            // name is the column and dataname the table; only typeid is bound, as the value to
            // look for. The result is true when no row matches, meaning the value is still free,
            // and false when it already exists.
            string Cmd = string.Format("SELECT {0} FROM {1} WHERE {0}=@value", name, dataname);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@value", typeid ?? string.Empty);
                IHashObject row = db.SelectFirstRow(Cmd);
                return row == null;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="mode">删除方式: 1启用停用的基本信息,-1,真正的删除,0 停用</param>
        public static bool DeleteBase(string typeId, BaseTypeOfDeleteBaseInfo xtype, int mode)
        {
            // AutoType records are removed directly by id from autotype. This branch skips the
            // existence check and the stored procedure and always reports success.
            if (xtype == BaseTypeOfDeleteBaseInfo.AutoType)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@id", typeId);
                    db.ExecuteNonQuerySQL("delete autotype where id=@id");
                }
                return true;
            }
            // XTypeToString runs before any database work, so an unknown type throws here.
            string xtypeStr = XTypeToString(xtype);
            AppUtils.GetBaseInfo(xtypeStr, typeId, 0);
            AppUtils.GetBaseInfo(XTypeToString(xtype), typeId, 1);
            // Throws if the row isn't in the state the mode expects, so the procedure only runs
            // for a record that is present.
            ChargeExists(typeId, mode, xtypeStr);
            IHashObject para = new HashObject();

            para.Add("typeid", typeId);
            para.Add("dbname", xtypeStr);
            para.Add("deltype", mode);

            //删除完毕直接提交
            int retValue = AppUtilsFunction.ExecuteReturnValueProcedure("GP_DeleteBaseInfo", para);
            // Only a procedure return value of 0 counts as success and clears the cached base
            // information. Any other value returns false and leaves the cache untouched.
            if (retValue == 0)
            {
                //删除的记录要清楚缓存
                XWProfileCache.Current.ClearBaseInfoCache("ptype"); //缓存了零件类型
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 点击删除按钮后做的处理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="xtype"></param>
        /// <returns></returns>
        public static bool DeleteBase(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            //检查是不是只剩一条了
            if (xtype != BaseTypeOfDeleteBaseInfo.AutoType)  //配置车型数据无需判断
                if (Convert.ToInt32(obj["deleted"]) == 0) CheckSingleNonStopXType(Convert.ToString(obj["typeid"]), xtype);
            // The sibling check above runs only for active records (deleted 0) of non-AutoType
            // types, and it throws before anything is removed. For AutoType the key is id rather
            // than typeid, matching the direct-delete branch of the three-argument DeleteBase.
            // Button deletes always use mode -1.
            string id = obj.GetValue<string>("typeid");
            if (xtype == BaseTypeOfDeleteBaseInfo.AutoType)
            {
                id = obj.GetValue<string>("id");
            }
            return DeleteBase(id, xtype, -1);
        }

        /// <summary>
        /// Stop and Start read typeid from the row and call DeleteBase with mode 0 and 1. They
        /// therefore get the same existence checks and the same cache clear on success.
        /// </summary>
        public static bool Stop(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            return DeleteBase(Convert.ToString(obj["typeid"]), xtype, 0);
        }

        public static bool Start(HashObject obj, BaseTypeOfDeleteBaseInfo xtype)
        {
            return DeleteBase(Convert.ToString(obj["typeid"]), xtype, 1);
        }

        /// <summary>
        /// Returns the clashing full name, or an empty string when there is none. When typeId is
        /// given, the record with that ID is excluded, so editing a record doesn't clash with its
        /// own name. With no typeId, every row counts. The query runs on a newly created helper.
        /// </summary>
        public static String ExistsFullName(DbHelper db, BaseTypeOfDeleteBaseInfo type, String typeId, object fullname)
        {

            String cmdText = "";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@fullname", Convert.ToString(fullname));
                if (!String.IsNullOrEmpty(typeId))
                {
                    helper.AddParameter("@typeId", typeId);
                    cmdText = "select fullname from " + XTypeToString(type) + " where fullname= @fullname and typeId <> @typeId";
                }
                else
                    cmdText = "select fullname from " + XTypeToString(type) + " where fullname= @fullname";
                IHashObject row = helper.SelectFirstRow(cmdText);
                return row == null ? "" : row.GetValue<String>("fullname", "");
            }

        }

        /// <summary>
        /// Same lookup as the overload above, opening and disposing its own helper.
        /// </summary>
        public static String ExistsFullName(BaseTypeOfDeleteBaseInfo type, String typeId, object fullname)
        {
            String cmdText = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@fullname", Convert.ToString(fullname));
                if (!String.IsNullOrEmpty(typeId))
                {
                    db.AddParameter("@typeId", typeId);
                    cmdText = "select fullname from " + XTypeToString(type) + " where fullname= @fullname and typeId <> @typeId";
                }
                else
                    cmdText = "select fullname from " + XTypeToString(type) + " where fullname= @fullname";
                IHashObject row = db.SelectFirstRow(cmdText);
                return row == null ? "" : row.GetValue<String>("fullname", "");
            }

        }
        /// <summary>
        /// The using block disposes the caller's helper on return, so the caller can't reuse it
        /// afterwards. Returns the existing entry code that clashes, or an empty string when none
        /// exists or the column is null. When typeId is given, that record is excluded.
        /// </summary>
        public static String ExistsEntryCode(DbHelper db, BaseTypeOfDeleteBaseInfo type, String typeId, object entrycode)
        {
            using (db)
            {
                if (!String.IsNullOrEmpty(typeId)) db.AddParameter("@typeId", typeId);
                String cmdText = "";
                if (!String.IsNullOrEmpty(typeId))
                    cmdText = "select entrycode from " + XTypeToString(type) + " where entrycode= @entrycode and typeId <> @typeId";
                else
                    cmdText = "select entrycode from " + XTypeToString(type) + " where entrycode= @entrycode ";

                db.AddParameter("@entrycode", entrycode);
                IHashObject row = db.SelectFirstRow(cmdText);
                return (row == null || row["entrycode"] == null) ? "" : row["entrycode"].ToString();
            }
        }

        /// <summary>
        /// Also disposes the caller's helper. It searches by userCode but returns the full name of
        /// the record that already holds that code, or an empty string.
        /// </summary>
        public static String ExistsUserCode(DbHelper db, BaseTypeOfDeleteBaseInfo type, String typeId, object userCode)
        {
            using (db)
            {
                if (!String.IsNullOrEmpty(typeId)) db.AddParameter("@typeId", typeId);
                db.AddParameter("@userCode", userCode);
                String cmdText = "";
                if (!String.IsNullOrEmpty(typeId))
                    cmdText = "select fullname from " + XTypeToString(type) + " where userCode= @userCode and typeId <> @typeId";
                else
                    cmdText = "select fullname from " + XTypeToString(type) + " where userCode= @userCode";
                IHashObject row = db.SelectFirstRow(cmdText);
                return (row == null || row["fullname"] == null) ? "" : row["fullname"].ToString();
            }
        }

        /// <summary>
        /// Runs the SelE procedure with the parent ID, the table name, the deleted flag and the
        /// current session user. A zero return value yields the table. Any other value throws with
        /// that value in the message, so null is never returned.
        /// </summary>
        public static DataTable SelE(DbHelper db, BaseTypeOfDeleteBaseInfo type, String parid, int ifDeleted, String userId)
        {
            int retValue = 0;
            DataTable dt = db.ExecuteProcedureAndReturnValue("SelE", ref retValue, parid, XTypeToString(type), ifDeleted, UserInfo.UserID);
            if (retValue == 0)
                return dt;
            else
                CheckError(true, "SelE 异常:retValue:{0}", retValue);
            return null;
        }

        private static String GetNameFromTypeId(DbHelper db, BaseTypeOfDeleteBaseInfo xtype, string parid)
        {
            String cmdText = "select FullName from {0} where typeID=@typeid";
            cmdText = string.Format(cmdText, XTypeToString(xtype));
            db.AddParameter("@typeid", parid ?? string.Empty);
            IHashObject dr = db.SelectFirstRow(cmdText);
            if (dr != null && dr["fullname"] != null) return dr["fullname"].ToString();
            return string.Empty;
        }


        /// <summary>
        /// Throws a plain Exception when cond is true and otherwise does nothing. msg always goes
        /// through String.Format, so literal braces in a message must be doubled. A full-width
        /// exclamation mark is appended to the text.
        /// </summary>
        public static void CheckError(bool cond, String msg, params Object[] args)
        {
            if (cond)
            {
                String s = "";
                throw new Exception(s + String.Format(msg, args) + "！");
            }
        }
    }
}
