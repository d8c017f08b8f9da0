/*
 * Opens one of two voucher forms depending on SysData.NewVoucherShow. When it is true, a new
 * SpecialtyUIVoucherBill goes straight to PageManager.ShowMDIForm. Otherwise a VoucherBillAction
 * from ObjectFactory runs through ExecuteMDI.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.AC;
    using CarpaClient.Plug;

    public class LIMIT_VOURCH_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (SysData.NewVoucherShow)
            {
                PageManager.ShowMDIForm(new SpecialtyUIVoucherBill());
            }
            else
            {
                ObjectFactory.Create<PageAction>(typeof(VoucherBillAction), new object[0]).ExecuteMDI();
            }
        }
    }
}
