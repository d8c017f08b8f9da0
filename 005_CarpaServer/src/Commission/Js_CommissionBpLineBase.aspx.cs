/*
 * Sets up the commission BP line page by turning the type code into a title and passing the raw
 * type to the page. The data source adds the operator id, copies type into nType and runs the
 * Web_QueryCommissionBpLine procedure. Three quantity and total column pairs are registered as
 * summary items.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class CommissionBpLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            getBase(this.PageParams);
            Context["CommissionBPLineDataSource"] = new CommissionBPLineDataSource(PageParams);
        }

        private void getBase(IHashObject PageParams) 
        {
            String type = PageParams.GetValue<String>("type", String.Empty);
            string typeTitle = string.Empty;
            // "W" gives 委, "S" gives 受, and any other value leaves the title empty.
            switch (type)
            {
                case "W":
                    typeTitle = "委";
                    break;
                case "S":
                    typeTitle = "受";
                    break;
            }
            Context["typeTitle"] = typeTitle;
            // obj carries the raw type code to the page script.
            IHashObject obj = new HashObject();
            obj["type"] = type;
            Context["obj"] = obj;
        }
    }

    [Serializable]
    public class CommissionBPLineDataSource : XWDbPagerDataSource
    {
        public CommissionBPLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorId"] = UserInfo.UserID;
            // nType is copied from type, and because queryParams is the page's own PageParams
            // object, both keys are visible there too.
            this.queryParams["nType"] = this.queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryCommissionBpLine", queryParams);
        }

        /// <summary>
        /// The p, c and m quantity and total column pairs are the summary items.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("pqty");
            items.Add("ptotal");
            items.Add("cqty");
            items.Add("ctotal");
            items.Add("mqty");
            items.Add("mtotal");
        }
    }
}
