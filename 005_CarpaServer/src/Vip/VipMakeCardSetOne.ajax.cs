/*
 * Serves a page that creates or edits a single VIP card. Initialize fills the page context either
 * with the card values passed in for Edit mode or with defaults for a new card, and the two web
 * methods pass the submitted data to a static helper. The helper first checks the card type in
 * vipcardtypes, then calls the FZSetMakeCardInfo procedure with "A" or "M" as its first argument
 * and turns negative return codes into error messages.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System;

namespace CarpaServer.Vip
{
    public class VipMakeCardSetOneService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //修改时的初始化
            IHashObject info = new HashObject();
            // Mode is copied in both branches so the page can tell add from edit; only the exact
            // string "Edit" selects edit mode.
            info["mode"] = PageParams["mode"].ToString();
            if (PageParams["mode"].ToString() == "Edit")
            {
                info["cardNo"] = PageParams["cardno"].ToString();
                info["cardid"] = PageParams["cardid"];
                info["vipcardtypeid"] = PageParams["vipcardtypeid"];
                info["fullname"] = PageParams["fullname"];
                // Keys differ from the parameter names: cardno becomes cardNo, discountname
                // becomes discount and makecomment becomes comment.
                info["discount"] = PageParams["discountname"];
                info["makeDate"] = PageParams["makedate"];
                info["validDate"] = PageParams["validdate"];
                info["comment"] = PageParams["makecomment"];
            }
            else
            {
                info["makeDate"] = AppUtils.GetCruDate();
                // A new card is valid for 20 years from today, formatted yyyy-MM-dd, e.g. a card
                // made today expires on the same day 20 years later.
                info["validDate"] = DateTime.Today.AddYears(20).ToString("yyyy-MM-dd");
                // -1 marks that no card record exists yet.
                info["cardid"] = -1;
            }
            this.Context["info"] = info;
        }
        //新增
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int result = 0;
            // Passes through the helper's result: 0 after the procedure runs, or -99 when the card
            // type check fails and CheckError returns.
            result = VipMakeCardSetOneHelper.Savebatch(data);
            return result;

        }
        //修改
        [WebMethod]
        public int SaveDataEdit(IHashObject data)
        {
            int result = 0;
            result = VipMakeCardSetOneHelper.SaveEdit(data);
            return result;
        }
    }
    public static class VipMakeCardSetOneHelper
    {
        //新增批次
        public static int Savebatch(IHashObject data)
        {
            int result = 0;
            IHashObject outValue = new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                //检查卡类型是否可用
                IHashObject one = db.SelectFirstRow("select 1 from vipcardtypes  where isStop = 1 and orderid=" + Convert.ToInt32(data["vipcardtypeid"]) + " ");
                if (one == null)
                {
                    AppUtils.CheckError(true, "卡类型被停用或被删除！");
                    // Reached only if CheckError returns instead of raising.
                    return -99;
                }
                string cardNo = data["cardNo"].ToString();
                //插入数据
                result = db.ExecuteOutputParameterProcedureAndReturnValue("FZSetMakeCardInfo", out outValue, new Object[] { "A", 0, cardNo, data["vipcardtypeid"], "", data["makeDate"], 1, data["comment"], data["validDate"], 0 });
                // -1 means the card number already exists, and -2 means the write failed.
                if (result == -1)
                {
                    AppUtils.CheckError(true, cardNo + "卡号重复，请重新输入");
                }
                else if (result == -2)
                {
                    AppUtils.CheckError(true, cardNo + "写入错误，请重新输入");
                }
            }
            // Returns 0 whatever the procedure returned.
            return 0;
        }
        //修改
        public static int SaveEdit(IHashObject data)
        {
            int result = 0;
            IHashObject outValue = new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                //检查卡类型是否可用
                IHashObject one = db.SelectFirstRow("select 1 from vipcardtypes  where isStop = 1 and orderid=" + Convert.ToInt32(data["vipcardtypeid"]) + " ");
                if (one == null)
                {
                    AppUtils.CheckError(true, "卡类型被停用或被删除！");
                    return -99;
                }
                string cardNo = data["cardNo"].ToString();
                //修改数据
                result = db.ExecuteOutputParameterProcedureAndReturnValue("FZSetMakeCardInfo", out outValue, new Object[] { "M", data["cardid"], cardNo, data["vipcardtypeid"], "", data["makeDate"], 1, data["comment"], data["validDate"], 0 });
                if (result == -1)
                {
                    AppUtils.CheckError(true, cardNo + "卡号重复，请重新输入");
                }
                else if (result == -2)
                {
                    AppUtils.CheckError(true, cardNo + "写入错误，请重新输入");
                }
                else if (result == -3)
                {
                    AppUtils.CheckError(true, cardNo + "卡上尚有余额，不能修改储值所属机构");
                }
            }
            return 0;
        }
    }
}
