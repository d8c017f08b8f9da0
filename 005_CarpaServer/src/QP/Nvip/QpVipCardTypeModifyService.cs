/*
 * Serves the membership card type change page. Initialize passes the page parameters back as bill
 * and loads the card type list. ChangeVipCardType sends the card, partner, current type and new
 * type, together with the current user, to QP_Gp_ChangeVipCardType.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
	/// <summary>
	/// 会员卡种修改
	/// </summary>
	[NeedLogin]
	public class QpVipCardTypeModifyService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// This helper is inside a using block, so it is disposed within Initialize.
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				Context["bill"] = PageParams;
				Context["CardType"] = QpGridModelUtils.GetVipCardTypList(dbHelper);
			}
		}
		[WebMethod]
		public void ChangeVipCardType(IHashObject data)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@operatorid", UserInfo.UserID);
                dbHelper.AddParameter("@vipcardcode", data["vipcardcode"]);
				dbHelper.AddParameter("@vipcardid", data["vipcardid"]);
                dbHelper.AddParameter("@btypeid", data["btypeid"]);
                // The current type is read from the key vipcardtypeid and the new one from
                // newvipcardtype.
                dbHelper.AddParameter("@oldvipcardtype", data["vipcardtypeid"]);
                dbHelper.AddParameter("@newvipcardtype", data["newvipcardtype"]);
                dbHelper.ExecuteNonQueryProcedure("QP_Gp_ChangeVipCardType");
			}
		}
	}
}
