/*
 * Backs an atype selector page. Initialize puts an AtypeSelectorPagerSource in Context, along with
 * a fixed system row count of 5 and the user's PublicManAty value. In its constructor the source
 * picks a pretype of "ar" or "ap" from the billtype page parameter. DoQuery then calls
 * Web_SearchOneACarpa for one page and keeps the output parameters, so that DoSum can read
 * intRowCount as the total.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class AtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["sysCount"] = 5; //系统资料行数
            Context["atypeDataSource"] = new AtypeSelectorPagerSource(PageParams);
            Context["mAty"] = UserInfo.PublicManAty;
        }
    }

    [Serializable]
    public class AtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Filled from DoQuery's output parameters and not serialized; DoSum reads it, so a query
        /// must run first in the same instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;
        public AtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Bill types are matched as whole comma-wrapped tokens: billtype 45 finds ",45," and
            // gives "ar", while 1 finds nothing and pretype stays empty. The buy check runs
            // second, so it would win for a type that appeared in both lists.
            string SoldStr = ",11,45,160,141,167,168,172,4,93,85,148,149,195,305,196,181,";
            string BuyStr = ",34,6,161,145,170,66,128,129,36,84,150,151,";
            string billtype = pageParams.GetValue<string>("billtype", "");
            queryParams["pretype"] = "";
            if (SoldStr.Contains("," + billtype + ","))
                queryParams["pretype"] = "ar";
            if (BuyStr.Contains("," + billtype + ","))
                queryParams["pretype"] = "ap";
            // stypeid is set only when productName is "V3"; otherwise DoQuery sends an empty
            // string.
            if (AppUtils.productName == "V3")
                queryParams["stypeid"] = "00001";
        }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("chvQueryType", queryParams["type"]);
            dbHelper.AddParameter("pretype", queryParams.GetValue<string>("pretype",""));
            dbHelper.AddParameter("billtype", queryParams.GetValue<string>("billtype",""));
            dbHelper.AddParameter("chvParid", queryParams["nparid"]);
            dbHelper.AddParameter("chvPOS", queryParams["filter"]); 
            // The page number is one-based: first 0 with count 10 gives 1, and first 10 gives 2.
            dbHelper.AddParameter("intPageNo", Math.Ceiling((decimal)(first + 1) / count));
            dbHelper.AddParameter("intPageSize", count);          
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("stypeid", queryParams.GetValue<string>("stypeid",""));
            dbHelper.AddParameter("typename","");
            dbHelper.AddParameter("@denominated","");
            dbHelper.AddOutputParameter("intRowCount", 0);
            DataTable dt;          
            dt = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneACarpa",out data);
          
            return dt;
        }
    }
}
