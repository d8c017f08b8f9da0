/*
 * Binds a list form's date labels and grid to a CouponConsumeListAction and routes grid and button
 * events to it. Double-clicking a row and clicking the second unnamed button both run
 * doShowDetail, so details open the same way from either. RowMouseEnter goes to doRowMouseEnter,
 * RowRendering goes to doRowRendering, and the first unnamed button goes to doInput.
 */
using CarpaClient.Coupon;
namespace SelneFen.Coupon
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class CouponConsumeListForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// startdate and enddate are Label controls here, so this form shows the dates but does not
        /// offer them for editing.
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // All three grid events are taken through the cast to DataGrid.
            CouponConsumeListAction __action = (CouponConsumeListAction)this.Action;
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(__action.doShowDetail);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRowRendering);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doInput);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__action.doShowDetail);
        }
    }
}
