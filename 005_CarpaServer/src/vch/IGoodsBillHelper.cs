/*
 * Extends the bill contract with grid and entry-code queries that take a HashObject.
 * IMoneyBillHelper repeats the three bill members without inheriting IBillServiceHelper, so its
 * implementers are not IBillServiceHelper instances.
 */
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public interface IGoodsBillHelper : IBillServiceHelper
    {
        IHashObject GridQueryInfo(HashObject info);

        IHashObject QueryPtypeEntryCode(HashObject info);

        IHashObjectList QueryPtypeEntryCodeAndPtypeExt(HashObject info);
        IHashObjectList QueryPtypeBaseInfoByAllData(HashObject info);
    }
    public interface IMoneyBillHelper 
    {
        IHashObject NewBill();
        IHashObject LoadBill(int billNumberId);
        IHashObjectList SaveBill(IHashObject bill);
        IHashObject GridQueryInfo(HashObject info);
    }
}
