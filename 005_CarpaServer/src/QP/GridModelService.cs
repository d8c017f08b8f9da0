/*
 * Base page service for grid-style bill pages. Initialize gets a helper from the subclass's
 * CreateBillHelper. It loads a bill when the keyword page parameter is set and creates one
 * otherwise. The bill goes into Context along with grid display flags read from
 * BillControlUtils.GetGridConfig. Save hands the posted bill to a fresh helper's SaveBill, and the
 * two query methods pass straight through to BillUtils.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Vch;

namespace CarpaServer.QP
{
    [NeedLogin]
    public abstract class GridModelService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The helper receives this DbHelper, which is disposed when the block ends, so the
            // helper cannot keep using it after Initialize.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                var uConfig = BillControlUtils.GetGridConfig();

                IHashObject bill;
                string queryCode = PageParams.GetValue<string>("keyword");
                bool isCopy = PageParams.GetValue<bool>("copy", false);
                IGridModelHelper helper = CreateBillHelper(dbHelper);
                // A null or empty keyword means a new bill; otherwise keyword is the key passed to
                // LoadBill.
                if (string.IsNullOrEmpty(queryCode))
                    bill = helper.NewBill();
                else
                    bill = helper.LoadBill(queryCode);
                Context["bill"] = bill;
                Context["IfUsePEntryCode"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUsePEntryCode", "1", false);
                Context["IfUsePStandard"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUsePStandard", "1", false);
                Context["IfUsePType"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUsePType", "1", false);
                Context["IfUsePArea"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUsePArea", "1", false);
                // The unit rate and assistant unit flags need GetGridConfigBool to be true for
                // DoubleUnit as well as for their own key.
                Context["IfUsePUnitRate"] = BillControlUtils.GetGridConfigBool(uConfig, "DoubleUnit", "1", false) && BillControlUtils.GetGridConfigBool(uConfig, "IfUsePUnitRate", "1", false);
                Context["IfUsePAssistantUnit"] = BillControlUtils.GetGridConfigBool(uConfig, "DoubleUnit", "1", false) && BillControlUtils.GetGridConfigBool(uConfig, "IfUsePAssistantUnit", "1", false);
                // The goods number, production date and valid date flags also require the costing
                // option to be checked against "3".
                Context["IfUseGoodsNumber"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUseGoodsNumber", "1", false) && BillControlUtils.GetGridConfigBool(uConfig, "costing", "3", false);//防误操作
                Context["IfUseProduceDate"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUseProduceDate", "1", false) && BillControlUtils.GetGridConfigBool(uConfig, "costing", "3", false);//防误操作
                Context["IfUseValidDate"] = BillControlUtils.GetGridConfigBool(uConfig, "IfUseValidDate", "1", false) && BillControlUtils.GetGridConfigBool(uConfig, "costing", "3", false);//防误操作
                Context["MaxRowCount"] = 500;
            }
        }

        protected abstract IGridModelHelper CreateBillHelper(DbHelper dbHelper);

        [NeedSyncProxy, WebMethod]
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            return BillUtils.QueryBaseInfo(dbtype, queryCode);
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject QueryBaseInfo(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryBaseInfo(dbHelper, param);
            }
        }

        [WebMethod]
        public IHashObjectList Save(IHashObject bill)
        {
            // Each save opens its own DbHelper and helper, so nothing from Initialize carries
            // over.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGridModelHelper helper = CreateBillHelper(dbHelper);
                return helper.SaveBill(bill);
            }
        }
    }
}
