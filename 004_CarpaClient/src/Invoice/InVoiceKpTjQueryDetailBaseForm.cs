/*
 * Binds an invoice detail form's three total labels, its grid, print button and spacer, plus two
 * unnamed buttons. It routes the Loading event, the grid events and the buttons to the action
 * object. The grid is of the client's RFGrid type, not the XWGrid used by the other forms here,
 * yet it exposes the same row double-click and mouse-enter events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Invoice
{
    // 表单类：InVoiceKpTjQueryDetailBase
	public class InVoiceKpTjQueryDetailBaseForm : Form
	{
        /// <summary>
        /// These three text labels are stored but get no handlers here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel stype;

        internal global::Galbenia.Windows.Controls.TextLabel OtherTotal;

        internal global::Galbenia.Windows.Controls.TextLabel KaipiaoOtherTotal;

        internal global::CarpaClient.Controls.RFGrid grid;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal global::Galbenia.Windows.Controls.HSpacer printPannel;

        protected override void InitializeAction()
        {
			this.stype = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("stype");
			this.OtherTotal = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("OtherTotal");
			this.KaipiaoOtherTotal = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("KaipiaoOtherTotal");
			this.grid = this.GetControl<global::CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button btn__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The action must be of this exact type, or the cast fails before anything is wired.
            InVoiceKpTjQueryDetailBaseAction action = (InVoiceKpTjQueryDetailBaseAction)this.Action;
            this.Loading += action.doLoading;
            // Row double-click and the first button share the bill handler, and the second button
            // goes to a separate invoice-detail handler.
            this.grid.RowDoubleClick += action.doShowBill;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btn__button1.Click += action.doShowBill;
            btn__button2.Click += action.doShowInvDetail;
        }
	}
}
