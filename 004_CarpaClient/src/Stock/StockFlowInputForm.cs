/*
 * Binds the stock flow input form to a StockFlowInputAction. The date range editors, the
 * ptypeFullName and ktypeFullName selectors, the dd, mm and yy radio buttons and the scheme
 * controls are looked up by name. Only btnOk gets a handler, which routes its click to doConfirm.
 */
namespace CarpaClient.Stock
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class StockFlowInputForm : Form
	{
        VPanel schemePanel;
        DataGrid SchemeGrid;
        Button saveAsScheme;
        Button delectScheme;
        SpeedButton showScheme;
        internal DateEdit strStartDate;
        internal DateEdit strEndDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit ptypeFullName;
        XWSelectorEdit ktypeFullName;
        /// <summary>
        /// dd and mm are internal while yy is private, so only the first two radio buttons are
        /// reachable from other types in the assembly.
        /// </summary>
        internal RadioButton dd;
        internal RadioButton mm;
        RadioButton yy;
        Button defaultScheme;
        Button btnOk;
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            strStartDate = GetControl<DateEdit>("strStartDate");
            strEndDate = GetControl<DateEdit>("strEndDate");
            stypePanel = GetControl<HPanel>("stypePanel");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            dd = GetControl<RadioButton>("dd");
            mm = GetControl<RadioButton>("mm");
            yy = GetControl<RadioButton>("yy");
            defaultScheme = GetControl<Button>("defaultScheme");
            // btnOk is the only control with a subscribed event here; the scheme buttons and
            // defaultScheme are fetched but get no handler.
            btnOk = GetControl<Button>("btnOk");
            StockFlowInputAction actionInstance = (StockFlowInputAction)Action;
            btnOk.Click += actionInstance.doConfirm;
           
        }
	}
}
