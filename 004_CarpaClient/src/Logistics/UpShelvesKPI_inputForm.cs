/*
 * Binds the up-shelves KPI input form to an UpShelvesKPI_inputAction. The date range editors, the
 * stype and bill type selectors, and the scheme panel controls are looked up by name. Two events
 * are routed: the form's Loaded event goes to doFormLoaded, and the click of the button found as
 * __button1 goes to doConfirm.
 */
namespace CarpaClient.Logistics
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class UpShelvesKPI_inputForm : Form
	{
        VPanel schemePanel;
        DataGrid SchemeGrid;
        Button saveAsScheme;
        Button delectScheme;
        SpeedButton showScheme;
        /// <summary>
        /// startdate, enddate, stypePanel and billTypeName are internal so other types in the
        /// assembly can read them; stypeFullName and the scheme controls stay private.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        XWSelectorEdit stypeFullName;
        internal XWSelectorEdit billTypeName;
        Button defaultScheme;
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            billTypeName = GetControl<XWSelectorEdit>("billTypeName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // This button is kept as a local because only its Click subscription needs it.
            Button button1 = GetControl<Button>("__button1");
            UpShelvesKPI_inputAction actionInstance = (UpShelvesKPI_inputAction)Action;
            this.Loaded += actionInstance.doFormLoaded;
            button1.Click += actionInstance.doConfirm;
			
        }
	}
}
