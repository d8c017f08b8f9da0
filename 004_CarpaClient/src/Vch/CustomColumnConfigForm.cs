/*
 * Keeps the grid in an internal field and sends the single button's clicks to doSave.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class CustomColumnConfigForm : Form
    {
        #region 布局
        internal XWGrid Grid;

        protected override void InitializeAction()
        {
            Grid = this.GetControl<XWGrid>("Grid");
            // The local is named button1, but the lookup key is still "__button1", and that key
            // must match the layout's control name.
            Button button1 = this.GetControl<Button>("__button1");
            CustomColumnConfigAction action = (CustomColumnConfigAction)this.Action;

            #region 事件挂钩
            button1.Click += new EventHandler(action.doSave);
            #endregion
        }
        #endregion

        public CustomColumnConfigForm()
        {
        }
    }
}
