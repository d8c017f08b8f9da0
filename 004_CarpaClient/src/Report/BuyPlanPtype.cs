/*
 * Builds a client report page that plans stock replenishment per product. It shows a grid whose
 * computed columns turn each row's required and stock quantities into a planned refill quantity,
 * expected funds and a refill ratio, and it turns the ticked rows into either a purchase order or
 * a purchase draft. The query-condition and filter dialogs copy their PageParams into the page's
 * PageParams and then call LoadBrGridData, which refreshes the current pager page and reselects
 * the previous row. A system option read through isToInt decides whether planned quantities are
 * rounded up; DoToIntChange writes that option and swaps which column of each computed pair is
 * visible. InitPage creates the toolbar controls and wires the grid events, and DoLoaded then
 * fills the labels through SetLable and hides, through SetFormShow, whatever the configured
 * replenishment formula does not use.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;
using GraspControls;
using Galbenia.Serialization;
using Carpa.Net;
using Carpa;
using GraspControls.Tc;
using Newtonsoft.Json;
using Galbenia.Windows;
using CarpaClient.Tc;
using System.Windows.Browser;
using CarpaClientScheme;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// 按商品智能补货计划表
    /// </summary>
    public class BuyPlanPtype : ReportPage<CarpaServer.Report.Proxy.BuyPlanPtypeServiceProxy>
    {
        /// <summary>
        /// 补货量是否取整
        /// </summary>
        public bool isToInt
        {
            // The option is read from SysData on every access, so AppendGridColumns, InitPage and
            // ReBuildDlyData each see the value stored at the moment they run. Only the value 1
            // turns rounding on.
            get
            {
                return SysData.Intellectivestocktruncateoptn == 1;
            }
        }

        public override int Limit()
        {
            int limitId = 209;
            return limitId;
        }

        /// <summary>
        /// Builds the column set for the grid. The rounding option at that moment decides which
        /// column of each rounded/unrounded pair starts visible.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Puts the operator id into PageParams while the grid is being configured, so later
            // grid loads carry it, and so does the clone that DoCreateDraft sends.
            SetParamList();
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 218;
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;

            IList<Column> columns = new List<Column>();
            //选择列
            Column sel = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            sel.AllowHide = false;
            columns.Add(sel);
            // 商品编号,商品全名,库存数量,进货订单数量,进货草稿数量,销售总量,平均销量,需求量,销售订单数量,销售草稿数量,预计资金,补货比率(%)
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("库存上限", "warnup", true, true));
            columns.Add(HHColumn.QtyColumn("库存下限", "warndown", true, true));
            columns.Add(HHColumn.QtyColumn("进货订单量", "ordbuyqty", true, true));
            columns.Add(HHColumn.QtyColumn("进货草稿数量", "buydraftqty", true, true));
            columns.Add(HHColumn.QtyColumn("销售总量", "saletotalqty", true, true));
            columns.Add(HHColumn.ExpressionNumberColumn("平均销量", "plansaleqty", "saleqty", DitDefInfo.DitQty, "qty", true, true, true));
            columns.Add(HHColumn.QtyColumn("销售订单量", "ordsaleqty", true, true));
            columns.Add(HHColumn.QtyColumn("销售草稿数量", "saledraftqty", true, true));
            columns.Add(HHColumn.PriceColumn("单价", "costprice_avg", false, true));
            columns.Add(HHColumn.QtyColumn("需求量", "requireqty", true, true));
            columns.Add(HHColumn.PriceColumn("preprice4", "preprice4", false, true));
            // Each caption is shared by two columns: the *1 columns round and the *2 columns do
            // not. The isToInt argument pairs them the same way DoToIntChange later sets their
            // visibility. In planqty1 a difference that is already whole is kept; otherwise 0.5 is
            // added before rounding. For example, requireqty 10 and qty 7.3 give round(3.2) = 3,
            // 10 and 8.6 give round(1.9) = 2, and 10 and 7 give 3 directly.
            columns.Add(HHColumn.ExpressionNumberColumn("计划补货量", "planqty1", "if((round(requireqty-qty) = (requireqty-qty)), requireqty-qty, round(requireqty-qty + 0.5))", DitDefInfo.DitQty, "qty", isToInt, true, true));
            columns.Add(HHColumn.ExpressionNumberColumn("计划补货量", "planqty2", "requireqty-qty", DitDefInfo.DitQty, "qty", !isToInt, true, true));
            // Expected funds multiply the matching planned quantity by costprice_avg, e.g. 3 *
            // 12.5 = 37.5. CheckLimit masks both of these columns for users without the viewing
            // right.
            columns.Add(HHColumn.ExpressionNumberColumn("预计资金", "plantotal1", "planqty1*costprice_avg", DitDefInfo.DitTotal, "total", isToInt, true, true, System.Windows.HorizontalAlignment.Right));
            columns.Add(HHColumn.ExpressionNumberColumn("预计资金", "plantotal2", "planqty2*costprice_avg", DitDefInfo.DitTotal, "total", !isToInt, true, true, System.Windows.HorizontalAlignment.Right));
            // The ratio divides the planned quantity by requireqty and scales it to a percentage,
            // e.g. (3 / 10) * 100 = 30.
            columns.Add(HHColumn.ExpressionNumberColumn("补货比率(%)", "planbl1", "(planqty1/requireqty)*100", DitDefInfo.DitcentRate, "centrate", isToInt, false, true, System.Windows.HorizontalAlignment.Right));
            columns.Add(HHColumn.ExpressionNumberColumn("补货比率(%)", "planbl2", "(planqty2/requireqty)*100", DitDefInfo.DitcentRate, "centrate", !isToInt, false, true, System.Windows.HorizontalAlignment.Right));

            return columns;
        }

        public void SetParamList()
        {
            PageParams["operator"] = UserInfo.UserID;
        }

        /// <summary>
        /// 刷新页面数据
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            // The row and page are captured before the refresh, so the callback can put the user
            // back on the same page and row once the new data arrives.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;

            // Refreshing with the current PageParams means any condition or filter keys that the
            // dialogs copied into PageParams take effect here.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }
        /// <summary>
        /// 切换补货量取整
        /// </summary>
        internal void DoToIntChange(object sender, EventArgs e)
        {
            // The checkbox is found by the name "ToInt" given to it in InitPage. Its state is
            // stored as "1" or "0", the encoding that isToInt compares against.
            bool ischecked = Form.FindControl<Galbenia.Windows.Controls.CheckBox>("ToInt").IsChecked;
            SysData.SetSysData("intellectivestocktruncateoptn", (ischecked ? "1" : "0"));
            // The value is read back through isToInt, that is from SysData, rather than taken
            // straight from the checkbox.
            PageParams["istoint"] = isToInt;
            // Each rounded column is set to the checkbox state and its unrounded partner to the
            // opposite, both for design and runtime visibility. The grid data is not reloaded
            // here.
            MainForm.Grid.FindColumn("planqty1").DesignVisible = ischecked;
            MainForm.Grid.FindColumn("planqty2").DesignVisible = !ischecked;
            MainForm.Grid.FindColumn("plantotal1").DesignVisible = ischecked;
            MainForm.Grid.FindColumn("plantotal2").DesignVisible = !ischecked;
            MainForm.Grid.FindColumn("planbl1").DesignVisible = ischecked;
            MainForm.Grid.FindColumn("planbl2").DesignVisible = !ischecked;
            MainForm.Grid.FindColumn("planqty1").IsVisible = ischecked;
            MainForm.Grid.FindColumn("planqty2").IsVisible = !ischecked;
            MainForm.Grid.FindColumn("plantotal1").IsVisible = ischecked;
            MainForm.Grid.FindColumn("plantotal2").IsVisible = !ischecked;
            MainForm.Grid.FindColumn("planbl1").IsVisible = ischecked;
            MainForm.Grid.FindColumn("planbl2").IsVisible = !ischecked;
        }

        /// <summary>
        /// 弹出查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new BuyPlanPtypeCondAction();
            // The condition dialog's product selector is set to list stopped products as well, and
            // it no longer offers the include-lower-category unit.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.包括停用商品);
            action.Form.Ptype.Mode.Units.Remove(SelectorUnit.包括下级大类);
            // The default bill warehouse for the current operator is fetched synchronously with
            // isstop 0. A non-empty result is pre-filled into the dialog's warehouse selector;
            // otherwise the selector is left as it is.
            HashObject param = new HashObject();
            param["operatorid"] = UserInfo.UserID;
            param["isstop"] = 0;
            string defKtype = Service.GetVchDefaultBillKtype(param);
            if (!string.IsNullOrEmpty(defKtype))
            {
                ReportCommon.SetSelectorEditName(action.Form.Ktype, defKtype, "k");
            }

            action.Form.Ok += (sender1, e1) =>
            {
                PageParams["cname"] = "";
                PageParams["cvalue"] = "";
                PageParams["isnumber"] = "0";
                PageParams["values"] = "";
                PageParams["minvalue"] = "";
                PageParams["maxvalue"] = "";
                action.PageParams.CopyTo(this.PageParams);
                this.LoadBrGridData();
                SetLable();
                SetFormShow();
            };
            // The page's PageParams are touched only in the Ok handler above, so cancelling the
            // dialog leaves the current query unchanged.
            action.ExecuteModal();
        }

        /// <summary>
        /// 调用公式设置窗口
        /// </summary>
        internal void DoSetFormula(object sender, EventArgs e)
        {
            // These names are the quantity terms offered to the formula dialog. SetFormShow later
            // checks the stored replenish formula for two of them: average sales and sales days.
            IList formulalist = new System.Collections.ArrayList();
            formulalist.Add("库存上限");
            formulalist.Add("库存下限");
            formulalist.Add("库存余量");
            formulalist.Add("进货订单量");
            formulalist.Add("销售订单量");
            formulalist.Add("进货草稿数量");
            formulalist.Add("销售草稿数量");
            formulalist.Add("平均销量");
            formulalist.Add("销售天数");
            var action = new DlgFormulaAction();
            action.PageParams["lists"] = formulalist;
            action.PageParams["type"] = 1;
            // After the dialog confirms, the grid is reloaded and SetFormShow reapplies column
            // visibility, since the formula may now use different terms.
            action.Form.Ok += (sender1, e1) =>
            {
                LoadBrGridData();
                SetFormShow();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 生成草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCreateDraft(object sender, EventArgs e)
        {
            // Nothing happens on an empty grid. AppUtilsClient.CheckGridRow can also stop the
            // action before the selection is checked.
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            // CheckError receives the condition to fail on; with no ticked rows it raises the
            // message asking the user to tick products.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, "请勾选要操作的商品！");
            AppUtilsClient.CheckActiveThrowMessage();

            // The clicked menu item's Tag chooses the output. "JHDD", set in InitPage on the
            // purchase order item, creates a purchase order; any other tag, here "JHCG", creates a
            // draft. The create right is checked against the matching vchtype.
            var tag = ((sender as GraspMenuItem).Tag).ToString();
            //权限判断
            if (!LimitUtils.Limit(tag == "JHDD" ? (int)VchType.购进 : (int)VchType.草稿, OperatorLimit.新建, 1))
            {
                return;
            }

            UIUtils.CheckError(MainForm.Grid.DataSource.Count <= 0, "数据无效，不能生成" + tag == "JHDD" ? "进货订单！" : "草稿！");
            // The request starts from a clone of PageParams plus the tag, the rounding checkbox
            // state and the client MAC address. For JHDD this object is replaced entirely by the
            // bill header from GetJHDDData, so the service then receives the header fields and
            // details instead of these keys.
            var param = PageParams.Clone();
            param["tag"] = tag;
            param["ischecked"] = Form.FindControl<Galbenia.Windows.Controls.CheckBox>("ToInt").IsChecked;
            param["MacAddress"] = AppUtilsClient.MacAddress;
            if (tag == "JHDD")
            {
                param = GetJHDDData(param);
            }
            // The selected rows are sent with the parameters, and the reply is handled in a
            // callback. A code of 0 or more means success. A code of -1 means a product no longer
            // exists, and the message then holds its ptypeid. A code of -2 reports a general
            // failure.
            this.Service.CreateDraft(param, MainForm.Grid.SelectedItems, result =>
            {
                int code = result.GetValue<int>("code");
                string msg = result.GetValue<string>("message");
                if (code >= 0)
                {
                    // For a purchase order the success code doubles as the new bill's vchcode.
                    // Confirming opens that bill in the state that requires editing, and the grid
                    // is reloaded whichever answer is given.
                    if (tag == "JHDD")
                    {
                        GraspMessageBox.Confirm(msg, ok =>
                        {
                            if (ok)
                            {
                                HashObject showParams = new HashObject();
                                showParams["vchtype"] = VchType.购进;
                                showParams["vchcode"] = code;
                                ShowBillHelper.ShowBill(showParams, BillOpenState.需要修改, null);
                            }
                            this.LoadBrGridData();
                        });
                    }
                    else
                    {
                        GraspMessageBox.Show(msg, () =>
                        {
                            this.LoadBrGridData();
                        });
                    }
                    return;
                }
                if (code == -1)
                {
                    // msg is treated as a ptypeid and turned into the product's full name through
                    // the base-info cache before it is shown.
                    GraspMessageBox.Show(string.Format("商品名为：【{0}】已不存在，可能已被删除或分类", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", msg, "pfullname").ToString()));
                    return;
                }
                if (code == -2)
                {
                    GraspMessageBox.Show("生成"+(tag == "JHDD" ? "进货订单" : "草稿！") + "失败，请检查数据是否有效及网络是否正确连接！");
                }
            });
        }

        public IHashObject GetJHDDData(IHashObject param)
        {
            // Only selected rows with a non-empty ptypeid are kept. A ktypeid of "00000" from the
            // query conditions is sent as an empty string.
            IList templist = new HashObjectList();
            IList list = MainForm.Grid.SelectedItems;
            var ktypeid = param.GetValue<string>("ktypeid", "");
            ktypeid = ktypeid == "00000" ? "" : ktypeid;

            foreach (IHashObject item in list)
            {
                if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    templist.Add(item);
                }
            }
            decimal total = 0;
            int rownoindex = 0;
            string gatheringdate = DateTime.Now.ToString("yyyy-MM-dd");
            IList detailsList = new HashObjectList();
            // Rows are numbered from 1 in selection order, and the number is written into the
            // selected row itself as colrowno, which ReBuildDlyData copies into the detail. Each
            // detail's total, or 0 when absent, is summed for the header; e.g. details of 37.5 and
            // 20 give 57.5 before FormatTotal.
            foreach (IHashObject tempItem in templist)
            {
                if (tempItem == null || tempItem.Count == 0)
                {
                    continue;
                }
                rownoindex++;
                tempItem["colrowno"] = rownoindex;
                IHashObject Rebuilddly = new HashObject();
                Rebuilddly = ReBuildDlyData((int)VchType.购进, tempItem);
                total += Rebuilddly.GetValue<decimal>("total", 0);
                // The warehouse from the conditions overwrites the empty ktypeid that
                // ReBuildDlyData sets, and the header receives the same value below.
                Rebuilddly["ktypeid"] = ktypeid;
                detailsList.Add(Rebuilddly);
            }
            // gatheringdate is today's client date in yyyy-MM-dd form, while the header date comes
            // from the login date inside ReBuildNdxData.
            IHashObject BillParam = ReBuildNdxData((int)VchType.购进, gatheringdate);

            BillParam["total"] = FormatData.FormatTotal(total);
            BillParam["ktypeid"] = ktypeid;
            BillParam["details"] = detailsList;
            return BillParam;
        }

        /// <summary>
        /// 生成单据明细
        /// </summary>
        /// <param name="vchtype"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public IHashObject ReBuildDlyData(int vchtype, IHashObject detail)
        {
            // Fields are filled only for the purchase and demand vchtypes; any other vchtype
            // returns an empty object.
            IHashObject pcodeitem = new HashObject();
            if (vchtype == (int)VchType.购进)
            {
                var requireqty = detail.GetValue<double>("requireqty");
                var qty = detail.GetValue<double>("qty");
                // The planned quantity is required minus stock, rounded up when isToInt holds. For
                // example, requireqty 10 and qty 7.3 give Ceiling(2.7) = 3, while 5 and 7.3 give
                // Ceiling(-2.3) = -2. With rounding off, the raw difference is used. The same
                // value goes into both qty and assqty, with unitrate 1.
                var tempqty = isToInt ? System.Math.Ceiling(requireqty - qty) : requireqty - qty;
                var ptypeid = detail.GetValue<string>("ptypeid", string.Empty);
                pcodeitem["colrowno"] = detail.GetValue<int>("colrowno");
                pcodeitem["atypeid"] = "0000100001";
                pcodeitem["btypeid"] = string.Empty;
                pcodeitem["etypeid"] = UserInfo.UserID;
                pcodeitem["ktypeid"] = string.Empty;
                pcodeitem["ktypeid2"] = string.Empty;
                pcodeitem["ptypeid"] = ptypeid;
                pcodeitem["prodate"] = string.Empty;
                pcodeitem["jhdate"] = DateTime.Now.ToString("yyyy-MM-dd");
                pcodeitem["usefulenddate"] = string.Empty;
                pcodeitem["blockno"] = string.Empty;
                pcodeitem["goodsno"] = string.Empty;
                pcodeitem["qty"] = tempqty;
                pcodeitem["sideqty"] = 0;
                pcodeitem["assqty"] = tempqty;
                pcodeitem["discount"] = 1;
                pcodeitem["comment"] = string.Empty;
                pcodeitem["date"] = FormatData.StringToDate(UserInfo.LoginDate);
                pcodeitem["usedtype"] = 1;
                pcodeitem["period"] = 0;
                pcodeitem["unitrate"] = 1;
                pcodeitem["vchtype"] = vchtype;
                pcodeitem["costmode"] = AppUtilsClient.GetCostModel(detail.GetValue<string>("ptypeid", string.Empty));
                pcodeitem["pgmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "capgmancode");
                pcodeitem["snmancode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "casnmancode");
                pcodeitem["unit"] = 0;
                pcodeitem["projectid"] = string.Empty;
                pcodeitem["pstatus"] = 0;
                pcodeitem["yearperiod"] = SysData.YearPeriod;
                pcodeitem["ordercode"] = 0;
                pcodeitem["ordervchtype"] = 0;
                pcodeitem["orderdlycode"] = 0;

                // For every detail row, a new service proxy makes a synchronous price lookup by
                // product alone, with empty unit and warehouse.
                HashObject param = new HashObject();
                param["ptypeid"] = pcodeitem.GetValue<string>("ptypeid", string.Empty);
                param["btypeid"] = string.Empty;
                param["ktypeid"] = string.Empty;
                MRPOperationServiceProxy service = new MRPOperationServiceProxy();
                pcodeitem["price"] = service.GetPrice(param);//获取最近价格
                // RowComput runs after price is set and before the tax fields below are built.
                // Those fields read discountprice, taxrate, hantaxprice, urate, taxtotal and
                // hantaxtotal back from pcodeitem, each defaulting to 0 when absent.
                ClientBillUtils.RowComput(pcodeitem, "price");
                pcodeitem["assprice"] = FormatData.FormatPrice(pcodeitem.GetValue<decimal>("price", 0));
                pcodeitem["assdiscountprice"] = FormatData.FormatPrice(pcodeitem.GetValue<decimal>("discountprice", 0));
                // The formatted taxrate is divided by 100, so 13 is stored as 0.13.
                pcodeitem["tax"] = FormatData.FormatTax(pcodeitem.GetValue<decimal>("taxrate", 0)) / 100;            //税率
                pcodeitem["taxprice"] = FormatData.FormatPrice(CalcRunner.CalcBasePrice(pcodeitem.GetValue<decimal>("hantaxprice", 0), pcodeitem.GetValue<decimal>("urate", 0)));
                pcodeitem["asstaxprice"] = FormatData.FormatPrice(pcodeitem.GetValue<decimal>("hantaxprice", 0)); 
                pcodeitem["taxtotal"] = FormatData.FormatTotal(pcodeitem.GetValue<decimal>("taxtotal", 0));  
                pcodeitem["tax_total"] = FormatData.FormatTotal(pcodeitem.GetValue<decimal>("hantaxtotal", 0));
            }
            else if (vchtype == (int)VchType.需求单)
            {
                pcodeitem["operid"] = UserInfo.UserID;
                pcodeitem["vchcode"] = 0;
                pcodeitem["vchtype"] = vchtype;
                pcodeitem["ptypeid"] = detail.GetValue<string>("ptypeid", string.Empty);
                pcodeitem["unit"] = detail.GetValue<int>("unit", 0);
                // The demand quantity comes from lackqty, not from the required-minus-stock
                // difference used for purchases.
                pcodeitem["qty"] = FormatData.FormatQty(detail.GetValue<decimal>("lackqty", 0));
                // The plan end date is never earlier than the login date: a todate before it is
                // replaced by the login date. A missing todate reaches Convert.ToDateTime as an
                // empty string, which throws FormatException.
                DateTime stdate = Convert.ToDateTime(UserInfo.LoginDate);
                DateTime endate = Convert.ToDateTime(detail.GetValue<string>("todate", string.Empty));
                if (stdate > endate)
                {
                    endate = stdate;
                }
                pcodeitem["planstdate"] = FormatData.DateTimeToDate(stdate);
                pcodeitem["planendate"] = FormatData.DateTimeToDate(endate);
                pcodeitem["bomqty"] = 0;
                pcodeitem["toqty"] = 0;
                pcodeitem["comment"] = string.Empty;
                pcodeitem["dlyorder"] = 0;
                pcodeitem["copysdlyorder"] = 0;
            }
            return pcodeitem;
        }

        /// <summary>
        /// 生成单据头
        /// </summary>
        /// <param name="vchtype"></param>
        /// <param name="gatheringdate"></param>
        /// <returns></returns>
        private IHashObject ReBuildNdxData(int vchtype, string gatheringdate)
        {
            // The header date is the login date. The number stays empty unless automatic bill
            // numbering is on, in which case the server issues one for this vchtype and client MAC
            // address.
            string date = UserInfo.LoginDate;//单据日期
            string strComment = "商品智能补货计划生成单据";
            string number = string.Empty;//单据编号
            if (SysCon.BillAutoNumber)
            {
                string macaddress = AppUtilsClient.MacAddress;
                MRPOperationServiceProxy service = new MRPOperationServiceProxy();
                number = service.GetSn(vchtype, macaddress);//获取单据编号
            }
            IHashObject rebuildData = new HashObject();
            // Only purchase and demand headers are filled; any other vchtype gets an empty header.
            if (vchtype == (int)VchType.购进)
            {
                rebuildData["vchcode"] = 0;
                rebuildData["date"] = date;
                rebuildData["number"] = number;
                rebuildData["vchtype"] = vchtype;
                rebuildData["summary"] = strComment;
                rebuildData["comment"] = string.Empty;
                rebuildData["btypeid"] = string.Empty;
                // A user id of "00000" is stored as an empty etypeid, while inputno keeps the raw
                // id.
                rebuildData["etypeid"] = (UserInfo.UserID == "00000" ? string.Empty : UserInfo.UserID);
                rebuildData["ktypeid"] = string.Empty;
                rebuildData["ktypeid2"] = string.Empty;
                rebuildData["atypeid"] = string.Empty;
                rebuildData["ifcheck"] = string.Empty;
                rebuildData["checke"] = string.Empty;
                rebuildData["period"] = 0;
                rebuildData["accounte"] = string.Empty;
                rebuildData["inputno"] = UserInfo.UserID;
                rebuildData["draft"] = 0;
                rebuildData["defdiscount"] = 0;
                rebuildData["redword"] = "F";
                rebuildData["gatheringdate"] = gatheringdate;
                rebuildData["projectid"] = string.Empty;
                rebuildData["yearperiod"] = SysData.YearPeriod;
                rebuildData["macaddress"] = AppUtilsClient.MacAddress;
            }
            else if (vchtype == (int)VchType.需求单)
            {
                rebuildData["vchtype"] = vchtype;
                rebuildData["operid"] = UserInfo.UserID;
                rebuildData["inputno"] = UserInfo.UserID;
                rebuildData["vchcode"] = 0;
                rebuildData["number"] = number;
                rebuildData["date"] = date;
                rebuildData["etypeid"] = (UserInfo.UserID == "00000" ? string.Empty : UserInfo.UserID);
                rebuildData["dtypeid"] = string.Empty;
                rebuildData["comment"] = strComment;
                rebuildData["retvchcode"] = 0;
            }
            return rebuildData;
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // This runs before every data bind, so the funds masking in CheckLimit is reapplied
            // each time the grid binds.
            CheckLimit();
        }

        /// <summary>
        /// 隐藏或显示界面
        /// </summary>
        public void SetFormShow()
        {
            // An unset formula, stored as "0" or empty, falls back to average sales times sales
            // days. The sales-date label and the total-sales column appear only when the formula
            // mentions average sales, and the plan-days label only when it mentions sales days.
            // The average-sales column needs both terms. The default formula shows all four, while
            // a formula built only from stock limits hides them all.
            var replenishvalue = SysData.GetSysData("replenish").ToString();
            replenishvalue = replenishvalue == "0" || replenishvalue == "" ? " 平均销量 * 销售天数 " : replenishvalue; // 如果没有设置默认用这个公式
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("SaleDate").IsVisible = replenishvalue.Contains("平均销量");
            MainForm.Grid.FindColumn("saletotalqty").DesignVisible = MainForm.Grid.FindColumn("saletotalqty").IsVisible = replenishvalue.Contains("平均销量");
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("PlanDays").IsVisible = replenishvalue.Contains("销售天数");
            MainForm.Grid.FindColumn("plansaleqty").DesignVisible = MainForm.Grid.FindColumn("plansaleqty").IsVisible = replenishvalue.Contains("平均销量") && replenishvalue.Contains("销售天数");
        }

        /// <summary>
        /// 设置标签文本
        /// </summary>
        public void SetLable()
        {
            // The label texts come straight from PageParams as the condition dialog leaves them.
            // SaleDate joins begindate and enddate, and PlanDays appends a day suffix to days.
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("Ktype").Text = PageParams.GetValue<string>("kfullname");
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("Ptype").Text = PageParams.GetValue<string>("pfullname");
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("SaleDate").Text = PageParams.GetValue<string>("begindate") + " 至 " + PageParams.GetValue<string>("enddate");
            MainForm.FindControl<Galbenia.Windows.Controls.TextLabel>("PlanDays").Text = PageParams.GetValue<string>("days") + "天";
        }
        /// <summary>
        /// 检查权限
        /// </summary>
        private void CheckLimit()
        {
            // Users holding view right 403 keep the real values; for everyone else both
            // expected-funds columns are masked in the grid.
            if (LimitUtils.Limit(403, OperatorLimit.查看, 0))
            {
                return;
            }
            ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "plantotal1", "plantotal2" });
        }

        //表格加载以后加载设置表格属性的方法
        internal void DoLoaded(object sender, EventArgs e)
        {
            // The grid's own filtering is switched off, so filtering goes through the Filter
            // button and DoFilter instead.
            AppUtilsClient.IniGridOptions(MainForm.Grid, false);
            ReportCommon.SetGridMenuFFH(MainForm.Grid, false, false);
            ReportCommon.SetReportMode(MainForm.Grid, ReportMode.分析模式);
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
            SetLable();
            SetFormShow();
        }
        // 还原显示列后初始化文本格式
        public void DoAfterReset(object sender, EventArgs e)
        {
            // Restoring the default column layout can bring back columns the current formula
            // hides, so SetFormShow is applied again.
            SetFormShow();
        }
        /// <summary>
        /// 设置过滤条件
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        {
            // Each entry offers one field to filter on: cname is the caption, cvalue the data
            // field, and isnumber 1 marks a numeric field. The sales entries are offered only
            // while saletotalqty is visible. Expected funds are offered only with view right 403,
            // the same right CheckLimit uses for masking.
            var action = new CarpaClient.Report.ReportPage.FilterBoxAction();
            IList filterCol = new System.Collections.ArrayList();
            IHashObject col1 = new HashObject();
            col1["cname"] = "商品编号";
            col1["cvalue"] = "pusercode";
            col1["isnumber"] = 0;
            filterCol.Add(col1);
            IHashObject col2 = new HashObject();
            col2["cname"] = "商品全名";
            col2["cvalue"] = "pfullname";
            col2["isnumber"] = 0;
            filterCol.Add(col2);
            IHashObject col3 = new HashObject();
            col3["cname"] = "库存数量";
            col3["cvalue"] = "qty";
            col3["isnumber"] = 1;
            filterCol.Add(col3);
            IHashObject col4 = new HashObject();
            col4["cname"] = "库存上限";
            col4["cvalue"] = "warnup";
            col4["isnumber"] = 1;
            filterCol.Add(col4);
            IHashObject col5 = new HashObject();
            col5["cname"] = "库存下限";
            col5["cvalue"] = "warndown";
            col5["isnumber"] = 1;
            filterCol.Add(col5);
            IHashObject col6 = new HashObject();
            col6["cname"] = "进货订单量";
            col6["cvalue"] = "ordbuyqty";
            col6["isnumber"] = 1;
            filterCol.Add(col6);
            IHashObject col7 = new HashObject();
            col7["cname"] = "进货草稿数量";
            col7["cvalue"] = "buydraftqty";
            col7["isnumber"] = 1;
            filterCol.Add(col7);
            if (MainForm.Grid.FindColumn("saletotalqty").IsVisible)
            {
                IHashObject col8 = new HashObject();
                col8["cname"] = "销售总量";
                col8["cvalue"] = "saletotalqty";
                col8["isnumber"] = 1;
                filterCol.Add(col8);
            }
            if (MainForm.Grid.FindColumn("saletotalqty").IsVisible)
            {
                IHashObject col9 = new HashObject();
                col9["cname"] = "计划销量";
                col9["cvalue"] = "plansaleqty";
                col9["isnumber"] = 1;
                filterCol.Add(col9);
            }

            IHashObject col10 = new HashObject();
            col10["cname"] = "销售订单量";
            col10["cvalue"] = "ordsaleqty";
            col10["isnumber"] = 1;
            filterCol.Add(col10);
            IHashObject col11 = new HashObject();
            col11["cname"] = "销售草稿数量";
            col11["cvalue"] = "saledraftqty";
            col11["isnumber"] = 1;
            filterCol.Add(col11);
            IHashObject col12 = new HashObject();
            col12["cname"] = "需求量";
            col12["cvalue"] = "requireqty";
            col12["isnumber"] = 1;
            filterCol.Add(col12);
            IHashObject col13 = new HashObject();
            col13["cname"] = "计划补货量";
            col13["cvalue"] = "planqty";
            col13["isnumber"] = 1;
            filterCol.Add(col13);
            if (LimitUtils.Limit(403, OperatorLimit.查看, 0))
            {
                IHashObject col14 = new HashObject();
                col14["cname"] = "预计资金";
                col14["cvalue"] = "plantotal";
                col14["isnumber"] = 1;
                filterCol.Add(col14);
            }

            IHashObject col15 = new HashObject();
            col15["cname"] = "补货比率(%)";
            col15["cvalue"] = "planbl";
            col15["isnumber"] = 1;
            filterCol.Add(col15);
            action.Form.ColumnName.DataSource = filterCol;

            action.Form.DataSource = PageParams;
            action.Form.Ok += (sender1, e1) =>
            {
                // After the dialog's parameters are copied, istoint is set again from the current
                // option, so the reload reflects the rounding state.
                action.PageParams.CopyTo(this.PageParams);
                PageParams["istoint"] = isToInt;
                this.LoadBrGridData();
            };
            action.ExecuteModal();
        }

        protected override void InitPage()
        {
            // The screening area and the base-info tree are hidden; this report uses its own
            // labels and buttons in the second and bottom rows instead.
            MainForm.Screening.IsVisible = false;
            Form.Title = "商品智能补货计划";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;

            // The local checkbox named isToInt hides the property of the same name, so
            // this.isToInt is used to read the stored option for the initial state.
            Galbenia.Windows.Controls.CheckBox isToInt = new Galbenia.Windows.Controls.CheckBox();
            isToInt.Text = "补货量取整";
            isToInt.Name = "ToInt";
            isToInt.IsChecked = this.isToInt;
            isToInt.Change += new EventHandler(DoToIntChange);
            MainForm.Controls.Add(isToInt);
            MainForm.SecongRight.Items.Add(isToInt);

            //补货仓库
            TextLabel ktype = new TextLabel();
            ktype.Label = "补货仓库:";
            ktype.Width = 150;
            ktype.Name = "Ktype";
            MainForm.Controls.Add(ktype);
            MainForm.SecondLeft.Items.Add(ktype);
            var h1 = new HPanel() { Width = 10 };
            MainForm.Controls.Add(h1);
            MainForm.SecondLeft.Items.Add(h1);

            //商品
            TextLabel ptype = new TextLabel();
            ptype.Label = "商    品:";
            ptype.Width = 150;
            ptype.Name = "Ptype";
            MainForm.Controls.Add(ptype);
            MainForm.SecondLeft.Items.Add(ptype);
            var h2 = new HPanel() { Width = 10 };
            MainForm.Controls.Add(h2);
            MainForm.SecondLeft.Items.Add(h2);

            //销售日期
            TextLabel saledate = new TextLabel();
            saledate.Label = "销售日期:";
            saledate.Width = 300;
            saledate.Name = "SaleDate";
            MainForm.Controls.Add(saledate);
            MainForm.SecondLeft.Items.Add(saledate);
            var h3 = new HPanel() { Width = 10 };
            MainForm.Controls.Add(h3);
            MainForm.SecondLeft.Items.Add(h3);

            TextLabel days = new TextLabel();
            days.Label = "计划销售天数:";
            days.Width = 150;
            days.Name = "PlanDays";
            MainForm.Controls.Add(days);
            MainForm.SecondLeft.Items.Add(days);

            //查询条件
            GraspButton condQuery = new GraspButton();
            condQuery.Text = "查询条件";
            condQuery.Name = "ConditionQuery";
            condQuery.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(condQuery);
            MainForm.BottomLeft.Items.Add(condQuery);

            //公式设置
            GraspButton setFormula = new GraspButton();
            setFormula.Text = "公式设置";
            setFormula.Name = "SetFormula";
            setFormula.Click += new EventHandler(DoSetFormula);
            MainForm.Controls.Add(setFormula);
            MainForm.BottomLeft.Items.Add(setFormula);

            //生成单据 进货订单 进货草稿
            GraspXWMenuButton createDraft = new GraspXWMenuButton();
            createDraft.Text = "生成...";
            createDraft.Name = "CreateDraft";
            createDraft.Width = 65;
            createDraft.DropDownMenu = "CreateBillMenu";
            MainForm.Controls.Add(createDraft);
            MainForm.BottomLeft.Items.Add(createDraft);

            PopupMenu pop = new PopupMenu();
            pop.Name = "CreateBillMenu";
            GraspMenuItem jhdd = new GraspMenuItem() { Text = "进货订单", Tag = "JHDD" };//进货订单
            jhdd.Click += new EventHandler(DoCreateDraft);
            GraspMenuItem jhdd1 = new GraspMenuItem() { Text = "进货草稿", Tag = "JHCG" };//进货草稿
            jhdd1.Click += new EventHandler(DoCreateDraft);
            pop.Items.Add(jhdd);
            pop.Items.Add(jhdd1);
            MainForm.Controls.Add(pop);
            MainForm.BottomLeft.Items.Add(pop);

            //过滤
            GraspButton filter = new GraspButton();
            filter.Text = "过滤";
            filter.Name = "Filter";
            filter.Click += new EventHandler(DoFilter);
            MainForm.Controls.Add(filter);
            MainForm.BottomLeft.Items.Add(filter);

            // BeforeDataBind applies the rights masking, Loaded finishes the grid setup and fills
            // the labels, and AfterReset restores the formula-based visibility.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            MainForm.Grid.AfterReset += new EventHandler(DoAfterReset);
        }
    }
}
