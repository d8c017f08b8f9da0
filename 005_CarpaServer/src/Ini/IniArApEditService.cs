/*
 * Prepares the opening receivable or payable balance edit page: it reads one BranchBtype row for
 * the branch and unit ids in the page parameters, derives three amounts from it into the page
 * context with labels and digit settings, and Save returns the result of
 * IniGoodsPageHelper.SaveData. Mode "AR", in any letter case, selects the receivable columns; any
 * other mode, including an empty one, selects the payable ones.
 */
using System;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Ini
{
    public class IniArApEditService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string ctypeid = PageParams.GetValue<string>("ctypeid");
            string btypeid = PageParams.GetValue<string>("typeid", "");
            string mode = PageParams.GetValue<string>("mode", "").ToUpper();

            IHashObject obj = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                obj = dbHelper.SelectFirstRow("SELECT * FROM BranchBtype WHERE BranchID = '" + EscapeSql(ctypeid) + "' AND BtypeId = '" + EscapeSql(btypeid) + "'");
            }

            IHashObject item = new HashObject();
            // With mode AR, artotal00 = 500, aptotal00 = 120 and deposit00 = 100 give total 380,
            // total1 100 and total2 280. A missing row gives 0 for all three.
            decimal total  = (obj == null) ? 0 : ((mode == "AR") ? obj.GetValue<decimal>("artotal00", 0) - obj.GetValue<decimal>("aptotal00", 0) : obj.GetValue<decimal>("aptotal00", 0) - obj.GetValue<decimal>("artotal00", 0));
            decimal total1 = (obj == null) ? 0 : ((mode == "AR") ? obj.GetValue<decimal>("deposit00", 0) : obj.GetValue<decimal>("prepayment00", 0));
            item["total"] = total;
            item["total1"] = total1;
            item["total2"] = total - total1;

            Context["title"] = (mode == "AR") ? "应收" : "应付";
            Context["title1"] = (mode == "AR") ? "预收" : "预付";
            Context["obj"] = item;
            AppUtils.GetDigits(Context);
            Context["dp_length"] = 12 + AppUtils.ConfigNum.Pub_Total;
        }

        [Galbenia.Web.Ajax.WebMethod]
        public bool Save(IHashObject data)
        {
            return IniGoodsPageHelper.SaveData(data);
        }

        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a quote in the value from ending the SQL literal it
            // is placed in; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
