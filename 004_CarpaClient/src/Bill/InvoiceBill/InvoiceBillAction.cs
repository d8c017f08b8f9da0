/*
 * Drives a purchase or sales invoice entry form. An imode of "0" gives the purchase title and the
 * "ALLBUY" source lookup, and any other value gives the sales variant. The invoiceType field
 * chooses between invoicing whole source bills ("0") and invoicing product lines ("1"), which
 * changes the grid columns, the row edit handlers and the detail save call. Initialize sets the
 * title, wires events, applies read-only state and prepares selectors, and DoFormLoading then
 * fixes the open state and invoice type and rebuilds the columns. Source rows come from
 * GetInvoiceVch through a modal FoldBillInvoiceAction and are merged by BuildGridData; the edit
 * handlers or DoFeeAutoAllot then fill the amounts and keep ProcessingFeeTotal equal to the
 * curtotal column sum. From the close prompt, CheckBill runs and then SaveData posts the header,
 * and only on a non-negative returned code does it post the rows, refresh baseAction's grid and
 * close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.InvoiceBill.Proxy;
using GraspControls;
using GraspControls.Tc;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;



namespace CarpaClient.Bill.InvoiceBill
{
    /// <summary>
    /// Page action tying InvoiceBillForm to InvoiceBillServiceProxy; Form, Service, PageParams,
    /// ServerContext and UserInfo all come from the PageAction base and are used throughout.
    /// </summary>
    public class InvoiceBillAction : PageAction<InvoiceBillForm, InvoiceBillServiceProxy>
    {
        /// <summary>
        /// Set only by DoFormLoading: "A" edit mode gives Open, anything else Reading; Reading
        /// stops DoSelectVch and lets closing skip the save prompt.
        /// </summary>
        private BillOpenState billOpenState;
        /// <summary>
        /// Becomes true at the end of Initialize; before that, DoFormLoading forces by-bill mode
        /// and LoadBillDataInitForm assigns the tab order, and afterwards neither does.
        /// </summary>
        private bool isInitialize;
        /// <summary>
        /// "0" means invoicing whole bills and "1" invoicing product lines; it selects the column
        /// set, the duplicate key in BuildGridData, the row checks and the detail save method, and
        /// it is changed by BtypeChanged and DoFormLoading.
        /// </summary>
        private string invoiceType = "0";

        /// <summary>
        /// Last Btype value accepted by BtypeChanged; when a change is refused because the grid has
        /// rows, the selector is reset to this id.
        /// </summary>
        private string btypeId;

        /// <summary>
        /// Caller-supplied action whose form must contain an XWGrid named "Grid"; SaveData
        /// refreshes that grid's pager after a successful save, so it has to be assigned before
        /// saving.
        /// </summary>
        public PageAction baseAction;

        public InvoiceBillAction(InvoiceBillForm form)
            : base(form)
        {
        }

        public InvoiceBillAction()
        {
        }

        /// <summary>
        /// Builds the form from the gaml layout at the given path rather than from code.
        /// </summary>
        protected override InvoiceBillForm CreateForm()
        {
            return GamlReader.LoadForm<InvoiceBillForm>("Bill/InvoiceBill/InvoiceBill.gaml");
        }

        /// <summary>
        /// Each read constructs a new proxy instance; nothing is cached.
        /// </summary>
        public CarpaServer.Bill.Proxy.BillWebServiceProxy BillService
        {
            get { return new CarpaServer.Bill.Proxy.BillWebServiceProxy(); }
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            // Order matters: isInitialize is set last, so handlers that check it see false while
            // the earlier setup steps run.
            base.Initialize();
            InitTitle();
            BindControlEvents();
            // Missing editmode defaults to "V" here and makes everything read-only, whereas
            // DoFormLoading defaults the same parameter to "A" (open).
            SetControlsReadOnly(PageParams.GetValue<string>("editmode", "V").Equals("V"));
            InitTcModel();
            isInitialize = true;
        }

        /// <summary>
        /// Picks the purchase or sales caption from imode ("0" is purchase, anything else sales)
        /// and appends the logged-in user's name to the window title, while the in-form label gets
        /// the bare caption.
        /// </summary>
        protected void InitTitle()
        {
            // Total field precision follows the configured total digits so its display matches the
            // grid's amount columns.
            Form.ProcessingFeeTotal.DecimalScale = DitDefInfo.DitTotal;
            if (PageParams.GetValue<string>("imode").Equals("0"))
            {
                Form.Title = "进货发票";
                Form.Title = string.Format("{0}【制单人：{1}】", Form.Title, UserInfo.UserName);
                Form.lblTitle.Text = "进货发票";
            }
            else
            {
                Form.Title = "销售发票";
                Form.Title = string.Format("{0}【制单人：{1}】", Form.Title, UserInfo.UserName);
                Form.lblTitle.Text = "销售发票";
            }
        }

        /// <summary>
        /// 绑定控件相关事件
        /// </summary>
        protected void BindControlEvents()
        {
            Form.Loaded += FormLoaded;
            Form.BtypeDetail.Click += DoBtypeDetail;
            Form.EmployDetail.Click += DoEmployDetail;

            // Pressing Enter in the bill number moves focus into the grid; the move is queued
            // through the dispatcher so it runs after the current key event finishes.
            Form.BillNumber.EnterPress += ((sender, e) =>
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.Grid.Focus();
                });
            });
            Form.Btype.Change += BtypeChanged;
            Form.Grid.PopopMenuLoaded += DoPopopMenuLoaded;
        }

        /// <summary>
        /// Changing the invoicing unit is refused while rows exist, because rows were fetched for
        /// the previous unit. Otherwise the server's last invoice mode for this imode and unit sets
        /// both the InvoiceMode index and invoiceType, and the grid is emptied and rebuilt.
        /// Example: a returned 1 selects index 1, invoiceType "1" and the product columns.
        /// </summary>
        internal void BtypeChanged(object sender, EventArgs e)
        {
            if (Form.Grid.SaveData().Count > 0)
            {
                // Puts the selector back to the previously accepted unit before warning, so
                // btypeId and the visible value stay consistent.
                CarpaClient.Common.ReportCommon.SetSelectorEditName(Form.Btype, btypeId, "b");
                GraspMessageBox.Show("请删除单据内容后，再更换开票单位。", "提示");
                return;
            }
            btypeId = Form.Btype.Value.ToString();
            int vchMode = Service.getLastInvoiceInfo(PageParams.GetValue("imode", "0"), btypeId);
            Form.InvoiceMode.SelectedIndex = vchMode;
            invoiceType = vchMode.ToString();
            Form.Grid.Clear();
            // Columns must be cleared first because InitColumns only appends.
            Form.Grid.Columns.Clear();
            InitColumns();
        }


        /// <summary>
        /// 窗体装载时事件
        /// </summary>
        internal void FormLoaded(object sender, EventArgs e)
        {
            // Fills header controls from a "_bill" hash placed in the server context; when none is
            // present (a new invoice) the form keeps its defaults. Missing keys fall back to index
            // 0, amount 0 and id "0".
            var _billH = ServerContext["_bill"] as IHashObject;
            if (_billH == null) { return; };

            Form.InvoiceType.SelectedIndex = _billH.GetValue("invoicetype", 0); // invoicetype
            Form.InvoiceMode.SelectedIndex = _billH.GetValue("invoicemode", 0);
            Form.ProcessingFeeTotal.Value = _billH.GetValue("total", (decimal)0.00);// total
            CarpaClient.Common.ReportCommon.SetSelectorEditName(Form.Btype, _billH.GetValue("btypeid", "0"), "b");//  btypeid
            CarpaClient.Common.ReportCommon.SetSelectorEditName(Form.Etype, _billH.GetValue("etypeid", "0"), "e");//  etypeid
        }

        /// <summary>
        /// Appends the column set for the current imode/invoiceType pair, so callers clear Columns
        /// first. The grid ConfigID is this object's hash plus a fixed offset per combination
        /// (imode "1" with invoiceType "1" gives +709); any other imode leaves ConfigID unchanged.
        /// </summary>
        protected void InitColumns()
        {
            string imodeTemp = PageParams.GetValue<string>("imode");
            switch (imodeTemp)
            {
                case "0":
                    if (invoiceType == "0")
                    {
                        Form.Grid.ConfigID = GetHashCode() + 706;
                    }
                    else
                    {
                        Form.Grid.ConfigID = GetHashCode() + 707;
                    }
                    break;
                case "1":
                    if (invoiceType == "0")
                    {
                        Form.Grid.ConfigID = GetHashCode() + 708;
                    }
                    else
                    {
                        Form.Grid.ConfigID = GetHashCode() + 709;
                    }
                    break;
            }
            // Columns shared by both layouts; the vfullname text column is filled per row by
            // DoBeforeDataBind from the vchtype code.
            Form.Grid.Columns.Add(HHColumn.TextColumn("发票内部号", "invoicecode", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("vchtype", false, true));
            Form.Grid.Columns.Add(SelectVchtypeColumnName());
            Form.Grid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true));
            Form.Grid.Columns.Add(HHColumn.TextColumn("单据日期", "date"));
            Form.Grid.Columns.Add(HHColumn.TextColumn("摘要", "summary"));
            // By-bill layout: only curtotal and dlycoment are editable, and the method returns
            // before the product columns are added.
            if (invoiceType.Equals("0"))
            {
                var taxTotal = HHColumn.TotalColumn("价税合计", "taxtotal", true, true);
                taxTotal.SummaryKind = ColumnSummaryKind.Sum;
                Form.Grid.Columns.Add(taxTotal);
                var finTotal = HHColumn.TotalColumn("已开票金额", "fintotal", true, true);
                finTotal.SummaryKind = ColumnSummaryKind.Sum;
                Form.Grid.Columns.Add(finTotal);
                var finNoTotal = HHColumn.TotalColumn("未开票金额", "finnototal", true, true);
                finNoTotal.SummaryKind = ColumnSummaryKind.Sum;
                Form.Grid.Columns.Add(finNoTotal);

                var curTotal = HHColumn.TotalColumn("本次开票金额", "curtotal");
                curTotal.SummaryKind = ColumnSummaryKind.Sum;
                curTotal.IsReadOnly = false;
                // Editing this amount runs the per-bill validation that clamps it against the
                // uninvoiced amount and refreshes the header total.
                curTotal.Change += DoChangeCurTotalByBill;
                Form.Grid.Columns.Add(curTotal);
                var balance = HHColumn.TotalColumn("余额", "balance", true, true);
                balance.SummaryKind = ColumnSummaryKind.Sum;
                Form.Grid.Columns.Add(balance);
                Form.Grid.Columns.Add(HHColumn.TextColumn("附加说明", "comment"));
                var dlyComment = HHColumn.TextColumn("单据备注", "dlycoment");
                dlyComment.Change += DoChangeDlyComment;
                dlyComment.IsReadOnly = false;
                Form.Grid.Columns.Add(dlyComment);
                return;
            }
            // Product layout: both curqty and curtotal are editable, each with its own handler;
            // price is recalculated by those handlers, not typed.
            Form.Grid.Columns.Add(SelectPtypeColumnUserCode());
            Form.Grid.Columns.Add(SelectPtypeColumnName());
            Form.Grid.Columns.Add(PtypeXWBaseInfoColumn());
            Form.Grid.Columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            Form.Grid.Columns.Add(HHColumn.TextColumn("计量单位", "uname"));
            var taxTot = HHColumn.TotalColumn("含税单价", "hantaxtotal", true, true);
            taxTot.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(taxTot);
            var tot = HHColumn.TotalColumn("价税合计", "taxtotal", true, true);
            tot.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(tot);
            Form.Grid.Columns.Add(HHColumn.QtyColumn("已开票数量", "finqty", true, true));
            var finQty = HHColumn.QtyColumn("未开票数量", "finnoqty", true, true);
            finQty.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(finQty);
            var fTotal = HHColumn.TotalColumn("已开票金额", "fintotal", true, true);
            fTotal.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(fTotal);
            var noFtotal = HHColumn.TotalColumn("未开票金额", "finnototal", true, true);
            noFtotal.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(noFtotal);
            var curQty = HHColumn.QtyColumn("本次开票数量", "curqty");
            curQty.SummaryKind = ColumnSummaryKind.Sum;
            curQty.IsReadOnly = false;
            curQty.Change += DoChangeCurQty;
            Form.Grid.Columns.Add(curQty);
            Form.Grid.Columns.Add(HHColumn.TotalColumn("本次开票单价", "price"));
            var curTotalc = HHColumn.TotalColumn("本次开票金额", "curtotal");
            curTotalc.SummaryKind = ColumnSummaryKind.Sum;
            curTotalc.IsReadOnly = false;
            curTotalc.Change += DoChangeCurTotalByPro;
            Form.Grid.Columns.Add(curTotalc);
            var balancec = HHColumn.TotalColumn("余额", "balance", true, true);
            balancec.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(balancec);
            var noqty = HHColumn.TotalColumn("余数", "noqty", true, true);
            noqty.SummaryKind = ColumnSummaryKind.Sum;
            Form.Grid.Columns.Add(noqty);
            Form.Grid.Columns.Add(HHColumn.TextColumn("附加说明", "comment"));
            var dlyCommentc = HHColumn.TextColumn("单据备注", "dlycoment");
            dlyCommentc.Change += DoChangeDlyComment;
            dlyCommentc.IsReadOnly = false;
            Form.Grid.Columns.Add(dlyCommentc);


        }

        /// <summary>
        /// 单据初始化
        /// </summary>
        protected void InitTcModel()
        {
            // Blank dates default to the login date; existing text, such as values loaded with a
            // bill, is kept.
            Form.PayDate.Text = string.IsNullOrEmpty(Form.PayDate.Text) ? UserInfo.LoginDate : Form.PayDate.Text;
            Form.VchDate.Text = string.IsNullOrEmpty(Form.VchDate.Text) ? UserInfo.LoginDate : Form.VchDate.Text;
            // Each selector gets its mode from the selector manager and loses the Stock unit; only
            // Btype also gains the Etype unit.
            Form.Btype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(Form.Btype.TypeName, Form.Btype.ModeName);
            Form.Btype.Mode.Units.Remove(SelectorUnit.Stock);
            Form.Btype.Mode.Units.Add(SelectorUnit.Etype);
            Form.Etype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(Form.Etype.TypeName, Form.Etype.ModeName);
            Form.Etype.Mode.Units.Remove(SelectorUnit.Stock);
            Form.Dtype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(Form.Dtype.TypeName, Form.Dtype.ModeName);
            Form.Dtype.Mode.Units.Remove(SelectorUnit.Stock);
            Form.Mtype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(Form.Mtype.TypeName, Form.Mtype.ModeName);
            Form.Mtype.Mode.Units.Remove(SelectorUnit.Stock);
        }


        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Decides open versus reading from editmode (default "A").
            billOpenState = PageParams.GetValue<string>("editmode", "A").Equals("A") ? BillOpenState.Open : BillOpenState.Reading;
            // Before Initialize completes, an opened bill always starts in by-bill mode. Otherwise
            // the mode comes from the "invoicemode" page parameter, which DoPropertyChanged fills
            // with the InvoiceMode text; only the exact text "按商品开发票" gives "1".
            if (!isInitialize && billOpenState == BillOpenState.Open)
            {
                invoiceType = "0";
            }
            else
            {
                invoiceType = PageParams.GetValue<string>("invoicemode", "0") == "按商品开发票" ? "1" : "0";
            }
            LoadBillDataInitForm();
            Form.Grid.Columns.Clear();
            InitColumns();
        }

        /// <summary>
        /// The tab order is assigned only on the first load; later loads keep whatever order is
        /// already in place.
        /// </summary>
        internal void LoadBillDataInitForm()
        {
            Form.FocusNextControlDependOnTabIndex = true;
            if (!isInitialize)
            {
                Form.Btype.TabIndex = 1;
                Form.Etype.TabIndex = 2;
                Form.InvoiceNumber.TabIndex = 3;
                Form.InvoiceType.TabIndex = 4;
                Form.Summary.TabIndex = 5;
                Form.InvoiceMode.TabIndex = 6;
                Form.BillNumber.TabIndex = 7;
            }
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            // Needs a selected row. After deleting, the header total is recomputed from the
            // curtotal column sum, which exists in both layouts.
            if (Form.Grid.SelectedRowIndex < 0) { return; }
            Form.Grid.DeleteSelectedRow();
            Form.ProcessingFeeTotal.Value = FormatData.FormatPrice(Form.Grid.Columns["curtotal"].SummaryValue);//计费合计
        }

        /// <summary>
        /// 设置控件是否可编辑
        /// </summary>
        /// <param name="readOnlyFlag"></param>
        public virtual void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            Form.Btype.IsReadOnly = readOnlyFlag;
            Form.Etype.IsReadOnly = readOnlyFlag;
            Form.Dtype.IsReadOnly = readOnlyFlag;
            Form.PayDate.IsReadOnly = readOnlyFlag;
            Form.VchDate.IsReadOnly = readOnlyFlag;
            Form.BillNumber.IsReadOnly = readOnlyFlag;
            Form.InvoiceNumber.IsReadOnly = readOnlyFlag;
            Form.InvoiceType.IsReadOnly = readOnlyFlag;
            Form.Mtype.IsReadOnly = readOnlyFlag;
            Form.InvoiceMode.IsReadOnly = readOnlyFlag;
            Form.ProcessingFeeTotal.IsReadOnly = readOnlyFlag;
            Form.ProcessingFeeAutoAllot.IsEnabled = !readOnlyFlag;
            Form.SelectDD.IsEnabled = !readOnlyFlag;
            Form.DeleteBtn.IsEnabled = !readOnlyFlag;

            Form.Grid.IsReadOnly = readOnlyFlag;
            Form.Summary.IsReadOnly = readOnlyFlag;
        }
        #region 按钮事件
        /// <summary>
        /// 往来单位详细信息
        /// </summary>
        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            // Opens the selected invoicing unit's record in a modal read-only view and does
            // nothing when no unit is chosen.
            Base.BtypeEditAction action = new CarpaClient.Base.BtypeEditAction();
            if (string.IsNullOrEmpty(Form.Btype.Value.ToString())) { return; }
            action.PageParams["typeid"] = Form.Btype.Value.ToString();
            action.PageParams["mode"] = BaseTypePageStatus.Reading;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }
        /// <summary>
        /// 开票人信息
        /// </summary>
        internal void DoEmployDetail(object sender, EventArgs e)
        {
            // Same as the unit detail view, for the issuing employee; an empty value does nothing.
            Base.EtypeEditAction action = new CarpaClient.Base.EtypeEditAction();
            var value = Form.Etype.Value.ToString();
            if (value == string.Empty)
            {
                return;
            }
            action.PageParams["typeid"] = value;
            action.PageParams["mode"] = BaseTypePageStatus.Reading;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// 窗体关闭
        /// </summary>
        internal void DoFormCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default close is always cancelled, so the form closes only through the explicit
            // Form.Close(true) calls. Reading mode or an empty grid closes at once; otherwise the
            // user chooses save (0), discard (1), or escapes and returns to the unit field.
            e.Cancel = true;
            Form.Grid.Focus();
            if (billOpenState == BillOpenState.Reading || Form.Grid.SaveData().Count <= 0)
            {
                Form.Close(true);
                return;
            }
            string tit = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] bt = { "保存单据(S)", "废弃退出(C)" };
            GraspMessageBox.Ask(tit, "单据提示", bt, MsgBoxTypeEnum.OkCancel, 0, true, result =>
            {
                if (result == 0)
                {
                    // A failed check keeps the form open; a successful SaveData closes it itself.
                    if (!CheckBill()) { return; };
                    BusinessComm.WriteLog(Form.Title, "保存单据", "", 0);
                    SaveData();
                    return;
                }
                if (result == 1) { Form.Close(true); return; }
                // 放弃处理后恢复焦点
                Form.Btype.Focus(true);
            });
        }

        /// <summary>
        /// 按商品开发票与按单据开发票之间的切换
        /// </summary>
        internal void DoPropertyChanged(object sender, EventArgs e)
        {
            // The invoice mode cannot change while row 0 exists, because the columns depend on it.
            // The selector is toggled back between "0" and "1" to undo the change, which assumes
            // exactly those two values.
            if (Form.Grid.FindRowData(0) != null)
            {
                GraspMessageBox.Show("请删除单据内容后，再更换开票方式。", "提示");
                Form.InvoiceMode.Value = Form.InvoiceMode.Value.ToString() == "0" ? "1" : "0";
                return;
            }
            // Stores the chosen mode text for DoFormLoading to map to invoiceType, then empties
            // the grid and refreshes the form.
            this.PageParams["invoicemode"] = Form.InvoiceMode.Text;
            Form.Grid.DataSource = null;
            Form.Refresh();
        }

        /// <summary>
        /// 保存数据，保存成功，刷新未完成发票
        /// </summary>
        public void SaveData(string ignorErrors = "")
        {
            // Two-step save: the header goes first and the server returns an invoice code (or a
            // negative error). Only then are the grid rows sent with that code, by bill or by
            // product.
            var paramDnx = new HashObject();
            // Comma-separated tokens for errors the user chose to ignore. The retry lambdas read
            // the same key, so both spellings must stay identical. Example: -1 then -2 ends with
            // "repeatNumber,repeatInvoiceNo,".
            paramDnx["ignorerrrors"] = ignorErrors; //记录忽略的错误号,
            // Sent as 0 for the header call; the detail call reuses this hash with the code
            // returned by the server.
            paramDnx["invoicecode"] = 0;
            paramDnx["number"] = Form.BillNumber.Text;
            paramDnx["imode"] = PageParams.GetValue<string>("imode", "");// imode
            paramDnx["invoicetype"] = Form.InvoiceType.Value;// invoicetype
            paramDnx["invoicemode"] = Form.InvoiceMode.Value;// invoicemode
            paramDnx["vchdate"] = Form.VchDate.Text;
            paramDnx["btypeid"] = Form.Btype.Value;
            paramDnx["etypeid"] = Form.Etype.Value;
            paramDnx["inputno"] = UserInfo.UserID;
            paramDnx["paydate"] = Form.PayDate.Text;
            paramDnx["invoiceno"] = Form.InvoiceNumber.Text;
            // The total goes as the field's text, not a parsed decimal.
            paramDnx["total"] = Form.ProcessingFeeTotal.Text;//总计
            string summary = Form.Summary.Text;
            // A blank summary is generated from the unit, mode text, total and employee via
            // GetComment.
            if (string.IsNullOrEmpty(summary))
            {
                summary = GetComment(Form.Btype.Text, Form.InvoiceMode.Text, Form.ProcessingFeeTotal.Text, Form.Etype.Text);
            }
            paramDnx["summary"] = summary;
            paramDnx["comment"] = Form.Mtype.Text;

            //  保存仓单信息并返回最后发票内号
            int res = Service.SaveInvoiceNdx(paramDnx);
            //  保存发票数据
            if (res < 0)
            {
                // Negative results are errors: -1 and -2 can be overridden by re-calling SaveData
                // with an extra ignore token, while -3 (invalid unit) and -4 (invalid employee)
                // are only reported. In every negative case the details are not saved.
                switch (res)
                {
                    case -1: //重复单据编号
                        GraspMessageBox.Confirm("重复的发票号是否要保存？", ok =>
                        {
                            if (ok)
                            {
                                // Re-sends the whole header, recursively, with this error marked
                                // as ignored; a decline returns focus to the invoice number field.
                                var ignor = paramDnx.GetValue<string>("ignorerrrors", "") + "repeatNumber" + ",";
                                SaveData(ignor);
                                return;
                            }
                            Form.InvoiceNumber.Focus();
                        });
                        break;
                    case -2: //重复发票号
                        GraspMessageBox.Confirm("重复的开票编号是否要保存？", ok =>
                        {
                            if (ok)
                            {
                                var ignor = paramDnx.GetValue<string>("ignorerrrors", "") + "repeatInvoiceNo" + ",";
                                SaveData(ignor);
                                return;
                            }
                            Form.InvoiceNumber.Focus();
                        });
                        break;
                    case -3:
                        UIUtils.CheckError(true, "无效的往来单位!");//end
                        break;
                    case -4:
                        UIUtils.CheckError(true, "无效的开票人!");//end
                        break;
                }
                return;
            }
            // From here res is the new invoice code, and the rows sent are the grid's current
            // data, including any edits committed by SaveData.
            paramDnx["invoicecode"] = res;
            paramDnx["details"] = Form.Grid.SaveData();
            if (invoiceType.Equals("0"))
            {
                Service.SaveInvoiceDly(paramDnx);
            }
            else
                Service.SaveInvoicePtype(paramDnx);
            (baseAction.Form.FindControl<XWGrid>("Grid")).Pager.Refresh();
            
            Form.Close(true);
        }
        /// <summary>
        /// 获取开票摘要
        /// </summary>
        /// <param name="btypeName">单位名称</param>
        /// <param name="imodeName">开票模式</param>
        /// <param name="total">总金额</param>
        /// <param name="etypeName">开票人</param>
        /// <returns></returns>
        public string GetComment(string btypeName, string imodeName, string total, string etypeName)
        {
            // Builds "【unit】mode amount 元：employee". Convert.ToDecimal throws on non-numeric total
            // text, so the total field must hold a number.
            return string.Format("【{0}】{1} {2} 元：{3}", btypeName, imodeName, FormatData.FormatPrice(Convert.ToDecimal(total)), etypeName);
        }
        /// <summary>
        /// 保存前先进行界面数据检查
        /// </summary>
        public bool CheckBill()
        {
            // Header checks run in order (unit, employee, bill number, invoice number); the first
            // empty one gets focus and an error, and the method returns false.
            if (string.IsNullOrEmpty(Form.Btype.Text))
            {
                Form.Btype.Focus();
                UIUtils.CheckError(true, "开票单位不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(Form.Etype.Text))
            {
                Form.Etype.Focus();
                UIUtils.CheckError(true, "开票人不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(Form.BillNumber.Text))
            {
                Form.BillNumber.Focus();
                UIUtils.CheckError(true, "开票编号不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(Form.InvoiceNumber.Text))
            {
                Form.InvoiceNumber.Focus();
                UIUtils.CheckError(true, "发票号不能为空！");
                return false;
            }
            // Row checks: null rows are skipped, and the displayed row number is __rowIndex + 1.
            // Product mode needs a non-zero curqty, and every row needs a non-zero curtotal.
            // Negative values pass.
            IList tt = Form.Grid.SaveData();
            int row;
            foreach (IHashObject item in tt)
            {
                if (item == null) { continue; }
                row = item.GetValue<int>("__rowIndex") + 1;
                if (item.GetValue<decimal>("curqty", 0) == 0 && invoiceType.Equals("1"))
                {
                    Form.Grid.Focus();
                    UIUtils.CheckError(true, string.Format("第{0}行必须输入本次开票数量！", row));
                    return false;
                }
                if (item.GetValue<decimal>("curtotal", 0) == 0)
                {
                    Form.Grid.Focus();
                    UIUtils.CheckError(true, string.Format("第{0}行必须输入本次开票金额！", row));
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 后台保存前
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // 根据返回的仓单对象修改界面上对象的赋值
            var tt = Form.Grid.SaveData();
            // Adjusts each row before binding: vfullname comes from the cached vtype record for
            // the row's vchtype code, and rows with a product id get their product fields filled
            // through ClientBillUtils.SetPtypeValue.
            foreach (IHashObject item in tt)
            {
                var dline = item.GetValue<int>("unit", 0);
                item["vfullname"] = AppUtilsClient.GetbaseInfoCach("vtype", item.GetValue<string>("vchtype", string.Empty)).GetValue<string>("vfullname");
                string ptypeId = item.GetValue("ptypeid", string.Empty);
                if (!ptypeId.Empty())
                {
                    var _ = AppUtilsClient.GetbaseInfoCach("ptype", ptypeId);
                    item["ptypeid"] = ptypeId;
                    ClientBillUtils.SetPtypeValue(item);
                    // In product mode, a row whose ptypetype is "1" is invoiced in full: curqty
                    // takes all of finnoqty, curtotal = curqty × price, balance and noqty are 0,
                    // and the row is disabled while the dlycoment column stays editable.
                    if (invoiceType.Equals("1") && item.GetValue<string>("ptypetype", "0").Equals("1"))
                    {
                        item["curqty"] = item["finnoqty"];
                        item["curtotal"] = item.GetValue<decimal>("curqty") * item.GetValue<decimal>("price");
                        item["balance"] = "0";
                        item["noqty"] = "0";
                        Form.Grid.SetRowEnabled(item.GetValue<int>("__rowIndex"), false);
                        Form.Grid.FindColumn("dlycoment").IsReadOnly = false;
                        Form.Grid.FindColumn("dlycoment").IsEnabled = true;
                    }
                }
            }
        }
        #region 根据开票类型，显示单据数据或待开发票数据，实现金额分配
        /// <summary>
        /// 显示原始单据的对话框，选择需要开发票的原始单据
        /// </summary>
        internal void DoSelectVch(object sender, EventArgs e)
        {
            // Does nothing in reading mode. The source type is "ALLBUY" for imode "0" and
            // "ALLSALE" otherwise, and the server filter carries only the select mode, source type
            // and unit, with the other filters left empty.
            if (billOpenState == BillOpenState.Reading)
            {
                return;
            }
            string sztype = PageParams.GetValue<string>("imode").Equals("0") ? "ALLBUY" : "ALLSALE";
            if (string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                Form.Btype.Focus();
                UIUtils.CheckError(true, "调单之前请先选择开票单位！");
            }
            var param = new HashObject();
            param.Add("szselecttype", invoiceType);
            param.Add("sztype", sztype);
            param.Add("sznumber", string.Empty);
            param.Add("szbtypeid", Form.Btype.Value.ToString());
            param.Add("szetypeid", string.Empty);
            param.Add("szdtypeid", string.Empty);
            param.Add("szktypeid", string.Empty);
            param.Add("szptypeid", string.Empty);
            param.Add("szsummary", string.Empty);
            param.Add("szcomment", string.Empty);
            param.Add("szdlycomm", string.Empty);
            param.Add("szbdate", string.Empty);
            param.Add("szedate", string.Empty);
            param.Add("szinputno", string.Empty);
            param.Add("szoperid", "00000");
            param.Add("szvchcode", "0");
            // Runs asynchronously: on results, a modal picker gets the rows and context, and its
            // Ok merges the picked details into the grid through BuildGridData. An empty or null
            // result raises the not-found error before the picker is created.
            Service.GetInvoiceVch(param, list =>
            {
                UIUtils.CheckError(list == null || list.Count == 0, "没有找到符合条件的单据！");
                FoldBillInvoiceAction foldBillInvoiceAction = new FoldBillInvoiceAction();
                foldBillInvoiceAction.PageParams["type"] = sztype;
                foldBillInvoiceAction.PageParams["imode"] = PageParams.GetValue<string>("imode");
                foldBillInvoiceAction.PageParams["btypeid"] = Form.Btype.Value.ToString();
                foldBillInvoiceAction.PageParams["bfullname"] = Form.Btype.Text.ToString();
                foldBillInvoiceAction.PageParams["invoicetype"] = this.invoiceType;
                foldBillInvoiceAction.BillIndexDataSource = list;
                foldBillInvoiceAction.ExecuteModal();
                foldBillInvoiceAction.Form.Ok += (object sender1, CancelEventArgs e1) =>
                    {
                        BuildGridData((IList)foldBillInvoiceAction.ReturnBillData["details"]);
                        return;
                    };
            });
        }

        /// <summary>
        /// Walks backward so that removing a column does not shift the indices still to visit. It
        /// stops before index 0, so the first column always stays, as do all XWBaseInfoColumn
        /// columns.
        /// </summary>
        private void ClearColumns()
        {
            DataGridColumnCollection Column = Form.Grid.Columns;
            for (int i = Column.Count - 1; i > 0; i--)
            {
                if (Column[i] is XWBaseInfoColumn == false)
                {
                    Form.Grid.Columns.Remove(Column[i]);
                }
            }
        }
        /// <summary>
        /// 未选中行时双击调单
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking with no row selected opens the source picker; with a selection it
            // does nothing.
            if (Form.Grid.SelectedRowData != null)
            {
                return;
            }
            DoSelectVch(sender, e);
        }
        /// <summary>
        /// 将传入的数组清理并按照前台显示进行检索调整
        /// </summary>
        /// <param name="list"></param>
        public void BuildGridData(IList list)
        {
            // Merges picked rows into the grid, with rows matched on "number" (whole bills) or
            // "dlyorder" (product lines). An empty grid takes the list as is. Otherwise existing
            // rows stay and only incoming rows whose key matches no existing row are appended, but
            // duplicates inside the incoming list are not filtered against each other. Example:
            // grid {A}, incoming {A, B} gives {A, B}.
            string key = invoiceType.Equals("0") ? "number" : "dlyorder";
            var curIndex = Form.Grid.SaveData();
            if (curIndex.Count == 0)
            {
                Form.Grid.Refresh(list);
                return;
            }
            var grdData = Form.Grid.SaveData();
            IList noRepeatData = new List<object>();
            Boolean noRepeatFlag;
            foreach (object itemData in list)
            {
                noRepeatFlag = false;
                foreach (var item in grdData)
                {
                    if ((((HashObject)item)[key]).Equals(((HashObject)itemData)[key]))
                    {
                        noRepeatFlag = true;
                        break;
                    }
                }
                if (noRepeatFlag == false)
                {
                    noRepeatData.Add(itemData);
                }
            }
            foreach (var item1 in noRepeatData)
            {
                grdData.Add(item1);
            }
            Form.Grid.Refresh(grdData);
        }
        #endregion
        /// <summary>
        /// 计费自动分配
        /// </summary>
        internal void DoFeeAutoAllot(object sender, EventArgs e)
        {
            // Spreads the header total over the rows' uninvoiced amounts (finnototal). All
            // curtotal values are first reset to 0. Rows whose sign opposes the column sum then
            // take their full amount, which widens the amount left to spread. The remaining rows
            // are filled in grid order, each up to its finnototal, until the amount runs out.
            if (Form.Grid.SaveData().Count <= 0)
            {
                UIUtils.CheckError(true, "请先录入需要分配的记录！");
            }
            decimal processingFeeTotal = FormatData.StringToDecimal(Form.ProcessingFeeTotal.Text, 0);
            decimal finNoTotal = FormatData.FormatPrice(Form.Grid.Columns["finnototal"].SummaryValue);
            decimal finNoToTemp = 0;
            decimal curTotalTemp = 0;
            decimal curTotalTemp1 = 0;
            // When the header total and the uninvoiced sum differ in sign, the user may continue,
            // and the amount to spread then becomes the whole uninvoiced sum.
            if ((processingFeeTotal > 0 && finNoTotal < 0)||
                 (processingFeeTotal < 0 && finNoTotal > 0))
            {
                if (!UIUtils.Confirm("开票总金额与未开票金额符号值不一致，分配结果可能不准确，要继续分配吗？")) {
                    return;
                }
                processingFeeTotal = finNoTotal;
            }
            IList list = Form.Grid.SaveData();
            //设置本次开票金额默认值0
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject row = list[i] as IHashObject;
                row["curtotal"] = 0;
                Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
            }

            // Positive-sum branch, worked through. Total 150 with finnototal 100, 80 and -20: the
            // -20 row takes -20 and the amount becomes 170. Then row 1 gets 100 (cumulative 100 ≤
            // 170), and row 2 gets the remaining 70 with balance 10. The curtotal sum is 150.
            if (finNoTotal >0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = list[i] as IHashObject;
                    finNoToTemp = row.GetValue<decimal>("finnototal",0);
                    if (finNoToTemp < 0)
                    {
                        // Subtracting a negative amount raises what the positive rows must absorb,
                        // so the net of all curtotal values still equals the header total.
                        processingFeeTotal = processingFeeTotal - finNoToTemp;
                        row["curtotal"] = finNoToTemp;
                        row["balance"] = 0;
                        // In product mode the quantity is derived as curtotal ÷ price. A zero
                        // price falls back to finnototal ÷ finnoqty, and noqty is what stays
                        // uninvoiced.
                        if (invoiceType.Equals("1"))
                        {
                            decimal checkTemp = row.GetValue<decimal>("price",0);
                            if (checkTemp == 0)
                            {
                                checkTemp = row.GetValue<decimal>("finnototal")/row.GetValue<decimal>("finnoqty");
                            }
                            row["curqty"] = row.GetValue<decimal>("curtotal", 0) / checkTemp;
                            row["noqty"] = row.GetValue<decimal>("finnoqty", 0) - row.GetValue<decimal>("curqty", 0);
                            
                        }
                       
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
                    }
                }

                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = list[i] as IHashObject;
                    finNoToTemp = row.GetValue<decimal>("finnototal", 0);
                    if(finNoToTemp < 0) continue;
                    // curTotalTemp1 is the running sum of full row amounts. A row gets its full
                    // finnototal while the sum stays within the total, otherwise the remainder
                    // left before it; once the sum has passed the total, later rows get 0.
                    if (processingFeeTotal - curTotalTemp1 >= 0)
                    {
                        curTotalTemp = processingFeeTotal - curTotalTemp1;
                        curTotalTemp1 = curTotalTemp1 + finNoToTemp;
                        row["curtotal"] = (processingFeeTotal - curTotalTemp1) >= 0 ? finNoToTemp : curTotalTemp;
                    }
                    else
                    {
                        row["curtotal"] = 0;
                    }
                    row["balance"] = row.GetValue<decimal>("finnototal", 0) - row.GetValue<decimal>("curtotal", 0);
                    if (invoiceType.Equals("1"))
                    {
                        decimal checkTemp = row.GetValue<decimal>("price", 0);
                        if (checkTemp == 0)
                        {
                            checkTemp = row.GetValue<decimal>("finnototal") / row.GetValue<decimal>("finnoqty");
                        }
                        row["curqty"] = row.GetValue<decimal>("curtotal", 0) / checkTemp;
                        row["noqty"] = row.GetValue<decimal>("finnoqty", 0) - row.GetValue<decimal>("curqty", 0);
                    }
                    
                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
                }
            }
            else
            {
                // Mirror branch for a zero or negative sum. With total -150 and rows -100, -80 and
                // +20: the +20 row takes 20 and the amount becomes -170, then row 1 gets -100 and
                // row 2 gets the remaining -70.
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = list[i] as IHashObject;
                    finNoToTemp = row.GetValue<decimal>("finnototal", 0);
                    if (finNoToTemp > 0)
                    {
                        processingFeeTotal = processingFeeTotal - finNoToTemp;
                        row["curtotal"] = finNoToTemp;
                        row["balance"] = 0;
                        if (invoiceType.Equals("1"))
                        {
                            decimal checkTemp = row.GetValue<decimal>("price",0);
                            if (checkTemp == 0)
                            {
                                checkTemp = row.GetValue<decimal>("finnototal")/row.GetValue<decimal>("finnoqty");
                            }
                            row["curqty"] = row.GetValue<decimal>("curtotal", 0) / checkTemp;
                            row["noqty"] = row.GetValue<decimal>("finnoqty", 0) - row.GetValue<decimal>("curqty", 0);

                        }
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
                    }
                }

                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = list[i] as IHashObject;
                    finNoToTemp = row.GetValue<decimal>("finnototal", 0);
                    if(finNoToTemp > 0) continue;
                    if (processingFeeTotal - curTotalTemp1 <= 0)
                    {
                        curTotalTemp = processingFeeTotal - curTotalTemp1;
                        curTotalTemp1 = curTotalTemp1 + finNoToTemp;
                        row["curtotal"] = (processingFeeTotal - curTotalTemp1) <= 0 ? finNoToTemp : curTotalTemp;
                        Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
                    }
                    else
                    {
                        row["curtotal"] = 0;
                    }
                    row["balance"] = row.GetValue<decimal>("finnototal", 0) - row.GetValue<decimal>("curtotal", 0);
                    if (invoiceType.Equals("1"))
                    {
                        decimal checkTemp = row.GetValue<decimal>("price", 0);
                        if (checkTemp == 0)
                        {
                            checkTemp = row.GetValue<decimal>("finnototal") / row.GetValue<decimal>("finnoqty");
                        }
                        row["curqty"] = row.GetValue<decimal>("curtotal", 0) / checkTemp;
                        row["noqty"] = row.GetValue<decimal>("finnoqty", 0) - row.GetValue<decimal>("curqty", 0);
                    }

                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row);
                }
            }
            // The header is rewritten to the allocated sum, so a total larger than what is
            // uninvoiced shrinks. Example: 300 over rows 100 and 80 becomes 180.
            Form.ProcessingFeeTotal.Text = FormatData.FormatPrice(Convert.ToDecimal(Form.Grid.Columns["curtotal"].SummaryValue.ToString())).ToString();
        }

        #region 开票单据信息变更即开处理
        /// <summary>
        /// 开票备注变更
        /// </summary>
        internal void DoChangeDlyComment(object send, EventArgs e)
        {
            // SaveData commits the edit in progress. A selected row without __rowIndex is removed,
            // since it has no data row behind it.
            Form.Grid.SaveData();
            IHashObject curRow = Form.Grid.SelectedRowData;
            if (curRow == null || !curRow.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteSelectedRow();
            }
        }
        /// <summary>
        /// 本次开票金额变更开票单据
        /// </summary>
        internal void DoChangeCurTotalByBill(object send, EventArgs e)
        {
            // Validates a typed per-bill amount against the row's uninvoiced amount. An opposite
            // sign, or a magnitude above it, resets curtotal to 0 with a message. Example:
            // finnototal 100 and input 120 gives 0, or -50 and input -60 gives 0. Balance is then
            // finnototal − curtotal, and the header total is resynced to the column sum.
            Form.Grid.SaveData();
            IHashObject curRow = Form.Grid.SelectedRowData;
            if (curRow == null || !curRow.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteSelectedRow();
                return;
            }
            decimal curtotal = FormatData.StringToDecimal(curRow.GetValue<string>("curtotal", "0"),0);
            decimal finNoToTotal = FormatData.StringToDecimal(curRow.GetValue<string>("finnototal", "0"),0);
            if (finNoToTotal > 0 && curtotal <0 || finNoToTotal <0 && curtotal >0)
            {
                curRow["curtotal"] = 0;
                curtotal = 0;
                UIUtils.ShowMessage("开票金额与未开票金额数值符号不一致！");
            }
            else
            {
                if (finNoToTotal < 0)
                {
                    if (finNoToTotal > curtotal)
                    {
                        curRow["curtotal"] = 0;
                        curtotal = 0;
                        UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                    }
                }
                else
                {
                    if (finNoToTotal < curtotal)
                    {
                        curRow["curtotal"] = 0;
                        curtotal = 0;
                        UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                    }
                } 
            }

            curRow["balance"] = finNoToTotal - curtotal;
            Form.Grid.ModifyRowData(curRow.GetValue<int>("__rowIndex", 0), curRow);
            Form.ProcessingFeeTotal.Text = Form.Grid.Columns["curtotal"].SummaryValue.ToString();
        }
        /// <summary>
        /// 本次开票数量变更开票单据
        /// </summary>
        internal void DoChangeCurQty(object send, EventArgs e)
        {
            // Validates a typed quantity the same way against finnoqty, where a failure sets the
            // quantity to 0. If quantity × price then exceeds the uninvoiced amount, the price
            // drops to finnototal ÷ finnoqty. Example: finnoqty 10, finnototal 100, price 12, qty
            // 10 gives 120 > 100, so price becomes 10, curtotal 100, balance 0 and noqty 0.
            Form.Grid.SaveData();
            IHashObject curRow = Form.Grid.SelectedRowData;
            if (curRow == null || !curRow.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteSelectedRow();
                return;
            }
            decimal curtotal = FormatData.StringToDecimal(curRow.GetValue<string>("curtotal", "0"), 0);
            decimal finNoToTotal = FormatData.StringToDecimal(curRow.GetValue<string>("finnototal", "0"), 0);
            decimal curQty = FormatData.StringToDecimal(curRow.GetValue<string>("curqty", "0"), 0);
            decimal finNoToQty = FormatData.StringToDecimal(curRow.GetValue<string>("finnoqty", "0"), 0);
            decimal price = FormatData.StringToDecimal(curRow.GetValue<string>("price", "0"), 0);
            if (curQty > 0 && finNoToQty < 0 || curQty < 0 && finNoToQty > 0)
            {
                UIUtils.ShowMessage("开票数量与未开票数量数值符号不一致！");
                curQty = 0;
            }
            else if (finNoToQty < 0)
            {
                if (finNoToQty > curQty)
                {
                    UIUtils.ShowMessage("可用开票数量不足，请从新输入！");
                    curQty = 0;
                }
            }
            else if (finNoToQty < curQty)
            {
                UIUtils.ShowMessage("可用开票数量不足，请从新输入！");
                curQty = 0;
            }
            decimal tempTotal =curQty*price;
            if (finNoToTotal<0)
            {
                if (finNoToTotal > tempTotal)
                {
                    UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                    price = finNoToTotal / finNoToQty;
                }
            }
            else
            {
                if (finNoToTotal < tempTotal)
                {
                    UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                    price = finNoToTotal / finNoToQty;
                }
            }
                // curtotal, balance and noqty are all recomputed from the final quantity and
                // price, so an amount typed earlier in curtotal is overwritten.
                curRow["curqty"] = curQty;
                curRow["price"] = price;
                curRow["curtotal"] = curQty * price;
                curRow["balance"] = finNoToTotal - (curQty * price);
                curRow["noqty"] = finNoToQty - curQty;
                Form.Grid.ModifyRowData(curRow.GetValue<int>("__rowIndex", 0), curRow);
                Form.ProcessingFeeTotal.Text = Form.Grid.Columns["curtotal"].SummaryValue.ToString();
            }
        /// <summary>
        /// 本次开票金额变更开票商品
        /// </summary>
        internal void DoChangeCurTotalByPro(object send, EventArgs e)
        {
            // A typed product amount sets the unit price instead of being stored as typed. With a
            // non-zero quantity inside the limit, price = curtotal ÷ curqty (qty 4, amount 50
            // gives price 12.5 and balance 50 when finnototal is 100). An overrun resets the price
            // to finnototal ÷ finnoqty (qty 4 then gives 40), and a zero quantity or opposite sign
            // leaves curtotal at 0. noqty is not touched here.
            Form.Grid.SaveData();
            IHashObject curRow = Form.Grid.SelectedRowData;
            if (curRow == null || !curRow.ContainsKey("__rowIndex"))
            {
                Form.Grid.DeleteSelectedRow();
                return;
            }
            decimal curtotal = FormatData.StringToDecimal(curRow.GetValue<string>("curtotal", "0"), 0);
            decimal finNoToTotal = FormatData.StringToDecimal(curRow.GetValue<string>("finnototal", "0"), 0);
            decimal curQty = FormatData.StringToDecimal(curRow.GetValue<string>("curqty", "0"), 0);
            decimal noQty = FormatData.StringToDecimal(curRow.GetValue<string>("noqty", "0"), 0);
            decimal finNoToQty = FormatData.StringToDecimal(curRow.GetValue<string>("finnoqty", "0"), 0);
            decimal price = FormatData.StringToDecimal(curRow.GetValue<string>("price", "0"), 0);
            if (curQty == 0)
            {
                UIUtils.ShowMessage("请先输入本次开票数量！");
                curQty = 0;
            }else if (finNoToTotal > 0 && curtotal < 0 || finNoToTotal < 0 && curtotal > 0)
            {
                UIUtils.ShowMessage("开票金额与未开票金额数值符号不一致！");
                curQty = 0;
            }
            else if (finNoToTotal < 0)
            {
                if (finNoToTotal > curtotal)
                {
                    UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                    price = finNoToTotal / finNoToQty;
                    curRow["price"] = price;
                }
                else
                {
                    price = curQty == 0 ? finNoToTotal / finNoToQty : curtotal / curQty;
                    curRow["price"] = price;
                }
            }
            else if (finNoToTotal < curtotal)
            {
                UIUtils.ShowMessage("可用开票金额不足，请从新输入！");
                price = finNoToTotal / finNoToQty;
                curRow["price"] = price;
            }
            else
            {
                price = curQty == 0 ? finNoToTotal / finNoToQty : curtotal / curQty;
                curRow["price"] = price;            
            }
            // The stored amount is always rebuilt as quantity × price, which is why it can differ
            // from what was typed.
            curRow["curtotal"] = curQty * price;
            curRow["balance"] = finNoToTotal - (curQty * price);
            Form.Grid.ModifyRowData(curRow.GetValue<int>("__rowIndex", 0), curRow);
            Form.ProcessingFeeTotal.Text = Form.Grid.Columns["curtotal"].SummaryValue.ToString();        
        }
        #endregion
        /// <summary>
        /// 获取某种类型的基本资料定义
        /// </summary>
        public static Column VchTypeColumn(string displayFields = "vfullname", string displayCaptions = "", string datafield = "vchtype", bool isVisible = true)
        {
            // Read-only voucher-type base-info column bound to vchtype by default and shown
            // through vfullname, 80 wide, with filtering, distributing, grouping and collapsing
            // turned off.
            return new XWBaseInfoColumn
            {
                TypeName = "vtype",
                DataField = datafield,
                DisplayFields = displayFields,
                DisplayCaptions = displayCaptions,
                IsReadOnly = true,
                IsVisible = isVisible,
                AllowBaseInfoFilter = false,
                AllowDistributing = false,
                AllowGrouping = false,
                AllowCollapse = false,
                AllowExpand = true,
                Width = new DataGridLength(80)
            };
        }

        /// <summary>
        /// Plain read-only text column for vfullname, which DoBeforeDataBind fills; it is skipped
        /// when tabbing.
        /// </summary>
        public Column SelectVchtypeColumnName(string caption = "单据类型",bool isReadOnly = true)
        {
            return new GraspTextColumn
            {
                IsReadOnly = isReadOnly,
                ColumnName = "vfullname",
                Caption = caption,
                DataField = "vfullname",
                Width = new DataGridLength(120),
                IsTabStop = false
            };
        }
        /// <summary>
        /// Product base-info column bound to ptypeid that can show expanded product details, with
        /// the listed fields disabled because separate code and name columns already show them.
        /// </summary>
        public Column PtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "pusercode,pfullname,unit2", bool isReadOnly = true)
        {
            return new XWBaseInfoColumn
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = displayFields,
                DisableFields = disableFields,
                IsReadOnly = isReadOnly,
                OnlyExpandVisible = true,
            };
        }

        /// <summary>
        /// Product selector column showing the product code; hiding is off by default.
        /// </summary>
        public Column SelectPtypeColumnUserCode(string caption = "商品编号", bool allowHide = false, bool isReadOnly = true)
        {
            return new GraspXWSelectorColumn
            {
                IsReadOnly = isReadOnly,
                TypeName = "ptype",
                ColumnName = "pusercode",
                ModeName = "",
                Caption = caption,
                DataField = "pusercode",
                Width = new DataGridLength(120),
                DisplayField = "pusercode",
                AllowHide = allowHide
            };
        }
        /// <summary>
        /// Product selector column showing the full product name; it is skipped when tabbing.
        /// </summary>
        public Column SelectPtypeColumnName(string caption = "商品全名", bool isReadOnly = true)
        {
            return new GraspXWSelectorColumn
            {
                IsReadOnly = isReadOnly,
                TypeName = "ptype",
                ColumnName = "pfullname",
                ModeName = "",
                Caption = caption,
                DataField = "pfullname",
                Width = new DataGridLength(120),
                DisplayField = "pfullname",
                IsTabStop = false
            };
        }
    }
}
