/*
 * Chooses a bank record or hands back the typed search. doConfirm returns the first selected grid
 * row and doAdd returns the search object itself. Both stay on the selector form with a status
 * message when they have nothing to return.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.CarpaServer.Base;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Common
{
    public class Te_BankSelectorAction : CarpaClient.Base.Te_BankSelectorActionBase
    {
        /// <summary>
        /// Reads and writes the query's parameter value; the as-cast yields null when that value is
        /// of another type.
        /// </summary>
        public hwtebanksingleSearch HSingle { get { return this.QueryParameter.Parameters.Value as hwtebanksingleSearch; } set { this.QueryParameter.Parameters.Value = value; } }

         public void doConfirm(System.Object sender, System.EventArgs e)
        {
            if (XiWaGrid.SelectedItems.Count > 0)
            {
                ReturnObject = XiWaGrid.SelectedItems[0];
                Close();
            }
            else
            {
                NavigateActionByName("Te_BankSelectorForm");
                Status = "请选择行记录后在确定按钮被激活时进行确定操作";
            }
        }

        public void doAdd(System.Object sender, System.EventArgs e)
        {
            // The search text must be non-null and non-empty, and the whole hwtebanksingleSearch
            // object, not a grid row, becomes ReturnObject.
            if (this.HSingle.search != null && this.HSingle.search.Length > 0)
            {
                ReturnObject =this.HSingle;
                Close();
            }
            else
            {
                NavigateActionByName("Te_BankSelectorForm");
                Status = "请录入银行账号、收款人或开户银行名称";
            }
           
        }

    }
}
