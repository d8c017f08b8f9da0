/*
 * A grid page for member types. CreateBillHelper gives the grid service a MemberTypeHelper bound
 * to the service's DbHelper. That helper creates and loads nothing and hands saving to
 * PassVchOverflow.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class MemberTypeService : GridModelService
    {
        public override void Initialize()
        {

            base.Initialize();
        }

        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new MemberTypeHelper(dbHelper);
        }
    }

    public class MemberTypeHelper : GridModelHelper
    {
        public MemberTypeHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        public override IHashObject NewBill()
        {
            // No new bill template is provided; callers receive null.
            return null;
        }

        public override IHashObject LoadBill(string key)
        {
            // No bill is loaded for any key; null is returned.
            return null;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            CarpaServer.Vch.PassVchOverflow pass = new CarpaServer.Vch.PassVchOverflow();
            // The bill is passed on unchanged, and the list that Pass returns is the save result.
            return pass.Pass(bill);
        }
    }
}
