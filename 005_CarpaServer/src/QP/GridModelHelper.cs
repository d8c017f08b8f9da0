/*
 * Abstract base for bill helpers: keeps the DbHelper given at construction for subclasses and
 * leaves creating, loading and saving bills to them.
 */
using Galbenia.Web.Script;

namespace CarpaServer.QP
{
    public abstract class GridModelHelper : IGridModelHelper
    {
        protected DbHelper dbHelper;
        public abstract IHashObject NewBill();
        public abstract IHashObject LoadBill(string key);
        public abstract IHashObjectList SaveBill(IHashObject bill);

        public GridModelHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
    }
}
