/*
 * Contract for creating bills, loading them by integer bill number id and saving them.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public interface IBillServiceHelper
    {
        IHashObject NewBill();
        IHashObject LoadBill(int billNumberId);
        IHashObjectList SaveBill(IHashObject bill);
    }
}
