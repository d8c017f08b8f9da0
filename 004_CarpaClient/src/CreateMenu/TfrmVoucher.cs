/*
 * Opens the HHVoucher form directly through PageManager.ShowMDIForm, with no condition dialog
 * first.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.AC;
    using Galbenia.Windows.Controls;

    internal class TfrmVoucher : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            HHVoucher form = new HHVoucher();
            PageManager.ShowMDIForm(form);
        }
    }
}
