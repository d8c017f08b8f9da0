/*
 * Part of the goods query report form. InitializeAction looks up each layout control by name and
 * stores it in a field. It then casts the form's action to GoodsPtypeQueryAction and attaches its
 * handlers. These cover the form's Loading, Loaded and Closing events, a RowRendering and
 * BeforeDataBind pair for each of the two grids, and six of the buttons. Print, PrintReport, Close
 * and the edit controls get no handlers in this method. The fields stay null until
 * InitializeAction has run.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Report.ReportPage
{
	public class GoodsPtypeQueryForm : Form
	{
		/// <summary>
		/// Hidden fields hold values the action can read without showing them.
		/// </summary>
		internal HiddenField limit;
		internal HiddenField limittype;
		internal VBlock FormPanle;
		internal HPanel FirstLeft;
		internal GraspControls.GraspLabel PageTitle;
		internal HPanel FirstRight;
		internal HPanel SecondLeft;
		internal HPanel SecongRight;
		internal PageControl PageControl;
		internal GraspControls.GraspXWSelectorEdit Ptype;
		internal TextLabel StockCount;
		internal HBlock GridBlock;
		internal GraspControls.GraspGrid Grid;
		internal GraspControls.GraspXWSelectorEdit Btype;
		internal NumberEdit ViewNumber;
		internal TextLabel ReceiveTotal;
		internal HBlock GridBlock1;
		internal GraspControls.GraspGrid Grid1;
		internal HPanel BottomFirst;
		internal HPanel BottomLeft;
		internal GraspControls.GraspButton PtypeBut;
		internal GraspControls.GraspButton BuyDetail;
		internal GraspControls.GraspButton SaleDetail;
		internal GraspControls.GraspButton PtypeDistribute;
		internal GraspControls.GraspButton KtypeDetail;
		internal HPanel BottomRightLeft;
		internal GraspControls.GraspButton Help;
		internal GraspControls.GraspXWPrintButton Print;
		internal Galbenia.Windows.Controls.ReportAction PrintReport;
		internal GraspControls.GraspCancelButton Close;
		internal HPanel BottomRightRight;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Each lookup key has to match the layout's control name exactly, including spellings
			// such as "FormPanle" and "SecongRight".
			limit = base.GetControl<HiddenField>("limit");
			limittype = base.GetControl<HiddenField>("limittype");
			FormPanle = base.GetControl<VBlock>("FormPanle");
			FirstLeft = base.GetControl<HPanel>("FirstLeft");
			PageTitle = base.GetControl<GraspControls.GraspLabel>("PageTitle");
			FirstRight = base.GetControl<HPanel>("FirstRight");
			SecondLeft = base.GetControl<HPanel>("SecondLeft");
			SecongRight = base.GetControl<HPanel>("SecongRight");
			PageControl = base.GetControl<PageControl>("PageControl");
			Ptype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
			StockCount = base.GetControl<TextLabel>("StockCount");
			GridBlock = base.GetControl<HBlock>("GridBlock");
			Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
			Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
			ViewNumber = base.GetControl<NumberEdit>("ViewNumber");
			ReceiveTotal = base.GetControl<TextLabel>("ReceiveTotal");
			GridBlock1 = base.GetControl<HBlock>("GridBlock1");
			Grid1 = base.GetControl<GraspControls.GraspGrid>("Grid1");
			BottomFirst = base.GetControl<HPanel>("BottomFirst");
			BottomLeft = base.GetControl<HPanel>("BottomLeft");
			PtypeBut = base.GetControl<GraspControls.GraspButton>("PtypeBut");
			BuyDetail = base.GetControl<GraspControls.GraspButton>("BuyDetail");
			SaleDetail = base.GetControl<GraspControls.GraspButton>("SaleDetail");
			PtypeDistribute = base.GetControl<GraspControls.GraspButton>("PtypeDistribute");
			KtypeDetail = base.GetControl<GraspControls.GraspButton>("KtypeDetail");
			BottomRightLeft = base.GetControl<HPanel>("BottomRightLeft");
			Help = base.GetControl<GraspControls.GraspButton>("Help");
			Print = base.GetControl<GraspControls.GraspXWPrintButton>("Print");
			PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
			Close = base.GetControl<GraspControls.GraspCancelButton>("Close");
			BottomRightRight = base.GetControl<HPanel>("BottomRightRight");


			// The cast throws if the form's action is not a GoodsPtypeQueryAction.
			GoodsPtypeQueryAction action = (GoodsPtypeQueryAction)base.Action;

			// Loading, Loaded and Closing go to separate handlers, and they run in whatever order
			// the form raises these events.
			this.Loading += action.DoFormLoading;
			this.Closing += action.DoFormClosing;
			this.Loaded += action.DoLoaded;

			// Grid and Grid1 each have their own handler pair, so their rendering and pre-bind
			// steps are handled separately.
			Grid.RowRendering += action.DoRowRendering;
			Grid.BeforeDataBind += action.DoBeforeDataBind;
			Grid1.RowRendering += action.DoRowRendering1;
			Grid1.BeforeDataBind += action.DoBeforeDataBind1;
			// Every detail button has its own handler; none share a target.
			PtypeBut.Click += action.DoPtypeBut;
			 BuyDetail .Click += action.DoBuyDetail;
			 SaleDetail .Click += action.DoSaleDetail;
			 PtypeDistribute.Click += action.DoPtypeDistribute;
			 KtypeDetail .Click += action.DoKtypeDetail;
			 // Help is the last handler attached; the other bottom buttons are looked up but not
			 // wired here.
			 Help .Click += action.DoHelp;
			}
	}
}
