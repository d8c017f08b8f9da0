/*
 * Drives the client bill page for three related voucher types: goods requests (vcApplyBillLine),
 * distribution bills (vcDistributionLine) and distribution return bills (vcApplyBillReturnLine).
 * Overrides of GoodsPage hooks supply titles, grid columns, event bindings and context menus, and
 * turn the form and grid rows into the header and detail hashes sent to the server. A price-type
 * id kept in Form.PriceType.Tag drives row prices and whether price fields are shown. For
 * distribution bills opened in acceptance mode, the grid is narrowed to the accepted-quantity
 * columns. Accept_Click then checks each row, and Accept posts the result through the service
 * proxy and reloads any open acceptance report grids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Report.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using GraspControls.Tc;
using System.Windows.Threading;
using CarpaClient.Bill;
using CarpaClient.Common;
using CarpaClient.Other;
using System.Windows;
using CarpaServer.Common;
using CarpaClient.BillRunner;
using CarpaServer;
using System.Windows.Input;
using Action = System.Action;
using System.Security;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Page state lives in inherited members such as Form, VchModel, GoodsBillState, PageParams,
    /// Action and Service. The class declares no fields of its own and keeps the price type only in
    /// Form.PriceType.Tag.
    /// </summary>
    public class ApplyBillPage : GoodsPage<ApplyBillPageServiceProxy>
    {
        /// <summary>
        /// Reads and writes the current price-type id through Form.PriceType.Tag. An unset tag
        /// reads as an empty string, so callers test against "" rather than null.
        /// </summary>
        private string prtypeid
        {
            get
            {
                if (Form.PriceType.Tag != null)
                {
                    return Form.PriceType.Tag.ToString();
                }
                else
                {
                    return "";
                }
            }
            // A non-empty id fetches its display name from the server, re-prices every grid row
            // and reapplies price-field visibility, so each assignment costs a service call plus a
            // full grid pass. An empty id only clears the shown text and leaves the grid and field
            // visibility as they were.
            set
            {
                Form.PriceType.Tag = value;
                if (value != "")
                {
                    Form.PriceType.Text = Service.GetPrtypeName(value);
                    RefreashAllPrice();
                    this.SetGridCostPRtype(value);
                }
                else
                {
                    Form.PriceType.Text = "";
                }

            }
        }
        public override void Initialize()
        {
            // The base setup runs before the voucher-specific settings below, which read Form,
            // VchModel and GoodsBillState.
            base.Initialize();

            // Expression entry in the grid follows permission 441. InitColumns applies the same
            // check again after the columns are built.
            Form.Grid.AllowExpression = CarpaClient.Common.LimitUtils.Limit(441) ? true : false;
            // Return-voucher and boManZhu opens turn on isTcChangeCell on the shared GoodsBill.
            if (GoodsBillState.BillOpenState == BillOpenState.boReturnVch || GoodsBillState.BillOpenState == BillOpenState.boManZhu)
                base.GoodsBill.isTcChangeCell = true;

            // Return bills add the suKtypeCopy unit to the main warehouse selector. Distribution
            // bills add the same unit to the second warehouse selector.
            if (VchModel.VchType == VchType.vcApplyBillReturnLine)
            {
                Form.Ktype.Mode.Units.Add(SelectorUnit.suKtypeCopy);
            }

            if (VchModel.VchType == VchType.vcDistributionLine)
            {
                Form.Ktype2.Mode.Units.Add(SelectorUnit.suKtypeCopy);
            }
            if (VchModel.VchType != VchType.vcApplyBillLine)//不是要货申请单，初始化价格类型
            {
                // A new bill starts with a default price type, which is dropped again if the user
                // price-limit check fails. The requesting warehouse's ration price type then
                // replaces it when the server returns one, so the last non-empty assignment wins
                // and each assignment re-prices the grid.
                if (GoodsBillState.BillOpenState == BillOpenState.boNone)
                {
                    this.prtypeid = "0013";
                    IList dataList = new System.Collections.ArrayList();
                    // When GetUserPriceLimit returns false, the default is cleared, leaving no
                    // price type unless the ration lookup below supplies one.
                    if (!CarpaClient.Other.FunAppc.GetUserPriceLimit(dataList, UserInfo.UserID, "0002", SysCon.SysConUserPrice))
                    {
                        this.prtypeid = "";
                    }
                    // Runs after the default is set, so a non-empty server answer overrides both
                    // the default and the cleared state. An empty warehouse value makes it return
                    // without a call.
                    GetRationPRType(Form.Ktype2.Value.ToString());
                }
                else
                {
                    // An existing bill is fixed up later on the grid's dispatcher, after
                    // Initialize has returned. The code treats PriceType.Text as the stored id: it
                    // moves the id into the tag and shows the name in its place. Only distribution
                    // bills are changed this way, and the other types keep the text as loaded.
                    Form.Grid.Dispatcher.BeginInvoke(() => 
                    {
                        if (VchModel.VchType == VchType.vcDistributionLine)
                        {
                            Form.PriceType.Tag = Form.PriceType.Text;
                            Form.PriceType.Text = Service.GetPrtypeName(Form.PriceType.Text.Trim());
                        }
                    });

                }
            }

            // Called last, so the acceptance settings are applied on top of every setting above.
            SetAcceptForm();
        }

        /// <summary>
        /// Turns on acceptance mode only when the bill was opened with boAccept and Action.cmode is
        /// "FF". Otherwise the accept button stays hidden and the two grid handlers stay detached.
        /// </summary>
        private void SetAcceptForm()
        {
            Form.Accept.IsVisible = false;
            // Each handler is removed before it may be added, so a repeated call does not attach
            // the same handler twice.
            Form.Grid.RowEnterPress -= this.Grid_RowEnterPress;
            Form.Grid.SelectedRowDeleting -= this.DoGridSelectedRowDeleting;
            if (GoodsBillState.BillOpenState == BillOpenState.boAccept && Action.cmode == "FF")
            {
                // In acceptance mode, Enter and row deletion are intercepted for every voucher
                // type, because these lines come before the early return below.
                Form.Grid.RowEnterPress += this.Grid_RowEnterPress;
                Form.Grid.SelectedRowDeleting += this.DoGridSelectedRowDeleting;
                // Only distribution bills go on to show the accept button and open the quantity
                // columns. Other types keep their grid as it is, but Enter and deletion stay
                // blocked.
                if (VchModel.VchType != VchType.vcDistributionLine)
                {
                    return;
                }
                // Clearing cmode means a later InitColumns run on a boAccept distribution bill
                // sees an empty value and sets it to "F" rather than keeping "FF".
                PageParams["cmode"] = "";
                Form.Accept.IsVisible = true;

                Form.Accept.Click += this.Accept_Click;
                Form.Grid.IsReadOnly = false;
                // Every column except the two acceptance quantities becomes read-only, so the user
                // can change only what was accepted. For example, with qty, price, acceptqty and
                // acceptsideqty columns, only the last two stay editable.
                foreach (var item in Form.Grid.Columns)
                {
                    if (item.DataField == "acceptqty" || item.DataField == "acceptsideqty")
                    {
                        item.IsReadOnly = false;
                    }
                    else
                    {
                        item.IsReadOnly = true;
                    }
                }

            }
        }

        /// <summary>
        /// Every Enter press in acceptance mode is cancelled. Under TraDevVersion 1, Enter in
        /// acceptqty first moves focus to acceptsideqty, so both quantities get filled in turn.
        /// </summary>
        internal void Grid_RowEnterPress(object send, CancelEventArgs e)
        {
            if (SysData.TraDevVersion == 1)
            {
                if (Form.Grid.FocusedColumn.DataField == "acceptqty")
                {
                    Form.Grid.FindColumn("acceptsideqty").Focus();
                }
                e.Cancel = true;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Cancels every row delete request while acceptance mode is active, so the set of rows
        /// stays the same.
        /// </summary>
        void DoGridSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;

        }

        /// <summary>
        /// Checks each row's accepted quantities against the delivered ones, asks for confirmation
        /// when nothing at all is accepted, then calls Accept. The side-quantity checks show a
        /// message box and return, so for that click Accept is not reached.
        /// </summary>
        private void Accept_Click(object sender, EventArgs e)
        {
            int vchCode = VchModel.VchCode;
            // A fresh proxy asks the server whether this bill is still unaccepted before any row
            // is checked. This catches a bill that was accepted after the page was opened.
            ApplyBillPageServiceProxy proxy = new ApplyBillPageServiceProxy();

            if (!proxy.IsNotAccept(vchCode))
            {
                UIUtils.CheckError(true, "对不起，这张单据已经验收！");
            }

            // SaveData returns the rows as hashes. Each carries __rowIndex, which is used to
            // select the row in error and is shown 1-based in messages: index 2 is reported as row
            // 3.
            IList items = Form.Grid.SaveData();
            foreach (IHashObject item in items)
            {
                // A blank cell is treated as "0" before parsing, so an empty quantity counts as
                // nothing. For example, qty "10" with acceptqty "" gives QTY 10 and accQTY 0.
                string strQTY = item.GetValue<string>("qty", "0");
                strQTY = strQTY == "" ? "0" : strQTY;
                double QTY = double.Parse(strQTY);

                string straccQTY = item.GetValue<string>("acceptqty", "0");
                straccQTY = straccQTY == "" ? "0" : straccQTY;
                double accQTY = double.Parse(straccQTY);

                int rowidx = item.GetValue<int>("__rowIndex");

                // The accepted quantity must lie between 0 and the delivered quantity. With qty
                // 10, both -1 and 11 are reported, while any value from 0 to 10 passes.
                if (accQTY < 0)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = rowidx;
                    UIUtils.CheckError(true, string.Format("第{0}行验收入库数量不能为负数!", rowidx + 1));
                }

                if (accQTY > QTY)
                {
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = rowidx;
                    UIUtils.CheckError(true, string.Format("第{0}行验收入库数量不能大于配送数量", rowidx + 1));
                }

                // Side-unit quantities are checked only under TraDevVersion 1. This is also the
                // version where Enter moves from acceptqty to acceptsideqty.
                if (SysData.TraDevVersion == 1)
                {
                    string strsideQTY = item.GetValue<string>("sideqty", "0");
                    strsideQTY = strsideQTY == "" ? "0" : strsideQTY;
                    double sideQTY = double.Parse(strsideQTY);

                    string straccsideQTY = item.GetValue<string>("acceptsideqty", "0");
                    straccsideQTY = straccsideQTY == "" ? "0" : straccsideQTY;
                    double accsideQTY = double.Parse(straccsideQTY);

                    if (accsideQTY < 0)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = rowidx;
                        string str = string.Format("第{0}行验收副单位数量不能为负数!", rowidx + 1);
                        // The message box callback puts focus back on the side-quantity cell once
                        // the message is closed. The return ends the whole click, so later rows
                        // and Accept are skipped.
                        GraspMessageBox.Show(str, delegate ()
                           {
                               Form.Grid.FindColumn("acceptsideqty").Focus();
                           });
                        return;
                    }

                    if (accsideQTY > sideQTY)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = rowidx;
                        Form.Grid.FindColumn("acceptsideqty").Focus();

                        string str = string.Format("第{0}行验收副单位数量不能大于配送副单位数量", rowidx + 1);
                        GraspMessageBox.Show(str, delegate()
                        {
                            Form.Grid.FindColumn("acceptsideqty").Focus();
                        });
                        return;
                    }

                    // Full acceptance must agree across both units. Delivered 10/2 accepted as
                    // 10/1 is rejected. Accepting all of the side quantity while acceptqty is 0 is
                    // also rejected, unless the side quantity itself is 0.
                    if (accQTY == QTY && accsideQTY != sideQTY)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = rowidx;
                        Form.Grid.FindColumn("acceptsideqty").Focus();
                        UIUtils.CheckError(true, "数量全部验收时,副单位数量也必须全部验收！");
                    }
                    if (accQTY == 0 && accsideQTY == sideQTY && sideQTY != 0)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = rowidx;
                        Form.Grid.FindColumn("acceptsideqty").Focus();
                        UIUtils.CheckError(true, "副单位数量全部验收时,验收入库数量不能为0！");
                    }
                }

                // Under TraDevVersion 3, the serial-number rules are checked against the whole
                // bill in Data. Because the call sits inside the row loop, it runs once per row.
                if (SysData.TraDevVersion == 3)
                {
                    SnCheck(Data);
                }

                // For a priced row, the value of the unaccepted quantity is formatted as a total.
                // A positive shortfall whose total formats to 0 is rejected, because per the
                // message the difference would produce a zero-amount distribution return bill. For
                // example, qty 10, acceptqty 8 and price 3 give (10-8)*3 = 6 and pass; acceptqty
                // 10 leaves no shortfall and skips the check.
                string spaprice = item.GetValue<string>("price", "0");
                spaprice = spaprice == "" ? "0" : spaprice;
                double aprice = double.Parse(spaprice);
                if (aprice > 0)
                {
                    decimal danhuantotal = FormatData.FormatTotal((decimal)((QTY - accQTY) * aprice));
                    if (danhuantotal == 0 && (QTY - accQTY) > 0)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = rowidx;
                        Form.Grid.FindColumn("acceptqty").Focus();
                        UIUtils.CheckError(true, string.Format("第{0}行录入错误，差异验收生成的配送退货单金额为0!", rowidx + 1));
                    }

                }

            }
            // The acceptqty column summary gives the total accepted across rows. A missing (null)
            // summary counts as 0.
            decimal? sumqty = Form.Grid.Columns["acceptqty"].SummaryValue;

            decimal acceptqty = !sumqty.HasValue ? 0 : Form.Grid.Columns["acceptqty"].SummaryValue.Value;

            // When nothing is accepted, the user must confirm a full rejection. Accept then runs
            // from the confirm callback only if the answer is yes. The return stops it from also
            // running directly below.
            if(acceptqty <= 0)
            {
                string str = "验收入库数量为0，请确认是否全部拒收？";
                GraspMessageBox.Confirm(str, delegate (bool ok)
                {
                    if (!ok) return;
                    this.Accept();
                });
                return;
                
            }
            Accept();
        }

        /// <summary>
        /// Goes through the bill's details and checks rows whose snmancode is not 1. For those
        /// rows, serial acceptance must match an all-or-nothing quantity: full acceptance needs
        /// every serial accepted, and zero acceptance needs none accepted.
        /// </summary>
        public void SnCheck(IHashObject data)
        {
            
            IList dgtlist = (IList)data["details"];
            foreach (IHashObject dgt in dgtlist)
            {
                if (dgt.GetValue<int>("snmancode", 0) != 1)
                {
                    string strQTY = dgt.GetValue<string>("qty", "0");
                    strQTY = strQTY == "" ? "0" : strQTY;
                    double QTY = double.Parse(strQTY);

                    string straccQTY = dgt.GetValue<string>("acceptqty", "0");
                    straccQTY = straccQTY == "" ? "0" : straccQTY;
                    double accQTY = double.Parse(straccQTY);

                    int rowidx = dgt.GetValue<int>("__rowIndex");

                    // Only the two end cases are checked. With qty 5, acceptqty 5 or 0 is
                    // examined, but acceptqty 3 is not checked here at all.
                    if (accQTY == QTY || accQTY == 0)
                    {
                        if (dgt.ContainsKey("sndetails"))
                        {
                            IList dgsn = (IList)dgt["sndetails"];
                            foreach (IHashObject dgt2 in dgsn)
                            {
                                // A serial counts as accepted for any accept value other than "0".
                                // A missing value defaults to "0" and counts as not accepted.
                                string stracc = dgt2.GetValue<string>("accept", "0");
                                int acc = stracc == "0" ? 0 : 1;

                                if (accQTY == QTY && acc == 0)
                                {
                                    Form.Grid.Focus();
                                    Form.Grid.SelectedRowIndex = rowidx;
                                    Form.Grid.FindColumn("acceptqty").Focus();
                                    UIUtils.CheckError(true, "非严格序列号商品数量全部验收时,序列号也必须全部验收！");
                                }
                                if (accQTY == 0 && acc == 1)
                                {
                                    Form.Grid.Focus();
                                    Form.Grid.SelectedRowIndex = rowidx;
                                    Form.Grid.FindColumn("acceptqty").Focus();
                                    UIUtils.CheckError(true, "非严格序列号商品验收数量为0时,不能验收序列号！");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posts the acceptance by passing the page's Data to UpdateDlyRation, then reads erroNum
        /// from the reply. Zero or positive means success, and specific negative codes map to their
        /// own messages.
        /// </summary>
        public void Accept()
        {
            try
            {
                ApplyBillPageServiceProxy proxy = new ApplyBillPageServiceProxy();
                IHashObject baseData = proxy.UpdateDlyRation(Data);

                int erroNum = baseData.GetValue<int>("erroNum", 0);
                if (erroNum >= 0)
                {
                    string str = "验收成功,按确认退出!";

                    // After the user closes the success message, this form closes. Any open MDI
                    // form titled as the distribution or distribution-return acceptance report
                    // then has its grids reloaded on the same page.
                    GraspMessageBox.Show(str, delegate()
                     {
                         Form.Close();

                         foreach (Galbenia.Windows.Controls.Form iform in PageManager.MDIForms)
                         {
                             if (iform.Title == "配送验收" || iform.Title == "配送退货验收")
                             {
                                 var frm = (CarpaClient.Report.RationManageForm)iform;
                                 foreach (IControl icon in frm.Controls)
                                 {
                                     if (icon is XWGrid)
                                     {
                                         // An error while reloading one grid is swallowed, so the
                                         // remaining grids on that form still reload.
                                         try
                                         {
                                             var grid = (XWGrid)icon;
                                             // The selected row and page index are taken before
                                             // RefreshPage. The reload callback then uses them to
                                             // reselect the same row once the data is back.
                                             int rowindex = grid.SelectedRowIndex;
                                             int pageIndex = grid.Pager.PageIndex;
                                             grid.Pager.RefreshPage(pageIndex, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(grid, rowindex); });//报表刷新成功后移动滚动条到指定的行
                                         }
                                         catch { }
                                     }
                                 }
                             }

                         }
                     });
                }
                // The specific codes are checked before the general one, so the user gets the
                // precise reason; any other negative code ends as a plain failure.
                UIUtils.CheckError(erroNum == -151, "单据已经红冲，不能再验收！");
                UIUtils.CheckError(erroNum == -152, "对不起，这张单据已经验收！");
                // For the two serial-number codes, the server reply also carries ptypeid. The
                // product's full name is read from the base-info cache with that id and placed
                // before the message.
                UIUtils.CheckError(erroNum == -301, CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", baseData.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号数量与数量不等，不能验收！");
                UIUtils.CheckError(erroNum == -302, CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", baseData.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号在库存中已存在，不能验收！");
                UIUtils.CheckError(erroNum < 0, "验收失败！");
                return;
            }
            catch (Exception ex)
            {
                // Any exception raised in the try block, including one from the proxy call, is
                // shown as an alert when it has a message. An exception with an empty message
                // produces no alert.
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                }

            }
        }

        /// <summary>
        /// Each read builds a new ApplyBill around a new ApplyBillModel, so a caller that needs one
        /// instance must keep the returned object.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get
            {
                return new ApplyBill(this, new ApplyBillModel());
            }
        }
        /// <summary>
        /// Sets the title and help item, the warehouse labels and which header fields are shown for
        /// each of the three voucher types, then calls base.InitTitle. Any other voucher type
        /// leaves the form as it is.
        /// </summary>
        protected override void InitTitle()
        {
            VchType vchType = VchModel.VchType;
            switch (vchType)
            {
                case VchType.vcApplyBillLine:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "要货申请单";
                    Form.Ktype.Label = "要货仓库";
                    Form.Btype.IsVisible = false;
                    Form.GatherDate.Label = "交货日期";//交货日期
                    Form.Dtype.IsVisible = true;
                    Form.MoneyPanel.IsVisible = false;
                    Form.VipCard.IsVisible = false;
                    Form.CollectionProcess.IsVisible = false;
                    Form.SaleOrder.IsVisible = true;
                    Form.AccountDetail.IsVisible = false;
                    Form.BillType.IsVisible = false;
                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    break;
                case VchType.vcDistributionLine:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "配送单";
                    Form.PriceType.IsVisible = true;
                    Form.Ktype.Label = "配送仓库";
                    Form.Ktype2.Label = "要货仓库";
                    Form.Ktype2.IsVisible = true;
                    Form.Dtype.IsVisible = true;
                    Form.MoneyPanel.IsVisible = false;
                    Form.VipCard.IsVisible = false;
                    Form.CollectionProcess.IsVisible = false;
                    // SaleOrder is relabelled here and for return bills to name the type of source
                    // bill it pulls in.
                    Form.SaleOrder.Text = "要货申请";
                    Form.SaleOrder.IsVisible = true;
                    Form.AccountDetail.IsVisible = true;
                    Form.BillType.IsVisible = false;
                    Form.Btype.IsVisible = false;
                    Form.GatherDate.IsVisible = false;
                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    break;
                case VchType.vcApplyBillReturnLine:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "配送退货单";
                    Form.Ktype.Label = "收货仓库";
                    Form.Ktype2.Label = "退货仓库";
                    Form.Dtype.IsVisible = true;
                    Form.Ktype2.IsVisible = true;
                    Form.MoneyPanel.IsVisible = false;
                    Form.VipCard.IsVisible = false;
                    Form.CollectionProcess.IsVisible = false;
                    Form.SaleOrder.Text = "调配送单";
                    Form.SaleOrder.IsVisible = true;
                    Form.AccountDetail.IsVisible = true;
                    Form.BillType.IsVisible = false;
                    Form.Btype.IsVisible = false;
                    Form.GatherDate.IsVisible = false;

                    Form.PtypeCodeSwith.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    break;
            }
            base.InitTitle();
        }

        /// <summary>
        /// A change to the requesting warehouse reloads its ration price type. An empty warehouse
        /// or an empty server answer keeps the current price type.
        /// </summary>
        void Ktype2_Change(object sender, EventArgs e)
        {
            GetRationPRType(Form.Ktype2.Value.ToString());
        }



        /// <summary>
        /// Re-prices every product row through GetOneTrackPrice and recomputes the row's amounts
        /// from qty through RowComput, then writes the whole list back to the grid. Rows without a
        /// product, and gift rows whose pstutas is 赠品, keep their values.
        /// </summary>
        public void RefreashAllPrice()
        {
            IList datalist = Form.Grid.SaveData();
            if (datalist != null || datalist.Count != 0)
            {
                foreach (IHashObject data in datalist)
                {
                    string ptypeid = data.GetValue<string>("ptypeid", "");
                    if (ptypeid == "" || data.GetValue<string>("pstutas") == "赠品")
                        continue;
                    string ktypeid = "";
                    if (VchModel.VchType == VchType.vcApplyBillReturnLine)//配送退货单
                    {
                        ktypeid = Form.Ktype2.Value.ToString();
                    }
                    else
                    {
                        if (this.CheckMutiKtype() && !CustomString.Empty(data.GetValue<string>("ktypeid", string.Empty).Trim()))
                        {
                            ktypeid = data.GetValue<string>("ktypeid");
                        }
                        else
                        {
                            ktypeid = VchModel.KtypeID;
                        }
                    }
                    GetOneTrackPrice(data);
                    ClientBillUtils.RowComput(data, "qty");
                }
            }
            // The grid is refreshed once after the loop rather than once per row.
            Form.Grid.Refresh(datalist);
        }

        /// <summary>
        /// Opens the price-type picker, preset to the current tag, in cmode 2 with only the type
        /// column. On OK, the chosen row's prtypeid goes through the prtypeid setter, which
        /// re-prices the grid, and focus returns to the grid through the dispatcher.
        /// </summary>
        internal void DoPriceTypeClick(object sender, EventArgs e)
        {
            BillPtypePriceAction action = new BillPtypePriceAction();
            action.PageParams["prtypeid"] = Form.PriceType.Tag;
            action.PageParams["cmode"] = 2;
            action.PageParams["onlytypecolumn"] = true;
            action.PageParams["ktypeid"] = "";
            action.PageParams["ptypeid"] = "";
            action.PageParams["unit"] = 0;
            action.ExecuteModal();
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject item = action.Form.ptypeGrid.SelectedRowData;
                this.prtypeid = item.GetValue<string>("prtypeid");
                Form.Dispatcher.BeginInvoke(() => { Form.Grid.Focus(); });
            };
        }
        /// <summary>
        /// Adds a Paste item to the grid's context menu. It is enabled only when a selected column
        /// is neither read-only nor disabled. CheckContainsMenuItem stops the item being added
        /// again each time the menu loads.
        /// </summary>
        internal void PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            Column col = e.TargetGrid.SelectedColumn;
            bool canPaste = col != null && (!col.IsReadOnly && col.IsEnabled);
            PopupMenu popup = e.PopupMenu;
            MenuItem mi = new MenuItem();
            mi.Text = "粘贴";
            mi.IsEnabled = canPaste;
            mi.Click += this.PopopMenuClick;
            if (!ClientBillUtils.CheckContainsMenuItem(popup, mi))
            {
                popup.Items.Add(mi);
            }
        }

        /// <summary>
        /// In Silverlight, Clipboard.GetText raises SecurityException when clipboard access is not
        /// granted. That exception is caught here, so the click ends quietly.
        /// </summary>
        internal void PopopMenuClick(object sender, EventArgs e)
        {
            try
            {
                string content = Clipboard.GetText();
                Column col = Form.Grid.SelectedColumn;
            }
            catch (SecurityException) { }
        }
        /// <summary>
        /// Builds the grid columns from the vchtype in PageParams rather than from VchModel. It
        /// then applies the column limits, the price-field visibility for the current price type,
        /// the expression permission, and finally the acceptance cmode.
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();
            VchType vchType = (VchType)base.PageParams.GetValue<int>("vchtype", 0);
            switch (vchType)
            {
                case VchType.vcApplyBillLine:
                    // Goods-request columns are, in order: product code and name, flavour columns
                    // only under TraDevVersion 4, then unit, quantities, price and total,
                    // delivered and accepted quantities, discount fields, memo and barcode.
                    // AddColCon registers the extra fields that follow.
                    this.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid");
                    this.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid");
                    if (SysData.TraDevVersion == 4)
                    {
                        this.Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid");
                        this.Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid");
                    }
                    this.Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid");
                    this.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid");
                    this.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid");
                    this.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid");
                    this.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid");
                    this.Add(BillColumn.QtyColumn("要货数量", "qty", true, false, true), "Grid");
                    this.Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid");
                    this.Add(BillColumn.PriceColumn("单价", "price", true, false), "Grid");
                    this.Add(BillColumn.TotalColumn("金额", "total", true, false, true), "Grid");
                    this.Add(BillColumn.BillToQtyColumn("配送数量", "rationqty", true, true), "Grid");
                    this.Add(BillColumn.BillToQtyColumn("验收入库数量", "acceptqty", true, true), "Grid");
                    this.Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid");
                    this.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid");
                    this.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid");
                    this.Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid");
                    this.Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid");
                    if (this.IsDisUNIT2())
                    {
                        this.Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid");
                    }

                    this.AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
                    this.AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
                    this.AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
                    this.AddColCon(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
                    break;
                case VchType.vcDistributionLine:
                case VchType.vcApplyBillReturnLine:
                    // Distribution and return bills share one column set. They differ in warehouse
                    // and stock-location captions, and only distribution bills get the acceptance
                    // whole-piece and side-quantity columns.
                    this.AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");
                    this.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid");
                    this.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid");
                    if (vchType.Equals(VchType.vcDistributionLine))
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("配送仓库编号", "kusercode"), "Grid");
                        this.Add(BillColumn.SelectKtypeColumnName("配送仓库全名", "kfullname"), "Grid");
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("配送货位编号", "slusercode", false), "Grid");
                            this.Add(BillColumn.SelectSLtypeColumnName("配送货位全名", "slfullname"), "Grid");
                            // The second location pair reuses the same selector factories.
                            // ColumnName is set to sl2usercode and sl2fullname to keep these
                            // columns apart from the first pair.
                            var Column = BillColumn.SelectSLtypeColumnUserCode("要货货位编号", "sl2usercode", false);
                            Column.ColumnName = "sl2usercode";
                            this.Add(Column, "Grid");
                            var Column1 = BillColumn.SelectSLtypeColumnName("要货货位全名", "sl2fullname");
                            Column1.ColumnName = "sl2fullname";
                            this.Add(Column1, "Grid");
                        }
                    }
                    else
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("收货仓库编号", "kusercode"), "Grid");
                        this.Add(BillColumn.SelectKtypeColumnName("收货仓库全名", "kfullname"), "Grid");
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("收货货位编号", "slusercode", false), "Grid");
                            this.Add(BillColumn.SelectSLtypeColumnName("收货货位全名", "slfullname"), "Grid");
                            var Column = BillColumn.SelectSLtypeColumnUserCode("退货货位编号", "sl2usercode", false);
                            Column.ColumnName = "sl2usercode";
                            this.Add(Column, "Grid");
                            var Column1 = BillColumn.SelectSLtypeColumnName("退货货位全名", "sl2fullname");
                            Column1.ColumnName = "sl2fullname";
                            this.Add(Column1, "Grid");
                        }
                    }

                    if (SysData.TraDevVersion == 4)
                    {
                        this.Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid");
                        this.Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid");
                    }


                    this.Add(BillColumn.DateColumn("日期", "data", true, true), "Grid");
                    this.Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid");
                    this.Add(BillColumn.BillProdateColumn("生产日期", "prodate", true, true), "Grid");
                    this.Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true), "Grid");
                    this.Add(BillColumn.BillBlocknoColumn("批号", "blockno", true, true), "Grid");
                    this.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid");
                    this.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid");
                    this.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid");
                    this.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid");
                    // vhcaption is placed before the quantity, price and amount captions, giving
                    // 配送数量 on a distribution bill and 配送退货数量 on a return bill.
                    string vhcaption = vchType == VchType.vcApplyBillReturnLine ? "配送退货" : "配送";
                    // The type of quantity column follows TraDevVersion. tdvPG adds whole-piece,
                    // detail-code and piece-count columns before qty, tdvSn uses the serial-number
                    // quantity column, and any other version uses a plain quantity column.
                    switch ((TraDevVersion)SysData.TraDevVersion)
                    {
                        case TraDevVersion.tdvPG:
                            this.Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid");
                            this.Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid");
                            this.Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid");
                            this.Add(BillColumn.PGSaleQtyColumn(vhcaption + "数量", "qty", true, false, true), "Grid");
                            break;
                        case TraDevVersion.tdvSn:
                            this.Add(BillColumn.BillSnColumn(vhcaption + "数量", "qty", true, false, true), "Grid");
                            break;
                        default:
                            this.Add(BillColumn.QtyColumn(vhcaption + "数量", "qty", true, false, true), "Grid");
                            break;
                    }
                    this.Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid");
                    this.Add(BillColumn.PriceColumn(vhcaption + "单价", "price", true, false), "Grid");
                    this.Add(BillColumn.TotalColumn(vhcaption + "金额", "total", true, false, true), "Grid");
                    // Distribution bills get acceptance columns split by the same TraDevVersion
                    // cases. Return bills get only an accepted-quantity column.
                    if (vchType.Equals(VchType.vcDistributionLine))
                    {
                        switch ((TraDevVersion)SysData.TraDevVersion)
                        {
                            case TraDevVersion.tdvPG:
                                this.Add(BillColumn.PGSaleQtyColumn("验收整件数量", "acceptpgholqty", true, true, true), "Grid", true);
                                this.Add(BillColumn.PGSaleQtyColumn("验收总件数", "acceptpgholinqty", true, true, true), "Grid", true);
                                this.Add(BillColumn.PGSaleQtyColumn("验收入库数量", "acceptqty", true, true, true), "Grid");
                                break;
                            case TraDevVersion.tdvSn:
                                this.Add(BillColumn.BillSnColumn("验收入库数量", "acceptqty", true, true, true), "Grid");
                                break;
                            default:
                                this.Add(BillColumn.BillToQtyColumn("验收入库数量", "acceptqty", true, true), "Grid");
                                break;
                        }
                        this.Add(BillColumn.SideQtyColumn("验收副单位数量", "acceptsideqty", true, true), "Grid", true);
                    }
                    else
                    {
                        switch ((TraDevVersion)SysData.TraDevVersion)
                        {
                            case TraDevVersion.tdvSn:
                                this.Add(BillColumn.BillSnColumn("退货验收入库数量", "acceptqty", true, true, true), "Grid");
                                break;
                            default:
                                this.Add(BillColumn.BillToQtyColumn(vchType == VchType.vcApplyBillReturnLine ? "退货验收入库数量" : "验收入库数量", "acceptqty", true, true), "Grid");
                                break;
                        }
                    }

                    this.Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid");
                    this.Add(BillColumn.TaxRateColumn("税率", "taxrate", true, false), "Grid");
                    this.Add(BillColumn.TaxTotalColumn("税额", "taxtotal", true, true), "Grid");
                    this.Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice", true, false), "Grid");
                    this.Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal", true, false), "Grid");
                    this.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid");
                    this.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid");
                    this.Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid");
                    this.Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid");
                    if (this.IsDisUNIT2())
                    {
                        this.Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid");
                    }
                    this.AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");

                    this.AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
                    this.AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
                    this.AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid");
                    this.AddColCon(BillColumn.BillVipCardIdColumn("会员卡ID", "vipcardid", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
                    this.AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
                    this.AddColCon(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
                    break;
                default:

                    break;
            }
            // SetGridCostPRtype is called again here because the price and amount columns it
            // changes have only just been added to the grid.
            base.SetColumnLimit();
            if (this.prtypeid != "")
            {
                this.SetGridCostPRtype(prtypeid);
            }
            if (!CarpaClient.Common.LimitUtils.Limit(441))
            {
                Form.Grid.AllowExpression = false;
            }
            // A boAccept distribution bill keeps any cmode already passed in and defaults to "F"
            // when none was given. Every other bill gets an empty cmode. Action.cmode then copies
            // this value, and SetAcceptForm later requires it to be "FF".
            if (VchModel.VchType == VchType.vcDistributionLine && PageParams.GetValue<BillOpenState>("billopenstate", BillOpenState.boNone) == BillOpenState.boAccept)
            {
                string cmode = PageParams.GetValue<string>("cmode", "");
                PageParams["cmode"] = cmode == "" ? "F" : cmode;
            }
            else
            {
                PageParams["cmode"] = "";
            }
            Action.cmode = PageParams.GetValue<string>("cmode", "");

        }

        #region bind events
        /// <summary>
        /// Attaches change tracking and the keyboard flow through the employee and summary fields.
        /// For distribution bills it also attaches the price-type button and the
        /// requesting-warehouse handlers.
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();

            Form.Change += DoAskChange;
            Form.Etype.EnterPress += EtypeEnterPress;
            Form.Summary.KeyDown += SummaryKeyDown;
            if (VchModel.VchType == VchType.vcDistributionLine)
            {
                Form.PriceType.ButtonClick += this.DoPriceTypeClick;
                this.Form.Ktype2.Change += this.Ktype2_Change;
                Form.Ktype2.GotFocus += Ktype2GotFocus;
                Form.Ktype2.LostFocus += Ktype2LostFocus;
            }
        }

        /// <summary>
        /// Any change on the form marks the bill as changed in GoodsBillState.
        /// </summary>
        internal void DoAskChange(object sender, EventArgs e)
        {
            GoodsBillState.BillChangeTag = true;
        }

        /// <summary>
        /// Rearranges the header panes and tab order only while GoodsBill.isInitialized is false,
        /// so a later load does not move the controls again.
        /// </summary>
        public override void LoadBillDataInitForm()
        {
            base.LoadBillDataInitForm();
            Form.FocusNextControlDependOnTabIndex = true;
            if (!base.GoodsBill.isInitialized)
            {
                if (VchModel.VchType == VchType.vcDistributionLine || VchModel.VchType == VchType.vcApplyBillReturnLine)
                {
                    // Distribution and return bills move the default-discount field from the
                    // second top pane to the first.
                    var databaseItem = Form.DefDiscount;
                    Form.TopPane2.Items.Remove(databaseItem);
                    Form.TopPane1.Items.Add(databaseItem);
                }
                if (VchModel.VchType == VchType.vcApplyBillLine)
                {
                    // Goods requests put the warehouse first in pane 1 and set the tab order to
                    // warehouse 1, employee 2, summary 3, grid 4.
                    Form.TopPane2.Items.Remove(Form.Ktype);
                    Form.TopPane1.Items.Insert(0, Form.Ktype);
                    Form.ActiveControl = Form.Ktype.Name;
                    Form.Ktype.TabIndex = 1;
                    Form.Etype.TabIndex = 2;
                    Form.Summary.TabIndex = 3;
                    Form.Grid.TabIndex = 4;
                }
                if (VchModel.VchType == VchType.vcDistributionLine || VchModel.VchType == VchType.vcApplyBillReturnLine)
                {
                    // Distribution and return bills place the main warehouse first in pane 1 and
                    // the second warehouse first in pane 2. The tab order becomes warehouse 1,
                    // employee 2, second warehouse 3, summary 4, grid 5.
                    Form.TopPane2.Items.Remove(Form.Ktype);
                    Form.TopPane1.Items.Insert(0, Form.Ktype);
                    Form.TopPane1.Items.Remove(Form.Ktype2);
                    Form.TopPane2.Items.Insert(0, Form.Ktype2);
                    Form.ActiveControl = Form.Ktype.Name;
                    Form.Ktype.TabIndex = 1;
                    Form.Etype.TabIndex = 2;
                    Form.Ktype2.TabIndex = 3;
                    Form.Summary.TabIndex = 4;
                    Form.Grid.TabIndex = 5;
                }
            }
        }
        #endregion

        #region FormData Relative Functions
        /// <summary>
        /// Fills the bill header hash from VchModel and the form before it is sent. The inputter,
        /// poster and high-audit fields depend on the open state, save state and draft state.
        /// </summary>
        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            IHashObject olddata = billData.GetValue<IHashObject>("olddata");
            billData["vchtype"] = VchModel.VchType;
            billData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate)); //单据日期
            billData["number"] = VchModel.BillNumber; //编号      
            billData["dtypeid"] = VchModel.DtypeID;
            billData["menid"] = VchModel.MenId;
            billData["ktypeid"] = VchModel.KtypeID;
            billData["ktypeid2"] = VchModel.KtypeID2;
            billData["etypeid"] = VchModel.EtypeID;
            billData["defdiscount"] = VchModel.DefDiscount;
            // Sale and buy bills of a discount voucher type send the formatted tax-inclusive
            // total. All others send the plain total summary as it is, which can be null.
            billData["total"] = (GoodsBill.BillType == BillType.btSaleBill || GoodsBill.BillType == BillType.btBuyBill) && VchTypeHelper.DisCountVchtypes(VchModel.VchType)
                ? (decimal?)FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue)
                : Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue;
            billData["arrivaldate"] = FormatData.DateTimeToDate(Convert.ToDateTime(Form.GatherDate.Text));
            billData["summary"] = billData.GetValue<string>("summary", "");
            billData["comment"] = Form.Mtype.Text;
            billData["state"] = this.VchModel.State;
            billData["vchcode"] = this.VchModel.VchCode;
            billData["modino"] = UserInfo.UserID;
            billData["isretail"] = VchModel.IsRetail ? 1 : 0;
            billData["btypeid"] = VchModel.BtypeID;

            // A new bill records the current user as inputter, and an existing bill keeps its
            // stored inputter. The exception is posting an existing bill whose Draft is not 3
            // while ModInputNo is on, which switches the inputter to the current user.
            string inputno = GoodsBillState.BillOpenState == BillOpenState.boNone ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.bsPost)
                inputno = UserInfo.UserID;
            billData["inputno"] = inputno;

            var auditFinishValidate = new CarpaClient.Bill.AuditFinishValidate(base.GoodsBill);
            // With high audit on and more than one level, each level from 2 upward is checked.
            // Levels that pass are joined as P tags, and any level that fails clears the overall
            // status. For example, inputn 3 with both levels passing gives "P2P3" and status 1; if
            // level 3 fails, the result is "P2" and status 0.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string inputno1 = "";
                bool ishighauditstatus = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (auditFinishValidate.GetCheckResult(this.VchModel, i, "asc"))
                    {
                        inputno1 = inputno1 + "P" + i;
                    }
                    else
                    {
                        ishighauditstatus = false;
                    }
                }
                Form.HightAuditFlag.Value = inputno1;
                billData["inputno1"] = inputno1;
                Form.HightAudit.Value = ishighauditstatus ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }

            // Draft 1 records the inputter as poster. Any other draft value records the current
            // user.
            billData["postno"] = VchModel.Draft == 1 ? inputno : UserInfo.UserID;
            billData["draft"] = VchModel.Draft;//单据状态 1)保存 2)审核 3)过账
            billData["billtype"] = GoodsBill.BillType;//单据类型

            if (VchModel.VchType == VchType.vcApplyBillLine)
                billData["gatheringdate"] = VchModel.GatheringDate;//交货日期
            billData["projectid"] = VchModel.DtypeID; //项目
            billData["vipcardid"] = Convert.ToString(Form.lblVipCardID.Value); //会员卡ID
            // The stored-value card id is sent only when olddata's lsSave is positive; otherwise 0
            // is sent.
            billData["savecardid"] = olddata.GetValue<int>("lsSave", 0) > 0 ? olddata.GetValue<decimal>("vipcardid", 0M) : 0M; //储值卡ID
            billData["macaddress"] = AppUtilsClient.MacAddress;

            if (VchModel.VchType == VchType.vcDistributionLine || VchModel.VchType == VchType.vcApplyBillReturnLine)
            {
                billData["prtypeid"] = Form.PRTypeid.Value;
            }

            billData["hightauditstatus"] = this.Form.HightAudit.Value;

            // 添加或修改。不能把olddata给传递到服务器端--异常!
            billData["olddata"] = null;


            // The page's price-type tag is written last. For distribution and return bills, it
            // replaces the Form.PRTypeid value stored above.
            billData["prtypeid"] = prtypeid;
            return billData;
        }
        /// <summary>
        /// Turns one grid row into a server detail hash. The base result gives the starting hash,
        /// and the raw grid row is held in its olddata. Quantities and prices are converted to base
        /// units with the row's urate, while the ass* fields keep the values in the row's own unit.
        /// </summary>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            detail = base.RebuildBillDetails(detail);

            IHashObject olddata = detail.GetValue<IHashObject>("olddata");
            decimal baseqty = 0;
            // A row without a product returns its raw olddata unchanged instead of a built detail.
            if (CustomString.Empty(olddata.GetValue<string>("ptypeid")))
            {
                return olddata;
            }


            // qty holds the base-unit quantity from CalcBaseQty. assqty keeps the quantity as
            // entered, and unitrate keeps the rate used.
            baseqty = CalcRunner.CalcBaseQty(olddata.GetValue<decimal>("qty", 0), olddata.GetValue<decimal>("urate", 0));
            detail["modivchcode"] = VchModel.VchCode;
            detail["vchcode"] = VchModel.VchCode;
            // szrowid numbers rows from 1, so __rowIndex 0 becomes 1.
            detail["szrowid"] = detail.GetValue<int>("__rowIndex", 0) + 1;//行号
            detail["rationqty"] = olddata.GetValue<decimal>("rationqty", 0);//配送数量
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "sideqty", 0));//副单位数量
            detail["menid"] = olddata.GetValue<string>("menid", string.Empty);
            detail["atypeid"] = "";
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            // When several warehouses are allowed, a non-blank row warehouse is used; otherwise
            // the header warehouse is used.
            detail["ktypeid"] = this.CheckMutiKtype() && !CustomString.Empty(olddata.GetValue<string>("ktypeid", string.Empty).Trim()) ? olddata.GetValue<string>("ktypeid") : VchModel.KtypeID;
            detail["ktypeid2"] = VchModel.KtypeID2;
            detail["sltypeid"] = olddata.GetValue<string>("sltypeid", string.Empty); //货位
            detail["sltypeid2"] = olddata.GetValue<string>("sltypeid2", string.Empty); //货位2
            detail["ptypeid"] = olddata.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = olddata.GetValue<string>("kwtypeid", string.Empty);
            detail["qty"] = baseqty;//商品数量
            // Sale bills of a discount type keep the row discount (when IsDisDiscount allows) and
            // the tax figures. Buy bills keep tax but force discount 1. All other bills send
            // discount 1, tax 0 and taxtotal 0. taxrate is a percentage, so 13 becomes 0.13.
            if (GoodsBill.BillType == BillType.btSaleBill && VchTypeHelper.DisCountVchtypes(VchModel.VchType))
            {
                detail["discount"] = IsDisDiscount() ? olddata.GetValue<decimal>("discount", 1M) : 1M;
                detail["discountprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(base.VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(base.VchColConGetFeild("discountprice"), 0);//折后单价 辅单位
                detail["discounttotal"] = olddata.GetValue<decimal>(base.VchColConGetFeild("discounttotal"), 0);//折后金额
                detail["tax"] = FormatData.FormatTax(olddata.GetValue<decimal>("taxrate", 0)) / 100M; //税率
                detail["taxprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));//含税单价
                detail["asstaxprice"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0);//含税单价 辅单位
                detail["taxtotal"] = olddata.GetValue<decimal>("taxtotal", 0); //税额
                detail["tax_total"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxtotal"), 0); //含税金额
            }
            else
            {
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(base.VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(base.VchColConGetFeild("discountprice"), 0);//折后单价 辅单位
                detail["discounttotal"] = olddata.GetValue<decimal>(base.VchColConGetFeild("discounttotal"), 0);//折后金额
                if (GoodsBill.BillType == BillType.btBuyBill)
                {
                    detail["tax"] = FormatData.FormatTax(olddata.GetValue<decimal>("taxrate", 0)) / 100M; //税率
                    detail["taxprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));//含税单价
                    detail["asstaxprice"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0);//含税单价 辅单位
                    detail["taxtotal"] = olddata.GetValue<decimal>("taxtotal", 0); //税额
                    detail["tax_total"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxtotal"), 0); //含税金额
                }
                else
                {
                    detail["tax"] = 0; //税率
                    detail["taxprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));
                    detail["asstaxprice"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxprice"), 0);//含税单价 辅单位
                    detail["taxtotal"] = 0;
                    detail["tax_total"] = olddata.GetValue<decimal>(base.VchColConGetFeild("hantaxtotal"), 0); //含税金额
                }
            }
            detail["costprice"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>("costprice", 0), olddata.GetValue<decimal>("urate", 0));
            // costtotal is the base-unit cost price times the base quantity, then formatted as a
            // total.
            detail["costtotal"] = (FormatData.FormatTotal(detail.GetValue<decimal>("costprice", 0) * baseqty));
            detail["blockno"] = olddata.GetValue<string>("blockno", String.Empty);
            detail["goodsno"] = olddata.GetValue<string>("goodsno", String.Empty);//波次
            detail["price"] = CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(VchColConGetFeild("price"), 0), olddata.GetValue<decimal>("urate", 0));//销售价格
            detail["total"] = olddata.GetValue<decimal>(VchColConGetFeild("total"), 0);//总金额
            detail["prodate"] = FormatData.StringToDate(olddata.GetValue<string>("prodate", String.Empty));//生产日期
            detail["usefulenddate"] = olddata.GetValue<string>("usefulenddate", String.Empty);//有效日期
            detail["comment"] = olddata.GetValue<string>("vchmemo", String.Empty);//备注
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["assqty"] = olddata.GetValue<decimal>("qty", 0);
            detail["assprice"] = olddata.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["unitrate"] = olddata.GetValue<decimal>("urate", 0);

            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(olddata.GetValue<string>("ptypeid", String.Empty));
            detail["unit"] = olddata.GetValue<int>("unit", 0);
            detail["ordercode"] = olddata.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = olddata.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = olddata.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = olddata.GetValue<string>("goodsbatchid", String.Empty);

            detail["ubarcode"] = olddata.GetValue<string>("ubarcode", string.Empty);

            // invocetotal and retailprice are kept only for sale bills of the matching voucher
            // types; otherwise 0 is sent.
            if (GoodsBill.BillType == BillType.btSaleBill && VchTypeHelper.InvTotalVchtypes(VchModel.VchType))
            {
                detail["invocetotal"] = olddata.GetValue<decimal>("invocetotal", 0);
            }
            else
            {
                detail["invocetotal"] = 0;
            }

            detail["projectid"] = VchModel.DtypeID;

            if (GoodsBill.BillType == BillType.btSaleBill && VchTypeHelper.RetailVchtypes(VchModel.VchType))
            {
                detail["retailprice"] = olddata.GetValue<decimal>("retailprice", 0);
            }
            else
            {
                detail["retailprice"] = 0;
            }
            detail["handinputzero"] = FormatData.GetHashObject<int>(olddata, "zerocostprice", 0);
            detail["pstatus"] = AppUtilsClient.BillStateToInt(olddata.GetValue<string>("pstutas", string.Empty));
            detail["vipcardid"] = FormatData.GetHashObject<int>(olddata, "vipcardid", 0);
            detail["promovchcode"] = FormatData.GetHashObject<int>(olddata, "promovchcode", 0);
            detail["dlyorder"] = FormatData.GetHashObject<decimal>(olddata, "dlyorder", 0);
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "sideqty", 0));
            if (SysData.TraDevVersion == 2)//配送统一码大类
            {
                // These distribution-code fields are copied only under TraDevVersion 2.
                // pgdetaildata and pgdetailstr are copied only when the row has them.
                detail["pgdetail"] = FormatData.GetHashObject<string>(olddata, "pgdetail", string.Empty);//配送统一码大类编号串
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholinqty", 0));//配送总件数
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholqty", 0));//配送整件数量
                detail["pgmancode"] = FormatData.GetHashObject<int>(olddata, "pgmancode", 0);//配送统一码大类
                detail["acceptpgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "acceptpgholqty", 0));//配送整件数量
                detail["acceptpgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "acceptpgholinqty", 0));//配送总件数
                if (olddata.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = olddata["pgdetaildata"];
                }
                if (olddata.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = olddata["pgdetailstr"];
                }
            }
            if (SysData.TraDevVersion == 3)//配送 序列号
            {
                // Under TraDevVersion 3, the row's serial list is sent along when present. SnCheck
                // reads this same sndetails list.
                if (olddata.ContainsKey("sndetails"))
                {
                    detail["sndetails"] = olddata["sndetails"];//序列号集合
                }

            }
            detail["pstatus"] = AppUtilsClient.BillStateToInt(olddata.GetValue<string>("pstutas", string.Empty));
            // olddata is cleared before returning, the same way the header hash clears it.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Returns the base conversion unchanged.
        /// </summary>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = true)
        {
            IHashObject detail = base.ToRowData(selectedData, isImport, isCZD);
            return detail;
        }
        #endregion

        #region Toolbar Menus
        /// <summary>
        /// Adds this page's entries to the base context menu. Each entry's enabled state is worked
        /// out from the focused column, the selected row, the bill state and the flags passed in.
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // A row counts as empty when nothing is selected or it has no ptypeid. The gift entry
            // is disabled for such rows.
            var selectedRowEmpty = grid.SelectedRowData == null || string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("ptypeid", string.Empty));
            if (CarpaClient.VchTypeHelper.CheckExists(VchModel.VchType, VchType.vcApplyBillLine))
            {
                if ((VchModel.VchType != VchType.vcSaleBillLine) || CarpaClient.Common.LimitUtils.Limit(405))
                {
                    // The pick-price entry is enabled only on the price column, outside the Reject
                    // state, when isEnabled1 allows it, and not for retail boManZhu bills.
                    menus.Add(GridMenu.CreateMenu("选择单价", Galbenia.Windows.Controls.Shortcut.None, true, (grid.FocusedColumn.DataField == "price" && GoodsBillState.BillCurrentState != BillCurrentState.Reject && isEnabled1 != false && !(VchModel.IsRetail && GoodsBillState.BillOpenState == BillOpenState.boManZhu)) ? true : false));
                }
            }
            //具体序列号信息菜单
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(VchModel.VchType))
                menus.Add(GridMenu.CreateMenu("序列号", Galbenia.Windows.Controls.Shortcut.None, true, !AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? false : isEnabled1));
            // Goods requests offer save on F12. Other types offer save-as-draft on F8 and post on
            // F12, with the F12 entry disabled in boAccept mode.
            if (VchModel.VchType == VchType.vcApplyBillLine)
                menus.Add(GridMenu.CreateMenu("保存数据", Galbenia.Windows.Controls.Shortcut.F12, false, GoodsBillState.BillOpenState != BillOpenState.boAccept));
            else
            {
                menus.Add(GridMenu.CreateMenu("存为草稿", Galbenia.Windows.Controls.Shortcut.F8, true, isEnabled));
                menus.Add(GridMenu.CreateMenu("直接过账", Galbenia.Windows.Controls.Shortcut.F12, false, GoodsBillState.BillOpenState != BillOpenState.boAccept));
            }

            if (VchModel.VchType == VchType.vcSaleBillLine)
            {
                menus.Add(GridMenu.CreateMenu("航天金穗接口", Galbenia.Windows.Controls.Shortcut.None, false, true));
            }
            if (CarpaClient.VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.vcSaleBillLine, VchType.vcSaleReturnBillLine, VchType.vcPurchaseBillLine, VchType.vcPurchaseReturnBillLine, VchType.vcDistributionLine, VchType.vcApplyBillLine, VchType.vcApplyBillReturnLine }))
            {
                // On retail bills the gift entry is added but always disabled.
                if (VchModel.IsRetail)
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Galbenia.Windows.Controls.Shortcut.F4, true, false));
                }
                else
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Galbenia.Windows.Controls.Shortcut.F4, true, isEnabled1 && GoodsBillState.BillCurrentState != BillCurrentState.Reject && !selectedRowEmpty));
                }
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Galbenia.Windows.Controls.Shortcut.None, true, isEnabled1));
            if (!CarpaClient.VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.vcSalesOrderLine, VchType.vcSaleOrderLine, VchType.vcRefreshPriceBillLine, VchType.vcPurchaseAdviceLine }))
            {
                menus.Add(GridMenu.CreateMenu("商品分布", Galbenia.Windows.Controls.Shortcut.F6, false, isEnabled1));
            }
            if (VchModel.VchType == VchType.vcPurchaseBillLine || VchModel.VchType == VchType.vcPurchaseReturnBillLine)
            {
                menus.Add(GridMenu.CreateMenu("历史进价", Galbenia.Windows.Controls.Shortcut.None, false, isEnabled1));
            }
            if (CarpaClient.VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.vcSaleBillLine, VchType.vcSaleReturnBillLine }))
            {
                menus.Add(GridMenu.CreateMenu("历史售价", Galbenia.Windows.Controls.Shortcut.None, false, isEnabled1));
            }
        }

        #endregion

        /// <summary>
        /// Adjusts a selector column's mode after the base has set it. Stock-location columns keep
        /// the base mode. The three voucher types of this page pass the header Btype, and the
        /// warehouse filter comes from the return bill's second warehouse or the goods request's
        /// main warehouse.
        /// </summary>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);

            if (column.DataField == "slusercode" || column.DataField == "slfullname")
            {
                return;
            }

            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.vcApplyBillLine, VchType.vcDistributionLine, VchType.vcApplyBillReturnLine }))
            {
                column.Mode.BtypeId = VchModel.BtypeID;
            }

            if (VchModel.VchType == VchType.vcApplyBillReturnLine)
            {
                column.Mode.KtypeId = Form.Ktype2.Value.ToString();
            }

            if (VchModel.VchType == VchType.vcApplyBillLine)
            {
                column.Mode.KtypeId = Form.Ktype.Value.ToString();
            }

            // Adds a selector unit for order, purchase-advice and price-adjust voucher types. The
            // three types handled above fall to the default case and add none.
            switch (VchModel.VchType)
            {
                case VchType.vcSalesOrderLine:
                case VchType.vcSalesOrderReturnLine:
                    column.Mode.Units.Add(SelectorUnit.suBtypeCus);
                    break;
                case VchType.vcSaleOrderLine:
                case VchType.vcSaleOrderReturnLine:
                    column.Mode.Units.Add(SelectorUnit.suBtypeSup);
                    break;
                case VchType.vcPurchaseAdviceLine:
                    column.Mode.Units.Add(SelectorUnit.suBtypePurchase);
                    break;
                case VchType.vcRefreshPriceBillLine:
                    column.Mode.Units.Add(SelectorUnit.suPtypeAdjust);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The second warehouse may change only while no product row carries an orderdlycode above
        /// 0. An empty grid, or rows without a product, allow the change. For example, a row with
        /// ptypeid set and orderdlycode 5 returns false.
        /// </summary>
        private bool CanModifyKtype2()
        {
            bool canModify = true;
            IList items = this.Form.Grid.SaveData();
            if (items.Count > 0)
            {
                foreach (IHashObject item in items)
                {
                    if (item.GetValue<string>("ptypeid", "") == ""
                       || item.GetValue<double>("orderdlycode", 0d) <= 0)
                        continue;
                    canModify = false;
                    break;
                }
            }
            return canModify;
        }


        /// <summary>
        /// Asks the server for a warehouse's ration price type and applies it through the prtypeid
        /// setter only when the answer is non-empty. A warehouse without one keeps the current
        /// price type.
        /// </summary>
        public void GetRationPRType(string ktypeid)
        {
            if (string.IsNullOrEmpty(ktypeid)) return;
            string prtypeid = Service.GetRationPRType(ktypeid);
            if (prtypeid != "")
            {
                this.prtypeid = prtypeid;
            }
        }
        /// <summary>
        /// Without permission 403, two specific price-type ids hide the seven price and amount
        /// fields, and any other id shows them again. With the permission, visibility is not
        /// touched here.
        /// </summary>
        public void SetGridCostPRtype(string aprtypeid)
        {
            if (!CarpaClient.Common.LimitUtils.Limit(403))
            {
                if (aprtypeid == "0101" || aprtypeid == "0014")
                {
                    ClientBillUtils.SetBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "hantaxprice", "hantaxtotal", "taxtotal" });//不可见
                }
                else
                {
                    ClientBillUtils.CancelBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "hantaxprice", "hantaxtotal", "taxtotal" }, new string[] { "" });//可见
                }
            }
        }


        /// <summary>
        /// Takes no arguments. All setup happens in the overrides above.
        /// </summary>
        public ApplyBillPage()
        {
        }
        /// <summary>
        /// On a goods request, Enter in a filled employee field moves focus to the summary. The
        /// move is queued on the dispatcher, so it runs after the key event has been handled.
        /// </summary>
        private void EtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            if (Form.Etype.Text != "" && VchModel.VchType == VchType.vcApplyBillLine)
            {
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    this.Form.Summary.Focus();
                });
            }
        }

        /// <summary>
        /// Tab (key code 9) or Enter (13) in the summary jumps to the grid on every type except
        /// distribution bills, again through the dispatcher.
        /// </summary>
        private void SummaryKeyDown(object sender, KeyEventArgs e)
        {
            if (this.VchModel.VchType != VchType.vcDistributionLine && (e.PlatformKeyCode == 9 || e.PlatformKeyCode == 13))
            {
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    this.Form.Grid.Focus();
                });
            }
        }

        /// <summary>
        /// While focused, the second warehouse is locked if any row came from an order. The lock is
        /// recorded in PageParams so the lost-focus handler knows to unlock it.
        /// </summary>
        private void Ktype2GotFocus(object sender, EventArgs e)
        {
            if (!this.CanModifyKtype2())
            {
                this.Form.Ktype2.IsReadOnly = true;
                this.PageParams["CTL_KTYPE2_READONLY"] = 1;
            }
        }
        /// <summary>
        /// Unlocks the second warehouse whenever the lock flag in PageParams is 1.
        /// </summary>
        private void Ktype2LostFocus(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<int>("CTL_KTYPE2_READONLY", 0) == 1)
            {
                this.Form.Ktype2.IsReadOnly = false;
            }

        }
    }
}
