/*
 * Sets up a retail hot-key form made of a page control with CustomHotKey and SysHotKey pages, a
 * SnInputEdit box, two radio buttons and three buttons. InitializeAction fetches each control by
 * name and stores the visible ones in internal fields. It then routes a hotkey component's Execute
 * event and the clicks of the two unnamed buttons to RetailHotKeyAction.
 */
namespace CarpaClient.Bill.RetailBill
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;

    public class RetailHotKeyForm : Form
    {
        internal PageControl tab;
        internal TabPage CustomHotKey;
        internal Galbenia.Windows.Controls.TextEdit SnInputEdit;
        internal Galbenia.Windows.Controls.RadioButton TakeEffectAfterEnter;
        internal Galbenia.Windows.Controls.RadioButton TakeEffectImmediately;
        internal TabPage SysHotKey;
        internal GraspControls.GraspCancelButton btnCancel;

        protected override void InitializeAction()
        {
            // The hotkey component is fetched like any control but kept only in a local, since it
            // is used just to attach DoKeyOne to its Execute event.
            var hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            this.tab = this.GetControl<PageControl>("tab");
            this.CustomHotKey = this.GetControl<TabPage>("CustomHotKey");
            this.SnInputEdit = this.GetControl<TextEdit>("SnInputEdit");
            // The radio buttons are qualified with Galbenia because System.Windows.Controls, also
            // imported, has a RadioButton as well.
            this.TakeEffectAfterEnter = this.GetControl<Galbenia.Windows.Controls.RadioButton>("TakeEffectAfterEnter");
            this.TakeEffectImmediately = this.GetControl<Galbenia.Windows.Controls.RadioButton>("TakeEffectImmediately");
            this.SysHotKey = this.GetControl<TabPage>("SysHotKey");
            var graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            var graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            this.btnCancel = this.GetControl<GraspControls.GraspCancelButton>("btnCancel");

            #region event
            var action = (RetailHotKeyAction)this.Action;
            hotkey1.Execute += new EventHandler(action.DoKeyOne);
            // The two generic buttons differ only in the action method they call: __graspButton1
            // goes to DoDefault and __graspButton2 to DoOK. No handler is attached to btnCancel in
            // this method.
            graspButton1.Click += new EventHandler(action.DoDefault);
            graspButton2.Click += new EventHandler(action.DoOK);
            #endregion
        }
    }
}
