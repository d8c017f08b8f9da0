/*
 * Has no fields. It fetches one button by name and sends its clicks to doConfirm, after casting
 * the form's action to DiyPtypeFilterRangeAction.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;


namespace CarpaClient.Test.DIYsys
{
    public class DiyPtypeFilterRangeForm : Form
    {

        #region 布局

        protected override void InitializeAction()
        {
            Button __button1 = this.GetControl<Button>("__button1");
            DiyPtypeFilterRangeAction action = (DiyPtypeFilterRangeAction)this.Action;

            #region 事件挂钩
            __button1.Click += new EventHandler(action.doConfirm);
            #endregion
        }
        #endregion

        public DiyPtypeFilterRangeForm()
        {
        }
    }
}
