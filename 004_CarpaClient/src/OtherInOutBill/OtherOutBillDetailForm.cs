/*
 * Binds a detail grid for other outbound bills to an OtherOutBillDetailAction. The RFGrid reports
 * row double-clicks, mouse entry on rows and completed data binding to the action. A separate
 * button calls the same doShowBill handler as a row double-click, so both paths share one handler.
 */
namespace CarpaClient.OtherInOutBill
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	using CarpaClient.Controls;
	
	public class OtherOutBillDetailForm : Form
	{
        internal Label startdate;
        internal Label enddate;
        HPanel HPanel;
        TextLabel ptype;
        TextLabel ktype;
        internal RFGrid grid;
        XWPrintButton print;
        protected override void InitializeAction()
        {
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            HPanel = GetControl<HPanel>("HPanel");
            ptype = GetControl<TextLabel>("ptype");
            ktype = GetControl<TextLabel>("ktype");
            grid = GetControl<RFGrid>("grid");
            print = GetControl<XWPrintButton>("print");
            // This button is held only as a local. Its Click uses the same method group as the
            // grid's RowDoubleClick, so doShowBill's signature must be compatible with both
            // delegate types.
            Button button1 = GetControl<Button>("__button1");
            OtherOutBillDetailAction actionInstance = (OtherOutBillDetailAction)Action;
            grid.RowDoubleClick += actionInstance.doShowBill;
            grid.RowMouseEnter += actionInstance.doRowMouseEnter;
            grid.AfterDataBind += actionInstance.doAfterDataBind;
            button1.Click += actionInstance.doShowBill;
			
        }
	}
}
