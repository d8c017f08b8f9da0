/*
 * Saves values for user-defined data items. Each web method creates a DbHelper, lends it to
 * AddCustomPlusItemHelper and disposes it afterwards, while the helper runs all SQL on it.
 * InsertData first adds any names in the table that are missing from xw_SelfData, then records one
 * reference value in CustomReferenceValue. It reports 1 when saved, 2 when the value already
 * exists and 0 on any exception.
 */
using System;
using System.Collections;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using CarpaServer.Service;

namespace CarpaServer.Base
{
    /// <summary>
    /// 添加自定义资料值pageservice
    /// </summary>
    [NeedLogin]
    public class AddCustomPlusItemValueService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 获取自定义资料名称
        /// </summary>
        [WebMethod]
        public object GetItemName(string id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AddCustomPlusItemHelper helper = new AddCustomPlusItemHelper(dbHelper);
                // Returns the raw scalar, which can be null when no xw_SelfDataType row has this
                // _id.
                return helper.GetName(id);
            }
        }

        /// <summary>
        /// 保存自定义资料值
        /// </summary>
        [WebMethod]
        public int AddData(string pid, Hashtable tab, string refid, string refdata)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AddCustomPlusItemHelper helper = new AddCustomPlusItemHelper(dbHelper);
                return helper.InsertData(pid, tab, refid, refdata);
            }
        }
    }

    /// <summary>
    /// AddCustomPlusItemHelper
    /// </summary>
    public class AddCustomPlusItemHelper
    {
        private DbHelper objDbHelper;

        /// <summary>
        /// Keeps a reference only; the caller owns the DbHelper and disposes it.
        /// </summary>
        public AddCustomPlusItemHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }

        //查询自定义资料名称
        public object GetName(string id)
        {
            objDbHelper.AddParameter("@id", id);
            string cmds = "select name from xw_SelfDataType where _id=@id";
            object name = objDbHelper.ExecuteScalerSQL(cmds);
            return name;
        }

        /// <summary>
        /// 保存自定义资料值：1 成功，2 已存在，0 失败
        /// </summary>
        public int InsertData(string pid, Hashtable tab, string refid, string refdata)
        {
            try
            {
                string cmds = string.Empty;
                foreach (DictionaryEntry entry in tab)
                {
                    // Each key must parse as a long data-type id; a key that doesn't throws, and
                    // the method ends up returning 0.
                    long dataTypeId = long.Parse(entry.Key.ToString());
                    string fullName = entry.Value.ToString();
                    cmds = "select FullName from xw_SelfData where DataTypeId=" + dataTypeId + " and FullName= '" + SqlText(fullName) + "'";
                    object exist = objDbHelper.ExecuteScalerSQL(cmds);
                    // A name that already exists with non-empty text under this data type is
                    // skipped.
                    if (exist != null && !string.IsNullOrEmpty(exist.ToString()))
                    {
                        continue;
                    }

                    string typeId;
                    cmds = "select MAX(TypeId) from xw_SelfData where DataTypeId=" + dataTypeId;
                    object maxTypeId = objDbHelper.ExecuteScalerSQL(cmds);
                    // Builds the next five-digit code. With no rows the code is "00001". A maximum
                    // of "00041" parses to 41, plus 1 gives 42, padded to "00042".
                    if (maxTypeId == null || maxTypeId.ToString().Length == 0)
                    {
                        typeId = "00001";
                    }
                    else
                    {
                        int next = int.Parse(maxTypeId.ToString()) + 1;
                        typeId = next.ToString().PadLeft(5, '0');
                    }

                    cmds = "insert into xw_SelfData(DataTypeId,FullName,UserCode,PyCode,Deleted,TypeId,ParTypeId) values("
                        + dataTypeId + ",'" + SqlText(fullName) + "','" + SqlText(fullName) + "','"
                        + SqlText(StringUtils.GetPinyinCode(fullName)) + "',0,'" + typeId + "','00000') ";
                    // The insert runs only when the lookup returned null; a non-null empty result
                    // reaches this point but nothing is inserted.
                    if (exist == null)
                    {
                        objDbHelper.ExecuteNonQuerySQL(cmds);
                    }
                }

                // pid must parse as a long, or the method returns 0.
                long itemsId = long.Parse(pid);
                cmds = "select Count(*) from  CustomReferenceValue where ReferenId='" + SqlText(refid) + "' and itemsid= " + itemsId + " and Fullname ='" + SqlText(refdata) + "'";
                object count = objDbHelper.ExecuteScalerSQL(cmds);
                // Returning 2 here does not undo the xw_SelfData rows already inserted in the loop
                // above.
                if (count != null && Convert.ToInt32(count.ToString()) > 0)
                {
                    return 2;
                }

                cmds = "insert into CustomReferenceValue(ReferenId,itemsid,Fullname) values('" + SqlText(refid) + "'," + itemsId + ",'" + SqlText(refdata) + "')";
                objDbHelper.ExecuteNonQuerySQL(cmds);
                return 1;
            }
            catch
            {
                // Any exception, including parse failures, gives 0. Statements that already ran
                // are not rolled back here.
                return 0;
            }
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so text can sit inside a quoted SQL literal, for example
            // a'b becomes a''b. Null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
