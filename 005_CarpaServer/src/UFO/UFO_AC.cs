/*
 * Backs an account picker page and its lookups. Initialize puts two things into Context: a paged
 * data source bound to the request's stypeid and a fixed tree of six top-level account groups.
 * Search, a web method, and UFO_ACDataSource.DoQuery both call the stored procedure
 * Web_AcTypeSelectorQuery. Each passes the operator id, stype id, parent id and query text.
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFO_AC : Page
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pageParams = new HashObject();
            // parid starts as 00001, the typeid of the only tree node whose checklist is true.
            pageParams["parid"]="00001";
            // The chained assignment stores the request's stypeid both in Context and in the data
            // source's parameters. query is left unset here.
            Context["stypeid"] = pageParams["stypeid"] = RequestParams["stypeid"].ToString();

            //获取科目选择器数据源
            Context["AC"] = new UFO_ACDataSource(pageParams);
            //获取科目上级信息
            Context["accountparnetlist"] = GetAccountParentList();
        }

        /// <summary>
        /// 获取科目上级
        /// </summary>
        public TreeNodeData GetAccountParentList()
        {
            //树结构
            IHashObjectList acAccPar = new HashObjectList();
            // The typeids are not in display order: 00006 follows 00002, and 00003 comes last.
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" },                            new object[] { "资产", "00001", true }));
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" }, new object[] { "负债", "00002", false }));
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" }, new object[] { "共同", "00006", false }));
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" }, new object[] { "权益", "00005", false }));
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" }, new object[] { "成本", "00004", false }));
            acAccPar.Add(new HashObject(new string[] { "fullname", "typeid", "checklist" }, new object[] { "损益", "00003", false }));
            // The root node gets no Data or Text. Each group becomes a child that carries its
            // whole hash as Data and its fullname as Text.
            TreeNodeData treeNodeData = new TreeNodeData();
            foreach (var item in acAccPar)
            {
                TreeNodeData acData = new TreeNodeData();
                acData.Data = item;
                acData.Text = item["fullname"].ToString();
                treeNodeData.AddChild(acData);
            }
            return treeNodeData;
        }

        [WebMethod]
        public DataTable Search(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@STypeId", data["stypeid"].ToString());
                // Only parid has a default. stypeid and query must be present in data, because
                // ToString is called on them.
                dbHelper.AddParameter("@ParId", data.GetValue<string>("parid", string.Empty));
                dbHelper.AddParameter("@Query", data["query"].ToString());
                return dbHelper.ExecuteProcedure("Web_AcTypeSelectorQuery");
            }           
        }
    }

    [Serializable]
    public class UFO_ACDataSource : DbPagerDataSource
    {
        public UFO_ACDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            DataTable dataTablePage = new DataTable();
            // CheckSetValue gives the three keys an empty-string default before ToString is called
            // on them below.
            queryParams.CheckSetValue("parid", string.Empty);      
            queryParams.CheckSetValue("stypeid", string.Empty);
            queryParams.CheckSetValue("query", string.Empty);


            // Without a stypeid, an empty table is returned and the procedure is not called.
            if(queryParams["stypeid"].ToString() == string.Empty)
                return dataTablePage;

            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID );
            dbHelper.AddParameter("@STypeId", queryParams["stypeid"].ToString());
            dbHelper.AddParameter("@ParId", queryParams["parid"].ToString());
            dbHelper.AddParameter("@Query", queryParams["query"].ToString());
            return dbHelper.ExecuteProcedure("Web_AcTypeSelectorQuery");
        }
    }
}
