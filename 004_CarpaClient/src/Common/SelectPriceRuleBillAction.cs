/*
 * Lets the user pick a price rule bill from a paged grid and return it. doQuery sends the whole
 * form's saved data, flagged with isquery, as the grid's query. doConfirm and a row double-click
 * both store the selected row in returndata and close the dialog with OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    [CommonAttribute.ExtendMap]
    public class SelectPriceRuleBillAction : PageAction<SelectPriceRuleBillForm, CarpaServer.Common.Proxy.SelectPriceRuleBillServiceProxy>
    {
        /// <summary>
        /// Holds the chosen row for the caller once the dialog closes. doQuery's local variable of
        /// the same name does not touch this field.
        /// </summary>
        public IHashObject returndata;
        public override void Initialize()
        {
            base.Initialize();
            // When produceName is "V3", the Subsite field is hidden and fixed to "00001", and the
            // sfullname column is hidden too, so subsite never varies in the query.
            if (AppUtilsClient.produceName == "V3")
            {
                Form.Subsite.IsVisible = false;
                Form.Subsite.Value = "00001";
                (Form.grid as DataGrid).FindColumn("sfullname").IsVisible = false;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // CheckError receives the no-selection condition before DoOk is reached;
            // RowDoubleClick repeats the same steps.
            returndata = Form.grid.SelectedRowData;
            UIUtils.CheckError(returndata == null, "没有选中任何行！");
            Form.DoOk();
        }

        public void doQuery(object sender, EventArgs e)
        {
            IHashObject returndata = Form.SaveData(true, false);
            returndata["isquery"] = 1;
            Form.grid.Pager.Refresh(returndata);
        }

        public void RowDoubleClick(object sender, EventArgs e)
        {
            returndata = Form.grid.SelectedRowData;
            UIUtils.CheckError(returndata == null, "没有选中任何行！");
            Form.DoOk();
        }

        #region Constengries, 构造函数
        public SelectPriceRuleBillAction(SelectPriceRuleBillForm form)
            : base(form)
        {

        }

        public SelectPriceRuleBillAction()
        {
            
        }

        protected override SelectPriceRuleBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectPriceRuleBillForm>("Common/SelectPriceRuleBill.gaml");
        }
        #endregion
    }
}
