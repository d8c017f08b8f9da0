/*
 * Lets the user pick one or more VIP card types from a grid that has a "selected" field, and hands
 * the chosen rows to the caller through ReturnRowDataList. An empty data source makes the grid
 * read-only, and OK then does nothing. OK, or a double-click on a row, gathers the checked rows,
 * falls back to the current row on a double-click, and closes through Form.DoOk only when at least
 * one row is chosen.
 */
using CarpaServer.Tc.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Tc
{
    public class VipCardTypeSelectorAction : PageAction<VipCardTypeSelectorForm, VipCardTypeSelectorServiceProxy>
    {
        public VipCardTypeSelectorAction(VipCardTypeSelectorForm form)
            : base(form)
        {
        }
        public VipCardTypeSelectorAction()
        {
        }

        protected override VipCardTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardTypeSelectorForm>("Tc/VipCardTypeSelector.gaml");
        }

        public IHashObjectList ReturnRowDataList { get; private set; }
        public override void Initialize()
        {
            base.Initialize();

            ReturnRowDataList = new HashObjectList();

            // With zero rows there is nothing to choose, so the grid is locked and DoOk returns at
            // once.
            if (((this.ServerContext["DataSource"] as System.Collections.IList)).Count == 0)
            {
                this.Form.Grid.IsReadOnly = true;
            }
        }
        internal void DoLoading(object sender, System.EventArgs e)
        {
            this.Form.Grid.ConfigID = 1518;
        }
        internal void DoOk(object sender, System.EventArgs e)
        {
            if (this.Form.Grid.IsReadOnly)
            {
                return;
            }
            System.Collections.IList allDataList = this.Form.Grid.SaveData();
            foreach (IHashObject data in allDataList)
            {
                if (data.GetValue<bool>("selected"))
                {
                    this.ReturnRowDataList.Add(data);
                }
            }
            // Checked rows take priority; the double-clicked row is used only when no row is
            // checked. The flag is not cleared afterwards.
            if (ReturnRowDataList.Count == 0 && doubleClicking)
            {
                this.ReturnRowDataList.Add(this.Form.Grid.SelectedRowData);
            }

            // If the list is still empty, the error is raised and Form.DoOk is not reached.
            UIUtils.CheckError(ReturnRowDataList.Count == 0, "没有选择合法的记录!");

            this.Form.DoOk();

        }
        bool doubleClicking = false;
        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            doubleClicking = true;
            DoOk(sender, e);
        }
        internal void DoAllSelect(object sender, System.EventArgs e)
        {
            SetAllSelectStatus(true);
        }
        public void DoAllCancel(object sender, System.EventArgs e)
        {
            SetAllSelectStatus(false);
        }
        internal void SetAllSelectStatus(bool status)
        {
            System.Collections.IList allDataList = this.Form.Grid.SaveData();
            foreach (IHashObject data in allDataList)
            {
                data["selected"] = status;
                // Each row's "__rowIndex" tells ModifyRowData which grid row to write back to.
                this.Form.Grid.ModifyRowData(data.GetValue<int>("__rowIndex"), data, true);
            }
        }
    }
}
