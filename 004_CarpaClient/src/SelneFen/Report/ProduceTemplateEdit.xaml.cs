/*
 * Wires a template editing form to a ProduceTemplateEditAction. InitializeAction first fetches
 * every control by name. It then subscribes the form's Loading and cancellable Closing events, an
 * insert hotkey, the field editors, three grid events, a draft menu button with two popup items,
 * and four buttons. Most controls stay as internal fields. The two menu items and two unnamed
 * buttons live only in locals and reach the action only through their Click subscriptions.
 */
using CarpaClient.Report;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;

namespace SelneFen.Report
{
    public class ProduceTemplateEditForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        internal GraspControls.GraspTextEdit TemplateName;
        internal GraspControls.GraspXWSelectorEdit Ptype;
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Ktype2;
        internal Galbenia.Windows.Controls.NumberEdit ProduceQty;
        internal Galbenia.Windows.Controls.Label ProduceQtyLable;
        internal Galbenia.Windows.Controls.TextEdit Comment;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.XWMenuButton Draft;
        /// <summary>
        /// The popup menu is stored as a field, but its two items are fetched separately below by
        /// name and wired one by one.
        /// </summary>
        internal Galbenia.Windows.Controls.PopupMenu darftmenu;
        internal GraspControls.GraspButton DeleteRows;
        internal GraspControls.GraspButton Save;
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. It should run once, or
        /// every handler would be added twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.KeyIns = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            this.TemplateName = base.GetControl<GraspControls.GraspTextEdit>("TemplateName");
            this.Ptype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
            this.Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Ktype2 = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype2");
            this.ProduceQty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ProduceQty");
            this.ProduceQtyLable = base.GetControl<Galbenia.Windows.Controls.Label>("ProduceQtyLable");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.Draft = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("Draft");
            this.darftmenu = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("darftmenu");
            // The menu items are looked up through the form's GetControl like any control, not
            // through darftmenu.
            Galbenia.Windows.Controls.MenuItem @__menuItem1 = base.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            Galbenia.Windows.Controls.MenuItem @__menuItem2 = base.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem2");
            this.DeleteRows = base.GetControl<GraspControls.GraspButton>("DeleteRows");
            this.Save = base.GetControl<GraspControls.GraspButton>("Save");
            // These two unnamed buttons are kept local: the first goes to DoSaveOther and the
            // second to DoRefresh.
            GraspControls.GraspButton @__graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton @__graspButton2 = base.GetControl<GraspControls.GraspButton>("__graspButton2");
            this.Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
            // This direct cast throws InvalidCastException if Action is another type, before any
            // handler below is attached.
            ProduceTemplateEditAction @__action = ((ProduceTemplateEditAction)(this.Action));
            this.Loading += new System.EventHandler(@__action.DoFormLoading);
            // Closing passes CancelEventArgs, so DoClosing can keep the form open by setting
            // Cancel.
            this.Closing += new System.EventHandler<CancelEventArgs>(@__action.DoClosing);
            this.KeyIns.Execute += new System.EventHandler(@__action.DoKeyInsert);
            // TemplateName has two subscriptions on two separate events: TextChanged goes to
            // DoTemplateTextChanged and Change goes to DoTemplateNameChange.
            this.TemplateName.TextChanged += new System.EventHandler(@__action.DoTemplateTextChanged);
            this.TemplateName.Change += new System.EventHandler(@__action.DoTemplateNameChange);
            // Ptype and Ktype have Change handlers, but Ktype2 gets none.
            this.Ptype.Change += new System.EventHandler(@__action.DoPtypeNameChange);
            this.Ktype.Change += new System.EventHandler(@__action.DoKtypeChange);
            this.ProduceQty.Change += new System.EventHandler(@__action.DoProduceQtyChange);
            this.Comment.Change += new System.EventHandler(@__action.DoCommentChanged);
            // Each of the three grid events has its own handler, and all three use plain
            // EventHandler with no Cancel flag.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(@__action.DoSelectionBeforeChanged);
            this.Grid.SelectionChanged += new System.EventHandler(@__action.DoSelectionChanged);
            this.Grid.AfterDataBind += new System.EventHandler(@__action.DoAfterDataBind);
            // The Draft button's own click and each of its two popup items have separate handlers:
            // DoDraftClick, DOPackageClick and DoDisassemblyClick.
            this.Draft.Click += new System.EventHandler(@__action.DoDraftClick);
            @__menuItem1.Click += new System.EventHandler(@__action.DOPackageClick);
            @__menuItem2.Click += new System.EventHandler(@__action.DoDisassemblyClick);
            this.DeleteRows.Click += new System.EventHandler(@__action.DoDelete);
            // Close, Print, PrintReport, ProduceQtyLable and the hidden fields get no handler in
            // this method.
            this.Save.Click += new System.EventHandler(@__action.DoSave);
            @__graspButton1.Click += new System.EventHandler(@__action.DoSaveOther);
            @__graspButton2.Click += new System.EventHandler(@__action.DoRefresh);
        }
    }
}
