/*
 * Backs the page. Initialize places the page parameters, a default date range, the data source and
 * the print permission in Context. VipCardId looks up a card's ID from its card number.
 */
namespace CarpaServer.Vip
{
    public class ZalbenixQryFocusClientForBillDetailService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["obj"] = PageParams;
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["ZalbenixQryFocusClientForBillDetailDataSource"] = new ZalbenixQryFocusClientForBillDetailDataSource(PageParams);
            //打印权限
            Context["enablePrint"] = UserLimit.VIPKHSPXFTJ_DY;
        }

        [Galbenia.Web.Ajax.NeedSyncProxy()]
        [Galbenia.Web.Ajax.WebMethod()]
        public string VipCardId(string vipCardNo)
        {         
            // The using block disposes the helper after the lookup.
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Card number passed as a parameter, not joined into the SQL text.
                dbHelper.AddParameter("@cardno", vipCardNo);
                object obj = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@cardno");
                // No matching card gives an empty string.
                if (obj == null) return "";

                return obj.ToString();
            }
 
        }

    }
}
