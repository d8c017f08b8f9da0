/*
 * Reprints a retail receipt that has already been saved. The reprint button handler (DoRePrint)
 * picks either the current POS bill or a typed serial number and fetches that bill through the
 * service with a callback. Inside the callback it checks the bill and the operator's print right,
 * then calls PosPrintConfig. PosPrintConfig flattens the bill into a master table and a per-line
 * detail table of title and value strings, and hands them to a ReportDevice for POS printing. The
 * radio handler keeps the serial-number box enabled only while number lookup is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// Page action that binds the reprint form to its service proxy; the handlers below are the
    /// form's event targets.
    /// </summary>
    public class RetailRePrintAction : PageAction<RetailRePrintForm,RetailRePrintServiceProxy>
    {
        public RetailRePrintAction(RetailRePrintForm form) : base(form)
        {
        }

        public RetailRePrintAction()
        {
        }

        protected override RetailRePrintForm CreateForm()
        {
            // The form layout comes from the GAML resource at this relative path.
            return GamlReader.LoadForm<RetailRePrintForm>("Bill/RetailBill/RetailRePrint.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Gives the reprint button initial focus, so Enter can print straight away for the
            // current bill.
            Form.ActiveControl = "BtnRePrint";
            // Starts with the serial-number box disabled; DoRadioChange then keeps it in step with
            // selLsh.
            Form.Lsh.IsEnabled = false;
        }

        internal void DoRePrint(object sender, EventArgs e)
        {
            // selLsh unchecked means look up the current POS bill. The trimmed text is still
            // passed on but is only required when selLsh is checked.
            var isCurPos = !Form.selLsh.IsChecked;
            var lsh = Form.Lsh.Text.Trim();

            // In number mode an empty or whitespace-only entry stops here and sends focus back to
            // the box once the message closes.
            if (!isCurPos && string.IsNullOrEmpty(lsh))
            {
                GraspMessageBox.Show("请输入零售流水号！", delegate { Form.Lsh.Focus(true); });
                return;
            }

            // The bill arrives asynchronously, so every check and the printing run inside this
            // callback.
            Service.GetRetailBill(isCurPos,lsh, delegate(IHashObject billObj)
            {
                // An empty result or one carrying an "error" key is reported as a missing receipt
                // number.
                UIUtils.CheckError(billObj.Count == 0 || billObj.ContainsKey("error"), "小票号不存在！");

                var vchType = billObj.GetValue<int>("vchtype");
                // An operator without the print right for this voucher type leaves the callback
                // without printing or closing the form.
                if(!LimitUtils.Limit(vchType, OperatorLimit.Print, 1)) { return; }

                // A vchtype of 12 selects the first print template name; any other value selects
                // the second.
                var posStr = vchType == 12 ? "零售单POS" : "零售退货单POS";

                PosPrintConfig(billObj, posStr, false);
                // Runs after PosPrintConfig, which catches its own exceptions, so the form
                // finishes even when printing failed.
                Form.DoOk();
            });
        }

        private void PosPrintConfig(IHashObject billObj, string name, bool isDesgin)
            {
            try
            {
                var dev = new ReportDevice();
                // j is 0 for the first template and 1 otherwise; it switches the warehouse and
                // paid or received labels in the titles.
                var j = name.Equals("零售单POS") ? 0 : 1;
                #region 主表
                // Titles are matched to values by position. mlist below must append exactly one
                // value per title in this order: 42 titles and 42 values.
                var tableTitleM = new[]
                        {
                            "门店名称","POS流水号","收银员","POS机号","日期","时间","往来单位","税号","地址电话","手机一","开户行","银行账号", //12
                            j==0?"发货仓库":"收货仓库","经手人","整单折扣","本单优惠","会员卡号","持卡人","持卡人电话","会员卡地址","可用积分","本单积分","累计消费金额","原储值金额","储值付款额","现储值余额","多账户明细","多储值卡支付明细",//31
                            "合计数量","折让","抹零",j==0?"实收":"实付","找零", j==0?"收现":"付现",//37
                            "公司全名称","公司电话","公司地址","公司账号","公司税号","公司传真号","促销信息",//44
                            "二维码"//45
                        };
                var tableValueM = new string[tableTitleM.Length];
                #region 主表赋值
                var mlist = new List<string>();
                mlist.Add(PageParams.GetValue("menname", string.Empty));//门店名称
                mlist.Add(billObj.GetValue<string>("number", string.Empty));//POS流水号
                mlist.Add(AppUtilsClient.GetBaseInfoCacheKeyValue("etype", billObj.GetValue("inputno", string.Empty), "efullname").ObjToString());//收银员
                mlist.Add(PageParams.GetValue("posname", string.Empty));//POS机号

                string dtstr = string.Empty;
                string tmstr = string.Empty;
                DateTime dt;
                // An unparseable or absent savedate leaves both the date and time columns empty.
                if (DateTime.TryParse(billObj.GetValue<string>("savedate"), out dt))
                {
                    dtstr = dt.ToString("yyyy-MM-dd");
                    tmstr = dt.ToString("HH:mm:ss");
                }
                mlist.Add(dtstr);//日期
                mlist.Add(tmstr);//时间

                var btypeid = billObj.GetValue("btypeid", string.Empty);
                // A partner missing from the cache falls back to an empty HashObject, so each
                // partner column prints an empty string.
                var btype = AppUtilsClient.GetbaseInfoCach("btype", btypeid) ?? new HashObject();
                mlist.Add(btype.GetValue<string>("bfullname", string.Empty));//往来单位
                mlist.Add(btype.GetValue<string>("taxnumber", string.Empty));//税号
                // Area and phone/address are joined with a space, so a partner with neither still
                // yields " ".
                mlist.Add(btype.GetValue<string>("area", string.Empty)+" "+btype.GetValue<string>("telandaddress", string.Empty));//地址电话
                mlist.Add(btype.GetValue<string>("mophone", string.Empty));//手机一
                mlist.Add(btype.GetValue<string>("bankandacount", string.Empty));//开户行
                mlist.Add(btype.GetValue<string>("bankaccounts", string.Empty));//银行账号

                mlist.Add(AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", billObj.GetValue("ktypeid", string.Empty), "kfullname").ObjToString());//发货仓库
                mlist.Add(AppUtilsClient.GetBaseInfoCacheKeyValue("etype", billObj.GetValue("etypeid", string.Empty), "efullname").ObjToString());//经手人

                var billdiscount = billObj.GetValue("defdiscount", 0.0M);
                mlist.Add(billdiscount.ToString());//整单折扣
                var total = FormatData.FormatTotal(billObj.GetValue("total", 0.0M));
                mlist.Add(total.ToString());
                mlist.Add(billObj.GetValue<string>("vipcardno"));//会员卡号
                mlist.Add(billObj.GetValue<string>("holdername"));//持卡人
                mlist.Add(billObj.GetValue<string>("holdertel"));//持卡人电话
                mlist.Add(billObj.GetValue<string>("holderadd"));//会员卡地址
                mlist.Add("/");//可用积分
                // A synchronous service call made inside the async callback. Its integral value,
                // defaulting to 0, fills the points-for-this-bill column.
                var integraldetail = base.Service.GetIntegralDetail(billObj.GetValue<string>("vchcode"), billObj.GetValue<string>("vchtype"));
                var intergralTotal = FormatData.FormatTotal(FormatData.GetHashObject(integraldetail, "integral", 0.0M));
                mlist.Add(intergralTotal.ToString());//本单积分
                mlist.Add("/");//累计消费金额
                mlist.Add("/");//原储值金额

                var accountList = billObj.GetValue<IList>("accountdetail");
                // Takes the total of the first account entry whose atypeid equals this code. When
                // no entry matches, the default 0.0M passed here is used.
                var cardTotal = FormatData.FormatTotal(FormatData.GetHashObject(ClientBillUtils.TransformList(accountList).FirstOrDefault(account=>account.GetValue("atypeid",string.Empty)=="0000200006"), "total", 0.0M));
                mlist.Add(cardTotal.ToString());//储值付款额
                mlist.Add("/");//现储值余额
                mlist.Add(billObj.GetValue<string>("accountmuti"));//多账户明细
                mlist.Add("/");//多储值卡支付明细
                

                var detailList = billObj.GetValue<IList>("detail");
                var sumdata = GetSumData(detailList);
                mlist.Add(sumdata.GetValue("sumqty", "0"));//合计数量
                mlist.Add(sumdata.GetValue("sumzrtotal", "0"));//折让
                // Rounding is the summed line discounttotal minus the bill total. For example,
                // line totals of 10.30 and 5.00 with a bill total of 15.00 give 0.30.
                var zr = FormatData.FormatTotal(sumdata.GetValue("sumdiscounttotal", 0.00M) - billObj.GetValue<decimal>("total", 0.00M));
                mlist.Add(zr.ToString());//抹零
                var sumdiscounttotal = FormatData.FormatTotal(billObj.GetValue("total", 0.00M));
                mlist.Add(sumdiscounttotal.ToString());//实付
                mlist.Add("/");//找零
                mlist.Add("/");//付现
                #endregion
                #region 公司ini配置信息
                mlist.Add(SysData.CompanyFullname);//公司全名称
                mlist.Add(SysData.Telephone);//公司电话
                mlist.Add(SysData.Address);//公司地址
                mlist.Add(SysData.SBank);//公司账号
                mlist.Add(SysData.TaxNo);//公司税号
                mlist.Add(SysData.FaxNo);//公司传真号
                #endregion
                mlist.Add("/");//本单活动内容
                // The QR value joins vchcode, vchtype and number with '@'; for example "100", "12"
                // and "R001" give "100@12@R001".
                mlist.Add(billObj.GetValue<string>("vchcode")+"@"+billObj.GetValue<string>("vchtype")+"@"+billObj.GetValue<string>("number"));//二维码
                tableValueM = mlist.ToArray();

                #endregion
                #region 从表
                string[] tableTitleD = null;
                // When TraDevVersion is 4, two location columns, prefixed with SysData.KwTypeName,
                // are inserted after the product name: 18 titles instead of 16.
                if (SysData.TraDevVersion == 4)
                {
                    tableTitleD = new[] { "行号","商品编号", "商品全名", SysData.KwTypeName + "编号",SysData.KwTypeName + "全名" ,"单位", "数量", "单价", "金额", "折扣","折后单价","折后金额", "生产日期","批号",
                    "零售价","单据备注","状态","条码"};
                }
                else
                {
                    tableTitleD = new[] { "行号","商品编号", "商品全名","单位", "数量", "单价", "金额", "折扣","折后单价","折后金额", "生产日期","批号",
                    "零售价","单据备注","状态","条码"};
                }
                var tableValueD = new string[tableTitleD.Length];
                #region 从表赋值
                // Detail values are one flat list, row after row, each row adding one value per
                // title. The location branch below must follow the same version test as the
                // titles.
                var dlist = new List<string>();
                // Row numbers start at 1.
                int i = 1;
                foreach (IHashObject detail in detailList)
                {
                    dlist.Add(i.ToString());
                    var ptypeid = detail.GetValue<string>("ptypeid",string.Empty);
                    // A product missing from the cache yields empty code and name strings instead
                    // of failing.
                    var ptypetemp = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid) ?? new HashObject();
                    var ptypeobj = ptypetemp;
                    dlist.Add(ptypeobj.GetValue<string>("pusercode",string.Empty));//商品编号
                    dlist.Add(ptypeobj.GetValue<string>("pfullname",string.Empty));//商品全名
                    if (SysData.TraDevVersion == 4)
                    {
                        var kwtypeid = detail.GetValue<string>("kwtypeid", string.Empty);
                        var kwtemp = AppUtilsClient.GetbaseInfoCach("kwtype", kwtypeid) ?? new HashObject();
                        var kwobj = kwtemp;
                        dlist.Add(kwobj.GetValue<string>("kwusercode", string.Empty));//货位编号
                        dlist.Add(kwobj.GetValue<string>("kwfullname", string.Empty));//货位全名
                    }
                    dlist.Add(detail.GetValue<string>("uname"));//单位
                    dlist.Add(FormatData.FormatQty(detail.GetValue<decimal>("qty", 0M)).ToString());//数量
                    dlist.Add(FormatData.FormatPrice(detail.GetValue<decimal>("price", 0M)).ToString());//单价
                    dlist.Add(FormatData.FormatTotal(detail.GetValue<decimal>("total", 0M)).ToString());//金额
                    dlist.Add(FormatData.FormatDiscount(detail.GetValue<decimal>("discount", 0M)).ToString());//折扣
                    dlist.Add(FormatData.FormatPrice(detail.GetValue<decimal>("discountprice", 0M)).ToString());//折后单价
                    dlist.Add(FormatData.FormatTotal(detail.GetValue<decimal>("discounttotal", 0M)).ToString());//折后金额
                    dlist.Add(detail.GetValue<string>("prodate",string.Empty));//生产日期
                    dlist.Add(detail.GetValue<string>("blockno", string.Empty));//批号
                    dlist.Add(FormatData.FormatTotal(detail.GetValue<decimal>("retailprice", 0M)).ToString());//零售价
                    // A null memo prints as an empty string.
                    dlist.Add(detail.GetValue<string>("vchmemo")==null?string.Empty:detail.GetValue<string>("vchmemo"));//单据备注
                    dlist.Add(detail.GetValue<string>("pstutas"));//状态
                    
                    dlist.Add(detail.GetValue("ubarcode",string.Empty));//条码
                    i++;
                }
                tableValueD = dlist.ToArray();
                #endregion
                #endregion
                #region 添加模板及数据

                // Table 0 takes the master data, table 1 the detail rows, and table 2 the same
                // master titles and values again.
                dev.AddTable(0, tableTitleM, tableValueM);
                dev.AddTable(1, tableTitleD, tableValueD);
                dev.AddTable(2, tableTitleM, tableValueM);
     
                // The name picks the POS template; DoRePrint always passes isDesgin as false.
                dev.PosPrint(name, isDesgin, 1);
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while building or printing is shown as a message box and is not
                // rethrown.
                GraspMessageBox.Show(ex.Message);
            }
        }
            #region SumData
            /// <summary>
            /// 计算List集合中合计数据
            /// </summary>
            /// <param name="details"></param>
            /// <returns></returns>
            private IHashObject GetSumData(IList details)
            {
                // An empty detail list returns an empty object, so callers fall back to their
                // defaults: "0" for the quantity and allowance columns and 0.00M for the rounding
                // sum.
                IHashObject sumData = new HashObject();
                if (details.Count == 0)
                {
                    return sumData;
                }
                decimal sumqty = 0;
                decimal sumzrtotal = 0;
                decimal sumdiscounttotal = 0;
                foreach (IHashObject detail in details)
                {
                    // A missing field adds 0, so incomplete lines still sum.
                    sumqty += detail.GetValue("qty",0.00M);
                    sumzrtotal += detail.GetValue("zrtotal",0.00M);
                    sumdiscounttotal += detail.GetValue("discounttotal",0.00M);
                }
                // The sums are formatted with the same quantity and total formatting used for the
                // detail columns.
                sumData["sumqty"] = FormatData.FormatQty(sumqty);
                sumData["sumzrtotal"] = FormatData.FormatTotal(sumzrtotal);
                sumData["sumdiscounttotal"] = FormatData.FormatTotal(sumdiscounttotal);
                return sumData;
            }
            #endregion

        internal void DoRadioChange(object sender, EventArgs e)
        {
            // Editing the serial number is allowed only while number lookup is selected.
            Form.Lsh.IsEnabled = Form.selLsh.IsChecked;
        }

        internal void DoLshEnterPress(object sender, EnterPressEventArgs e)
        {
            // Enter in the serial-number box moves focus to the reprint button instead of printing
            // directly.
            Form.BtnRePrint.Focus(true);
        }
    }
}
