/*
 * Looks up the grid by name and casts the form's action to BillOperaterLogAction. It attaches no
 * event handlers, and it keeps the grid in an internal field that other code in the assembly can
 * reach.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;
namespace CarpaClient.Stat
{
    public class BillOperaterLogForm : Form
    {
         #region 布局
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = this.GetControl<XWGrid>("grid");
            BillOperaterLogAction action = (BillOperaterLogAction)this.Action;

            #region 事件挂钩
            #endregion
        }
        #endregion

        public BillOperaterLogForm()
        {
        }
    }
}
