/*
 * Selector dialog in which the user ticks exactly two assistant items. Change keeps no more than
 * two rows ticked. doOK gathers the ticked rows into returnRowData, keyed by typeid with fullname
 * as the value, before closing. Double-click uses the same path.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class AssistantMSelectorAction : PageAction<AssistantMSelectorForm, AssistantMSelectorServiceProxy>
    {
        /// <summary>
        /// Result read by the caller after the dialog closes. It is replaced on each OK attempt.
        /// </summary>
        public HashObject returnRowData = null;
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOK(object sender, System.EventArgs e)
        {
            returnRowData = new HashObject();
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData.GetValue<bool>("selected"))
                {
                    returnRowData.Add(rowData["typeid"].ToString(), rowData["fullname"]);
                }
            }
            // Counts of 0 and 1 are rejected. With the cap in Change, two is the only count that
            // reaches DoOk.
            UIUtils.CheckError(returnRowData.Count == 0, "请先选择组合项！");
            UIUtils.CheckError(returnRowData.Count == 1, "辅助项必须为2个！");
            Form.DoOk();
        }

        public void doDoubleClick(object sender, System.EventArgs e)
        {
            doOK(sender, e);
        }
        public void Change(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Recounts all ticked rows after each column change, because the grid holds no running
            // total.
            int i = 0;
            for (int j = 0; j < Form.grid.RowCount; j++)
            {
                IHashObject rowData = Form.grid.GetRowData(j);
                if (rowData.GetValue<bool>("selected"))
                {
                    i++;
                }
            }
            if (i > 2)
            {
                MessageBox.Show("辅助项不能超过2个");
                // This takes the selected row as the one just ticked. It unticks that row and
                // writes it back through ModifyRowData to undo the third pick.
                IHashObject sd = Form.grid.SelectedRowData;
                sd["selected"] = false;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, sd, true);
            }
        }


        public AssistantMSelectorAction(AssistantMSelectorForm form) : base(form) { }
        public AssistantMSelectorAction() { }
        protected override AssistantMSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AssistantMSelectorForm>("Base/AssistantMSelector.gaml");
        }
    }
}
