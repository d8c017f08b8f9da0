/*
 * Implements the page action behind a price adjustment grid. Initialize calls BeforeFormShow,
 * which runs SetFrm to build the grid rows and then IniGrid to label them. The first rows hold
 * fixed prices: five rows, then the retail and minimum rows (seven in all) when IsKtype is false,
 * or only the minimum row (six in all) when it is true. Rows from the price-type service follow
 * these. When price audit is on, the edited value sits in an auditprice column and price keeps the
 * base value. DoOK checks that the item and warehouse are still valid and that the audit state is
 * unchanged, then GetFrm writes the grid back into PageParams, including three delimited price
 * strings.
 */
using CarpaServer.Report.ReportPage.Proxy;
using CarpaClient;
using CarpaClient.Report.ReportPage;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using SelneFen;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using System.Windows.Threading;
using System;
using CarpaClient.Common;
namespace SelneFen.Report.ReportPage {
    public class PriceModifyAction : PageAction<PriceModifyForm, PriceModifyServiceProxy> {
        /// <summary>
        /// Passed with OperatorLimit.CodeEditing to LimitUtils.Limit. When that check fails, the
        /// retail row shows "***" and that row is disabled.
        /// </summary>
        private const int RetailPriceLimitCode = 403;

        /// <summary>
        /// True only when the "mode" page parameter is the string "2". This mode adds ktypeid to
        /// the searches and output strings and drops the retail row from the grid.
        /// </summary>
        public bool IsKtype {
            get {
                return PageParams.GetValue<string>("mode") == "2";
            }
        }

        private bool PriceAudit {
            get {
                return SysCon.PriceAudit;
            }
        }

        /// <summary>
        /// Defaults to 0 when no vchcode parameter is present; DoOK treats 0 as a new adjustment
        /// rather than an edit of an existing record.
        /// </summary>
        private int VchCode {
            get {
                return PageParams.GetValue<int>("vchcode", 0);
            }
        }

        /// <summary>
        /// Filled by IniGrid from the first row that GetOneBaseInfo returns.
        /// </summary>
        private int ptypetype;

        public override void Initialize() {
            base.Initialize();
            BeforeFormShow();
            // Subscribed after BeforeFormShow has set the grid's DataSource, so the handler always
            // sees the fully built rows.
            Form.Grid.CellBeginEdit += DoCellBeginEdit;
        }

        private void DoCellBeginEdit(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e) {
            // Applies only when all three hold: the row's type is 配送价, the cell being edited is in
            // the price column, and the item's type is Fuel.
            if ((e.RowData as IHashObject).GetValue<string>("type", string.Empty) == "配送价"
                && e.Column.DataField == "price"
                && AppUtilsClient.GetPtypeType(PageParams.GetValue<string>("typeid")) == (int)SqlServerPtypetype.Fuel) {
                e.Cancel = true;
                // Moves to the next row only if one exists. On the last row the edit is simply
                // cancelled.
                if (Form.Grid.RowCount > e.RowIndex + 1) {
                    Form.Grid.SelectedRowIndex = e.RowIndex + 1;
                    // BeginInvoke defers the focus change until the current begin-edit event has
                    // finished, so the cancelled edit does not take focus back.
                    Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("price"));
                }
            }
        }

        internal void DoOK(object sender, EventArgs e) {
            if (!CheckSave())
                return;
            // Reads the setting again and compares it with PriceAudit, which decided the grid
            // layout. The auditprice column and the column GetFrm reads both depend on this
            // setting.
            bool currentAudit = SysCon.GetSysCon((int)SysCons.PriceAudit);
            UIUtils.CheckError(currentAudit != (bool)PriceAudit, "待审核物价调整设置已经发生改变，请重新打开" + PageParams.GetValue<string>("sztitle") + "调整！");
            if (PriceAudit) {
                // A zero VchCode means a new adjustment. Here the only check is whether a pending
                // audit record already exists for this item, unit and warehouse.
                if (VchCode == 0) {
                    var mode = PageParams.GetValue("mode", 0);
                    var prices = Service.IsExistPriceAuditEx(mode, PageParams.GetValue<string>("typeid"), PageParams.GetValue<string>("ucode"), PageParams.GetValue<string>("ktypeid"));
                    if (prices) {
                        // Returns without calling GetFrm. Saving goes on only through dls, when
                        // the user confirms the dialog.
                        IsClickTrue = false;
                        GraspMessageBox.Confirm("该商品已经存在审核记录,是否继续修改?", dls);
                        return;
                    }
                }
                else {
                    //审核额外检测
                    var mode = PageParams.GetValue("mode", 0);
                    // vchcode is added here as a string, while SetFrm puts the integer VchCode
                    // into its own search.
                    var search = new HashObject {
                                                    {"mode", mode},
                                                    {"ptypeid", PageParams.GetValue<string>("typeid", string.Empty)},
                                                    {"ucode", PageParams.GetValue<string>("ucode", string.Empty)},
                                                    {"ktypeid", PageParams.GetValue<string>("ktypeid", string.Empty)},
                                                    {"vchcode", PageParams.GetValue<string>("vchcode", string.Empty)}
                                                };
                    //检测价格审核表
                    var auditExit = Service.CheckPriceAuditEx(search);
                    // The message names 商品 in Ptype mode and 仓库和商品 in the other modes.
                    UIUtils.CheckError(auditExit, string.Format("本次调整记录已经被审核，不能修改，请重新打开{0}或重新选择{1}调整！", "", mode == (int)ModifyAvgPriceMode.Ptype ? "商品" : "仓库和商品"));
                    //看价格临时调价明细表是否存在记录
                    var auditExist = Service.CheckPriceAudit(search);
                    UIUtils.CheckError(auditExist, "该商品调整记录已经被作废，不能修改！");
                }
            }

            // Reached only after every check has passed. It copies the grid values into PageParams
            // for the caller to save.
            GetFrm();
        }

        internal void DoKeyUp(object sender, KeyEventArgs e) {
            var key = e.PlatformKeyCode;
            // 0xD is the Enter key code; no other key is handled here.
            if (key == 0xD) {
                // Pressing Enter on the first row moves focus to the Confirm button and selects
                // the last row.
                if (Form.Grid.SelectedRowIndex == 0) {
                    Form.Confirm.Focus();
                    Form.Grid.SelectedRowIndex = Form.Grid.RowCount - 1;
                    return;
                }
                // On a disabled row, Enter needs two presses to move on. The first press sets
                // KeyFlag; the second moves down one row and clears it.
                if (!Form.Grid.GetRowEnabled(Form.Grid.SelectedRowIndex)) {
                    if (PageParams.GetValue<bool>("KeyFlag", false)) {
                        Form.Grid.SelectedRowIndex = Form.Grid.SelectedRowIndex + 1;
                        PageParams["KeyFlag"] = false;
                    }
                    else {
                        PageParams["KeyFlag"] = true;
                    }
                }
            }
        }

        internal void DoOnSelectionChanged(object sender, EventArgs e) {
            // In non-Ktype mode, row 5 is the retail price row that SetFrm builds. It is disabled
            // when the operator fails the retail limit check.
            if (!IsKtype && !LimitUtils.Limit(RetailPriceLimitCode, OperatorLimit.CodeEditing)) {
                Form.Grid.SetRowEnabled(5, false);
            }
        }

        protected override PriceModifyForm CreateForm() {
            return GamlReader.LoadForm<PriceModifyForm>("Report/ReportPage/PriceModify.gaml");
        }

        public void BeforeFormShow() {
            // SetFrm must run first, because IniGrid labels and fills the rows of the DataSource
            // that SetFrm assigns.
            SetFrm();
            IniGrid();
            Form.Grid.IsModifyOnly = true;
            Form.KeyUp += DoKeyUp;
        }

        /// <summary>
        /// Builds the grid rows in a fixed order that GetFrm relies on. Index 0 is preprice4;
        /// indexes 1 to 3 are preprice1 to preprice3; index 4 is rationprice; then come recprice
        /// and minprice, or minprice alone; price-type rows start at j.
        /// </summary>
        public void SetFrm() {
            var j = 0;
            var audit = (bool)PriceAudit;
            // cemod is the column the user edits: auditprice under audit, price otherwise.
            var cemod = audit ? "auditprice" : "price";
            var search = new HashObject();
            IList list = new System.Collections.ArrayList();

            list.Add(new HashObject { { cemod, PageParams.GetValue<double>("preprice4") } });
            list.Add(new HashObject { { cemod, PageParams.GetValue<double>("preprice1") } });
            list.Add(new HashObject { { cemod, PageParams.GetValue<double>("preprice2") } });
            list.Add(new HashObject { { cemod, PageParams.GetValue<double>("preprice3") } });
            list.Add(new HashObject { { cemod, PageParams.GetValue<double>("rationprice") } });
            if (!IsKtype) {
                // The retail value is stored as a string, or as "***" when the limit check fails,
                // so the row never exposes the figure.
                list.Add(new HashObject { { cemod, LimitUtils.Limit(RetailPriceLimitCode, OperatorLimit.CodeEditing) ? PageParams.GetValue<string>("recprice") : "***" } });
                list.Add(new HashObject { { cemod, PageParams.GetValue<double>("minprice") } });
                // j is the index of the first price-type row: 7 after the seven fixed rows, or 6
                // in Ktype mode.
                j = 7;
            }
            else {
                search["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                list.Add(new HashObject { { cemod, PageParams.GetValue<double>("minprice") } });
                j = 6;
            }
            search["typeid"] = PageParams.GetValue<string>("typeid");
            search["ucode"] = PageParams.GetValue<string>("ucode");
            search["mode"] = PageParams.GetValue<int>("mode");
            search["vchcode"] = VchCode;
            search["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            // Under audit, the read-only price column of the fixed rows is replaced with the base
            // values from the first audit record. The PageParams values stay in auditprice.
            if (audit) {
                var auditprice = Service.GetAudtiBasePrice(search) as IList;
                IHashObject auditprices = new HashObject();
                // If no audit record comes back, the values are read from an empty HashObject.
                if (auditprice.Count > 0) {
                    auditprices = auditprice[0] as IHashObject;
                }
                (list[0] as IHashObject)["price"] = auditprices.GetValue<decimal>("preprice4");
                (list[1] as IHashObject)["price"] = auditprices.GetValue<decimal>("preprice1");
                (list[2] as IHashObject)["price"] = auditprices.GetValue<decimal>("preprice2");
                (list[3] as IHashObject)["price"] = auditprices.GetValue<decimal>("preprice3");
                (list[4] as IHashObject)["price"] = auditprices.GetValue<decimal>("rationprice");
                if (!IsKtype) {
                    (list[5] as IHashObject)["price"] = LimitUtils.Limit(RetailPriceLimitCode, OperatorLimit.CodeEditing) ? (object)auditprices.GetValue<decimal>("recprice") : "***";
                    (list[6] as IHashObject)["price"] = auditprices.GetValue<double>("minprice");
                }
                else {
                    (list[5] as IHashObject)["price"] = auditprices.GetValue<decimal>("minprice");
                }
            }
            // exist tells whether an audit record already exists for this adjustment. It decides
            // below whether the audit values are loaded again.
            var mode = PageParams.GetValue<int>("mode");
            var exist = Service.IsExistPriceAudit(mode, VchCode, PageParams.GetValue<string>("typeid"),
                                                  PageParams.GetValue<string>("ucode"), PageParams.GetValue<string>("ktypeid"));
            
            var prtypes = Service.SelectPriceType(search) as IList;
            for (var i = 0; i < prtypes.Count; i++) {
                var dt = new HashObject();
                dt["price"] = (prtypes[i] as IHashObject).GetValue<string>("price");
                // Each price-type row starts with the same value in price and in the edit column.
                dt[cemod] = (prtypes[i] as IHashObject).GetValue<string>("price");
                if (exist) {
                    dt["price"] = dt[cemod];
                }
                list.Add(dt);
            }
            // Fills auditprice of the price-type rows from the audit price types, in the order the
            // service returns them, starting at row j. If GetAuditDlyCount is positive the service
            // price is used; otherwise the row's own price is copied.
            if (audit && !exist) {
                var auditprtypes = Service.SelectAuditPriceType(search);
                foreach (IHashObject hobjectEx in auditprtypes) {
                    if (Service.GetAuditDlyCount(hobjectEx.GetValue<string>("prtypeid"), search.GetValue<int>("vchcode", 0)) > 0) {
                        (list[j] as IHashObject)["auditprice"] = hobjectEx.GetValue<decimal>("price", 0);
                    }
                    else {
                        (list[j] as IHashObject)["auditprice"] = (list[j] as IHashObject).GetValue<decimal>("price");
                    }
                    // Assumes the audit price types come in the same order as the rows that
                    // SelectPriceType added.
                    j++;
                }
            }
            // Assigning the list rebinds the grid. IniGrid then adds type and prtypeid to these
            // same row objects.
            Form.Grid.DataSource = list;
        }

        /// <summary>
        /// Reverses SetFrm: reads the edit column back into PageParams by the same fixed row
        /// indexes. It also builds upfieldprice, infieldprice and adinfieldprice from the
        /// price-type rows.
        /// </summary>
        public void GetFrm() {
            var j = 0;
            var pricesql = "";
            var infieldprice = "";
            var adinfieldprice = "";
            var list = Form.Grid.DataSource;
            var reciedprice = (PriceAudit ? "auditprice" : "price");
            PageParams["preprice4"] = (list[0] as IHashObject).GetValue<decimal>(reciedprice);
            PageParams["preprice1"] = (list[1] as IHashObject).GetValue<decimal>(reciedprice);
            PageParams["preprice2"] = (list[2] as IHashObject).GetValue<decimal>(reciedprice);
            PageParams["preprice3"] = (list[3] as IHashObject).GetValue<decimal>(reciedprice);
            PageParams["rationprice"] = (list[4] as IHashObject).GetValue<decimal>(reciedprice);
            if (!IsKtype) {
                // Without the retail limit, row 5 holds "***", so recprice is left as it was in
                // PageParams.
                if (LimitUtils.Limit(RetailPriceLimitCode, OperatorLimit.CodeEditing)) {
                    PageParams["recprice"] = (list[5] as IHashObject).GetValue<decimal>(reciedprice);
                }
                PageParams["minprice"] = (list[6] as IHashObject).GetValue<decimal>(reciedprice);
                j = 7;
            }
            else {
                PageParams["minprice"] = (list[5] as IHashObject).GetValue<decimal>(reciedprice);
                j = 6;
            }
            var gsClient = new CarpaServer.Report.Proxy.GoodsPrePriceManagementServiceProxy();
            var prtypes = gsClient.SelectFromPriceType();
            foreach (IHashObject hobjectEx in prtypes) {
                // Moves one row ahead whenever the current row's type differs from this price
                // type's display name. Example: rows 7 and 8 typed A and B, price types A then B.
                // A matches row 7; for B, row 7 is typed A, so j becomes 8.
                if ((list[j] as IHashObject).GetValue<string>("type") != hobjectEx.GetValue<string>("prdisname")) {
                    j++;
                }
                PageParams[hobjectEx.GetValue<string>("prtypeid")] = (list[j] as IHashObject).GetValue<decimal>(reciedprice);
                // Adds a " when <prtypeid> then <value>" pair for every price type, including zero
                // values.
                pricesql += " when " + hobjectEx.GetValue<string>("prtypeid") + " then " + ((list[j] as IHashObject).GetValue<decimal>(reciedprice));
                // Adds a record only outside audit mode and only for positive prices. Each record
                // starts with " #" and ends with ",$", and the ids are quoted.
                if (!PriceAudit && (list[j] as IHashObject).GetValue<double>(reciedprice) > 0) {
                    if (IsKtype) {
                        infieldprice += " #'" +
                                        PageParams.GetValue<string>("typeid") + "'," +
                                        PageParams.GetValue<string>("ucode") + ",'" +
                                        PageParams.GetValue<string>("ktypeid") + "','" + (list[j] as IHashObject).GetValue<string>("prtypeid") + "'," +
                                        (list[j] as IHashObject).GetValue<double>(reciedprice) + ",$";
                    }
                    else {
                        infieldprice += " #'" +
                                        PageParams.GetValue<string>("typeid") + "'," +
                                        PageParams.GetValue<string>("ucode") + ",'" +
                                        (list[j] as IHashObject).GetValue<string>("prtypeid") + "'," +
                                        (list[j] as IHashObject).GetValue<double>(reciedprice) + ",$";
                    }
                }
                // Filled in both audit and non-audit mode for positive prices. Each record starts
                // with '&'.
                if ((list[j] as IHashObject).GetValue<double>(reciedprice) > 0) {
                    if (IsKtype) {
                        adinfieldprice += " #'&','" +
                                          PageParams.GetValue<string>("typeid") + "'," + PageParams.GetValue<string>("ucode") + ",'" +
                                          PageParams.GetValue<string>("ktypeid") + "','" + (list[j] as IHashObject).GetValue<string>("prtypeid") + "'," +
                                          (list[j] as IHashObject).GetValue<double>(reciedprice) + ",$";
                    }
                    else {
                        // An empty '' stands in the warehouse slot, so records have the same field
                        // count as in Ktype mode.
                        adinfieldprice += " #'&','" + PageParams.GetValue<string>("typeid") +
                                          "'," + PageParams.GetValue<string>("ucode") + ",'','" + (list[j] as IHashObject).GetValue<string>("prtypeid") + "'," +
                                          (list[j] as IHashObject).GetValue<double>(reciedprice) + ",$";
                    }
                }
            }
            // The three strings are empty when no price type qualifies.
            PageParams["upfieldprice"] = pricesql;
            PageParams["infieldprice"] = infieldprice;
            PageParams["adinfieldprice"] = adinfieldprice;
        }

        public void IniGrid() {
            // Under audit, auditprice becomes the editable column. The original price column is
            // renamed 原始单价, made read-only, and the grid is widened to 500.
            if (PriceAudit) {
                (Form.Grid.FindColumn("auditprice")).IsVisible = true;
                Form.Grid.FindColumn("price").Caption = "原始单价";
                Form.Grid.FindColumn("price").IsReadOnly = true;
                Form.Grid.Width = 500;
            }
            var gsClient = new CarpaServer.Report.Proxy.GoodsPrePriceManagementServiceProxy();
            var prtypes = gsClient.SelectSaveTmptab(IsKtype);
            var list = Form.Grid.DataSource;
            // Labels rows by position from SelectSaveTmptab. It assumes the grid has at least as
            // many rows as that list and that both follow the same order.
            for (var i = 0 ; i < prtypes.Count ; i++) {
                (list[i] as IHashObject)["type"] = (prtypes[i] as IHashObject).GetValue<string>("prdisname");
                (list[i] as IHashObject)["prtypeid"] = (prtypes[i] as IHashObject).GetValue<string>("prtypeid");
            }
            if (PriceAudit) {
                foreach (IHashObject hobjectEx in list) {
                    // A default of -1 marks rows that have no auditprice value yet; they get their
                    // price value so both columns start equal.
                    var auditPrice = hobjectEx.GetValue<decimal>("auditprice", -1);
                    if (auditPrice == -1) {
                        hobjectEx["auditprice"] = hobjectEx.GetValue<decimal>("price", 0);
                    }
                }
            }
            var search = new HashObject();
            // Asks for base info with cmode "p" for the current typeid and reads ptypetype from
            // the first returned row.
            search["cmode"] = "p";
            search["sztypeid"] = PageParams.GetValue<string>("typeid");
            var data = Service.GetOneBaseInfo(search) as IList;
            ptypetype = (data[0] as IHashObject).GetValue<int>("ptypetype");
            Form.Grid.Focus();
        }

        private void dlr() {
            Form.Grid.FocusSelectedRowColumn("price");
        }

        /// <summary>
        /// Set to false while the "record exists" confirmation is open, and back to true when the
        /// user accepts it.
        /// </summary>
        public bool IsClickTrue = true;

        /// <summary>
        /// Callback for that confirmation. On OK it does what DoOK would have done next, then calls
        /// Form.DoOk; on cancel nothing is saved.
        /// </summary>
        private void dls(bool ok) {
            if (ok) {
                IsClickTrue = true;
                GetFrm();
                Form.DoOk();
            }
        }

        /// <summary>
        /// Always returns true when it completes. Each check passes its condition and message to
        /// UIUtils.CheckError: the item must not be classified or deleted, and in Ktype mode
        /// neither may the warehouse.
        /// </summary>
        public bool CheckSave() {
            UIUtils.CheckError(Service.Ischeckcalss("P", PageParams.GetValue<string>("typeid", string.Empty)), "该商品已经被分类,不能修改价格！");
            UIUtils.CheckError(Service.Ischeckdel("P", PageParams.GetValue<string>("typeid", string.Empty)), "该商品已经被删除,不能修改价格！");
            if (IsKtype) {
                UIUtils.CheckError(Service.Ischeckcalss("K", PageParams.GetValue<string>("ktypeid", string.Empty)), "该仓库已经被分类,不能修改价格！");
                UIUtils.CheckError(Service.Ischeckdel("K", PageParams.GetValue<string>("ktypeid", string.Empty)), "该仓库已经被删除,不能修改价格！");
            }
            return true;
        }

        internal void DoFormLoading(object sender, EventArgs e) {
            // Both price columns show the number of decimals set in DitDefInfo.DitPrice.
            var col = Form.Grid.FindColumn("price") as Galbenia.Windows.Controls.NumberColumn;
            col.DecimalScale = DitDefInfo.DitPrice;
            col = Form.Grid.FindColumn("auditprice") as Galbenia.Windows.Controls.NumberColumn;
            col.DecimalScale = DitDefInfo.DitPrice;
        }
        public PriceModifyAction(PriceModifyForm form)
            : base(form) {
        }
        public PriceModifyAction() { }
    }
}
