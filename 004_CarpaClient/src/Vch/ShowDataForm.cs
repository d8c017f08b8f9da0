/*
 * Shows data in a grid. Double-clicking a row and clicking __button1 both run the same doOk
 * handler of ShowDataAction, so the two gestures confirm in the same way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class ShowDataForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid GridShow;

        protected override void InitializeAction()
        {
            this.GridShow = this.GetControl<Galbenia.Windows.Controls.XWGrid>("GridShow");

            ShowDataAction action = (ShowDataAction)this.Action;
            this.GridShow.RowDoubleClick += action.doOk;
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += action.doOk;
        }
    }
}
