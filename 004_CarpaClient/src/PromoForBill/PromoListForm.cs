/*
 * Binds the promotion list form to a PromoListAction. Row double-clicks, changes in the grid's
 * multi-select column and the click of the button found as __button1 each go to their own handler.
 */
namespace CarpaClient.PromoForBill
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class PromoListForm : Form
	{
        XWGrid grid;
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // The column's lookup name embeds the name of its grid, grid.
            MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Button button1 = GetControl<Button>("__button1");
            PromoListAction actionInstance = (PromoListAction)Action;
            grid.RowDoubleClick += actionInstance.OnRowDouble_Clicked;
            multiSelectColumn1.Change += actionInstance.OnSelectedChanged;
            button1.Click += actionInstance.doConfirm;
			
        }
	}
}
