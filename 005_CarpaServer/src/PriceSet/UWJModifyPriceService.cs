/*
 * Backs the product price edit page. Initialize and GetNewDataSource both fetch price and discount
 * lists with AppUtils.GetPtypePriceTypes according to the mode string: "1" uses kinds 1 and 2, "2"
 * uses 3 and 4, and "3" pairs an empty price table with kind 5 for discounts. Initialize also sets
 * which panel is visible, while GetNewDataSource returns only the two lists so they can be
 * reloaded for another product. SavePriceSettings writes each submitted price row through
 * FN_FZPtypeRWPrice.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PriceSet
{
    public class UWJModifyPriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Prefills the form with AppUtils.GetCruDate as the edit date, plus the ptypeid and
            // pfullname passed in the page parameters.
            HashObject obj = new HashObject();
            obj["editdate"] = AppUtils.GetCruDate();
            obj["ptypeid"] = PageParams["ptypeid"];
            obj["pfullname"] = PageParams["pfullname"];
            Context["obj"] = obj;

            
            string strPtypeId = PageParams.GetValue<string>("ptypeid", "");
            string strMode = PageParams.GetValue<string>("mode", "");
            // A mode other than "1", "2" or "3" leaves the data sources and visibility flags out
            // of the context, though the mode itself is still stored.
            switch (strMode)
            {
                case "1":
                    //售价
                    Context["priceDataSource"] = AppUtils.GetPtypePriceTypes(strPtypeId, 1);
                    Context["discountDataSource"] = AppUtils.GetPtypePriceTypes(strPtypeId, 2);
                    Context["saleVisible"] = true;
                    Context["buyVisible"] = false;
                    Context["EmporiumVisible"] = false;
                    break;
                case "2":
                    //进价
                    Context["priceDataSource"] = AppUtils.GetPtypePriceTypes(strPtypeId, 3);
                    Context["discountDataSource"] = AppUtils.GetPtypePriceTypes(strPtypeId, 4);
                    Context["saleVisible"] = false;
                    Context["buyVisible"] = true;
                    Context["EmporiumVisible"] = false;
                    break;
                case "3":
                    //专柜仓成本,只设成本折，专柜仓没有价格
                    Context["priceDataSource"] = new DataTable();
                    Context["discountDataSource"] = AppUtils.GetPtypePriceTypes(strPtypeId, 5);
                    Context["saleVisible"] = false;
                    Context["buyVisible"] = false;
                    Context["EmporiumVisible"] = true;

                    break;
                default:
                    break;
            }
            
            AppUtils.GetDigits(Context);
            Context["mode"] = strMode;
        }

        [WebMethod]
        public IHashObject GetNewDataSource(string ptypeid, string mode)
        {
            // An unknown mode returns an empty object with neither key set.
            IHashObject result = new HashObject();


            switch (mode)
            {
                case "1":
                    //售价
                    result["priceDataSource"] = AppUtils.GetPtypePriceTypes(ptypeid, 1);

                    result["discountDataSource"] = AppUtils.GetPtypePriceTypes(ptypeid, 2);
                   
                    break;
                case "2":
                    //进价
                    result["priceDataSource"] = AppUtils.GetPtypePriceTypes(ptypeid, 3);

                    result["discountDataSource"] = AppUtils.GetPtypePriceTypes(ptypeid, 4);
                    
                    break;
                case "3":
                    //专柜仓成本,只设成本折，专柜仓没有价格
                    result["priceDataSource"] = new DataTable();
                    result["discountDataSource"] = AppUtils.GetPtypePriceTypes(ptypeid, 5);
                   
                    

                    break;
                default:
                    break;
            }

            return result;   
        }

        [WebMethod]
        public int SavePriceSettings(IHashObject data, IHashObject[] listData)
        {
           string etypeid=data["etypeid"].ToString();
           string comment = data["comment"].ToString();
           string ptypeid = data["ptypeid"].ToString();
           using (DbHelper dbHelper = AppUtils.CreateDbHelper())
           {
               // Makes one procedure call per list row, all sharing the header's product, edit
               // date, etypeid and remark, with the current user as @inputno. An empty listData
               // makes no call at all.
               for (int i = 0; i < listData.Length; i++)
               {
                   dbHelper.AddParameter("@ptypeid", ptypeid);
                   dbHelper.AddParameter("@priceTypeid", listData[i].GetValue<string>("pricetypeid"));
                   // Each row supplies pricetypeid as a string and price as a decimal.
                   dbHelper.AddParameter("@price", listData[i].GetValue<decimal>("price"));
                   dbHelper.AddParameter("@date", data["editdate"].ToString());
                   dbHelper.AddParameter("@etypeid", etypeid);
                   dbHelper.AddParameter("@inputno", AppUtils.UserInfo.UserID);
                   dbHelper.AddParameter("@remark", comment);
                   dbHelper.ExecuteReturnValueProcedure("FN_FZPtypeRWPrice");
               }
           }

           // Returns 0 once every row has been sent.
           return 0;

           
             
        }
    }
}
