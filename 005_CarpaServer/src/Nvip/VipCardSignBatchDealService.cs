/*
 * Prepares the page that changes the status of many member cards at once. The ntype page parameter
 * picks which status codes the page offers and which hint it shows. GetVipCardLx reads the
 * non-deleted card types from nVipCardSet to build the card type drop-down list and the discount
 * label of the first type.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using System.Data;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipCardSignBatchDealService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string nType = PageParams["ntype"].ToString();
            string cardStatus = "停用";

            // Compared case-insensitively: "d" or "D" offers codes 0 and 3 with 0 preselected and
            // keeps the hint 停用; any other value offers 2 and 3 with 2 preselected and sets the
            // hint to 启用.
            if (nType.ToLower() == "d")
            {
                Context["value"] = "0";
                Context["liststring"] = "0=启用,3=挂失";
            }
            else
            {
                Context["value"] = "2";
                Context["liststring"] = "2=停用,3=挂失";
                cardStatus = "启用";
            }
            // Index 1 of the result is the comma-joined "id=name" list, and the 9999 entry always
            // comes first, e.g. "9999=全部类型,1=Gold,2=Silver".
            string typeValue = GetVipCardLx("0")[1].ToString();
            Context["returnString"] = (typeValue == "") ? "9999=全部类型" : "9999=全部类型," + typeValue;
            Context["yh"] = GetVipCardLx("0")[2];
            Context["hint"] = cardStatus;
            Context["ntype"] = nType;

        }
        /// <summary>
        /// 会员卡类型查询
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public object[] GetVipCardLx(string tid)
        {
            // Returns {first type id, joined list, first type's discount label}; with no rows the
            // defaults 1, an empty string and 不优惠 come back unchanged.
            int defaultCardTypeId = 1;      //会员卡类型初始值
            string cardtype = "";           //所有会员卡类型定义
            string yh = "不优惠";            //会员优惠
            string tmpStr = "";             //会员卡类型临时变量
            string sql = @"SELECT vipcardtypeid,typename,case discounttype when 0 then '不优惠' when 1 then '预设折扣1' when 2 then '预设折扣2' when 3 then '预设折扣3' when 4 then '预设折扣4' else '会员价' end as yh FROM nVipCardSet WHERE deleted<>'1' ORDER BY vipcardtypeid";
            if (tid != "0")
                sql = @"SELECT vipcardtypeid,typename,case discounttype when 0 then '不优惠' when 1 then '预设折扣1' when 2 then '预设折扣2' when 3 then '预设折扣3' when 4 then '预设折扣4' else '会员价' end as yh FROM nVipCardSet WHERE deleted<>'1' and vipcardtypeid=@tid ORDER BY vipcardtypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@tid", tid);
                DataTable dt = dbHelper.ExecuteSQL(sql);
                foreach (DataRow row in dt.Rows)
                {
                    // tmpStr is empty only on the first row, so the id and discount label come
                    // from the lowest vipcardtypeid under the ORDER BY.
                    if (tmpStr == "")
                    {
                        defaultCardTypeId = Convert.ToInt32(row["vipcardtypeid"]);
                        yh = row["yh"].ToString();
                    }
                    tmpStr = tmpStr + row["vipcardtypeid"].ToString() + "=" + row["typename"].ToString() + ",";
                }
            }
            if (tmpStr != "") { cardtype = AppUtils.Left(tmpStr, tmpStr.Length - 1); }
            return new object[] { defaultCardTypeId, cardtype, yh };

        }

    }
}
