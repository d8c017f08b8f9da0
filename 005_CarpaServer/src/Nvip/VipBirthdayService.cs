/*
 * Serves a login-protected VIP birthday list: Initialize publishes a paged data source in Context,
 * which runs Web_QueryVipBirthday with the current user and a filter string.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Nvip
{
	/// <summary>
	/// VipBirthdayService 的摘要说明
	/// </summary>
    [NeedLogin]
    public class VipBirthdayService : DbPageService
	{
		public override void Initialize()
		{
			base.Initialize();
            Context["VipBirthdayDataSource"] = new VipBirthdayDataSource(PageParams);
		}
	}

    [Serializable]
    public class VipBirthdayDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public VipBirthdayDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams is the same object as pageParams, so the keys written below also appear
            // in the page's parameters.
            queryParams = pageParams;
            queryParams["wherestring"] = pageParams.ContainsKey("wherestring") ? pageParams["wherestring"].ToString() : ""; 
            queryParams["vipbirthdaybj"] = UserConfig.VipBirthDayBj.ToString();
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The birthday setting is read from UserConfig again at query time rather than from
            // queryParams; a missing wherestring was already defaulted to empty in the
            // constructor.
            return dbHelper.ExecuteProcedure("Web_QueryVipBirthday", UserInfo.UserID, queryParams["wherestring"], UserConfig.VipBirthDayBj.ToString());
        }
    }

}
