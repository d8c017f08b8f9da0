/*
 * Drives a dialog for picking a promotion rule bill. The user ticks bill states and, when the
 * second bill state is ticked, execution states. A query then refreshes the grid's pager with
 * those choices joined as comma-separated codes. Confirming stores the selected grid row in
 * rowdata and closes the form with DoOk, so callers read rowdata after the dialog returns.
 * Execution-state choices only count while the second bill-state item is selected; otherwise the
 * list is disabled and its filter is sent as an empty string.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using CarpaClient;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    [CommonAttribute.ExtendMap]
    public class SelectPromoRuleBillAction : PageAction<SelectPromoRuleBillForm, SelectPromoRuleBillServiceProxy>
    {
        /// <summary>
        /// Holds the row chosen in doConfirm; it stays null if the dialog is never confirmed with a
        /// selection.
        /// </summary>
        private IHashObject _rowdata;
        public IHashObject rowdata
        {
            set { _rowdata = value; }
            get { return _rowdata; }  

        }
        public override void Initialize()
        {
            base.Initialize();
            // Both lists start with codes 1, 2 and 3 set as their value.
            this.Form.BillState.Value = "1,2,3".Split(",".ToCharArray());
            this.Form.ExecState.Value = "1,2,3".Split(",".ToCharArray());
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // With no selected row, or a row that is not an IHashObject, the dialog stays open and
            // rowdata keeps its earlier value.
            IHashObject selectItem = this.Form.grid.SelectedRowData as IHashObject;
            if (selectItem == null) return;
            _rowdata = selectItem;
            this.Form.DoOk();
        }


        public void doStateChange(object sender, EventArgs e)
        {
            // Only a change on the second bill-state item toggles the execution-state list.
            // Ticking it restores all three codes; unticking it clears them and disables the list.
            if (this.Form.BillState.SelectedItemIndex == 1)
            {
                bool isSelect = this.Form.BillState.Items[1].IsSelected;
                if (isSelect)
                {
                    this.Form.ExecState.IsEnabled = true;
                    this.Form.ExecState.Value = "1,2,3".Split(",".ToCharArray());
                }
                else
                {
                    this.Form.ExecState.Value = null;
                    this.Form.ExecState.IsEnabled = false;
                }

            }
        }

        public void doQuery(object sender, EventArgs e)
        {
            //BillState状态选择
            UIUtils.CheckError(!this.Form.BillState.Items[0].IsSelected && !this.Form.BillState.Items[1].IsSelected && !this.Form.BillState.Items[2].IsSelected, "状态未选择！");
                // Ticking the second bill-state item requires at least one execution state.
                UIUtils.CheckError((this.Form.BillState.Items[1].IsSelected && !CheckExecStateIsChecked()), "勾选已审核状态后，必须选择执行状态！");


            IHashObject query = this.Form.SaveData(false, true);

            // Overwrites whatever SaveData gathered under these keys with the joined codes; for
            // example, selections "1" and "3" give "1,3", and no selection gives "".
            query["billstate"] = GetState();
            query["execstate"] = GetExecState();
            this.Form.grid.Pager.Refresh(query);
        }

        private string GetState()
        {
            string result = string.Empty;
            var dataSource = this.Form.BillState.SelectedItems;
            foreach (string item in dataSource)
            {
                result = string.IsNullOrEmpty(result) ? item : result + ',' + item;
            }
            return result;
        }

        private string GetExecState()
        {//状态选择
            // Returns an empty string unless the second bill-state item is selected, so execution
            // states only filter alongside it.
            bool isSelect = this.Form.BillState.Items[1].IsSelected;
            string result = string.Empty;
            if (!isSelect)
            {
                result = string.Empty;
            }
            else if (CheckExecStateIsChecked())
            {
                var dataSource = this.Form.ExecState.SelectedItems;
                foreach (string item in dataSource)
                {
                    result = string.IsNullOrEmpty(result) ? item : result + ',' + item;
                }
                
            }
            return result;
        }

        private bool CheckExecStateIsChecked()
        {
            // Reads items 0 to 2 only, so the list must have at least three entries.
            return this.Form.ExecState.Items[0].IsSelected || this.Form.ExecState.Items[1].IsSelected || this.Form.ExecState.Items[2].IsSelected;
        }


        public SelectPromoRuleBillAction(SelectPromoRuleBillForm form)
            : base(form)
        {
        }

        public SelectPromoRuleBillAction()
        {

        }

        protected override SelectPromoRuleBillForm CreateForm()
        {
            return GamlReader.LoadForm<SelectPromoRuleBillForm>("Vch/SelectPromoRuleBill.gaml");
        }
    }
}
