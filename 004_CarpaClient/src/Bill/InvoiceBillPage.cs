/*
 * Runs an invoice-entry page for purchase or sales invoices: the user picks an invoicing unit,
 * pulls open bills or product lines from the server, and enters how much of each to invoice this
 * time. The field invoiceType ("0" by bill, "1" by product) is state shared across the class.
 * InitColumns builds a different grid from it, the edit handlers and the auto-allocation branch on
 * it, and BtypeChanged and InvoiceModeChanged rewrite it and refresh the form. Rows arrive through
 * DoSelectInvoiceVch, whose picker result BuildGridData merges into the grid. Each cell-change
 * handler validates the edit and re-sums the curtotal column into the header invoice total. On
 * save, RebuildBillIndex and RebuildBillDetails turn the form into the payload, and
 * SaveAfterBillCheck maps the server's negative codes to prompts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaClient.Common;

using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer;
using GraspControls;
using System.Windows.Browser;
using CarpaClient.Common;


namespace CarpaClient.Bill
{
    /// <summary>
    /// Extends GoodsPage with invoice-specific columns, handlers and save checks. Most members
    /// override hooks of the base page, so the order in which they run is decided outside this
    /// class.
    /// </summary>
    public class InvoiceBillPage : GoodsPage<CarpaServer.Bill.Proxy.InvoiceBillPageServiceProxy>
    {
        //开票方式   0按单据开票，1按商品开票
        private string invoiceType = "0",btypeId;
        /// <summary>
        /// Set true at the start of DoSelectInvoiceVch. Reset when no unit is chosen or when the
        /// picker's Closed event fires.
        /// </summary>
        private bool isShowVch = false; // 调单操作状态管理器，用于防止重复调用调单窗口
        #region override method
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup first. Saved and draft bills then switch on
            // GoodsBill.isTcChangeCell; new and checked bills leave it as the base set it.
            base.Initialize();
            if (GoodsBillState.BillOpenState == BillOpenState.Saved || GoodsBillState.BillOpenState == BillOpenState.Draft)
            {           
               GoodsBill.isTcChangeCell = true;
            }
        }
        /// <summary>
        /// 定制单据类
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            // A new InvoiceBillBill with a new InvoiceBillMode is built on every read, so two
            // reads give two separate objects.
            get { return new InvoiceBillBill(this, new InvoiceBillMode()); }
        }

        #endregion
        public InvoiceBillPage()
        {
        }

        /// <summary>
        /// 初始化标题
        /// </summary>
        protected override void InitTitle()
        {
            // Purchase invoices (VchType.BuyInvoice) get the purchase-invoice title and, below,
            // the payment-date label. Every other voucher type is titled and labelled as a sales
            // invoice.
            if (VchModel.VchType == CarpaServer.Common.Proxy.VchType.BuyInvoice)
            {
                GoodsBill.FormTitle = GoodsBill.HelpItem = "进货发票";
            }
            else
            {
                GoodsBill.FormTitle = GoodsBill.HelpItem = "销售发票";
            }

            // The warehouse selector is hidden. The unit and employee selectors are relabelled as
            // the invoicing unit and the invoicing person.
            Form.Ktype.IsVisible = false;
            Form.Btype.Label = "开票单位";
            Form.Etype.Label = "开票人";

            // The gather-date label reads payment date for purchases and collection date for
            // sales, following the same VchType test as the title.
            Form.GatherDate.Label = VchModel.VchType == CarpaServer.Common.Proxy.VchType.BuyInvoice ? "付款日期" : "收款日期";
            Form.BillDate.Label = "开票日期";

            // The invoicing-mode, invoice number, bill invoice number and invoice type fields are
            // shown. BillInvNumber starts empty; FormLoaded fills it only for checked bills.
            Form.InvoiceMode.IsVisible = true;
            Form.InvoiceNumber.IsVisible = true;
            Form.BillInvNumber.IsVisible = true;
            Form.BillInvNumber.Text = "";
            Form.BillNumber.IsVisible = false;
            Form.InvoiceType.IsVisible = true;

            // Department, order, payment, member card, collection and account panels do not apply
            // to invoices and are hidden.
            Form.Dtype.IsVisible = false;
            Form.SelectDD.IsVisible = false;

            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;

            //销售订单
            Form.SaleOrder.IsVisible = false;
            //账户明细
            Form.AccountDetail.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;

            // The processing-fee panel is reused as the invoice-amount panel, with its total
            // relabelled as the invoice amount. DoFeeAutoAllot spreads the figure typed there over
            // the rows.
            Form.ProcessingFeePanel.IsVisible = true;
            Form.ProcessingFeeTotal.Label = "开票金额";
            
            // The invoice panels are shown alongside it. The stray second semicolon is an empty
            // statement.
            Form.InvoicePanel.IsVisible = true; ;
            Form.InvoiceFreePanel.IsVisible = true;


            // Barcode, merge, import, product detail and attachment tools are hidden, since
            // invoice rows come only from the picker.
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            Form.BarCodeSetting.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.PtypeDetail.IsVisible = false;
            Form.Attachment.IsVisible = false;
            // Settings after base.InitTitle run once the base has finished, so they override
            // anything the base assigns to the same properties. Here cell expressions are switched
            // off and two header fields are widened.
            base.InitTitle();
            Form.Grid.AllowExpression = false;

            Form.Mtype.Width = 283.0;
            Form.Summary.Width = 283.0;
        }
        /// <summary>
        /// 初始化列
        /// </summary>
        public override void InitColumns()
        {
            // The base columns are added first, and the grid sorts on the client. invoiceType
            // becomes "1" only when the invoicemode page parameter holds the by-product text and
            // billopenstate is "2"; otherwise it keeps its current value.
            base.InitColumns();
            Form.Grid.IsClientSort = true;
            String invoicemode = PageParams.GetValue<String>("invoicemode", string.Empty);
            if (invoicemode.Equals("按商品开发票") && (PageParams.GetValue<String>("billopenstate", String.Empty)=="2"))
            {
                invoiceType = "1";
            }
            // Columns common to both layouts come first: internal invoice code, voucher type, bill
            // number, date, summary, product code and product name.
            Form.Grid.Columns.Add(BillColumn.TextColumn("发票内部号", "invoicecode", false));
            Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype"));
            Form.Grid.Columns.Add(BillColumn.TextColumn("单据编号", "number"));
            Form.Grid.Columns.Add(BillColumn.TextColumn("单据日期", "date"));
            Form.Grid.Columns.Add(BillColumn.TextColumn("摘要", "summary"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            // By-bill layout. The product columns stay in the grid but are hidden, and users may
            // not customise the columns.
            if (invoiceType.Equals("0"))
            {
                Form.Grid.AllowCustomization = false;
                Form.Grid.FindColumn("pusercode").IsVisible=false;
                Form.Grid.FindColumn("pfullname").IsVisible=false;
                // Tax total, already-invoiced and not-yet-invoiced amounts are read-only. nototal
                // below is the balance left after this invoice.
                Form.Grid.Columns.Add(BillColumn.TotalColumn("价税合计", "taxtotal", true, true, true));
                Form.Grid.Columns.Add(BillColumn.TotalColumn("已开票金额", "fintotal", true, true, true));
                Form.Grid.Columns.Add(BillColumn.TotalColumn("未开票金额", "finnototal", true, true, true));
                // c3 is the editable amount for this invoice. DoChangeCurTotalByBill validates it.
                // Its Sum summary is the figure the handlers copy into the header invoice total.
                Column c3 = BillColumn.TotalColumn("本次开票金额", "curtotal", true, false, true);
                c3.SummaryKind = ColumnSummaryKind.Sum;
                c3.IsReadOnly = false;
                c3.Change += DoChangeCurTotalByBill;
                Form.Grid.Columns.Add(c3);
                Form.Grid.Columns.Add(BillColumn.TotalColumn("余额", "nototal", true, true, true));
                Form.Grid.Columns.Add(BillColumn.TextColumn("附加说明", "comment"));
                // The editable bill remark is checked by DoChangeDlyComment, which removes a
                // selected row that is missing or lacks __rowIndex.
                Column serviceApipConfig = BillColumn.TextColumn("单据备注", "dlycomment", isReadOnly: false);
                serviceApipConfig.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeDlyComment);
                Form.Grid.Columns.Add(serviceApipConfig);
            }
            else
            {
                // By-product layout. The extended product info column covers code, name and unit2,
                // and the code and name columns become read-only.
                AddColCon(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2", true), "Grid");
                Form.Grid.FindColumn("pusercode").AllowHide = true;
                Form.Grid.FindColumn("pusercode").IsReadOnly = true;
                Form.Grid.FindColumn("pfullname").IsReadOnly = true;
                // A TraDevVersion of 4 adds read-only flavour code and name columns.
                // RebuildBillDetails sends kwtypeid and kwmancode under the same test.
                if (SysData.TraDevVersion == 4)
                {
                    Column kwColumn = BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode");
                    kwColumn.IsReadOnly = true;
                    Form.Grid.Columns.Add(kwColumn);
                    Column fullNameColumn = BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname");
                    fullNameColumn.IsReadOnly = true;
                    Form.Grid.Columns.Add(fullNameColumn);
                }
                // Columns come in pairs. taxtotal and qty give hantaxprice; finqty/finnoqty and
                // fintotal/finnototal are already and not yet invoiced; curqty/curtotal are this
                // invoice; noqty/nototal are what remains after it.
                Form.Grid.Columns.Add(BillColumn.TextColumn("计量单位", "uname"));
                Form.Grid.Columns.Add(BillColumn.InviceQtyColumn("数量", "qty"));
                Form.Grid.Columns.Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice"));
                Form.Grid.Columns.Add(BillColumn.PriceColumn("价税合计", "taxtotal"));
                Form.Grid.Columns.Add(BillColumn.InviceQtyColumn("已开票数量", "finqty"));
                Form.Grid.Columns.Add(BillColumn.InviceQtyColumn("未开票数量", "finnoqty"));
                Form.Grid.Columns.Add(BillColumn.TotalColumn("已开票金额", "fintotal", true, true, true));
                Form.Grid.Columns.Add(BillColumn.TotalColumn("未开票金额", "finnototal", true, true, true));
                // c1 is the editable quantity for this invoice, handled by DoChangeCurQty. The
                // price column added next is derived by the handlers and is not typed.
                Column c1 = BillColumn.InviceQtyColumn("本次开票数量", "curqty", isReadOnly: false);
                c1.SummaryKind = ColumnSummaryKind.Sum;
                c1.IsReadOnly = false;
                c1.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeCurQty);
                Form.Grid.Columns.Add(c1);
                Form.Grid.Columns.Add(BillColumn.PriceColumn("本次开票单价", "price"));
                // c4 is the editable amount for this invoice in product mode.
                // DoChangeCurTotalByPro turns the typed amount back into a unit price.
                Column c4 = BillColumn.TotalColumn("本次开票金额", "curtotal", true, false, true);
                c4.SummaryKind = ColumnSummaryKind.Sum;
                c4.IsReadOnly = false;
                c4.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeCurTotalByPro);
                Form.Grid.Columns.Add(c4);
                Form.Grid.Columns.Add(BillColumn.TotalColumn("余额", "nototal", true, true, true));
                Form.Grid.Columns.Add(BillColumn.InviceQtyColumn("余数", "noqty"));
                Form.Grid.Columns.Add(BillColumn.TextColumn("附加说明", "comment"));
                Column c2 = BillColumn.TextColumn("单据备注", "dlycomment", isReadOnly: false);
                c2.Change += new EventHandler<ColumnChangeEventArgs>(DoChangeDlyComment);
                Form.Grid.Columns.Add(c2);
            }
            // Column limits are applied after either layout is complete, so they see the final
            // column set.
            SetColumnLimit();
        }

        /// <summary>
        /// 设置单据状态
        /// </summary>
        public override void SetGoodsBillState()
        {
            // Each call tags the state with a fresh Guid. Only a new bill opens in edit state;
            // saved, draft and checked bills open in browse state and read-only.
            GoodsBillState.Guid = Guid.NewGuid();
            if (GoodsBillState.BillOpenState == BillOpenState.New)
            {
                GoodsBillState.BillCurrentState = BillCurrentState.Edit;
                GoodsBillState.BillReadOnlyFlag = false;
            }
            else
            {
                GoodsBillState.BillCurrentState = BillCurrentState.Browse;
                GoodsBillState.BillReadOnlyFlag = true;
            }            
        }

        /// <summary>
        /// 设置前进后退等按钮可见
        /// </summary>
        public override void SetBillControlVisible()
        {
            // The base sets its visibility first, and these lines then hide record navigation,
            // code view, barcode entry, merge and import.
            base.SetBillControlVisible();
            Form.ForwardBill.IsVisible = false;
            Form.NextBill.IsVisible = false;
            Form.ViewCodeBill.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;
        }

        /// <summary>
        /// 控件事件绑定
        /// </summary>
        public override void BindControlEvents()
        {
            // SelectorInit, Enter and double-click on the unit all route to BtypeKeyDown. Each way
            // of opening the unit selector is therefore checked against existing rows.
            base.BindControlEvents();
            //开票单位
            Form.Btype.SelectorInit += new EventHandler<SelectorInitEventArgs>(BtypeKeyDown);
            Form.Btype.Change += new EventHandler(BtypeChanged);
            Form.Btype.EnterPress +=new EventHandler<EnterPressEventArgs>(BtypeKeyDown);
            Form.Btype.DoubleClick +=new EventHandler<System.ComponentModel.CancelEventArgs>(BtypeKeyDown);
            //开票方式
            Form.InvoiceMode.Change += new EventHandler(InvoiceModeChanged);
            //按单据调商品发票
            Form.SelectVch.Click += new EventHandler(DoSelectInvoiceVch);
            //删除Row
            Form.DeleteBtn.Click += new EventHandler(DoDeleteRow);
            // Enter in the mode field moves focus to BillInvNumber. BeginInvoke defers the move
            // until the current key handler has returned.
            Form.InvoiceMode.EnterPress +=new EventHandler<EnterPressEventArgs>((object sender, EnterPressEventArgs e)=>{
                Form.Dispatcher.BeginInvoke(new System.Action(() => {
                    Form.BillInvNumber.Focus();
                }));
            });
            // Enter in BillInvNumber moves focus into the grid at the selected row's second
            // column, again deferred through the dispatcher.
            Form.BillInvNumber.EnterPress +=new EventHandler<EnterPressEventArgs>((object sender, EnterPressEventArgs e)=>{
                Form.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    Form.Grid.FocusSelectedRowColumn(Form.Grid.Columns[1].DataField);
                }));
            });
            //如果单据内容为空，双击表格新增行指定是哪种开票方式的单据
            Form.Grid.RowDoubleClick +=new EventHandler(DoRowDoubleClick);
            // The auto-allocate button runs DoFeeAutoAllot; Enter inside the grid runs
            // Grid_RowEnterPress.
            Form.ProcessingFeeFeeInvoiceAutoAllot.Click +=new EventHandler(DoFeeAutoAllot);
            Form.Grid.RowEnterPress +=new EventHandler<System.ComponentModel.CancelEventArgs>(Grid_RowEnterPress);
        }

        /// <summary>
        /// 执行选行前的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Runs before the selection moves. An empty or missing row needs no cleanup.
            IHashObject selArg = Form.Grid.SelectedRowData;
            //如果当前选择行为空，直接返回
            if (selArg == null || selArg.Count == 0)
            {
                return;
            }

            //按单据
            if (invoiceType=="0")
            {
                //如果单据号为空,直接删除
                if (string.IsNullOrEmpty(selArg.GetValue<string>("number", string.Empty)))
                {
                    // The delete shifts the rows. Selection is reset later, through the
                    // dispatcher, to the row under the mouse.
                    Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                    });
                }
                //获取的单据金额为0
                else if (selArg.GetValue<decimal>("taxtotal", Decimal.Zero) == Decimal.Zero)
                {
                    selArg["curtotal"] = 0;
                }
            }
            else
            {
                // In by-product mode a row is removed only when both product code and name are
                // empty. The selection is then re-set the same deferred way.
                string pusercode = selArg.GetValue<string>("pusercode", string.Empty);
                string pFullname = selArg.GetValue<string>("pfullname", string.Empty);
                if (string.IsNullOrEmpty(pusercode) && string.IsNullOrEmpty(pFullname))
                {
                    Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                    });
                }
            }
        }

        /// <summary>
        /// 发票开票单位改变前触发
        /// </summary>
        internal void BtypeKeyDown(object sender, EventArgs e)
        {
            // Checked bills are read-only, so the guard is skipped.
            if (GoodsBillState.BillOpenState == BillOpenState.Checked)
            {
                return;
            }
            // SaveData returns the grid's committed rows. Any row blocks the change: the selector
            // text is put back to btypeId's name and the error is raised through CheckError.
            if (Form.Grid.SaveData().Count > 0)
            {
                ReportCommon.SetSelectorEditName(Form.Btype, btypeId, "b");
                UIUtils.CheckError(true, "请删除单据内容后，再更换开票单位！");
            }
        }

        /// <summary>
        /// 发票开票单位改变时触发
        /// </summary>
        internal void BtypeChanged(object sender, EventArgs e)
        {

            //已审状态
            if (GoodsBillState.BillOpenState == BillOpenState.Checked)
            {
                return;
            }
            
            // Same row guard as BtypeKeyDown, for changes that reach the Change event.
            if (Form.Grid.SaveData().Count > 0)
            {
                //重置单位名称
                ReportCommon.SetSelectorEditName(Form.Btype, btypeId, "b");
                UIUtils.CheckError(true, "请删除单据内容后，再更换开票单位！");
            }
            // The print report name is the title followed by the mode text in brackets; title T
            // and mode M give "T(M)".
            Form.PrintReport.ReportName = string.Format("{0}({1})", GoodsBill.FormTitle, Form.InvoiceMode.Text);
            //重新加载基础信息
            btypeId = Form.Btype.Value.ToString();
            // An empty unit stops here, leaving the person and mode unchanged.
            if (string.IsNullOrEmpty(btypeId))
            {
                return;
            }
            //取开票单位的默认开票人
            IHashObject btypeInfo = AppUtilsClient.GetbaseInfoCach("btype", btypeId);
            if (btypeInfo != null)
            {
                //默认开票员
                string etypeId = btypeInfo.GetValue<string>("definput", string.Empty);
                IHashObject etypeData = AppUtilsClient.GetbaseInfoCach("etype", etypeId);
                int etypeStop = 0;
                if (etypeData != null)
                {
                    etypeStop = etypeData.GetValue<int>("isstop", 0);
                    if (!CustomString.Empty(etypeId) && etypeStop != 1)
                        SetSelectorEdit(Form.Etype, etypeId, etypeData.GetValue<string>("efullname", string.Empty));
                }
            }
            // The server returns the mode index last used for this unit and direction ("0"
            // purchase, "1" sale). A negative result leaves the mode as it is.
            string type = VchModel.VchType == VchType.BuyInvoice ? "0" : "1";
            //根据发票类型获取开票方式和方式0开票数据
            int imode = SelfService.getLastInvoiceInfo(type, btypeId);
            if (imode >= 0)
            {
                // A different index clears the header invoice total before the mode and
                // invoiceType are switched, so an amount entered under the old mode is dropped.
                if (Form.InvoiceMode.SelectedIndex != imode)
                {
                    Form.ProcessingFeeInvoiceTotal.Value = 0;
                }
                Form.InvoiceMode.SelectedIndex = imode;
                invoiceType = imode.ToString();
            }
            //重新加载列，防止按单开票切换到按商品开票时列相关问题
            Form.Grid.SaveGridConfig();
            GoodsBill.FormData = base.Data;
            Form.Refresh();
        }
        /// <summary>
        /// 开票方式改变时触发
        /// </summary>
        internal void InvoiceModeChanged(object sender, EventArgs e)
        {
            //已审状态
            if (GoodsBillState.BillOpenState == BillOpenState.Checked)
            {
                return;
            }
            // With rows present, the mode selector is set back to invoiceType and refocused. The
            // dispatcher defers this until the current change has finished.
            if (Form.Grid.SaveData().Count > 0)
            {
                Form.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    Form.InvoiceMode.Value = invoiceType;
                    Form.InvoiceMode.Focus();
                }));
                // The call stack is walked for a frame named DoCommitChange. When the change came
                // through it, the method returns quietly, leaving only the deferred revert and no
                // error message.
                StackTrace trace = new StackTrace();
                StackFrame[] frames = trace.GetFrames();
                foreach (StackFrame frame in frames)
                {
                    if (frame.GetMethod().Name == "DoCommitChange")
                    {
                        return;
                    }
                }
                UIUtils.CheckError(true, "请删除单据内容后，再更换开票方式！");
            }
            //清除临时存储
            GoodsBill.FormData = null;
            Form.PrintReport.ReportName = string.Format("{0}({1})", GoodsBill.FormTitle, Form.InvoiceMode.Text);
            //切换开票方式后清空开票金额
            if (invoiceType != Form.InvoiceMode.Value.ToString())
            {
                Form.ProcessingFeeInvoiceTotal.Value = 0;
            }
            invoiceType = Form.InvoiceMode.Value.ToString();
            Form.Grid.SaveGridConfig();
            GoodsBill.FormData = base.Data;
            // This flag tells LoadBillDataInitForm to return focus to the mode selector after
            // Refresh.
            PageParams["isinvoicemodechange"] = true;
            Form.Refresh();
        }

        /// <summary>
        /// 加载单据数据初始化窗体
        /// </summary>
        public override void LoadBillDataInitForm()
        {
            // After the base load, focus follows TabIndex. The header order is set only while
            // GoodsBill.isInitialized is false.
            base.LoadBillDataInitForm();
            Form.FocusNextControlDependOnTabIndex = true;
            if (!GoodsBill.isInitialized)
            {
                Form.Btype.TabIndex = 1;
                Form.Etype.TabIndex = 2;
                Form.InvoiceNumber.TabIndex = 3;
                Form.InvoiceType.TabIndex = 4;
                Form.Summary.TabIndex = 5;
                Form.InvoiceMode.TabIndex = 6;
                Form.BillInvNumber.TabIndex = 7;
            }
            // The flag set by InvoiceModeChanged is consumed once. Focus is scheduled on the
            // dispatcher and the flag is reset at once, so later loads do not move focus.
            if (PageParams.GetValue<bool>("isinvoicemodechange", false))
            {
                Form.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    Form.ActiveControl = Form.InvoiceMode.Name;
                }));
                PageParams["isinvoicemodechange"] = false;
            }
        }

        /// <summary>
        /// 调开票单据窗口
        /// </summary>
        internal void DoSelectInvoiceVch(object sender, EventArgs e)
        {
            //调单操作状态管理器，防止重复执行打开调单窗口 两次
            if (isShowVch)
            {
                return;
            }
            isShowVch = true;
            //已审状态
            if (GoodsBillState.BillOpenState == BillOpenState.Checked)
            {
                return;
            }
            // ALLBUY or ALLSALE tells the server which direction of bills to list.
            string vchType = VchModel.VchType == VchType.BuyInvoice ? "ALLBUY" : "ALLSALE";
            // Without a unit, focus goes to the unit selector and the flag is cleared before the
            // error, so the picker can be opened again.
            if (string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                Form.Btype.Focus();
                isShowVch = false;
                UIUtils.CheckError(true, "调单之前请先选择开票单位！");
            }
            //加载数据
            IHashObject queryArg = new HashObject();
            //按单开票
            queryArg.Add("szselecttype", invoiceType);
            queryArg.Add("sztype", vchType);
            queryArg.Add("sznumber", string.Empty);
            queryArg.Add("szbtypeid", Form.Btype.Value.ToString());
            queryArg.Add("szetypeid", string.Empty);
            queryArg.Add("szdtypeid", string.Empty);
            queryArg.Add("szktypeid", string.Empty);
            queryArg.Add("szptypeid", string.Empty);
            queryArg.Add("szsummary", string.Empty);
            queryArg.Add("szcomment", string.Empty);
            queryArg.Add("szdlycomm", string.Empty);
            queryArg.Add("szbdate", string.Empty);
            queryArg.Add("szedate", string.Empty);
            queryArg.Add("szinputno", string.Empty);
            queryArg.Add("szoperid", UserInfo.UserID);
            queryArg.Add("szvchcode", "0");
            // The list arrives in an asynchronous callback. It becomes the picker's data source,
            // and the page parameters pass it the direction, mode, unit id and name, voucher type
            // and invoiceType.
            SelfService.GetInvoiceVch(queryArg, delegate(IList list)
            {
                CarpaClient.Bill.InvoiceBill.FoldBillInvoiceAction funs = new CarpaClient.Bill.InvoiceBill.FoldBillInvoiceAction();
                funs.PageParams["type"] = vchType;
                funs.PageParams["imode"] = PageParams.GetValue<String>("imode");
                funs.PageParams["btypeid"] = Form.Btype.Value.ToString();
                funs.PageParams["vchtype"] = (int)VchModel.VchType;
                funs.PageParams["bfullname"] = Form.Btype.Text.ToString();
                funs.PageParams["invoicetype"] = invoiceType;
                funs.BillIndexDataSource = list;
                funs.ExecuteModal();
                // Ok merges the picker's "details" list into the grid. Closed clears isShowVch for
                // the next opening. Both handlers are attached after ExecuteModal is called.
                funs.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1) =>
                {
                    BuildGridData((IList)funs.ReturnBillData["details"]);
                });
                funs.Form.Closed += new EventHandler((object sender2, EventArgs e2) =>
                {
                    isShowVch = false;
                });
            });
        }

        /// <summary>
        /// 构建单据明细数据
        /// </summary>
        public void BuildGridData(IList list)
        {
            // Rows match on the bill number in by-bill mode and on dlyorder in by-product mode.
            // Existing grid rows are expected to hold a value under that key, since Equals is
            // called on it.
            string judgeColumn = invoiceType.Equals("0") ? "number" : "dlyorder";
            Form.Grid.SaveData();
            IList dataList = Form.Grid.SaveData();
            IList addList = new List<object>();
            //查找单据是否存在，如果存在就重新赋值，如果不存在就添加到末尾。
            foreach (HashObject listItem in list)
            {
                bool same = false;
                foreach (HashObject item in dataList)
                {
                    if (item[judgeColumn].Equals(listItem[judgeColumn]))
                    {
                        same = true;
                        //按单据
                        if (invoiceType.Equals("0"))
                        {
                            item["taxtotal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("taxtotal", new decimal(0)));
                            item["finnototal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("finnototal", new decimal(0)));
                            // An empty curtotal cell counts as 0, so an untouched row gets nototal
                            // equal to the full open amount.
                            decimal curtotal = (string.IsNullOrEmpty(item.GetValue<string>("curtotal", "")) ? 0 : FormatData.FormatTotal(item.GetValue<decimal>("curtotal", new decimal(0))));
                            item["nototal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("finnototal", new decimal(0))) - curtotal;
                        }
                        else
                        {
                            // A product line keeps its curqty. curtotal is recomputed at the new
                            // price: curqty 4 at price 12.5 gives 50, finnototal 80 then gives
                            // nototal 30, and finnoqty 10 gives noqty 6.
                            item["qty"] = listItem.GetValue<decimal>("qty", new decimal(0));
                            item["finnoqty"] = listItem.GetValue<decimal>("finnoqty", new decimal(0));
                            item["uname"] = listItem["uname"];
                            item["taxtotal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("taxtotal", new decimal(0)));
                            item["price"] = FormatData.FormatPrice(listItem.GetValue<decimal>("price", new decimal(0)));
                            item["finnototal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("finnototal", new decimal(0)));
                            decimal curqty = (string.IsNullOrEmpty(item.GetValue<string>("curqty", "")) ? 0 : FormatData.FormatQty(item.GetValue<decimal>("curqty", new decimal(0))));
                            item["curtotal"] = curqty * FormatData.FormatTotal(listItem.GetValue<decimal>("price", new decimal(0)));
                            item["nototal"] = FormatData.FormatTotal(listItem.GetValue<decimal>("finnototal", new decimal(0))) - FormatData.FormatTotal(item.GetValue<decimal>("curtotal", new decimal(0)));
                            // The tax-inclusive unit price is taxtotal divided by qty; 226 over 2
                            // gives 113.
                            item["hantaxprice"] = FormatData.FormatPrice(listItem.GetValue<decimal>("taxtotal", new decimal(0)) / listItem.GetValue<decimal>("qty", new decimal(0)));
                            item["noqty"] = listItem.GetValue<decimal>("finnoqty", new decimal(0)) - item.GetValue<decimal>("curqty", new decimal(0));
                        }
                        break;
                    }
                }
                // New rows are appended in picker order. By-product rows first get hantaxprice
                // from taxtotal / qty.
                if (!same)
                {
                    //按商品开票
                    if (!invoiceType.Equals("0"))
                    {
                        listItem["hantaxprice"] = FormatData.FormatPrice(listItem.GetValue<decimal>("taxtotal", new decimal(0)) / listItem.GetValue<decimal>("qty", new decimal(0)));
                    }
                    addList.Add(listItem);
                }
            }
            foreach (object addItem in addList)
            {
                dataList.Add(addItem);
            }
            // The merged list, old rows first, becomes the grid source, and focus returns to the
            // grid.
            Form.Grid.DataSource = dataList;
            //设置Grid焦点
            Form.Grid.Focus();
        }

        /// <summary>
        /// 双击行触发
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            //如果双击的空白行
            if (Form.Grid.SelectedRowData == null)
            {
                DoSelectInvoiceVch(sender, e);
            }
        }

        /// <summary>
        /// 回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Grid_RowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter moves through the editable cells in order: curqty to curtotal, curtotal to
            // dlycomment, dlycomment to the next row's first column.
            if (GoodsBillState.BillOpenState == BillOpenState.Checked)
            {
                return;
            }
            if (Form.Grid.FocusedColumn.DataField == "curqty")
            {
                Form.Grid.FocusSelectedRowColumn("curtotal");
            }
            else if (Form.Grid.FocusedColumn.DataField == "curtotal")
            {
                Form.Grid.FocusSelectedRowColumn("dlycomment");
            }
            else if (Form.Grid.FocusedColumn.DataField == "dlycomment")
            {
                Form.Grid.FocusNextRowFirstColumn();
            }
            else if (Form.Grid.SelectedRowData == null)
            {
                DoSelectInvoiceVch(sender, e);
            }

        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        public override void FormLoaded()
        {
            // The base load runs first. The bill header from the server sits in ServerContext
            // under "_bill", and a missing mode or type selects index 0.
            base.FormLoaded();

            IHashObject parms = ServerContext["_bill"] as IHashObject;
            //开票方式和发票类型和页面保持一致
            Form.InvoiceMode.SelectedIndex = parms.GetValue<int>("invoicemode", 0);
            Form.InvoiceType.SelectedIndex = parms.GetValue<int>("invoicetype", 0);
            // The stored bill number is shown only for checked bills; every other state starts
            // with the field empty.
            Form.BillInvNumber.Text = ((GoodsBillState.BillOpenState == BillOpenState.Checked) ? parms.GetValue<string>("number", string.Empty) : "");
            Form.PrintReport.ReportName = string.Format("{0}({1})", GoodsBill.FormTitle, Form.InvoiceMode.Text);
        }

        /// <summary>
        /// 删除Row
        /// </summary>
        internal void DoDeleteRow(object sender, EventArgs e)
        {
            //选择第一行时，当前行索引初始化默认为-1不触发删除逻辑
            if (Form.Grid.SelectedRowIndex < 0 || Form.Grid.SelectedRowData == null)
            {
                return;
            }
            // After the delete, the curtotal sum is copied back to the header so the total matches
            // the remaining rows.
            Form.Grid.DeleteSelectedRow();
            Form.ProcessingFeeInvoiceTotal.Value = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue);
            Form.Grid.Focus();
        }
        #region BillInfo
        /// <summary>
        /// Builds the header payload. olddata holds the header as loaded and is read below for
        /// savecardid.
        /// </summary>
        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            IHashObject olddata = billData.GetValue<IHashObject>("olddata");
            billData["vchtype"] = VchModel.VchType;
            // ignorerrrors carries the duplicate markers that SaveAfterBillCheck appends to
            // InvoiceRepeat. After the user accepts a duplicate bill number, for example, it holds
            // "repeatNumber,".
            billData["ignorerrrors"] = Form.InvoiceRepeat.Value;
            // invoicecode is always sent as 0. The bill number comes from BillInvNumber.
            billData["invoicecode"] = 0;
            billData["number"] = Form.BillInvNumber.Text;
            // imode here encodes the direction, "0" purchase and "1" sale. The mode the user
            // picked is sent as invoicemode.
            billData["imode"] = VchModel.VchType == VchType.BuyInvoice ? "0" : "1";
            billData["invoicetype"] = Form.InvoiceType.Value;
            billData["invoicemode"] = Form.InvoiceMode.Value;
            billData["vchdate"] = Form.BillDate.Text;
            billData["btypeid"] = Form.Btype.Value;
            billData["etypeid"] = Form.Etype.Value;
            //经办人不取etype，取当前操作人
            billData["inputno"] = UserInfo.UserID;
            billData["paydate"] = Form.GatherDate.Text;
            billData["invoiceno"] = Form.InvoiceNumber.Text;
            // The header total is the Sum summary of curtotal, passed through FormatTotal.
            billData["total"] = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue);
            string summary = Form.Summary.Text;
            // An empty summary is replaced by GetComment's text, which is empty itself when
            // automatic summaries are off.
            if (string.IsNullOrEmpty(summary))
            {
                summary = GetComment(Form.Btype.Text, Form.InvoiceMode.Text, Form.Grid.Columns["curtotal"].SummaryValue, Form.Etype.Text);
            }
            billData["summary"] = summary;
            billData["comment"] = Form.Mtype.Text;
            // savecardid takes vipcardid from olddata only when lsSave is above 0; otherwise it is
            // 0.
            billData["savecardid"] = (olddata.GetValue<int>("lsSave", 0) > 0) ? olddata.GetValue<decimal>("vipcardid", 0M) : new decimal(0);
            billData["macaddress"] = AppUtilsClient.MacAddress;
            // olddata is nulled so the loaded copy is not sent with the header.
            billData["olddata"] = null;
            return billData;
        }

        /// <summary>
        /// Returns an empty string when SysCon.AutoSummary is off. Otherwise unit A, mode M, total
        /// 150 and person E give "【A】M 150 元：E", with 150 written by FormatTotal.
        /// </summary>
        public string GetComment(string btypeName, string imodeName, decimal? total, string etypeName)
        {
            if (!SysCon.AutoSummary)
            {
                return string.Empty;
            }
            return string.Format("【{0}】{1} {2} 元：{3}", btypeName, imodeName, FormatData.FormatTotal(total), etypeName);
        }


        #endregion
        #region BillDetail
        /// <summary>
        /// 重建明细
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base rebuild runs first. Every invoice field then comes from olddata, the grid
            // row as edited. Amounts go through FormatTotal, quantities through FormatQty and
            // price through FormatPrice, and a missing value becomes 0 or empty.
            detail = base.RebuildBillDetails(detail);
            IHashObject olddata = detail.GetValue<IHashObject>("olddata");
            detail["invoicemode"] = Form.InvoiceMode.Value;
            detail["vchcode"] = olddata.GetValue<string>("vchcode", string.Empty);
            detail["vchtype"] = olddata.GetValue<string>("vchtype", string.Empty);
            detail["taxtotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "taxtotal", new decimal(0)));
            detail["fintotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "fintotal", new decimal(0)));
            detail["finnototal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "finnototal", new decimal(0)));
            detail["total"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "total", new decimal(0)));
            detail["nototal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "nototal", new decimal(0)));
            detail["dlyorder"] = olddata.GetValue<string>("dlyorder", string.Empty);
            detail["ptypeid"] = olddata.GetValue<string>("ptypeid", string.Empty);
            detail["qty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "qty", new decimal(0)));
            detail["finqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "finqty", new decimal(0)));
            detail["finnoqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "finnoqty", new decimal(0)));
            detail["curqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "curqty", new decimal(0)));
            // The grid's price column is sent as curprice, and its dlycomment as comment.
            detail["curprice"] = FormatData.FormatPrice(FormatData.GetHashObject<decimal>(olddata, "price", new decimal(0)));
            detail["curtotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(olddata, "curtotal", new decimal(0)));
            detail["noqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "noqty", new decimal(0)));
            detail["comment"] = olddata.GetValue<string>("dlycomment", string.Empty);
            // Flavour fields are sent only under the same TraDevVersion test that added the
            // flavour columns.
            if (SysData.TraDevVersion == 4)
            {
                detail["kwtypeid"] = FormatData.GetHashObject<string>(olddata, "kwtypeid", string.Empty);
                detail["kwmancode"] = FormatData.GetHashObject<int>(olddata, "kwmancode", 0);
            }
            // olddata is nulled so the loaded row is not sent with the detail.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// 处理不能修改字段的重建方法
        /// </summary>
        /// <param name="selectedData"></param>
        /// <param name="isImport"></param>
        /// <param name="isCZD"></param>
        /// <returns></returns>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // Passes straight to the base with the same flags; no invoice field is changed here.
            var zb = base.ToRowData(selectedData, isImport, isCZD);

            return zb;

        }
        #endregion

        #region
        /// <summary>
        /// Keeps the base grid popup menu without adding entries.
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
        }
        #endregion

        /// <summary>
        /// Defers to the base for the selector column and price-entry flag.
        /// </summary>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            return;
        }

        #region 分配
        internal void DoFeeAutoAllot(object sender, EventArgs e)
        {
            // 检查表格中是否有已保存的数据
            if (Form.Grid.SaveData().Count <= 0)
            {
                UIUtils.CheckError(true, "请先录入需要分配的记录！");
            }
            else
            {
                // feeTotal is the amount typed in the header; unparsable text counts as 0. balance
                // is the Sum of finnototal over all rows, the amount still open.
                decimal feeTotal = FormatData.FormatTotal(FormatData.StringToDecimal(Form.ProcessingFeeInvoiceTotal.Text, Decimal.Zero));
                decimal balance = FormatData.FormatTotal(Form.Grid.Columns["finnototal"].SummaryValue);
                decimal dBase = 0; decimal dLeaseTotal = 0; decimal dConTotal = 0;

                 // A confirmation is asked when the two have opposite signs or nothing is open,
                 // for example 100 typed against -40 open. If the user agrees, the whole open
                 // balance is allocated instead of the typed amount.
                 if ((feeTotal >= 0 && balance < 0) || (feeTotal < 0 && balance > 0) || balance == 0)
                {
                    string tip = "开票总金额与未开票金额符号值不一致，分配结果可能不准确，要继续分配吗？";//不能开票提示
                    // 弹出确认对话框
                    CarpaClient.GraspMessageBox.Confirm(tip, delegate (bool ok)
                    {
                        if (!ok) return;
                        feeTotal = balance;
                        FeeAutoAllot(feeTotal, balance, dBase, dLeaseTotal, dConTotal);
                    });
                }
                else
                {
                    // With matching signs, the typed amount is allocated directly. dBase,
                    // dLeaseTotal and dConTotal start at 0.
                    FeeAutoAllot(feeTotal, balance, dBase, dLeaseTotal, dConTotal);
                }

            }
        }
        /// <summary>
        /// Spreads feeTotal over the rows by their finnototal. With a positive balance, negative
        /// rows are taken in full first and non-negative rows then filled in grid order until the
        /// amount is used up; a non-positive balance mirrors this with signs swapped. By-product
        /// rows also get price = finnototal / finnoqty and curqty = curtotal / price.
        /// </summary>
        public void FeeAutoAllot(decimal feeTotal, decimal balance, decimal dBase, decimal dLeaseTotal, decimal dConTotal)
        {
            // 获取保存后的记录
            IList data = Form.Grid.SaveData();

            // 初始化记录
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = data[i] as IHashObject;
                // 重置本次开票金额为0
                row["curtotal"] = 0;
                // __rowIndex locates the grid row to refresh; a row without it falls back to index
                // 0.
                Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
            }
            // 负数金额分配
            if (balance > 0)
            {
                // step1、分配负数金额
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject row = data[i] as IHashObject;
                    dBase = row.GetValue<decimal>("finnototal", 0);
                    if (dBase < 0)
                    {
                        // Subtracting a negative open amount raises what is left for the positive
                        // rows; feeTotal 150 and a row of -20 leave 170.
                        feeTotal = feeTotal - dBase;
                        // 将负未开票金额分配给当前记录
                        row["curtotal"] = dBase;
                        // 将记录金额计算为0
                        row["nototal"] = 0;
                        // When finnoqty is non-zero, the quantity follows the amount. finnototal
                        // -30 over finnoqty -3 gives price 10, curqty -3 and noqty 0.
                        if (invoiceType.Equals("1") && row.GetValue<decimal>("finnoqty") != 0)
                        {
                            decimal price = row.GetValue<decimal>("price", 0);
                            // 格式化化金格  价=金/量
                            price = FormatData.FormatPrice(FormatData.FormatTotal(row.GetValue<decimal>("finnototal")) / FormatData.FormatQty(row.GetValue<decimal>("finnoqty")));
                            // 根据价格计算量（开票量）
                            row["curqty"] = FormatData.FormatQty(FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0)) / price);
                            // 计算剩余量（余数）
                            row["noqty"] = FormatData.FormatQty(row.GetValue<decimal>("finnoqty", 0)) - FormatData.FormatQty(row.GetValue<decimal>("curqty", 0));
                            row["price"] = price;
                        }
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                    }
                }
                // step2、分配正数金额
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject row = data[i] as IHashObject;
                    dBase = row.GetValue<decimal>("finnototal", 0);
                    if (dBase >= 0)
                    {
                        // 判断本次剩余开票金额是否足够分配
                        if (feeTotal - dConTotal >= 0)
                        {
                            dLeaseTotal = feeTotal - dConTotal;
                            dConTotal = dConTotal + dBase;
                            row["curtotal"] = (feeTotal - dConTotal >= 0 ? dBase : dLeaseTotal);
                        }
                        else
                        {
                            // 将不能分到的负金额置为零
                            row["curtotal"] = 0;
                        }
                        // 将记录金额计算为剩余未分到的金额
                        row["nototal"] = FormatData.FormatTotal(row.GetValue<decimal>("finnototal", 0)) - FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0));
                        if (invoiceType.Equals("1"))
                        {
                            // 处理未开票金额或者未开票量为0的情况，以防出现除0报错
                            if (row.GetValue<decimal>("finnototal") == 0 || row.GetValue<decimal>("finnoqty") == 0)
                            {
                                continue;
                            }
                            decimal price = FormatData.FormatPrice(row.GetValue<decimal>("price", 0));
                            // 格式化化金格  价=金/量
                            price = FormatData.FormatPrice(FormatData.FormatTotal(row.GetValue<decimal>("finnototal")) / FormatData.FormatQty(row.GetValue<decimal>("finnoqty")));
                            // 根据单价计算开票量
                            row["curqty"] = FormatData.FormatTotal(FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0)) / price);
                            // 计算余数   余数=剩余未开票数量-本次开票数量
                            row["noqty"] = FormatData.FormatQty(row.GetValue<decimal>("finnoqty", 0)) - FormatData.FormatQty(row.GetValue<decimal>("curqty", 0));
                            row["price"] = price;
                        }
                        // 刷新对应行
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                    }
                }
                // 正数金额分配
            }
            else
            {
                // step1、分配正数金额
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject row = data[i] as IHashObject;
                    // With a non-positive balance the roles swap. Positive rows are taken in full
                    // first, read through FormatTotal.
                    dBase = FormatData.FormatTotal(row.GetValue<decimal>("finnototal", 0));
                    if (dBase > 0)
                    {
                        // Subtracting a positive open amount pushes a non-positive feeTotal
                        // further down; -150 with a row of 20 gives -170.
                        feeTotal = feeTotal - dBase;
                        // 将正未开票金额分配给当前记录
                        row["curtotal"] = dBase;
                        // 将记录金额计算为0
                        row["nototal"] = 0;
                        // Each fully taken row's quantity follows the amount, as in the other
                        // branch.
                        if (invoiceType.Equals("1"))
                        {
                            decimal price = FormatData.FormatPrice(row.GetValue<decimal>("price", 0));
                            // 格式化单价   价=金/量
                            price = FormatData.FormatPrice(FormatData.FormatTotal(row.GetValue<decimal>("finnototal")) / FormatData.FormatQty(row.GetValue<decimal>("finnoqty")));
                            // 根据价格计算量（开票量）
                            row["curqty"] = FormatData.FormatTotal(FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0)) / price);
                            // 计算剩余量（余数）
                            row["noqty"] = FormatData.FormatQty(row.GetValue<decimal>("finnoqty", 0)) - FormatData.FormatQty(row.GetValue<decimal>("curqty", 0));
                            row["price"] = price;
                        }
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                    }
                }
                // step2、分配负数金额
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject row = data[i] as IHashObject;
                    dBase = FormatData.FormatTotal(row.GetValue<decimal>("finnototal", 0));
                    if (dBase <= 0)
                    {
                        // 判断本次剩余开票金额是否足够分配
                        if (feeTotal - dConTotal <= 0)
                        {
                            dLeaseTotal = feeTotal - dConTotal;
                            dConTotal = dConTotal + dBase;
                            row["curtotal"] = (feeTotal - dConTotal <= 0 ? dBase : dLeaseTotal);
                            Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                        }
                        else
                        {
                            // 将不能分到的负金额置为零
                            row["curtotal"] = 0;
                        }

                        // 将记录金额计算为剩余未分到的金额
                        row["nototal"] = FormatData.FormatTotal(row.GetValue<decimal>("finnototal", 0)) - FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0));

                        if (invoiceType.Equals("1"))
                        {
                            // 处理未开票金额或者未开票量为0的情况，以防出现除0报错
                            if (row.GetValue<decimal>("finnototal") == 0 || row.GetValue<decimal>("finnoqty") == 0)
                            {
                                continue;
                            }
                            decimal price = FormatData.FormatPrice(row.GetValue<decimal>("price", 0));
                            // 格式化化金格  价=金/量
                            price = FormatData.FormatPrice(FormatData.FormatTotal(row.GetValue<decimal>("finnototal")) / FormatData.FormatQty(row.GetValue<decimal>("finnoqty")));
                            // 根据单价计算开票量   数量=金额/单价
                            row["curqty"] = FormatData.FormatTotal(FormatData.FormatTotal(row.GetValue<decimal>("curtotal", 0)) / price);
                            // 计算余数   余数=剩余未开票数量-本次开票数量
                            row["noqty"] = FormatData.FormatQty(row.GetValue<decimal>("finnoqty", 0)) - FormatData.FormatQty(row.GetValue<decimal>("curqty", 0));
                            row["price"] = price;
                        }
                        // 刷新对应行
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                    }
                }
            }
            // 重新计算表格头部的总金额
            Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Convert.ToDecimal(Form.Grid.Columns["curtotal"].SummaryValue.ToString())).ToString();

        }

        #endregion
        #region LevelRow Change
        internal void DoChangeDlyComment(object send, EventArgs e)
        {
            // Pending edits are committed first. The selected row is removed when it is missing or
            // has no __rowIndex, and selection is later reset to the row under the mouse.
            Form.Grid.SaveData();
            IHashObject rowdata = Form.Grid.SelectedRowData;
            if (rowdata == null || !rowdata.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                });
            }
        }

        /// <summary>
        /// 本次开票金额改变
        /// </summary>
        /// <param name="send"></param>
        /// <param name="e"></param>
        internal void DoChangeCurTotalByBill(object send, ColumnChangeEventArgs e)
        {
            // Works on the row passed with the event. A row without a bill number key is removed
            // instead of being validated.
            IHashObject rowData = e.RowData as IHashObject;
            // 当前选中的行数据为空的情况不处理
            if (rowData == null || !rowData.ContainsKey("number"))
            {
                Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                });
                return;
            }
            else
            {
                // Cells are read as strings and parsed, with 0 as the fallback, then rounded
                // through FormatTotal.
                decimal curtotal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("curtotal", "0"), Decimal.Zero));
                decimal finnototal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("finnototal", "0"), Decimal.Zero));
                //校验大小
                string errInfo = "";
                // Sign rule: the amount must share the sign of the open amount, and a zero open
                // amount allows only zero. A refused entry is reset to 0.
                if ((finnototal >= 0 && curtotal < 0) || (finnototal <= 0 && curtotal > 0))
                {
                    rowData["curtotal"] = 0;
                    curtotal = Decimal.Zero;
                    errInfo = "开票金额与未开票金额数值符号不一致！";
                }
                else if (finnototal < 0)
                {
                    if (finnototal > curtotal)
                    {
                        rowData["curtotal"] = 0;
                        curtotal = Decimal.Zero;
                        errInfo = "可用开票金额不足，请重新输入！";
                    }
                }
                else if (finnototal < curtotal)
                {
                    rowData["curtotal"] = 0;
                    curtotal = Decimal.Zero;
                    errInfo = "可用开票金额不足，请重新输入！";
                }
                // nototal is recomputed in every case; 100 open with 60 typed gives 40, and a
                // refused entry leaves the full open amount.
                rowData["nototal"] = finnototal - curtotal;
                Form.Grid.ModifySelectedRowData(rowData);

                //重新计算表格头部的总金额
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                if (errInfo != "")
                {
                    //解决 回车键和Esc键触发提示后修改为空的情况
                    StackTrace trace = new StackTrace();
                    StackFrame[] frames = trace.GetFrames();
                    foreach (StackFrame frame in frames)
                    {
                        if (frame.GetMethod().Name == "ProcessEscapeKey")
                        {
                            Form.IsKeyPressed.Value = true;
                        }
                    }
                    UIUtils.CheckError(true, errInfo);
                }
            }
            // IsKeyPressed is lowered at the end of the handler.
            Form.IsKeyPressed.Value = false;
        }

        /// <summary>
        /// 本次开票数量改变
        /// </summary>
        /// <param name="send"></param>
        /// <param name="e"></param>
        internal void DoChangeCurQty(object send, ColumnChangeEventArgs e)
        {
            // Same row guard as the by-bill amount handler, keyed on the bill number.
            IHashObject rowData = e.RowData as IHashObject;
            // 当前选中的行数据为空的情况不处理
            if (rowData == null || !rowData.ContainsKey("number"))
            {
                Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                });
                return;
            }
            else
            {
                decimal curtotal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("curtotal", "0"), Decimal.Zero));
                decimal finnototal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("finnototal", "0"), Decimal.Zero));
                decimal curqty = FormatData.FormatQty(FormatData.StringToDecimal(rowData.GetValue<string>("curqty", "0"), Decimal.Zero));
                decimal finnoqty = FormatData.FormatQty(FormatData.StringToDecimal(rowData.GetValue<string>("finnoqty", "0"), Decimal.Zero));
                decimal price = FormatData.FormatPrice(FormatData.StringToDecimal(rowData.GetValue<string>("price", "0"), Decimal.Zero));

                string errInfo = "";
                // 新数量*单价取2小数后大于1000000000
                if (curqty * price > 1000000000 || curqty * price < -1000000000)
                {
                    errInfo = "运算结果金额列超过允许的值，系统将自动还原为修改的值。";
                    curqty = FormatData.FormatQty(Convert.ToDecimal(e.OldValue));
                }
                //校验大小
                if ((curqty > Decimal.Zero && finnoqty < Decimal.Zero) || (curqty < Decimal.Zero && finnoqty > Decimal.Zero))
                {
                    errInfo = "开票数量与未开票数量数值符号不一致！";
                    curqty = Decimal.Zero;
                }
                if (finnoqty < Decimal.Zero)
                {
                    if (finnoqty > curqty)
                    {
                        errInfo = "可用开票数量不足，请重新输入！";
                        curqty = Decimal.Zero;
                    }
                }
                else if (finnoqty < curqty)
                {
                    errInfo = "可用开票数量不足，请重新输入！";
                    curqty = Decimal.Zero;
                }
                //存储四舍五入后的金额
                decimal curTotalForRound = FormatData.FormatTotal((curqty * price));
                //如果输入的待开票金额已经计算完了未开票金额，不用再校验金额
                if (finnototal < 0)
                {
                    if (finnototal > curTotalForRound)
                    {
                        errInfo = "可用开票金额不足，请重新输入！";
                        price = finnototal / finnoqty;
                    }
                }
                else if (finnototal < curTotalForRound)
                {
                    errInfo = "可用开票金额不足，请重新输入！";
                    price = FormatData.FormatPrice((finnototal) / finnoqty);
                }
                // The row is rebuilt from the final quantity and price. curqty 10 at price 10 with
                // 100 and 10 open gives curtotal 100, nototal 0 and noqty 0.
                rowData["curqty"] = curqty;
                rowData["price"] = price;
                rowData["curtotal"] = FormatData.FormatTotal(curqty * price);
                rowData["nototal"] = finnototal - FormatData.FormatTotal(curqty * price);
                rowData["noqty"] = finnoqty - curqty;
                Form.Grid.ModifySelectedRowData(rowData);
                //重新计算表格头部的总金额
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                if (errInfo != "")
                {
                    //解决 回车键和Esc键触发提示后修改为空的情况
                    StackTrace trace = new StackTrace();
                    StackFrame[] frames = trace.GetFrames();
                    foreach (StackFrame frame in frames)
                    {
                        if (frame.GetMethod().Name == "ProcessEscapeKey")
                        {
                            Form.IsKeyPressed.Value = true;
                        }
                    }
                    //本次修改为空后，更改单位出现提示错误的问题
                    CarpaClient.GraspMessageBox.Show(errInfo);
                    GoodsBill.gridChangeStatus = false;
                    return;
                }
                GoodsBill.gridChangeStatus = true;
            }
            Form.IsKeyPressed.Value = false;
        }

        /// <summary>
        /// 本次开票金额改变
        /// </summary>
        /// <param name="send"></param>
        /// <param name="e"></param>
        internal void DoChangeCurTotalByPro(object send, EventArgs e)
        {
            // Unlike the other amount handler, this one commits the grid and reads the selected
            // row. A row missing __rowIndex is removed.
            Form.Grid.SaveData();
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null || !rowData.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteRow(Form.Grid.SelectedRowIndex);
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Grid.SelectedRowIndex = Form.Grid.CurrentMousePosition.RowIndex;
                });
                return;
            }
            else
            {
                decimal curtotal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("curtotal", "0"), Decimal.Zero));
                decimal finnototal = FormatData.FormatTotal(FormatData.StringToDecimal(rowData.GetValue<string>("finnototal", "0"), Decimal.Zero));
                decimal curqty = FormatData.FormatQty(FormatData.StringToDecimal(rowData.GetValue<string>("curqty", "0"), Decimal.Zero));
                decimal noqty = FormatData.FormatQty(FormatData.StringToDecimal(rowData.GetValue<string>("noqty", "0"), Decimal.Zero));
                decimal finnoqty = FormatData.FormatQty(FormatData.StringToDecimal(rowData.GetValue<string>("finnoqty", "0"), Decimal.Zero));
                decimal price = FormatData.FormatPrice(FormatData.StringToDecimal(rowData.GetValue<string>("price", "0"), Decimal.Zero));
                //校验大小
                string errInfo = "";
                //打印错误提示
                if (curqty == 0)
                {
                    errInfo = "请先输入本次开票数量！";
                    curqty = Decimal.Zero;
                }
                else if ((finnototal > Decimal.Zero && curtotal < Decimal.Zero) || (finnototal < Decimal.Zero && curtotal > Decimal.Zero))
                {
                    errInfo = "开票金额与未开票金额数值符号不一致！";
                    curqty = Decimal.Zero;
                }
                else if (finnototal == 0 && curtotal != 0)
                {
                    errInfo = "开票金额与未开票金额数值符号不一致！";
                    // When an amount check fails, price falls back to the open unit price
                    // finnototal / finnoqty.
                    price = FormatData.FormatPrice(finnototal / finnoqty);
                    rowData["price"] = price;
                }
                else if (finnototal < Decimal.Zero)
                {

                    if (finnototal > curtotal)
                    {
                        errInfo = "可用开票金额不足，请重新输入！";
                        price = FormatData.FormatPrice(finnototal / finnoqty);
                        rowData["price"] = price;
                    }
                    else
                    {
                        // Within a negative limit, the typed amount sets the price as curtotal /
                        // curqty.
                        price = curqty == 0 ? FormatData.FormatPrice(finnototal / finnoqty) : FormatData.FormatPrice(curtotal / curqty);
                        rowData["price"] = price;
                    }
                }
                else if (finnototal < curtotal)
                {
                    errInfo = "可用开票金额不足，请重新输入！";
                    price = FormatData.FormatPrice(finnototal / finnoqty);
                    rowData["price"] = price;
                }
                else
                {
                    if (finnoqty < Decimal.Zero)
                    {
                        if (finnoqty > curqty)
                        {
                            errInfo = "可用开票数量不足，请重新输入！";
                            curqty = Decimal.Zero;
                        }
                    }
                    else if (finnoqty < curqty)
                    {
                        errInfo = "可用开票数量不足，请重新输入！";
                        curqty = Decimal.Zero;
                    }
                    // In the normal case the price also comes from the typed amount; curqty 4 and
                    // curtotal 50 give 12.5. A quantity reset to 0 falls back to finnototal /
                    // finnoqty.
                    price = curqty == 0 ? FormatData.FormatPrice(finnototal / finnoqty) : FormatData.FormatPrice(curtotal / curqty);
                    rowData["price"] = price;
                }
                // curtotal is rebuilt as curqty × price, so the stored amount follows the derived
                // price and can differ slightly from the typed one after rounding. 4 × 12.5 gives
                // 50, nototal 100 - 50 = 50 and noqty 10 - 4 = 6.
                rowData["curqty"] = curqty;
                rowData["curtotal"] = FormatData.FormatTotal(curqty * price);
                rowData["nototal"] = finnototal - FormatData.FormatTotal(curqty * price);
                rowData["noqty"] = finnoqty - curqty;
                Form.Grid.ModifySelectedRowData(rowData);
                // The header total is re-read from the curtotal Sum.
                Form.ProcessingFeeInvoiceTotal.Text = FormatData.FormatTotal(Form.Grid.Columns["curtotal"].SummaryValue).ToString();
                if (errInfo != "")
                {
                    //解决 回车键和Esc键触发提示后修改为空的情况
                    StackTrace trace = new StackTrace();
                    StackFrame[] frames = trace.GetFrames();
                    foreach (StackFrame frame in frames)
                    {
                        if (frame.GetMethod().Name == "ProcessEscapeKey")
                        {
                            Form.IsKeyPressed.Value = true;
                        }
                    }
                    UIUtils.CheckError(true, errInfo);
                }
            }
        }

        #endregion
        #region 保存前校验

        /// <summary>
        /// Reads the server's save result after the base check. ndxreturn reports header errors,
        /// and returnvalue with colrowno reports a row error.
        /// </summary>
        public override bool SaveAfterBillCheck(IHashObject data, VchType vchType)
        {
            base.SaveAfterBillCheck(data, vchType);
            int ndxReturn = data.GetValue<int>("ndxreturn", 0);
            int returnValue = data.GetValue<int>("returnvalue", 0);
            int colrowno = data.GetValue<int>("colrowno", 0);

            // ReturnValue返回值取0正常继续,<0都是错误
            if (ndxReturn < 0)
            {
                // Any negative ndxreturn leads to the false return below, after one prompt or
                // error chosen by code.
                Form.IsKeyPressed.Value = false;
                switch (ndxReturn)
                {
                    // For a duplicate bill number (-1) or invoice number (-2), accepting appends a
                    // marker to InvoiceRepeat and calls GoodsBill.BillPass. RebuildBillIndex sends
                    // that marker as ignorerrrors; refusing moves focus to the field to change.
                    case -1:
                        string confirmTip = "重复的开票编号是否要保存？";
                        GraspMessageBox.Confirm(confirmTip, delegate (bool ok)
                        {
                            if (ok)
                            {
                                // 设置隐藏域字段值，标识前端允许重复的字段
                                Form.InvoiceRepeat.Value = Form.InvoiceRepeat.Value + "repeatNumber,";
                                GoodsBill.BillPass();
                            }
                            else
                            {
                                Form.BillInvNumber.Focus();
                            }
                        });
                        break;
                    case -2://发票号重复
                        string confirmTip2 = "重复的发票号是否要保存？";
                        GraspMessageBox.Confirm(confirmTip2, delegate (bool ok)
                        {
                            if (ok)
                            {
                                // 设置隐藏域字段值，标识前端允许重复的字段
                                Form.InvoiceRepeat.Value = Form.InvoiceRepeat.Value + "repeatInvoiceNo,";
                                GoodsBill.BillPass();
                            }
                            else
                            {
                                Form.InvoiceNumber.Focus();
                            }
                        });
                        break;
                    // -3 and -4 mean the unit or the invoicing person was deleted or made a class;
                    // focus goes to that selector.
                    case -3:
                        Form.Btype.Focus();
                        UIUtils.CheckError(true, "开票单位已删除或分类!");
                        break;
                    case -4:
                        Form.Etype.Focus();
                        UIUtils.CheckError(true, "开票人已删除或分类!");
                        break;
                }
                return false;
            }
            // The markers are cleared once the header passes, so a duplicate accepted once is not
            // carried to later saves.
            Form.InvoiceRepeat.Value = "";

            // ColRowNo记录错误所在行
            if (returnValue < 0)
            {
                // colrowno is 1-based, so 3 selects index 2. Focus then goes to the amount or
                // quantity column that needs correcting.
                Form.Grid.SelectedRowIndex = (colrowno) - 1;
                Form.IsKeyPressed.Value = false;
                switch (returnValue)
                {
                    // Row codes: -1 reversed bills, -2 amount and -3 quantity over the open
                    // figure, -4 and -5 balance and remainder out of step.
                    case -1:
                        UIUtils.CheckError(true, "红冲单据不允许开发票!");
                        break;
                    case -2:
                        Form.Grid.FocusSelectedRowColumn("curtotal");
                        UIUtils.CheckError(true, "可用开票金额不足，请重新输入！");
                        break;
                    case -3:
                        Form.Grid.FocusSelectedRowColumn("curqty");
                        UIUtils.CheckError(true, "可用开票数量不足，请重新输入！");
                        break;
                    case -4:
                        Form.Grid.FocusSelectedRowColumn("curqty");
                        UIUtils.CheckError(true, "余额为零时余数也应为零，请重新输入！");
                        break;
                    case -5:
                        Form.Grid.FocusSelectedRowColumn("curtotal");
                        UIUtils.CheckError(true, "余数为零时余额也应为零，请重新输入！");
                        break;
                    // -100 and -200 mean the bill was already invoiced under the other mode. -300
                    // and -500 mean the bill or product was deleted, and -400 that the unit
                    // differs from the source bill's.
                    case -100:
                        UIUtils.CheckError(true, "已按商品开过发票，不能再按单据开票！");
                        break;
                    case -200:
                        UIUtils.CheckError(true, "已按单据开过发票，不能再按商品开票！");
                        break;
                    case -300:
                        UIUtils.CheckError(true, "该单据已被删除，不能开票！");
                        break;
                    case -400:
                        UIUtils.CheckError(true, "开票单位与原单据不符，不能开票！");
                        break;
                    case -500:
                        UIUtils.CheckError(true, "该商品已被删除，不能开票！");
                        break;
                }
            }

            return true;
        }
        #endregion
    }

}
