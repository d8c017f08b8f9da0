/*
 * Backs the account-table management page with stored-procedure and SQL calls through DbHelper.
 * Initialize puts the table tree, the grasp-mode flag and the in-use set name into the page
 * Context. The web methods list, delete, import, activate and check tables and accounts. Each call
 * opens its own DbHelper in a using block and treats a return value of 0 as success. When
 * AppUtils.productName is "V3", both delete methods first run an extra procedure fixed to stype
 * "00001" and return false before the main procedure if that step fails.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTableService : PageService
    {
        /// <summary>
        /// Initialize runs GetTreeData, so every page load runs one table query plus one top-level
        /// account query per table row.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["treedata"] = GetTreeData();
            Context["graspmode"] = IsGraspMode;
            Context["AcTableName"] = getIsUseAcTableName();
        }
        /// <summary>
        /// Passing acid as null to WEB_QueryACTable returns the list of tables that GetTreeData
        /// turns into first-level nodes.
        /// </summary>
        public IHashObjectList GetAcTable()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject param = new HashObject();
                param["acid"] = null;
                return dbHelper.ProcedureSelect("WEB_QueryACTable", param);
            }
        }
      
        /// <summary>
        /// 获得科目体系树，每个科目体系下增加顶级科目节点
        /// </summary>
        /// <returns>科目体系树</returns>
        [WebMethod]
        public TreeNodeData GetTreeData()
        {
            IHashObjectList list = GetAcTable();
            TreeNodeData rootNode = new TreeNodeData();
            foreach (IHashObject dataRow in list)
            {
                // An empty groupid and level 0 mark the row as a table node; the child rows built
                // below carry level 1 and their account typeid as groupid.
                dataRow["groupid"] = string.Empty;
                dataRow["level"] = 0;

                //重新设置levealmax
                int levelMax = 0;
                // Counts how many of len1..len10 in a row are present, boxed as int and nonzero,
                // stopping at the first that is not. For example, len1=4, len2=2, len3=0 gives
                // levelMax 2.
                for (int i = 1; i <= 10; i++)
                {
                    string fieldName = string.Format("len{0}", i);
                    object value;
                    if (!dataRow.TryGetValue(fieldName, out value) || !(value is int) || value.Equals(0))
                    {
                        levelMax = i - 1;
                        break;
                    }
                }
                // The key is spelled "levealmax" here, so any reader of the node data must use
                // that spelling.
                dataRow["levealmax"] = levelMax;

                IHashObject hashtable = new HashObject();
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // This query does not depend on dataRow, so each table node gets the same set
                    // of top-level accounts (stypeid and ParId both '00000') as its children.
                    IHashObjectList tbs = dbHelper.Select("SELECT FullName,TypeId FROM  Ac_Account WHERE stypeid='00000' AND ParId='00000'");
                    foreach (HashObject row in tbs)
                    {
                        ((IDictionary<string, object>)hashtable).Add(row["fullname"].ToString(), row["typeid"].ToString());
                    }
                }

                // The table node keeps the whole query row as Data, with the groupid, level and
                // levealmax values set above.
                TreeNodeData levelNode = new TreeNodeData
                {
                    Text = dataRow.GetValue<string>("fullname", string.Empty),
                    Data = dataRow
                };
                foreach (KeyValuePair<string, object> node in hashtable)
                {
                    IHashObject newRow = new HashObject();
                    newRow["groupid"] = node.Value;
                    newRow["fullname"] = node.Key;
                    newRow["level"] = 1;
                    TreeNodeData nodeData = new TreeNodeData
                    {
                        Text = node.Key,
                        Data = newRow
                    };
                    levelNode.ChildNodes.Add(nodeData);
                }

                rootNode.AddChild(levelNode);
            }
            return rootNode;
        }

        /// <summary>
        /// 点击树节点后，根据parid和stypeid获取科目明细
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public DataTable GetGridData(string parid, string stypeid)
        {
            // GetGridData passes the clicked node's parid and stypeid straight to
            // WEB_ACAccountExtend and returns its table unchanged.
            IHashObject para = new HashObject();
            para["parid"] = parid;
            para["stypeid"] = stypeid;
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                DataTable dt = dh.ExecuteProcedure("WEB_ACAccountExtend", para);
                return dt;
            }
        }

        [WebMethod]
        //删除科目
        public bool DeleteAcAccount(string acTypeId, string stypeId)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // In V3 mode the account is first deleted under stype "00001". If that returns
                // nonzero, the method returns false before deleting under the caller's stypeId.
                // The cache is invalidated either way.
                if (AppUtils.productName == "V3")
                {
                    IHashObject para = new HashObject();
                    para["TypeId"] = acTypeId;
                    para["STypeId"] = "00001";
                    bool v3Retuilt = dh.ExecuteReturnValueProcedure("GP_DeleteAcCount", para) == 0;
                    XWProfileCache.Current.InvalidateBaseInfoCache("account");
                    if (!v3Retuilt) return false;
                }
                // The second call passes parameters through AddParameter on the same helper rather
                // than a HashObject.
                dh.AddParameter("@TypeId", acTypeId);
                dh.AddParameter("@STypeId", stypeId);
                int result = dh.ExecuteReturnValueProcedure("GP_DeleteAcCount");
                 XWProfileCache.Current.InvalidateBaseInfoCache("account");
                return result == 0;
            }
        }

        [WebMethod]
        //删除科目体系
        public bool DeleteAcTable(int acid)
        {
            // In V3 mode, all TypeIds under StypeId '00001' are joined with commas (rows
            // "001","002" give "001,002") and sent to GP_DistributeAccount with isdist 0. Only if
            // that returns 0 is GP_DeleteAcTable run.
            if (AppUtils.productName == "V3")
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    DataTable dt = dbHelper.ExecuteSQL("SELECT TypeId FROM Ac_Account WHERE StypeId='00001' ");
                    // With no '00001' accounts, V3 mode returns false and the table is never
                    // deleted.
                    if (dt == null || dt.Rows.Count == 0) return false;

                    string atypeids = string.Empty;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        atypeids += dt.Rows[i][0].ToString();
                        if (i != dt.Rows.Count - 1) atypeids += ",";
                    }
                    IHashObject para = new HashObject();                    
                    para["isdist"] = 0;
                    para["stypeid"] = "00001";
                    para["atypeid"] = atypeids;
                    bool v3Retuilt = dbHelper.ExecuteReturnValueProcedure("GP_DistributeAccount", para) == 0;
                     // Unlike the account methods, the table methods clear the "account" cache
                     // rather than invalidate it.
                     XWProfileCache.Current.ClearBaseInfoCache("account");
                    if (!v3Retuilt) return false;
                }
            }

           
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@acid", acid);
                int result = dbHelper.ExecuteReturnValueProcedure("GP_DeleteAcTable");
                 XWProfileCache.Current.ClearBaseInfoCache("account");
                return result == 0;
            }
        }

        /// <summary>
        /// 导入关联数据脚本科目体系
        /// </summary>
        /// <param name="graspSubId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool ImportGraspAcTable(int graspSubId,string stypeid)
        {            
            // The import links the rows to the current user through etypeid and sends dtid as
            // null; the "account" cache is invalidated whatever the procedure returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject param = new HashObject();
                param["subid"] = graspSubId;
                param["stypeid"] = stypeid;
                param["etypeid"] = UserInfo.UserID;
                param["dtid"] = null;            
                int ret = dbHelper.ExecuteReturnValueProcedure("GP_ImportAcAccount", param);
                 XWProfileCache.Current.InvalidateBaseInfoCache("account");
                return ret == 0;
            }
        }

        [WebMethod]
        public bool OnlyOneAccountTable()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns true only when the count's text is "0", that is, when Ac_Table has no
                // rows.
                object obj = dbHelper.ExecuteScalerSQL("select count(*) from Ac_Table");
                if (obj.ToString().Equals("0"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 执行启用和停用操作
        /// </summary>
        /// <param name="acId"></param>
        /// <param name="bActive"></param>
        /// <returns></returns>
        [WebMethod]
        public bool ActiveAcTable(int acId, bool bActive)
        {
            IHashObject para = new HashObject();
            para["acid"] = acId;
            // GP_ActiveAcTable takes the flag as an int: 1 to enable, 0 to disable.
            para["active"] = bActive ? 1 : 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int ret = dbHelper.ExecuteReturnValueProcedure("GP_ActiveAcTable", para);
                return ret == 0;
            }
        }

        [WebMethod]
        public string getCurrentAcTableName()
        {
            return getIsUseAcTableName();
        }

        /// <summary>
        /// Wraps the first set name with IsUse = 1 in parentheses, e.g. "Main" becomes "(Main)",
        /// and returns an empty string when none is found. With no ORDER BY, which row comes first
        /// among several is up to the database.
        /// </summary>
        private string getIsUseAcTableName()
        {
            string fullName = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataRow dr = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 FullName FROM Ac_Account_Set_List WHERE IsUse = 1");
                if (dr != null) {
                    fullName = "(" + dr["fullname"].ToString() + ")";
                }
            }
            return fullName;
        }
        /// <summary>
        /// Reads sysdata on every access. It is false when there is no 'ifusegrasp' row, otherwise
        /// it is subvalue read as a bool.
        /// </summary>
        private bool IsGraspMode
        {
            get
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    IHashObject obj = dbHelper.SelectFirstRow("select subvalue from sysdata where subname='ifusegrasp';");
                    return obj != null && obj.GetValue<bool>("subvalue");
                }
            }
        }

        /// <summary>
        /// True only when GP_CheckV3Account returns 0.
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public bool CheckV3Account()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteReturnValueProcedure("GP_CheckV3Account") == 0;
            }
        }
    }
}
