/*
 * Runs a multi-select picker over a grid. The filter box reloads the grid's pager with the typed
 * text, and checking rows is capped at 50. Enter, double-click and the OK button all end in
 * doBtnOkClick. That method fills the public selectedData list with the grid's checked rows, plus
 * the current row if it is not checked, and then closes the form with DoOk, so callers read
 * selectedData after the dialog returns OK.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using System.Collections;
using CarpaClient.Plug;


namespace CarpaClient.Common
{
    [CommonAttribute.ExtendMap]
    public class MultAtypeSelectorAction : PageAction<MultAtypeSelectorForm, MultAtypeSelectorServiceProxy>
    {
        /// <summary>
        /// 加载执行方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Empties the result list when the page loads, so rows from an earlier use are not
            // returned.
            selectedData.Clear();
        }

        /// <summary>
        ///数据回车，自动填入
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">事件参数</param>
        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            doBtnOkClick(sender, e);
        }
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only a check (value true) is limited; unchecking always goes through.
            if ((bool)e.Value)
            {
                XWGrid gr =  Form.grid;  
                IList list = gr.SequenceSelectedItems;
                // If the grid's selected list already holds more than 50 items, a message is shown
                // and the check is cancelled; at 50 or fewer the check goes through.
                if (list.Count > 50)
                {
                    Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录！");
                    e.Cancel = true;   //取消操作
                }
            }
        }
        public void doBtnOkClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no current row nothing is returned and the dialog stays open, even if rows are
            // checked.
            if (data == null) return;

            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                // The field then refers to the grid's own selected list rather than a copy, so the
                // Add below goes into that list.
                selectedData = Form.grid.SequenceSelectedItems;
            }
            // Example: with rows A and B checked and the cursor on unchecked row C, the result is
            // A, B, C; with the cursor on A, the result is A, B.
            if (Form.grid.SelectedRowSelected == false)
                selectedData.Add(Form.grid.SelectedRowData);
            Form.DoOk();
        }
        public IList selectedData = new HashObjectList();
        /// <summary>
        /// 单据查询方法
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">事件参数</param>
        public void doFilter(object sender, EventArgs e)
        {
            string filterText= Form.filter.Value .ToString();
            IHashObject p=new HashObject();
				p["filter"] = filterText;
				// Tells the query to match the text against full name or user code.
				p["mode"] = "FullNameOrUserCode";
            Form.grid.Pager.Refresh(p); 
        }

        /// <summary>
        /// 双击数据，自动填入
        /// </summary>
        /// <param name="sender">事件</param>
        /// <param name="e">事件参数</param>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            doBtnOkClick(sender,e);
        }

        public MultAtypeSelectorAction(MultAtypeSelectorForm form) : base(form) { }
        public MultAtypeSelectorAction() { }

        protected override MultAtypeSelectorForm CreateForm()
        {
            return (MultAtypeSelectorForm)GamlReader.LoadForm<MultAtypeSelectorForm>("Common/MultAtypeSelector.gaml");
        }


    }

}
