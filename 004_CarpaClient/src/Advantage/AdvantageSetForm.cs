/*
 * Looks up this form's controls by their markup names and hands their events to an
 * AdvantageSetAction, which holds all the behaviour. InitializeAction fills the fields first, then
 * casts the form's Action and subscribes handlers, so each handler is attached to a control that
 * is already fetched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Advantage
{
    /// <summary>
    /// 优惠政策窗体
    /// </summary>
    public class AdvantageSetForm : Form
    {
        internal Galbenia.Windows.Controls.RadioButton r1;
        internal Galbenia.Windows.Controls.RadioButton r2;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// The three toolbar buttons are kept only as locals, so nothing else in the class can
        /// reach them after wiring.
        /// </summary>
        protected override void InitializeAction()
        {
            r1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("r1");
            r2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("r2");
            stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button addButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button modifyButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button deleteButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The explicit cast throws InvalidCastException if the form's Action is any other
            // type, and then no handler below is attached.
            AdvantageSetAction action = (AdvantageSetAction)base.Action;
            r1.Click += action.doChangeQuery;
            r2.Click += action.doChangeQuery;
            // Editing the selector and pressing OK both run doQuery, just as r1 and r2 both run
            // doChangeQuery, so each of these handlers serves two senders.
            stypeFullName.Change += action.doQuery;
            btnOk.Click += action.doQuery;
            grid.RowMouseEnter += action.doRowMouseEnter;
            // A row double-click and the modify button share doMod.
            grid.RowDoubleClick += action.doMod;
            addButton.Click += action.doAdd;
            modifyButton.Click += action.doMod;
            deleteButton.Click += action.doDel;
        }
    }
}
