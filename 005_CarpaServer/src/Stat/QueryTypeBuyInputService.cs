/*
 * Prepares the purchase-receipt detail report page, summarised by product or by supplier depending
 * on the inputType page parameter ("G" or "J"). It sets a default date range from the month's
 * first day to the current date, the included bill types with their names, and the type-column
 * names the page should use. It also sets product-specific labels and visibility flags.
 */
#region using

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using System.Data;

#endregion

namespace CarpaServer.Stat
{
    /// <summary>
    /// 采购进货单品/供货商明细(按商品/供货商汇总）
    /// </summary>
    [NeedLogin]
    public class QueryTypeBuyInputService : PageService
    {

        #region Initialize

        public override void Initialize()
        {

            base.Initialize();
            IHashObject _data = new HashObject();
            _data["startDate"] = SysData.MothFirstDay;
            _data["endDate"] = AppUtils.GetCruDate();
            string inputType = PageParams.GetValue<string>("inputType", string.Empty);
            string flag = string.Empty;
            // Any other inputType leaves the report name empty and falls into the non-"G" branch
            // further down.
            switch (inputType)
            {
                case "G":
                    flag = "商品";
                    break;
                case "J":
                    flag = "供货商";
                    break;
                default:
                    break;

            }
            Context["strReportName"] = flag;
            // The price-protection and rebate option is shown only for the by-product report.
            Context["ptVisible"] = inputType == "G";/*是否显示"显示获得价保、获得返利后采购数据"*/
            _data["bTypeLx"] = AppUtils.GetBtypeAll("1");
            _data["billType"] = "34,6,161,145";
            _data["billTypeName"] = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            // On QP, only the first two bill types are kept unless QPVer is "2" or "4". In every
            // other case all four stay.
            if (AppUtils.productName == "QP" && AppUtils.QPVer != "2" && AppUtils.QPVer != "4")
            {
                _data["billType"] = "34,6";
                _data["billTypeName"] = "采购入库单,采购退货单";
            }
            _data["inputType"] = inputType;
            Context["obj"] = _data;

            // "J" and every unrecognised inputType share the column names in the else branch.
            if (inputType == "G")
            {
                Context["typename"] = "rmbtype";
                Context["ptypename"] = "rsptype";
            }
            else
            {
                Context["typename"] = "rsbtype";
                Context["ptypename"] = "rmptype";
            }
            // Only V3 and A8 get the label that also mentions price protection.
            Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8") ? "显示获得价保、获得返利后采购数据" : "显示获得返利后采购数据";
        }

        #endregion

     
    }
}
