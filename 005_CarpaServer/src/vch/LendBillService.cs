/*
 * Login-guarded page service for the lend/borrow bill page. Initialization tells the page whether
 * the current user may see the quantity and base columns for the lend bill type and whether the
 * upload control is shown. Admins always get the upload control, and other users follow the
 * upload-files limit. CreateBillHelper builds the LendBillHelper that does the bill work and
 * passes it the showsourcebill page parameter, which defaults to "0".
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 借入借出单。
    /// </summary>
    [NeedLoginAttribute]
    public class LendBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();

            CarpaServer.Service.OperatorBillAuthority authority = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, ((int)BillType.LEND_VCHTYPE).ToString());
            base.Context["qtyVisible"] = authority.CanShow("qty");
            base.Context["baseVisible"] = authority.CanShow("base");

            Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new LendBillHelper(dbHelper, this.PageParams.GetValue<String>("showsourcebill", "0"));
        }
    }
}
