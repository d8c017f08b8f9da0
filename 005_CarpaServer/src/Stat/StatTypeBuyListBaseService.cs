/*
 * Prepares the page for a purchase list report grouped by product or by supplier. It reads the
 * request parameters and picks a default bill type list when none is sent. It records column
 * visibility from the operator's buyOrder bill rights and hands the report a BuyListDataSource
 * built from the raw request parameters. Results go into Context, while obj carries billType and
 * inputType together.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatTypeBuyListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject obj = new HashObject();
            string startDate = AppUtils.DateToStr(PageParams["startDate"]);
            string endDate = AppUtils.DateToStr(PageParams["endDate"]);
            string inputType = PageParams["inputType"].ToString();
            string billType = PageParams["billType"].ToString();
            string chkPt = PageParams["chkPt"].ToString();//是否是品牌
            string strGroupByColIdName = String.Empty; 
            // True for every product other than QP, and for QP unless QPVer is "2". Only QP with
            // QPVer "2" gets the four-code default below; for example productName "V3" with no
            // billType gets "34,6". A billType that was sent is kept.
            bool bIs2S = AppUtils.productName == "QP" && AppUtils.QPVer != "2" || AppUtils.productName != "QP";
            if (String.IsNullOrEmpty(billType) && !bIs2S)
            {
                billType = "34,6,161,145";
            }

            if (string.IsNullOrEmpty(billType) && bIs2S)
            {
                billType = "34,6";
            }
            Context["isnot2s"] = bIs2S;

            string groupTypeName = string.Empty;
            // Any inputType other than "G" or "J" leaves both the report name and the parent id
            // column empty.
            switch (inputType)
            {
                case "G":
                    groupTypeName = "商品";
                    strGroupByColIdName = "chvPTypeId";
                    break;
                case "J":
                    groupTypeName = "供货商";
                    strGroupByColIdName = "dealbtypeid";
                    break;
            }

            // Holds "****" when Limit.LIMIT_CHECKCOSTPRICE is false and an empty string when it is
            // true.
            string passWord = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            Context["startDate"] = startDate;
            Context["endDate"] = endDate;
            obj["billType"] = billType;
            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID,"buyOrder");
            Context["sum_qtyVisible"] = oba.CanShow("sum_qty");
            Context["priceVisible"] = oba.CanShow("price");
            Context["sum_totalVisible"] = oba.CanShow("sum_total");
            Context["sum_taxtotalVisible"] = oba.CanShow("sum_taxtotal");
            Context["taxgeVisible"] = oba.CanShow("taxge");
            Context["zeropriceqtyVisible"] = oba.CanShow("zeropriceqty");
            Context["nqtyVisible"] = oba.CanShow("sum_qty");
            Context["passWordText"] = passWord;
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["strReportName"] = groupTypeName;
            Context["ptVisible"] = chkPt == "1" && inputType == "G";
            Context["unitVisible"] = inputType == "G";
            // chkPf counts as on for "true" in any letter case or for "1". The column also needs
            // the advantagetotal right, and the next line pairs the same switch with pricetotal.
            Context["pfVisible"] = (PageParams["chkPf"].ToString().ToLower() == "true" ||PageParams["chkPf"].ToString().ToLower() =="1") && oba.CanShow("advantagetotal");
            Context["pfJbVisible"] = (PageParams["chkPf"].ToString().ToLower() == "true" || PageParams["chkPf"].ToString().ToLower() == "1") && oba.CanShow("pricetotal");
            Context["isadvantagetotal"] = oba.CanShow("advantagetotal");
            Context["ispricetotal"] = oba.CanShow("pricetotal");
            Context["monthVisible"] = inputType == "G";
            obj["inputType"] = inputType;
            Context["obj"] = obj;
            Context["BuyListSource"] = new BuyListDataSource(PageParams);
            Context["parentIdParam"] = strGroupByColIdName;
        }
    }
}
