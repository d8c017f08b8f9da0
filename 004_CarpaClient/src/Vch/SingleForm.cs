/*
 * Binds the sales serial entry window's quantity and unit text editors and its grid to fields, and
 * casts the form's Action to SingleAction; no events are subscribed here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 录入销售串号界面
    /// </summary>
    public class SingleForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit Num;
        internal Galbenia.Windows.Controls.TextEdit Unit;
        internal Galbenia.Windows.Controls.XWGrid Grid;

        protected override void InitializeAction()
        {
            this.Num = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Num");
            this.Unit = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Unit");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");

            // The cast throws InvalidCastException when Action is of another type.
            SingleAction action = (SingleAction)this.Action;
        }
    }
}
