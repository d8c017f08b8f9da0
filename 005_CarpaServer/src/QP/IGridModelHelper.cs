/*
 * Contract for creating bill hash objects, loading them by string key and saving them.
 */
using Galbenia.Web.Script;

namespace CarpaServer.QP
{
    public interface IGridModelHelper
    {
        IHashObject NewBill();
        IHashObject LoadBill(string key);
        IHashObjectList SaveBill(IHashObject bill);
    }
}
