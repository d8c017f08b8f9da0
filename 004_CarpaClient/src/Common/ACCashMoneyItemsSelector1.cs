/*
 * Opens a selector page for cash settlement items, then writes the chosen item's typeid and
 * fullname back into the owning edit and grid. A button click or an Enter press fills
 * SelectorPageParams and takes the page path from RequirePageName, which a subclass may override.
 * After a pick, DoSelectorSelected reads the page grid's selected row. It passes that row through
 * the optional ConverToRowData and then SelectorEvent, and hands the result to the two TakeData
 * overloads.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Common{
    /// <summary>
    /// 结算项目一级科目选择器
    /// </summary>
    public class ACCashMoneyItemsSelector1 : XWSelector {
        private Galbenia.Windows.Controls.DataGrid hkm;
        private CarpaClient.Vch.IVoucherService hkn;
        private CarpaClient.Vch.RowDataConverter hko;
        /// <summary>
        /// Receives the selected row after any conversion and before the values are written, so a
        /// handler sees data that has not yet reached the edit or grid.
        /// </summary>
        public CarpaClient.Vch.DAfterSelector SelectorEvent;

        public Galbenia.Windows.Controls.DataGrid Grid {
            get => hkm;
            set => hkm = value;
        }

        public CarpaClient.Vch.IVoucherService Service {
            get => hkn;
            set => hkn = value;
        }

        public CarpaClient.Vch.RowDataConverter ConverToRowData {
            get => hko;
            set => hko = value;
        }

        //通过编辑框中的按钮或数据表格中输入框的按钮调用  
        public virtual string RequirePageName(){
            return "~/Common/ACCashMoneyItemsSelector.gaml";
        }
        
        public ACCashMoneyItemsSelector1(){
        }
        protected override void DoAfterDataBind() {
            base.DoAfterDataBind();
        }
        protected override void Initialize() {
            base.Initialize();
        }

        protected override void DoButtonClick() {
            base.DoButtonClick();
            Galbenia.Windows.Controls.XWSelectorEdit self = this.OwningEdit;
            string filterValue = string.Empty;
            // Typed text becomes the filter only when Enter was pressed after the text changed; a
            // plain button click opens the page unfiltered.
            if (self.IsEnterPressed && self.IsTextChanged) filterValue = self.Text; else filterValue = "";
            self.SelectorPageParams["flag"] = 1;
            self.SelectorPageParams["filter"] = filterValue;
            self.SelectorPageParams["datafield"] = self.DataField;
            self.SelectorPageParams["stypeid"] = "00000";
            // With no filter, the page is pinned to typeid "00001". With a filter such as "abc",
            // typeid is sent empty so the search is not limited to that id.
            if (filterValue == "") self.SelectorPageParams["typeid"] = "00001"; else self.SelectorPageParams["typeid"] = "";
            self.SelectorPage = this.RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e) {
            // Enter reuses the button path, so the typed text reaches the page as its filter.
            DoButtonClick();
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e) {
            base.DoSelectorSelected(e);
            ACCashMoneyItemsSelectorAction acaction = e.Form.Action as ACCashMoneyItemsSelectorAction;
            Carpa.Collections.IHashObject select = acaction.Form.grid.SelectedRowData;
            // The converter may replace the row, so the "typeid" and "fullname" keys below are
            // read from its result.
            if (ConverToRowData != null) select = ConverToRowData(select);

            if (SelectorEvent != null) SelectorEvent(select);

            //赋值
            HashObject temp = new HashObject();
            temp[this.OwningEdit.DataField] = select["typeid"];
            temp[this.OwningEdit.DisplayField] = select["fullname"];
            if (OwningEdit != null) {
                TakeData(OwningEdit, temp);
            }
            if (OwningGrid != null) {
                TakeData(OwningGrid, temp);
            }
            return null;
        }
        protected void TakeData(Galbenia.Windows.Controls.DataGrid grid, IHashObject data) {
            int index = grid.SelectedRowIndex;
            IHashObject old = grid.SelectedRowData;
            // With no selected row the data is appended, but CheckCanAppend may throw first; that
            // exception propagates unchanged and nothing is appended. Otherwise the new values are
            // copied over the selected row, which keeps its other fields and is written back at
            // its index.
            if (old == null) {
                try {
                    grid.CheckCanAppend();//检查是否可以append，如果不行这里会抛出异常的
                }
                catch (System.Exception) {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            }else {
                data.CopyTo(old);
                OwningGrid.ModifyRowData(index, old);
            }
        }
        protected void TakeData(XWSelectorEdit edit , IHashObject data){
            object typeid = data[edit.DataField];
            object dispValue = data[edit.DisplayField];
            // The values go to the form's data controller first and then to the edit itself; a
            // display value that is not a string leaves Text null because of the "as" cast.
            edit.Form.DataController.SetValue(edit.DataField, typeid);
            edit.Form.DataController.SetValue(edit.DisplayField, dispValue);
            edit.Text = dispValue as string;
            edit.Value = typeid;
        }
    }
}
