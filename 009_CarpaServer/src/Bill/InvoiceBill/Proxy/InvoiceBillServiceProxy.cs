using Carpa.Net;

namespace CarpaServer.Bill.InvoiceBill.Proxy
{
    /// <summary>
    /// The page service of the client's InvoiceBill page.
    /// </summary>
    public class InvoiceBillServiceProxy : PageServiceProxy
    {
        public InvoiceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.InvoiceBill.InvoiceBillService.ajax")
        {
        }

        /// <summary>
        /// The bills to invoice that match the conditions.
        /// </summary>
        public void GetInvoiceVch(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetInvoiceVch", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// Saves the invoice's lines by bill.
        /// </summary>
        public void SaveInvoiceDly(Carpa.Collections.IHashObject param)
        {
            base.Invoke("SaveInvoiceDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves the invoice's header (negative when it fails).
        /// </summary>
        public int SaveInvoiceNdx(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("SaveInvoiceNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves the invoice's lines by product.
        /// </summary>
        public void SaveInvoicePtype(Carpa.Collections.IHashObject param)
        {
            base.Invoke("SaveInvoicePtype", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The invoice mode last used for the unit.
        /// </summary>
        public int getLastInvoiceInfo(string imode, string btypeid)
        {
            return base.Invoke<int>("getLastInvoiceInfo", new Carpa.Collections.HashObject(new string[] { "imode", "btypeid" }, new object[] { imode, btypeid }));
        }
    }
}
