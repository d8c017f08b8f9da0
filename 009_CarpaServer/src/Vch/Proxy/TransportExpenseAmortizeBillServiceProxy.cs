/*
 * Binds a MoneyBillServiceProxy to the Vch TransportExpenseAmortizeBillService ajax path and adds
 * two lookups by bill number, GetFromBillInfo and GetBillDetails. Each lookup has a callback
 * overload and a direct overload, and all of them yield an IList.
 */
using System.Collections;
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class TransportExpenseAmortizeBillServiceProxy : MoneyBillServiceProxy
    {
        public TransportExpenseAmortizeBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.TransportExpenseAmortizeBillService.ajax")
        {
        }

        public void GetFromBillInfo(string billNumber, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetFromBillInfo", new HashObject(new string[] { "billNumber" }, new object[] { billNumber }), onSuccess, null);
        }

        public IList GetFromBillInfo(string billNumber)
        {
            return this.Invoke<IList>("GetFromBillInfo", new HashObject(new string[] { "billNumber" }, new object[] { billNumber }));
        }

        public void GetBillDetails(string billnumber, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // This pair uses the lowercase key billnumber, while GetFromBillInfo uses billNumber.
            // Each key is sent exactly as spelled.
            this.Invoke<IList>("GetBillDetails", new HashObject(new string[] { "billnumber" }, new object[] { billnumber }), onSuccess, null);
        }

        public IList GetBillDetails(string billnumber)
        {
            return this.Invoke<IList>("GetBillDetails", new HashObject(new string[] { "billnumber" }, new object[] { billnumber }));
        }

    }
}
