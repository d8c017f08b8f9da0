/*
 * Binds a borrow/lend quantity input form to a BorrowLendQtyInputAction. The scheme panel, scheme
 * grid, scheme buttons and the stype selector are looked up by name and stored in private fields.
 * Only the button found as __button1 gets a handler, which routes its click to doConfirm.
 */
namespace CarpaClient.LendBorrow
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class BorrowLendQtyInputForm : Form
	{
        VPanel schemePanel;
        DataGrid SchemeGrid;
        Button saveAsScheme;
        Button delectScheme;
        SpeedButton showScheme;
        HPanel stypePanel;
        XWSelectorEdit stypeFullName;
        Button defaultScheme;
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // This button is held only in a local variable; once the method returns, the Click
            // subscription keeps the button tied to doConfirm.
            Button button1 = GetControl<Button>("__button1");
            BorrowLendQtyInputAction actionInstance = (BorrowLendQtyInputAction)Action;
            button1.Click += actionInstance.doConfirm;
        }
	}
}
