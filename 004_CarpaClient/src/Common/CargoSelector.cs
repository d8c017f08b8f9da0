/*
 * Lets a bill page choose a cargo location within the warehouse already chosen for the row or the
 * bill header. Init, run by the button, first has CheckStockInfo resolve the warehouse id, from
 * the detail grid or from the header edits, and then fills SelectorPageParams. Pack supplies the
 * bill type, service and warehouse edits, so it must be set before any of this runs. Enter with
 * typed text first tries a direct lookup through Pack.Service and fills the edit and row itself;
 * other cases defer to the selector page, whose result goes to AfterRunner when grid is set. The
 * grid property is separate from OwningGrid: grid switches between row and header behaviour, while
 * OwningGrid feeds the page parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient;
using SelneFen.Vch;

namespace CarpaClient.Common{
    /// <summary>
    /// 货位选择
    /// </summary>
    public class CargoSelector : BaseTypeSelector {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        private Galbenia.Windows.Controls.DataGrid hkq;
        private CarpaClient.Vch.CargoDAfterRunner hkp;
        public CarpaClient.Vch.CargoDAfterRunner AfterRunner {
            get => hkp;
            set => hkp = value;
        }

        public Galbenia.Windows.Controls.DataGrid grid {
            get => hkq;
            set => hkq = value;
        }

        /// <summary>
        /// The parameterless form leaves grid and AfterRunner null, so HeadCargoSelect applies and
        /// DoSelectorSelected falls back to the base handling until they are assigned.
        /// </summary>
        public CargoSelector() : this((Galbenia.Windows.Controls.DataGrid)null, (CarpaClient.Vch.CargoDAfterRunner)null) {
        }

        public CargoSelector(Galbenia.Windows.Controls.DataGrid grid, CarpaClient.Vch.CargoDAfterRunner AfterRunner) {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }

        public void Init(object sender, EventArgs e) {
            Galbenia.Windows.Controls.XWSelectorEdit edit = this.OwningEdit;

            // Without an owning grid, a fresh XWGrid's selected row is read. A null row becomes an
            // empty HashObject, so the GetValue calls below fall back to their "" defaults.
            IHashObject row = OwningGrid != null? OwningGrid.SelectedRowData :new XWGrid().SelectedRowData;
            if(row == null) {
                row = new HashObject();
            }
            IHashObject variables = row;

            string ktypeid ="";
            // May report a missing-warehouse error before any page parameter is set.
            CheckStockInfo(ref ktypeid);


            string filterValue = string.Empty;
            if (edit.IsEnterPressed && edit.IsTextChanged)
                filterValue = edit.Text;
            else
                filterValue = "";
            edit.SelectorPageParams["filter"] = filterValue;

            edit.SelectorPageParams["ktypeid"] = ktypeid;
            edit.SelectorPageParams["billtype"] = Pack.BillType;
            edit.SelectorPageParams["ptypeid"] = variables.GetValue<string>("typeid","");
            edit.SelectorPageParams["itemid"] = variables.GetValue<string>("itemid","");
            edit.SelectorPageParams["iscombined"] = variables.GetValue<string>("iscombined","");
            edit.SelectorPageParams["goodsnumber"] = variables.GetValue<string>("goodsnumber","");
            edit.SelectorPageParams["goodsnumberprice"] = variables.GetValue<string>("goodsnumberprice","");
            
            edit.SelectorPageParams["iszero"] = GetIsZero(edit);
            // Without an owning grid, stock is always shown. With one, the page parameter named
            // after the lowercased grid name decides, defaulting to true when it is absent.
            edit.SelectorPageParams["isshowstock"] = OwningGrid == null || Pack.Form.PageParams.GetValue<bool>(OwningGrid.Name.ToLower(), true);
            edit.SelectorPageParams["ifmult"] = false;
            edit.SelectorPage = this.RequirePageName();
        }

        //通过编辑框中的按钮或数据表格中输入框的按钮调用  
        public virtual string RequirePageName(){
            return "~/Common/CargoSelector.gaml";
        }
    
        /// <summary>
        /// Returns -1 for edits outside a grid. The bill type's text is checked against the three
        /// lists in order, so a type in the first list returns 1 whatever the others hold. For a
        /// type in the last list, such as 17: on panel "grid", field "outcargoid" gives 1 and any
        /// other field gives 0; panel "gridout" gives 1; any other panel gives 0. A type in no list
        /// gives -1.
        /// </summary>
        private int GetIsZero(XWSelectorEdit edit) {
            if (OwningGrid == null) return -1;

            string zuiosq = "305,300,11,139,140,6,146,202,306,9,166,168,172,183";
            string kuayz = "215,45,142,301,34,126,144,201,14";
            string diaob = "160,161,17,21,16,187,188";
            int billtype = (int)Pack.BillType;
            string fieldname = edit.DataField;
            string panelname = OwningGrid.Name.ToLower();
            if (AppUtilsClient.ListContains(zuiosq, billtype.ToString())) return 1;
            if (AppUtilsClient.ListContains(kuayz, billtype.ToString())) return 0;
            if (AppUtilsClient.ListContains(diaob, billtype.ToString())) {
                if (panelname=="grid") {
                    return fieldname == "outcargoid" ? 1 : 0;
                }
                return panelname == "gridout" ? 1 : 0;
            }
            return -1;
        }

        private void CheckStockInfo(ref string ktypeid) {
            // BodyGridCargoSelect returns at once when grid is null and HeadCargoSelect returns at
            // once when it is set, so exactly one of them does work on each call.
            BodyGridCargoSelect(ref ktypeid);
            HeadCargoSelect(ref ktypeid);
        }

        protected override void DoButtonClick(){
            Init(null,null);
        }

        protected override void DoEnterPress(EnterPressEventArgs e) {
            Galbenia.Windows.Controls.XWSelectorEdit edit = this.OwningEdit;
            // Enter on unchanged, non-empty text keeps the current choice and cancels.
            if (this.OwningEdit.Text != "" && edit.IsTextChanged == false) {
                e.Cancel = true;
                return;
            }

            if (edit.Text != "") {
                string filterstr =  edit.Text;
                string ktypeid = "";
                CheckStockInfo(ref ktypeid);
                HashObject variables = new HashObject(new string[] { "filterstr","ktypeid","cargo"},new string[] {  filterstr,ktypeid,"-1" });
                IHashObject hashObject;
                // Looks up the typed text directly within the resolved warehouse. A null result
                // shows an alert and cancels, and focus stays on the edit.
                hashObject = Pack.Service.GridQueryInfo(variables);
                if (hashObject == null) {
                    UIUtils.CheckAlert(true, "系统没有该货位或者该货位不在您权限范围内！");
                    e.FocusNext = false;
                    e.Cancel=true;
                    return;
                }else {
                    // A usercode of "*" skips the direct fill and falls through to the default
                    // Enter handling below, just as empty text does.
                    if (hashObject["usercode"].ToString() !="*") {
                        edit.Value = hashObject["cargoid"];
                        edit.Text = hashObject.GetValue<string>("fullname");
                        IHashObject newData = new HashObject();
                        newData[edit.DataField] = hashObject["cargoid"];
                        newData[edit.DisplayField] = hashObject["fullname"];
                        // For DataField "incargoid" the warehouse goes to ktypeid2 and kfullname2;
                        // any other field, such as "outcargoid", writes ktypeid and kfullname.
                        string kmoren = (edit.DataField.ToLower() == "incargoid" ? "2" :"");
                        newData["ktypeid" + kmoren] = hashObject["ktypeid"];
                        newData["kfullname" + kmoren] = hashObject["kfullname"];
                        if (grid != null) {//        BodyGrid
                            IHashObject old = grid.SelectedRowData;
                            if (old == null) {
                                // With no selected row, the values are copied into a new object
                                // that is still sent through ModifySelectedRowData.
                                old = new HashObject();
                            }

                            newData.CopyTo(old);
                            grid.ModifySelectedRowData(old);
                        }
                        // Cancel together with FocusNext true marks Enter as handled and moves
                        // focus to the next control.
                        e.Cancel = true;
                        e.FocusNext = true;
                        return;
                    }
                }
            }
            // The Cancel and FocusNext results of the mock arguments are copied back to e.
            MockSelectorEnterPressEventArgs mockEventArgs = new MockSelectorEnterPressEventArgs(e);
            mockEventArgs.Edit=this.OwningEdit;
            e.Cancel=mockEventArgs.Cancel;
            e.FocusNext=mockEventArgs.FocusNext;
        }

        private void BodyGridCargoSelect(ref string ktypeid) {
            string check = string.Empty;
            // Applies to row edits only. The direction word starts empty and is set from
            // DataField: "outcargoid" gives "出库", and any other non-"cargoid" field gives "入库".
            if (grid == null) return;
            if (OwningEdit.DataField != "cargoid") {
                check = OwningEdit.DataField == "outcargoid" ? "出库" : "入库";
            }

            // A plain cargoid field takes the direction from the grid instead: "detailsout" gives
            // "出库", other grids except "details" give "入库", and "details" leaves the word empty.
            if (OwningEdit.DataField == "cargoid" && grid.DataField != "details") {
                check = grid.DataField == "detailsout" ? "出库" : "入库";
            }
            // The warehouse id is the second entry of the row's warehouse info, when that info
            // exists.
            string[] kinfo = BillCargoInfo._GetCargoKInfo(grid, Pack, OwningEdit);
            if (kinfo != null) {
                ktypeid = kinfo[1];
            }
            // When no warehouse is known, the matching header warehouse edit goes to
            // CursorControl.CheckControl before the error is reported, and the direction word
            // fills the message.
            if (string.IsNullOrEmpty(ktypeid)) {
                var stockEdit = GetKtypeByStockName(check);
                if (stockEdit != null) {
                    CursorControl.CheckControl(stockEdit);
                }
                UIUtils.CheckError(true, string.Format("请先选择{0}仓库！", check));
            }
        }

        private Galbenia.Windows.Controls.XWSelectorEdit GetKtypeByStockName(string stockName) {
            // An empty direction maps to the single stockEdit and the two words map to the
            // outbound and inbound edits; any other text gives null.
            if (stockName == "") {
                return Pack.stockEdit;
            } else if (stockName == "出库") {
                return Pack.stockOutEdit;
            } else if (stockName == "入库") {
                return Pack.stockInEdit;
            } else
                return null;
        }

        private void HeadCargoSelect(ref string ktypeid) {
            string check = string.Empty;
            if (grid != null) return;
            // For header edits, a bill with a single warehouse edit uses that edit and leaves the
            // direction empty. Otherwise a label containing "出库" picks the outbound edit, and any
            // other label picks the inbound one.
            if (Pack.stockEdit != null) {
                // A null Value leaves ktypeid empty, so the check below raises the
                // warehouse error.
                ktypeid = Pack.stockEdit.Value?.ToString();
            } else {
                if (OwningEdit.Label.Contains("出库")) {
                    check = "出库";
                    ktypeid = Pack.stockOutEdit.Value?.ToString();
                }else {
                    check = "入库";
                    ktypeid = Pack.stockInEdit.Value?.ToString();
                }
            }
            UIUtils.CheckError(String.IsNullOrEmpty(ktypeid), string.Format("请先选择{0}仓库！", check));
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e) {
            // Without grid, the base class handles the pick.
            if (grid == null) {
                base.DoSelectorSelected(e);
                return null;
            }

            PageAction action = e.Form.Action;
            IList list = new HashObjectList();
            // The list created above is replaced by the rows the action returned, which
            // AfterRunner receives together with the owning grid and edit.
            list = (action as CargoSelectorAction).ReturnRowDataList;
            AfterRunner(e, this.OwningGrid, list, this.OwningEdit);
            return null;

        }

        public override Carpa.Collections.IHashObject RequireData(){
            // Only the first returned row is used; a missing cargoid leaves typeid as "".
            Carpa.Collections.IHashObject single = (Carpa.Collections.IHashObject)(this.action as CargoSelectorAction).ReturnRowDataList[0];
            //因为OwningEdit.Form会查找表格中的文本框对象，不能访问到单据主体中文本框，所以做了兼容处理
            single["typeid"] = single.GetValue<string>("cargoid","");
            return single;
        }
    }
}
