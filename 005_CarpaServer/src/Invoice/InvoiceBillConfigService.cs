/*
 * Prepares the bill-type picker for invoice configuration. Initialize picks purchase codes when
 * type is "buy" and sales codes otherwise, and narrows the purchase set for some QP versions. It
 * adds a payment or receipt bill when hk is "1". The code and label lists are split in step and
 * dealt into two columns. The selected codes come from billType or, when that is empty, from a
 * default set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Invoice
{
    [NeedLogin]
    public class InvoiceBillConfigService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            string type = PageParams["type"].ToString();
            string billType = PageParams["billType"].ToString();
            string sStockType = string.Empty;
            string types = string.Empty;

            //是否进入收付款单
            string hk = null;
            // hk stays null when the key is absent, so the later hk == "1" checks are simply
            // false.
            if (PageParams.ContainsKey("hk")) hk = PageParams["hk"].ToString();

            //赋值进仓出仓不同单据数值
            if (type == "buy")
            {
                sStockType = "34,6,161,145";
                types = "采购入库单,采购退货单,采购换货单,受托代销结算单 ";

                // QP version 4 keeps the full purchase set. Any other QP version except 2 drops to
                // the inbound and return bills only. Version 2 and other products keep the values
                // set above.
                if (AppUtils.productName == "QP" && AppUtils.QPVer == "4")
                {
                    sStockType = "34,6,161,145";
                    types = "采购入库单,采购退货单,采购换货单,受托代销结算单 ";
                }
                else if (AppUtils.productName == "QP" && AppUtils.QPVer != "2")
                {
                    sStockType = "34,6";
                    types = "采购入库单,采购退货单";
                }

                if (hk == "1")
                {
                    sStockType += ",66";
                    types += ",付款单";
                }
            }
            else
            {
                sStockType = "11,45,160,141,305";
                types = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售单";

                if (hk == "1")
                {
                    sStockType += ",4";
                    types += ",收款单";
                }
            }

            //如果没有传具体单据类型 判断是 进仓还是出仓
            if (string.IsNullOrEmpty(billType))
            {
                // The default selection is the full set for the side plus the hk bill; it does not
                // follow the QP narrowing above.
                if (type == "buy")
                {
                    billType = "34,6,161,145";
                    if (hk == "1")
                    {
                        billType += ",66";
                    }
                }
                else
                {
                    billType = "11,45,160,141,305";
                    if (hk == "1")
                    {
                        billType += ",4";
                    }
                }
            }

            IHashObjectList list = new HashObjectList();
            IHashObjectList list1 = new HashObjectList();
            IHashObjectList list2 = new HashObjectList();
            IHashObjectList list3 = new HashObjectList();

            //bills按','符号分离成IHashObjectList类型试图 
            String[] billss = sStockType.Split(',');
            String[] allbills = types.Split(',');
            // Codes and labels are paired by index, so both strings must list the same number of
            // entries. Even positions go to list and odd ones to list1: "34,6,161,145" puts 34 and
            // 161 in list, and 6 and 145 in list1.
            for (int i = 0; i < billss.Length; i++)
            {
                IHashObject hash = new HashObject();

                hash["dvalue"] = billss[i];
                hash["dtext"] = allbills[i];

                if (i % 2 == 0)
                {
                    list.Add(hash);
                }
                else
                {
                    list1.Add(hash);
                }
            }

            String [] bill=billType.Split(',');
            base.Context["arrValue"] = bill;//单据数据
            base.Context["list"] = list;
            base.Context["list1"] = list1;
            // list2 and list3 are always passed empty.
            base.Context["list2"] = list2;
            base.Context["list3"] = list3;

        }

    }
}
