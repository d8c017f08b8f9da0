/*
 * Edit page for membership card types, built on GridModelService with QpVipCardLxSetEditHelper as
 * its bill helper, plus copy support and the discount type list in the context.
 */
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using ElreRia;

namespace CarpaServer.QP.Nvip
{
    /// <summary>
    /// QpVipCardLxSetEditService的摘要说明
    /// </summary>
    [NeedLogin]
    public class QpVipCardLxSetEditService : GridModelService
    {

        public override void Initialize()
        {
            base.Initialize();

            //复制会员卡类型
            bool isCopy = PageParams.GetValue<bool>("copy", false);
            // The bill is already in the context after base.Initialize; with copy=true its keyword
            // is reset to -1, the same marker NewBill gives a fresh bill.
            IHashObject bill = (IHashObject)Context["bill"];
            if (isCopy)
            {
                bill["keyword"] = -1;
            }
            Context["bill"] = bill;
            Context["DiscountType"] = QpGridModelUtils.GetDiscountTypeList();
        }

        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new QpVipCardLxSetEditHelper(dbHelper);
        }
    }
}
