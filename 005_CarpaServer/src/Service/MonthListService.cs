/*
 * Loads month information for the ctypeid branch through FZMonthInfo into the page context, with
 * the showOk flag (default true) and the user's sysdata period setting.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
	public class MonthListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{

				this.Context["dataSource"] = dbHelper.ExecuteProcedure("FZMonthInfo", this.PageParams.GetValue<string>("ctypeid"));
			}
			bool showOk = this.PageParams.GetValue<bool>("showOk", true);
			this.Context["showOk"] = showOk;
            this.Context["benqi"] = AppUtils.CheckUserConfig("sysdata", "period", "1");
		}
	}
}
