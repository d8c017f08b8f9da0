using System;
using System.Collections;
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
            queryParams = pageParams;
            queryParams["wherestring"] = WhereString(pageParams);
            queryParams["vipbirthdaybj"] = UserConfig.VipBirthDayBj.ToString();
        }

        /// <summary>
        /// The filter (VipBirthdayAction.dook) sends its conditions as field, operator and value;
        /// the procedure splices wherestring into its statement, so it is built here from them.
        /// </summary>
        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
            this.queryParams["wherestring"] = WhereString(queryParams);
        }

        /// <summary>
        /// " and [field] LIKE '%value%'" for 相似 (as BuyBackDetailBase.LikeCondition), else
        /// " and [field]&lt;'value'", " and [field]&gt;'value'" or " and [field]='value'"; the field
        /// bracketed and the value's quotes doubled.
        /// </summary>
        private static string WhereString(IHashObject queryParams)
        {
            string where = "";
            IList conditions = queryParams.GetValue<IList>("conditions", null);
            if (conditions == null) return where;
            foreach (IHashObject c in conditions)
            {
                string field = "[" + c.GetValue<string>("field", "").Replace("]", "]]") + "]";
                string op = c.GetValue<string>("op", ""), value = c.GetValue<string>("value", "");
                if (op == "相似") where += BuyBackDetailBase.LikeCondition(field, value);
                else where += " and " + field + (op == "<" || op == ">" ? op : "=") + "'" + value.Replace("'", "''") + "'";
            }
            return where;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_QueryVipBirthday", UserInfo.UserID, queryParams["wherestring"], UserConfig.VipBirthDayBj.ToString());
        }
    }

}
