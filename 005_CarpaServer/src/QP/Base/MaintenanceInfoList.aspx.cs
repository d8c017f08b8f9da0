/*
 * Backs the maintenance information list page. Initialize puts two sources in the page context: a
 * tree of QP_RepairAutoType built by GetTree through RepairAutoTypeHelper, and a
 * MaintenanceInfoListDataSource that runs QP_QueryMiantenanceInfoList with the page parameters.
 * The page can also fetch a node's children with FindTreeNodeData and delete a record with
 * DelData. Each web method opens and disposes its own DbHelper.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
     public class MaintenanceInfoListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // GetTree is called directly here as well as being exported, so the tree is already
            // built when the page loads.
            this.Context["RepairAutoTypeListDataSource"] = GetTree();
            this.Context["MaintenanceInfoListDataSource"] = new MaintenanceInfoListDataSource(PageParams);
        }

        #region Web-exported functions
        /// <summary>
        /// 获取树形表
        /// </summary>
        /// <returns>树表数据</returns>
        [WebMethod]
        public object GetTree()
        {
            // 获取ajax页所有需要显示的树型节点数据
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                RepairAutoTypeHelper helper = new RepairAutoTypeHelper(dbHelper);
                return new DbTreeDataSource(
                    helper.GetTreeViewData(UserInfo.UserID), //自定义树型数据
                    "fullname", //树型节点显示名称
                    "typeid", //树型节点节点值
                    "parid", //树型节点关系列名称
                    "root"); //树型节点根节点父项值
            }
        }

        /// <summary>
        /// 获取树型节点数据
        /// </summary>
        /// <param name="typeid">typeid</param>
        /// <returns>树型节点数据</returns>
        [WebMethod]
        public IHashObjectList FindTreeNodeData(string typeid)
        {
            IHashObjectList list = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                // Returns only the direct children of typeid, ordered by typeid; a typeid with no
                // children gives an empty list.
                DataTable dt = dbHelper.ExecuteSQL(
                    @"select * from QP_RepairAutoType where parid=@typeid  ORDER BY typeid");
                IHashObject obj;
                foreach (DataRow row in dt.Rows)
                {
                    obj = new HashObject();
                    // Every value is converted to a string, so sonnum reaches the page as text.
                    obj["typeid"] = row["typeid"].ToString();
                    obj["sonnum"] = row["sonnum"].ToString();
                    obj["fullname"] = row["fullname"].ToString();  
                    list.Add(obj);
                }
            }
            return list;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="data">data</param>
        [WebMethod]
        public void DelData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", data["id"].ToString());
                // data must carry an id. The procedure performs the delete and nothing is
                // returned, so a failure shows only as an exception.
                dbHelper.ExecuteNonQueryProcedure("QP_DelMiantenanceInfo");
            }
        }

       
        #endregion
    }
    public class RepairAutoTypeHelper
    {
        DbHelper objDbHelper;
        public RepairAutoTypeHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }

       
        public DataTable GetTreeViewData(string queryParam)
        {
            string filter;
            filter = "select * from QP_RepairAutoType order by typeid";
            // Reads every QP_RepairAutoType row in typeid order.
            DataTable dt = objDbHelper.ExecuteSQL(filter); 
            // Clone copies only the schema, so the rows are then added one by one and the returned
            // table holds its own copies.
            DataTable datanew = dt.Clone();
            object[] value=null;
            foreach (DataRow row in dt.Rows)
            {
                value = row.ItemArray;
                datanew.Rows.Add(value);
            }
            return datanew;
        }

    }
    [Serializable]
    public class MaintenanceInfoListDataSource : XWDbPagerDataSource
    {
        public MaintenanceInfoListDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            // When the page sent no repairautotypeid, it is set to 00000, and this default is
            // written into the page's own parameter object.
            if (!queryParams.ContainsKey("repairautotypeid")) queryParams.Add("repairautotypeid", "00000");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_QueryMiantenanceInfoList", queryParams);
        }
    }
} 
