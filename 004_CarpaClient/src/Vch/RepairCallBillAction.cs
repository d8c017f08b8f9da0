/*
 * Client-side logic for a repair-call bill form, built on the generic goods bill action with its
 * own form and service proxy types. It seeds defaults on new detail rows and switches header and
 * grid editability from a hidden read-only flag. Before saving it also checks unit rates. Grid
 * selector events for the employee and fault-description columns query the service proxy or a
 * selector page, write results into the grid's selected row and commit them with
 * ModifySelectedRowData. Modal dialogs are opened for attaching files and for importing sale
 * bills, and nqty is re-derived from qty and unitrate whenever row data is cleared.
 */
namespace CarpaClient.Vch {
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.QP.Vch;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class RepairCallBillAction : GoodsBillAction<RepairCallBillForm, RepairCallBillServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        /// <summary>
        /// Every new detail row starts in the first unit with a rate of 1, no serial tracking,
        /// empty unit names and a quantity of 1.
        /// </summary>
        protected override void _initDetailData(IHashObject data) {
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["qty"] = 1;
        }

        public override void _refreshUI() {
            RepairCallBillForm form = base.Form;   
            string gridReadOnly = form.hdnGridReadOnly.Value.ToString();
            // The flag is true when the hidden field holds anything other than "1"; in that case
            // the listed header controls are enabled, the grid is editable and the audit control
            // is hidden.
            bool readOnly = gridReadOnly != "1";
            BatchEnabled(new IControl[] { 
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Explain, form.Comment, form.LinkMan, form.LinkTel, 
                form.LinkAddr, form.ShowHeadDetail, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, form.btnSendMessage, form.LoadDraft, form.VaildataDraft, form.VaildataSave, form.btnClose, form.LoadDiyDraft, form.Denominated 
             }, readOnly);       
            form.Grid.IsReadOnly = !readOnly;
            // Runs after BatchEnabled, so this assignment is the value btnClose keeps.
            form.btnClose.IsEnabled = !readOnly;
            form.auditBill.IsVisible = !readOnly;
        }

        protected override bool doSaveCheck(Bill data) {
            // The && short-circuits, so detail rows are only checked when the base checks pass.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        /// <summary>
        /// Walks the details in order and stops at the first row whose unit rate fails
        /// ClientBillUtils.CheckGridNunitRate. The result of focusing that row's Unitrate cell
        /// becomes the save-check result; when no row fails, it returns true.
        /// </summary>
        private bool CheckDetailsData(Bill data) {
            for (int index = 0; index < data.details.Count; index++) {
                BillDetail detail = data.details[index];
                if (ClientBillUtils.CheckGridNunitRate(detail, 0)) {
                    return CursorControl.FocusColumn(base.Form.Grid, GridColumnName.Unitrate, detail.__rowIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Prepares the employee selector before it opens. Typed text is passed on as a filter only
        /// when Enter was pressed and the text had changed. Otherwise the filter is empty.
        /// </summary>
        public void doGetEtypeInit(object sender, SelectorButtonClickEventArgs e) {
            string filterstr = string.Empty;
            SelectorEdit edit = e.Edit;
            filterstr = edit.Text;
            if (!edit.IsEnterPressed || !edit.IsTextChanged) {
                filterstr = "";
            }
            edit.SelectorPageParams["strflag"] = "E";
            edit.SelectorPageParams["btypelx"] = "3";
            edit.SelectorPageParams["durl"] = string.Empty;
            edit.SelectorPageParams["filterstr"] = filterstr;
            edit.SelectorPageParams["dbilltypeflag"] = 0;
            edit.SelectorPageParams["hclear"] = "1";
            edit.SelectorPageParams["tag"] = "del";
            string strPage = "~/Common/SearchOneTreeSingle.gaml";
            // An empty filter opens the tree-style single selector; a non-empty filter opens the
            // flat search page instead.
            if (filterstr != "") {
                strPage = "~/Common/SearchOne.gaml";
            }
            edit.SelectorPage = strPage;
        }

        /// <summary>
        /// Enter on unchanged, non-empty text is cancelled so the current value stays. Otherwise
        /// the text is looked up through GetEtype.
        /// </summary>
        public void doSelectEtypeEnterPress(object sender, SelectorEnterPressEventArgs e) {
            SelectorEdit edit = e.Edit;
            if (edit.Text != "" && !edit.IsTextChanged) {
                e.Cancel = true;
                return;
            }
            HashObject param = new HashObject();
            param["filterstr"] = edit.Text;
            IHashObject obj2 = base.Service.GetEtype(param);
            // On a match the name and id go into the grid's selected row and the event is
            // cancelled. When the lookup returns null the event is left uncancelled.
            if (obj2 != null) {
                Galbenia.Windows.Controls.DataGrid owningGrid = (sender as Galbenia.Windows.Controls.Column).OwningGrid;
                IHashObject selectedRowData = owningGrid.SelectedRowData;
                selectedRowData["efullname"] = obj2["fullname"];
                selectedRowData["etypeid"] = obj2["typeid"];
                edit.Text = obj2.GetValue<string>("fullname");
                owningGrid.ModifySelectedRowData(selectedRowData);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles a pick made in the selector form: the row chosen in that form's control named
        /// "grid" supplies typeid and fullname for this form's selected row.
        /// </summary>
        public void doEtypeSelected(object sender, SelectorSelectedEventArgs e) {
            Galbenia.Windows.Controls.Form form = e.Form;
            Galbenia.Windows.Controls.DataGrid grid = form.FindControl<Galbenia.Windows.Controls.DataGrid>("grid");
            IHashObject obj2 = grid.SelectedRowData;
            IHashObject newData = base.Form.Grid.SelectedRowData;
            newData["etypeid"] = obj2["typeid"];
            newData["efullname"] = obj2["fullname"];
            base.Form.Grid.ModifySelectedRowData(newData);
        }

        /// <summary>
        /// Uses the same filter rule as the employee selector.
        /// </summary>
        public void doGetErrDesInit(object sender, SelectorButtonClickEventArgs e) {
            SelectorEdit edit = e.Edit;
            string strPage = "~/Vch/SelectErrDes.gaml";
            string filterstr = e.Edit.Text;
            if (!edit.IsEnterPressed || !edit.IsTextChanged) {
                filterstr = "";
            }
            // Pressing Enter always clears the edit text before the page opens, whether or not the
            // text changed.
            if (edit.IsEnterPressed) {
                e.Edit.Text = string.Empty;
            }
            edit.SelectorPageParams["filterstr"] = filterstr;
            edit.SelectorPage = strPage;
        }

        /// <summary>
        /// Empty text and unchanged text both cancel the event. Otherwise GetErrDes is queried with
        /// the text as a filter.
        /// </summary>
        public void doSelectErrDesEnterPress(object sender, SelectorEnterPressEventArgs e) {
            SelectorEdit edit = e.Edit;
            if (string.IsNullOrEmpty(edit.Text)) {
                e.Cancel = true;
            } else if (edit.Text != "" && !edit.IsTextChanged) {
                e.Cancel = true;
            } else {
                HashObject param = new HashObject();
                param["filterstr"] = edit.Text;
                IList list = base.Service.GetErrDes(param);
                // A null list returns without cancelling. An empty list cancels. With more than
                // one match nothing is filled and the event is not cancelled.
                if (list == null) {
                    return;
                }
                if (list.Count == 0) {
                    e.Cancel = true;
                } else if (list.Count == 1) {
                    IHashObject obj3 = (IHashObject) list[0];
                    Galbenia.Windows.Controls.DataGrid owningGrid = (sender as Galbenia.Windows.Controls.Column).OwningGrid;
                    IHashObject selectedRowData = owningGrid.SelectedRowData;
                    selectedRowData["errdes"] = obj3["errdes"];
                    selectedRowData["errdeal"] = obj3["errdeal"];
                    // The service's "total" field fills the row's expense column.
                    selectedRowData["expense"] = obj3["total"];
                    edit.Text = obj3.GetValue<string>("errdes");
                    owningGrid.ModifySelectedRowData(selectedRowData);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Merges every fault chosen in the selector into the selected row rather than replacing
        /// it. Descriptions and fixes are joined with ";" and totals are summed into expense.
        /// Example: a row with errdes "A" and expense 10 plus picks B (total 5) and C (total 3)
        /// ends as "A;B;C" with expense 18.
        /// </summary>
        public void doErrDesSelected(object sender, SelectorSelectedEventArgs e) {
            IHashObject obj2 = base.Form.Grid.SelectedRowData;
            IList list = (e.Form.Action as SelectErrDesAction).SelectedDatas;
            foreach (IHashObject obj3 in list) {
                obj2["errdes"] = string.IsNullOrEmpty(obj2.GetValue<string>("errdes")) ? obj3["errdes"] : string.Format("{0};{1}", obj2.GetValue<string>("errdes"), obj3["errdes"]);
                obj2["expense"] = obj2.GetValue<decimal>("expense") + obj3.GetValue<decimal>("total");
                obj2["errdeal"] = string.IsNullOrEmpty(obj2.GetValue<string>("errdeal")) ? obj3["errdeal"] : string.Format("{0};{1}", obj2.GetValue<string>("errdeal"), obj3["errdeal"]);
            }
            base.Form.Grid.ModifySelectedRowData(obj2);
        }

        public void DoUpFile(object sender, EventArgs e) {
            // Only acts while the upload button is both visible and enabled.
            if (base.Form.btnUpFile.IsVisible && base.Form.btnUpFile.IsEnabled) {
                IHashObject obj3 = new HashObject();
                // Hands the upload dialog the bill's read-only flag, type, number id and package
                // guid, with an index type of 0.
                obj3["readonly"] = base.Form.hdnGridReadOnly.Value.ToString();
                obj3["billtype"] = base.Form.BillType.Value;
                obj3["billindextype"] = 0;
                obj3["billnumberid"] = base.Form.BillNumberId.Value;
                obj3["guid"] = base.Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
                obj3.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // When the dialog's Ok fires, the include-file popup is cleared. If the dialog
                // reports a positive count, the form is marked changed and the popup is rebuilt in
                // Modify state.
                upAction.Form.Ok += delegate (object s1, CancelEventArgs e1) {
                    FloatingControlImplement.ClearInCludeFilePopup(base.Form);
                    IHashObject obj4 = upAction.GetUpData;
                    if (obj4.GetValue<int>("count", 0) > 0) {
                        base.doFormChange(base.Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(base.Pack.Form, BillState.Modify);
                    }
                };
            }
        }

        /// <summary>
        /// Copies the selected currency's rate, trimmed, into the exchange-rate box. A null
        /// selection leaves the box unchanged.
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e) {
            IHashObject obj2 = (IHashObject) base.Form.Currency.SelectedItem;
            if (obj2 != null) {
                base.Form.ExchangeRate.Text = obj2["rate"].ToString().Trim();
            }
        }

        /// <summary>
        /// After the base clearing, nqty is re-derived, but only when qty is present. A missing
        /// unitrate gives null and a zero rate gives 0, which avoids a division by zero. Otherwise
        /// nqty is qty / unitrate rounded to the configured quantity digits; for example, qty 10
        /// and unitrate 4 gives 2.5.
        /// </summary>
        public override void ClearFullData(IHashObject newData, IHashObject fullData) {
            base.ClearFullData(newData, fullData);
            decimal? qty = fullData.GetValue<decimal?>("qty");
            if (qty.HasValue) {
                decimal? nullable2 = fullData.GetValue<decimal?>("unitrate");
                if (!nullable2.HasValue) {
                    fullData["nqty"] = null;
                } else if (fullData.GetValue<decimal>("unitrate", new decimal()) == 0.0M) {
                    fullData["nqty"] = 0;
                } else {
                    IHashObject obj2 = fullData;
                    string str = "nqty";
                    decimal? nullable3 = fullData.GetValue<decimal?>("qty");
                    decimal? nullable4 = fullData.GetValue<decimal?>("unitrate");
                    decimal? nullable = (nullable3.HasValue && nullable4.HasValue) ? new decimal?(nullable3.GetValueOrDefault() / nullable4.GetValueOrDefault()) : null;
                    obj2[str] = CarpaClient.Math.roundTo(nullable, DigitConfig.GetRountDigit(DigitType.Qty));
                }
            }
        }

        /// <summary>
        /// Opens the sale-bill picker, seeded with the bill type and the header's subsite, units,
        /// department and employee. Selected sale rows are appended to the grid.
        /// </summary>
        public void doLoadSale(object sender, EventArgs e) {
            Galbenia.Windows.Controls.Form form = base.Pack.Form;
            object obj2 = form.DataSource;
            object billType = base.Pack.BillTypeEdit.Value;
            object subsite = base.Pack.Subsite.Value;
            // Stops with an error when the subsite is null or an empty string.
            UIUtils.CheckError((subsite == null) || ((subsite as string) == ""), "请输入分支机构！");
            SelectSaleBillAction action = ObjectFactory.Create<SelectSaleBillAction>(typeof(SelectSaleBillAction), new object[0]);
            HashObject pageParams = new HashObject {
                { 
                    "billType",
                    billType
                },
                { 
                    "stypeiddata",
                    subsite
                },
                { 
                    "sfullnamedata",
                    base.Pack.Subsite.Text
                },
                { 
                    "dealbtypeid",
                    base.Pack.Btype.Value
                },
                { 
                    "dealbfullname",
                    base.Pack.Btype.Text
                },
                { 
                    "btypeid",
                    base.Pack.Denominated.Value
                },
                { 
                    "bfullname",
                    base.Pack.Denominated.Text
                },
                { 
                    "dtypeid",
                    base.Pack.Department.Value
                },
                { 
                    "dfullname",
                    base.Pack.Department.Text
                },
                { 
                    "etypeid",
                    base.Pack.Employee.Value
                },
                { 
                    "efullname",
                    base.Pack.Employee.Text
                }
            };
            if (base.Pack.Currency != null)
            {
                // True unless the hidden read-only field exists and holds "1". A missing field or
                // value counts as true.
                bool flag = ((base.Pack.hdnGridReadOnly != null) && (base.Pack.hdnGridReadOnly.Value != null)) ? (base.Pack.hdnGridReadOnly.Value.ToString() != "1") : true;
                pageParams.Add("cid", base.Pack.Currency.Value);
                pageParams.Add("fullname", base.Pack.Currency.Text);
                // The value is "0" only when foreign currency is enabled and either the currency
                // box is editable or the flag above is false. Every other case gives "1".
                pageParams.Add("cidisreadonly", (!((!base.Pack.Currency.IsReadOnly || !flag) && SysData.IsForeignCurrency)) ? "1" : "0");
            }
            else
            {
                // Without a currency control the picker is told the currency does not exist.
                pageParams.Add("cidnotexist", "1");
            }
            pageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate (object obj, CancelEventArgs cancel) {
                IList selectedData = action.selectedData;
                IHashObjectList list2 = new HashObjectList();
                // list2 keeps the first selected row and every later row whose dealing-unit and
                // settlement-unit names match it. All rows are still added to the grid whether or
                // not they match.
                foreach (IHashObject obj3 in selectedData) {
                    if (list2.Count > 0) {
                        IHashObject obj4 = list2[0];
                        if ((obj4.GetValue<string>("dealbtypefullname") == obj3.GetValue<string>("dealbtypefullname")) && (obj4.GetValue<string>("btypefullname") == obj3.GetValue<string>("btypefullname"))) {
                            list2.Add(obj3);
                        }
                    } else {
                        list2.Add(obj3);
                    }
                    // Each imported row is forced to a quantity of 1 and recalculated. Rows
                    // without an nunit then lose unitrate and nqty.
                    obj3["qty"] = 1;
                    this.GridCalcRunner.QtyChange(obj3);
                    if (obj3.GetValue<string>("nunit") == null) {
                        obj3["unitrate"] = null;
                        obj3["nqty"] = null;
                    }
                    this.Pack.Grid.AppendRowData(obj3);
                }
                // When some rows differ from the first, only the subsite is taken from the first
                // row. When all rows match, the settlement unit and the dealing unit are also
                // copied from the first row into the header.
                if (list2.Count != selectedData.Count) {
                    if (selectedData.Count > 0) {
                        IHashObject obj5 = list2[0];
                        this.Pack.Subsite.Value = obj5["stypeid"];
                        this.Pack.Subsite.Text = obj5["sfullname"].ToString();
                        base.Form.DataController.SetValue(this.Pack.Subsite.DisplayField, obj5["sfullname"].ToString());
                    }
                } else if (selectedData.Count > 0) {
                    IHashObject obj6 = list2[0];
                    this.Pack.Subsite.Value = obj6["stypeid"];
                    this.Pack.Subsite.Text = obj6["sfullname"].ToString();
                    base.Form.DataController.SetValue(this.Pack.Subsite.DisplayField, obj6["sfullname"].ToString());
                    this.Pack.Denominated.Value = obj6["btypeid"].ToString();
                    this.Pack.Denominated.Text = obj6["btypefullname"].ToString();
                    base.Form.DataController.SetValue(this.Pack.Denominated.DisplayField, obj6["btypefullname"].ToString());
                    this.Pack.Btype.Value = obj6["dealbtypeid"].ToString();
                    this.Pack.Btype.Text = obj6["dealbtypefullname"].ToString();
                    base.Form.DataController.SetValue(this.Pack.Btype.DisplayField, obj6["dealbtypefullname"].ToString());
                }
                // The header may have changed, so the form's current data is saved out and sent to
                // GetNewBillCode. The bill code is then replaced with the result.
                IHashObject billData = form.SaveData();
                IHashObject obj8 = this.Service.GetNewBillCode(billData);
                base.Form.BillCode.Value = obj8["billcode"];
            };
        }

        public RepairCallBillAction(RepairCallBillForm form) : base(form) {
        }

        public RepairCallBillAction() {
        }

        /// <summary>
        /// The form is loaded from its gaml definition rather than constructed in code.
        /// </summary>
        protected override RepairCallBillForm CreateForm() {
            return GamlReader.LoadForm<RepairCallBillForm>("Vch/RepairCallBill.gaml");
        }
    }
}
