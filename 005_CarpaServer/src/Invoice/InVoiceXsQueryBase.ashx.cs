/*
 * Serves the sale or purchase invoice query page. Type "sale" selects the sale title, rights and
 * bill types, and any other value selects the purchase ones. InVoiceXsDataSource runs
 * Web_QuerySaleOrBuyInVoiceBill with the page parameters plus operator id and Flag, and sums seven
 * columns. DelInvoice clears print records for the chosen bills and then calls UpdateFaPiaoState.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Invoice
{
    [NeedLogin]
    public class InVoiceXsQueryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["InVoiceXsDataSource"] = new InVoiceXsDataSource(base.PageParams);
            SetContext(base.PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {
            HashObject temp = new HashObject();
            base.Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            base.Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            string type = PageParams["type"].ToString();
            base.Context["title"] = type == "sale" ? "销售发票查询" : "采购发票查询";
            temp["type"] = type;
            base.Context["obj"] = temp;
            // The edit, delete and view buttons each follow the matching sale or purchase right.
            base.Context["editVisible"] = type == "sale" ? Limit.LIMIT_INVOICE_SALEBILLEDIT : Limit.LIMIT_INVOICE_BUYBILLEDIT;
            base.Context["delVisible"] = type == "sale" ? Limit.LIMIT_INVOICE_MULDEL : Limit.LIMIT_INVOICE_MULDEL_BUY;
            base.Context["billVisible"] = type == "sale" ? Limit.LIMIT_INVOICE_SALEBILLVIEW : Limit.LIMIT_INVOICE_BUYBILLVIEW;
            base.Context["type"] = type;
        }

        [WebMethod]
        public HashObject DelInvoice(HashObject obj)
        {
            // The reply starts as success with re 0 and is switched to re 1 with a failure message
            // only by the check below.
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "删除发票成功！";
                
            string ids = obj["billnumberids"].ToString();
            IHashObject parameter = new HashObject();
            parameter["billnumberids"] = ids;
            parameter["OperatorId"] = UserInfo.UserID;

            // Each comma-separated part is parsed as a long and written back, so only numeric ids
            // reach the SQL text. For "12, x,34" the list is 12 and 34.
            List<string> idList = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                    idList.Add(id.ToString());
            }

            int re = 0;
            // Print records are deleted before the state update, and only when at least one
            // numeric id was parsed. The procedure always gets the raw id string.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //先删除打印记录
                if (idList.Count > 0)
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM PrintRecord WHERE BillType IN ('162','163','207') AND BillNumberId IN (" + string.Join(",", idList) + ")");
                re = dbHelper.ExecuteNonQueryProcedure("UpdateFaPiaoState", parameter);

                // A zero return from the procedure only changes the reply to failure; print
                // records deleted above stay deleted.
                if (re == 0)
                {
                    result["re"] = 1;
                    result["msg"] = "删除发票失败！";
                }
            }
            return result;
        }
        
    }

    [Serializable]
    public class InVoiceXsDataSource : XWDbPagerDataSource
    {
        public InVoiceXsDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // Sale queries pass "162,207" as Flag and others pass "163", the same codes whose
            // print records DelInvoice removes.
            queryParams["Flag"] = queryParams["type"].ToString() == "sale" ? "162,207" : "163";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QuerySaleOrBuyInVoiceBill", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("totalmoney");
            items.Add("taxtotalmoney");
            items.Add("taxge");

            items.Add("ntotalmoney");
            items.Add("ntaxtotalmoney");
            items.Add("ntaxge");
        }

    }

}
