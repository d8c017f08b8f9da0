/*
 * Customizes a goods bill built on GoodsBillServiceBase. It adds a vipcardid grid field defaulting
 * to 0, defines the head fields (branch, handler, department, warehouse) and a Preferential menu
 * item, and puts the retail setup and print options into Context. Loading a bill maps each detail
 * row's vipcardid back to a card number. Saving first replaces btypeid with the branch's own. It
 * then handles every detail row: it validates any card number, fills tax and market discount for
 * the branch and goods, and recomputes the colour and size sales amounts so that the size rows add
 * up to their colour row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using System.Data;
using Carpa;
using System.Web.Services;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    public class GoodsBillService_100 : GoodsBillServiceBase
    {

        protected IHashObject objPreEtype = new HashObject();

        public GoodsBillService_100(PageService pgService, string strVchType) : base(pgService, strVchType)
        {
            // Registers vipcardid as a grid column defaulting to 0; LoadBillDetail_Ex and
            // SaveCheckBillDetail both treat 0 as no card.
            _GridFields.Add(new HashObject(
                new string[] {
                    "datafield",
                    "defaultvalue"
                }, 
                new object[] {
                    "vipcardid",
                    0
                }));
        }

        public override void InitializeBill()
        {
            // Retail setup is read once and stored before base.InitializeBill, then reused for
            // ConPrintAfterSave, which is false when forceprint is missing.
            IHashObject retailSetup = GetRetailSetup();
            _Service.Context["RetailSetup"] = retailSetup;
            base.InitializeBill();
            _Service.Context["ConPrintAfterSave"] = retailSetup.GetValue<bool>("forceprint", false);
            _Service.Context["AllowPrintAfterSaveDraft"] = VchServiceUtils_Config.GetCanPrintAfterSaveConfig("100");
            // User 00000 always gets this right; any other user needs UserLimit.QJQX_KEYIN.
            _Service.Context["QJQX_HYKZCJPLR"] = AppUtils.UserInfo.UserID == "00000" || UserLimit.QJQX_KEYIN;
        }


        protected override void InitializeHead()
        {
            IHashObjectList fields = new HashObjectList();
            IHashObject field = new HashObject();
            field["name"] = "BCtype";
            field["datafield"] = "bctypeid";
            field["displayfield"] = "bcfullname";
            field["label"] = "机\u3000\u3000构：";
            // Choosing a branch is tagged to clear the Ktype, Btype, Dtype and Etype controls; the
            // other head fields name BCtype as their required parent.
            field["tag"] = "SELECTTYPE=4|CLEARCONTROL=Ktype,Btype,Dtype,Etype";
            field["mustinput"] = "1";
            fields.Add(field);

            field = new HashObject();
            field["name"] = "Etype";
            field["datafield"] = "etypeid";
            field["displayfield"] = "efullname";
            field["label"] = "经手\u3000人：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fields.Add(field);

            field = new HashObject();
            field["name"] = "Dtype";
            field["datafield"] = "dtypeid";
            field["displayfield"] = "dfullname";
            field["label"] = "部\u3000\u3000门：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // The department is the only head field that is not required.
            field["mustinput"] = "0";
            fields.Add(field);

            field = new HashObject();
            field["name"] = "Ktype";
            field["datafield"] = "ktypeid";
            field["displayfield"] = "kfullname";
            field["label"] = "发货仓库：";
            field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            field["mustinput"] = "1";
            fields.Add(field);

            _Service.Context["InfoHeadField"] = fields;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList fields = new HashObjectList();
            IHashObject field = new HashObject();
            field["name"] = "Preferential";
            fields.Add(field);

            _Service.Context["InfoMenuField"] = fields;
        }

        public override IHashObject NewBill()
        {
            IHashObject bill = base.NewBill();
            // limittime defaults to today's date without a time part.
            bill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
            return bill;
        }

        public override int LoadBillDetail_Ex(int VchCode, IHashObject Bill, IHashObject objSetValue)
        {
            // A negative base result is returned unchanged; after a successful load the method
            // returns 0, not the base value.
            int result = base.LoadBillDetail_Ex(VchCode, Bill, objSetValue);
            if (result < 0)
                return result;
            // The detail list key comes from the griddatafield setting and defaults to details.
            IHashObjectList details = Bill[SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details")] as IHashObjectList;
            foreach (IHashObject row in details)
            {
                // vipcardno is cleared first, so a row with vipcardid 0 or an unknown card ends up
                // with null.
                row["vipcardno"] = null;
                if (row.GetValue<int>("vipcardid") == 0) continue;

                IHashObject theCard = _dbHelper.SelectFirstRow(string.Format("select cardno from vipcards where cardid={0}",
                   row.GetValue<int>("vipcardid")));
                if (theCard != null)
                    row["vipcardno"] = theCard.GetValue<string>("cardno");
            }
            return 0;
        }

        public override void QueryGridBaseInfo_FillRowPrice(IHashObject objPrice, IHashObject objResult)
        {
            base.QueryGridBaseInfo_FillRowPrice(objPrice, objResult);
            // Copies tax and marketdiscount from the price lookup into the result, on top of what
            // the base fills.
            objResult["tax"] = objPrice["tax"];
            objResult["marketdiscount"] = objPrice["marketdiscount"];
        }

        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            base.SaveCheckBillIndex(Bill);
            // The bill's btypeid is always replaced by the btypeid of the branch in bctypeid; a
            // branch that is not found stops the save with an error.
            string sql = "select btypeid from branch where branchid='{0}'";
            sql = string.Format(sql, (Bill.GetValue<string>("bctypeid") ?? "").Replace("'", "''"));
            IHashObject objBr = _dbHelper.SelectFirstRow(sql);
            VchServiceUtils.CheckError(objBr == null, "根据代销机构查询代销单位错误！");
            Bill["btypeid"] = objBr.GetValue<string>("btypeid");
        }

        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            base.SaveCheckBillDetail(Bill);

            if (Bill.ContainsKey("details")
                && Bill["details"] != null)
            {
                foreach (HashObject row in Bill.GetValue<IList>("details"))
                {
                    // Rows with no goods typeid are skipped entirely.
                    if (string.IsNullOrEmpty(row.GetValue<string>("typeid")))
                        continue;

                    // The card is checked against the bill's branch. isBack is 1 when the row
                    // total is negative and 0 otherwise, and isCheckFillLimit is 0. A negative
                    // returndata stops the save with the returned message; otherwise the card id
                    // from vipinfo is stored.
                    if (!string.IsNullOrEmpty(row.GetValue<string>("vipcardno")))
                    {
                        //返回正取卡，返回负取卡 会员卡经营范围有关
                        IHashObject reVip = StoreMoneyCard_InputMoneyService.CheckVipCardInfo(new HashObject(new string[]{
                        "cardno","bctypeid","isBack","isCheckFillLimit"},new object[]{
                        row.GetValue<string>("vipcardno")
                        ,Bill.GetValue<string>("bctypeid")
                        ,row.GetValue<decimal>("total", 0M)>=0?"0":"1"
                        ,"0"
                        }));
                        VchServiceUtils.CheckError(reVip.GetValue<Int32>("returndata") < 0
                            , reVip.GetValue<string>("returnmessage"));
                        row["vipcardid"] = reVip.GetValue<IHashObject>("vipinfo").GetValue<int>("cardid");
                    }
                    else
                        row["vipcardid"] = 0;

                    // Tax and market discount come from the branch and goods pair and are both 0
                    // when no record exists; marketdiscount1 keeps the copy used in the amounts
                    // below.
                    IHashObject marketDiscount = VchServiceUtils_BaseInfo.GetMarketDiscount(
                        _dbHelper, Bill.GetValue<string>("bctypeid"), row.GetValue<string>("typeid"));
                    row["tax"] = marketDiscount == null ? 0M : marketDiscount.GetValue<decimal>("tax");
                    row["marketdiscount"] = marketDiscount == null ? 0M : marketDiscount.GetValue<decimal>("marketdiscount");
                    row["marketdiscount1"] = row["marketdiscount"];
                    decimal discountTotal = 0M;
                    decimal colorDiscounttotal = 0M;
                    decimal tax_total = 0M;
                    decimal colorTaxtotal = 0M;
                    decimal taxtotal = 0M;
                    decimal colorTaxTotal = 0M;
                    decimal bargaintotal = 0M;
                    decimal colorBargaintotal = 0M;
                    decimal tax = row.GetValue<decimal>("tax");
                    decimal marketDiscount1 = 0M;
                    //计算尺码的业绩金额
                    foreach (HashObject color in (IList)row[VchServiceUtils_CSDataField.DF_ColorQty])
                    {
                        marketDiscount1 = row.GetValue<decimal>("marketdiscount1");
                        // Sales amount = discounttotal × vipdiscount / 100 − convert, rounded to
                        // Pub_Total places. For example, discounttotal 200, vipdiscount 90 and
                        // convert 0 give 180.
                        discountTotal = NumberUtils.Round(color.GetValue<decimal>("discounttotal") * row.GetValue<decimal>("vipdiscount") / 100 - color.GetValue<decimal>("convert"), AppUtils.ConfigNum.Pub_Total);
                        // Removes the market discount share: 180 with marketdiscount1 20 gives 180
                        // − 36 = 144.
                        tax_total = discountTotal - NumberUtils.Round(discountTotal * marketDiscount1 / 100, AppUtils.ConfigNum.Pub_Total);
                        // Extracts the tax contained in a tax-inclusive amount. With tax 13, 144 /
                        // 113 × 13 rounds to 16.57 at two places, leaving bargaintotal 127.43; a
                        // tax of 0 gives 0.
                        taxtotal = tax == 0 ? 0 : NumberUtils.Round(tax_total / (tax + 100) * tax, AppUtils.ConfigNum.Pub_Total);
                        bargaintotal = tax_total - taxtotal;
                        // These copies start from the colour's own amounts, and each size
                        // subtracts its amounts below, so what remains is the gap left by rounding
                        // the sizes separately.
                        colorDiscounttotal = discountTotal;
                        colorTaxtotal = taxtotal;
                        colorTaxTotal = tax_total;
                        colorBargaintotal = bargaintotal;
                        color["tax_total"] = tax_total;
                        color["taxtotal"] = taxtotal;
                        color["bargaintotal"] = bargaintotal;
                        color["salemoney"] = discountTotal;
                        foreach (HashObject size in (IList)color[VchServiceUtils_CSDataField.DF_SizeQty])
                        {
                            //计算尺码行的业绩金额 VIP折扣=商品折扣 * VIP卡折扣 / 100
                            discountTotal = NumberUtils.Round(size.GetValue<decimal>("discounttotal") * row.GetValue<decimal>("vipdiscount") / 100 - size.GetValue<decimal>("convert"), AppUtils.ConfigNum.Pub_Total);
                            tax_total = discountTotal - NumberUtils.Round(discountTotal * marketDiscount1 / 100, AppUtils.ConfigNum.Pub_Total);
                            taxtotal = tax == 0 ? 0 : NumberUtils.Round(tax_total / (tax + 100) * tax, AppUtils.ConfigNum.Pub_Total);
                            bargaintotal = tax_total - taxtotal;
                            size["tax_total"] = tax_total;
                            size["taxtotal"] = taxtotal;
                            size["bargaintotal"] = bargaintotal;
                            size["salemoney"] = discountTotal;
                            colorDiscounttotal -= discountTotal;
                            colorTaxtotal -= taxtotal;
                            colorTaxTotal -= tax_total;
                            colorBargaintotal -= bargaintotal;
                        }
                        // When sizes exist and their rounded amounts do not add up to the
                        // colour's, the remainder goes to the first size. For example, three sizes
                        // at 33.33 under a colour of 100.00 put 0.01 on the first size.
                        if ((color[VchServiceUtils_CSDataField.DF_SizeQty] as IList).Count > 0
                            && (colorDiscounttotal != 0 || colorTaxtotal != 0 || colorTaxTotal != 0 || colorBargaintotal != 0))
                        {
                            IHashObject theSizeRow = (color[VchServiceUtils_CSDataField.DF_SizeQty] as IList)[0] as IHashObject;
                            theSizeRow["tax_total"] = theSizeRow.GetValue<decimal>("tax_total", 0) + colorTaxTotal;
                            theSizeRow["taxtotal"] = theSizeRow.GetValue<decimal>("taxtotal", 0) + colorTaxtotal;
                            theSizeRow["bargaintotal"] = theSizeRow.GetValue<decimal>("bargaintotal", 0) + colorBargaintotal;
                            theSizeRow["salemoney"] = theSizeRow.GetValue<decimal>("salemoney", 0) + colorDiscounttotal;
                        }
                    }
                }
            }
        }
        /// <summary>
        ///  前台补充的方法
        /// </summary>
        /// <returns></returns>
        protected virtual IHashObject GetRetailSetup()
        {
            // Virtual, so a derived bill can supply its own setup; this one reads the current
            // user's operator retail setup.
            return RetailSetupService.GetOperatorSetup(AppUtils.UserInfo.UserID);
        }
    }
}
