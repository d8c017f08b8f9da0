/*
 * Backs the data-moving page and its web methods. Initialize copies display settings to Context
 * and calls Reflash, which picks a title, one visible panel and a pair of DataMovingPagerSource
 * objects from the category parameter. DataMovingUpdate moves the selected rows to a target inside
 * one transaction. The other web methods read or change the shared AppUtils.DataMovingInfo state,
 * check the POS setting and check that a record exists. DoStartMoving and UpdateUser bracket a
 * moving session through that shared state.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class DataMovingService : PageService
    {
        /// <summary>
        /// Created on first use in DataMovingUpdate and reused by later calls on the same instance.
        /// It is not disposed here.
        /// </summary>
        private DbHelper dbHelper;

        /// <summary>
        /// 获取数据迁移状态中的数据库
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string DataMovingOperator()
        {
            return AppUtils.DataMovingInfo.Operator;
        }

        /// <summary>
        /// 判断数据迁移对象是不是当前数据库
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IsDataMovingDB()
        {
            // The database name is lower-cased before the case-sensitive Equals, so it matches
            // only if DataMovingInfo.DB is stored in lower case.
            return AppUtils.UserInfo.Database.ToLower().Equals(AppUtils.DataMovingInfo.DB);
        }

        /// <summary>
        /// 判断数据迁移是不是过来的数据
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool DataMovingState()
        {
            return AppUtils.DataMovingInfo.State;
        }
        public override void Initialize()
        {
            base.Initialize();
            Context["typename"] = PageParams["typename"];
            Context["DisplayFields"] = PageParams["DisplayFields"];
            Context["typeid"] = PageParams["typeid"];
            IHashObject obj = new HashObject();
            // Only branchid is passed on through obj. A missing value gives whatever GetValue
            // returns for an absent key.
            obj["branchid"] = PageParams.GetValue<string>("branchid");
            Context["obj"] = obj;
            // Reflash needs category in PageParams. An unknown or missing category leaves title,
            // the visibility flags and the data sources unset.
            Reflash();

        }

        private void Reflash()
        {

            // Matching is case-sensitive here, unlike DataMovingPagerSource. Each case turns on
            // exactly one panel flag and fills one numbered pair: JGXX 7, SPXX 1, GYS, KH and DXDW
            // 2, CK 3, YGXX 4, JMKH 5, JMYGXX 6.
            switch (PageParams.GetValue<string>("category"))
            {
                case "JGXX":
                    Context["title"] = "机构信息";
                    Context["JGXXVisible"] = true;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    // Both sources in a pair share the same PageParams object, so the branchid
                    // default one of them writes is seen by the other.
                    Context["fromdataSource7"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource7"] = new DataMovingPagerSource(PageParams);
                    break;
                case "SPXX":
                    Context["title"] = "商品信息";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = true;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource1"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource1"] = new DataMovingPagerSource(PageParams);

                    break;
                // GYS, KH and DXDW differ only in title. They share the WLDW panel and pair 2.
                case "GYS":
                    Context["title"] = "供应商";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = true;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource2"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource2"] = new DataMovingPagerSource(PageParams);

                    break;
                case "KH":
                    Context["title"] = "客户";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = true;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource2"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource2"] = new DataMovingPagerSource(PageParams);
                    break;
                case "DXDW":
                    Context["title"] = "代销单位";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = true;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource2"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource2"] = new DataMovingPagerSource(PageParams);

                    break;
                case "CK":
                    Context["title"] = "仓库信息";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = true;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource3"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource3"] = new DataMovingPagerSource(PageParams);

                    break;
                case "YGXX":
                    Context["title"] = "员工信息";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = true;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource4"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource4"] = new DataMovingPagerSource(PageParams);

                    break;
                case "JMKH":
                    Context["title"] = "加盟商客户";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = true;
                    Context["JMYGXXVisible"] = false;
                    Context["fromdataSource5"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource5"] = new DataMovingPagerSource(PageParams);

                    break;
                case "JMYGXX":
                    Context["title"] = "加盟商员工信息";
                    Context["JGXXVisible"] = false;
                    Context["SPXXVisible"] = false;
                    Context["WLDWVisible"] = false;
                    Context["CKVisible"] = false;
                    Context["YGXXVisible"] = false;
                    Context["JMWLDWVisible"] = false;
                    Context["JMYGXXVisible"] = true;
                    Context["fromdataSource6"] = new DataMovingPagerSource(PageParams);
                    Context["targetdataSource6"] = new DataMovingPagerSource(PageParams);

                    break;
            }
        }

        /// <summary>
        /// 数据迁移更新,返回值为-1表示失败,返回值为其它表示成功
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="baseInfoListfrom">从什么地方</param>
        /// <param name="baseInfoTarget">到什么地方</param>
        /// <returns></returns>
        [WebMethod]
        public int DataMovingUpdate(string tableName, System.Collections.IList baseInfoListfrom, IHashObject baseInfoTarget)
        {
            // Stays -1 when baseInfoListfrom is empty, so an empty selection is reported as
            // failure even though the empty transaction is committed.
            int result = -1;
            if (dbHelper==null)
	        {
	            dbHelper=AppUtils.CreateDbHelper();
	        }
            dbHelper.CommandTimeout = 2000;
            // All moves for the selected rows run in one transaction, so they commit or roll back
            // together, except as noted below for negative results.
            dbHelper.BeginTransaction();
            try
            {
                for (int i = 0; i < baseInfoListfrom.Count; i++)
                {
                    // Each selected row's typeid is moved under the single target typeid and
                    // branchid. The procedure's return value becomes the method result.
                    result = dbHelper.ExecuteReturnValueProcedure("DataMovingUpdate",AppUtils.UserInfo.UserID, tableName,
                                                     ((IHashObject)baseInfoListfrom[i]).GetValue<string>("typeid"),
                                                     baseInfoTarget.GetValue<string>("typeid"),
                                                     baseInfoTarget.GetValue<string>("branchid"));
                    // A negative result stops the loop, but the commit below still runs. Rows
                    // moved before it stay committed, and the negative value is returned.
                    if (result < 0)
                    {
                        break;
                    }
                }
                dbHelper.CommitTransaction();
            }
            catch
            {
                // Any exception rolls back every move in this call and is reported only as -1.
                dbHelper.RollbackTransaction();
                result = -1;
            }
            return result;
        }
        [WebMethod]
        public void DataMovingSelect()
        {
            // Rebuilds the Context entries for the current category, replacing the data sources
            // with new instances.
            Reflash();
        }
        /// <summary>
        /// 判断选中的所有的Id的父级节点是否存在，true存在，false不存在
        /// </summary>
        /// <param name="tabname"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool IsExistsSelectedId(string tabname,string typeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@tabname", tabname);
                // OBJECT_ID resolves tabname to a real table, and QUOTENAME builds a bracketed
                // schema.name. An unknown name yields null here and the method returns false.
                IHashObject tableRow = db.SelectFirstRow("SELECT QUOTENAME(OBJECT_SCHEMA_NAME(OBJECT_ID(@tabname))) + '.' + QUOTENAME(OBJECT_NAME(OBJECT_ID(@tabname))) AS tablename");
                string tableName = tableRow == null ? null : tableRow.GetValue<string>("tablename");
                if (string.IsNullOrEmpty(tableName))
                {
                    return false;
                }
                db.AddParameter("@typeid", typeid);
                // Only the resolved, quoted name is put into the SQL text. typeid is sent as a
                // parameter. True means at least one undeleted row has that typeid.
                if (db.ExecuteIntSQL(string.Format("SELECT COUNT(1) FROM {0} WHERE typeid= @typeid and deleted=0", tableName)) > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 点击"开始"按钮
        /// </summary>
        [NeedSyncProxy, WebMethod]
        public void DoStartMoving()
        {
            // Marks the start of a moving session in the shared DataMovingInfo state. UpdateUser
            // ends it.
            AppUtils.DataMovingInfo.DataMovingStart();
        }

        /// <summary>
        /// 判断POS是否启用
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool DoCheckPosEnable()
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string usepos = @"SELECT SubValue FROM dbo.SysData WHERE SubName = 'usepos'";
                // Only a usepos value of 1 counts as POS enabled. Any other value gives false.
                int isopenpos = dbhelper.ExecuteIntSQL(usepos);
                return isopenpos == 1;
            }
        }

        /// <summary>
        /// 退出时恢复标识
        /// </summary>
        [NeedSyncProxy,WebMethod]
        public void UpdateUser()
        {
            string userId=AppUtils.UserInfo.UserID;
            // Ends the moving session for the current user, restoring the state that DoStartMoving
            // set.
            AppUtils.DataMovingInfo.DataMovingEnd(userId);
        }
    }
}
