/*
 * Backs the retail cashier settings page over the RetailAtype table. Initialize publishes a
 * delay-query pager data source, the title, and the print, add, edit and delete permissions. The
 * data source builds one SQL batch that first loads rounding digits. It then selects each branch's
 * cash, card and ticket accounts with their names and a rounded tax rate, limited to branches in
 * the user's power range. An equality filter is added for each non-empty query parameter.
 * IsUsedByDraft separately reports whether a branch has draft vouchers.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer;

namespace CarpaServer.vch.Retail
{
	public class RetailAtypeService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			
			//注入默认值
			Context["RetailAtypeDS"] = new RetailAtypeDataSource(PageParams);
            Context["title"] = "零售收银设置";
            Context["enablePrint"] = UserLimit.LSSYSZ_DY ;
            Context["enableAdd"] = UserLimit.LSSYSZ_XZ; 
            Context["enableEdit"] = UserLimit.LSSYSZ_XG; 
            Context["enableDel"] = UserLimit.LSSYSZ_SC;
            AppUtils.GetDigits(Context);
        }
       /// <summary>
        /// 当前往来单位的单据是否被暂存
       /// </summary>
        [WebMethod]
        public bool IsUsedByDraft(string bctypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // A null branch id is sent as an empty string. The method returns true when at
                // least one DlyNdx row for the branch has VchType 12 and Draft 1 or 10.
                db.AddParameter("@bctypeid", bctypeid ?? "");
                return db.ExecuteIntSQL("SELECT COUNT(1) FROM dbo.DlyNdx WHERE BranchId = @bctypeid AND VchType = 12 AND Draft IN (1,10)") > 0;
            }
        }
	}

	[Serializable, DelayQuery()]
	public class RetailAtypeDataSource : XWDbPagerDataSource
	{
		public RetailAtypeDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
            // GetDig fills the digit variables declared here. Only @dig_tax is used below, to
            // round taxrate.
            string strSql = "DECLARE   @dig_qty int,@dig_price int,@dig_total int ,@dig_dis int ,@dig_tax int ,@dig_rate int \n\r ";
            strSql += "EXEC GetDig @dig_qty output ,@dig_price output,@dig_total output ,@dig_dis output ,@dig_tax output ,@dig_rate output \n\r";
            strSql += "select r.typeid as bctypeid ";
            // Each account name is looked up in atype by id, restricted to the same branch. An
            // account id with no row for that branch yields a null name.
            strSql += ",r.acash,(select fullname from atype where typeid=r.acash and branchid = r.typeid) as acashfullname  ";
            strSql += ",r.acard,(select fullname from atype where typeid=r.acard and branchid = r.typeid) as acardfullname ";
            strSql += ",r.aticket,(select fullname from atype where typeid=r.aticket and branchid = r.typeid) as aticketfullname ";
            strSql += ",round(r.taxrate,@dig_tax) AS taxrate";//开票税率
            strSql += ",r.explain from RetailAtype r Where 1=1 ";
            // IsJmOperator users see only branches with branchtype=4, and others only those with
            // selfhelp=0. In both cases rows are limited to FN_GetPowerRangeBCList for the user's
            // id.
            strSql += string.Format(" and r.typeid in (select branchid from FN_GetPowerRangeBCList(@userid,'%') {0})", AppUtils.UserInfo.IsJmOperator ? "where branchtype=4" : "where selfhelp=0");
            dbHelper.AddParameter("@userid", AppUtils.UserInfo.UserID ?? "");
			// Each filter adds its clause and parameter only when its value is non-empty, so a
			// blank field means no restriction. For example, setting just bctypeid adds one clause
			// and one parameter.
			if(!string.IsNullOrEmpty(queryParams.GetValue<string>("bctypeid"))) 
            {
                strSql = strSql + "and r.typeid = @bctypeid ";
                dbHelper.AddParameter("@bctypeid", queryParams.GetValue<string>("bctypeid"));
            }
			if(!string.IsNullOrEmpty(queryParams.GetValue<string>("acash"))) 
            {
                strSql = strSql + "and r.acash = @acash ";
                dbHelper.AddParameter("@acash", queryParams.GetValue<string>("acash"));
            }
			if(!string.IsNullOrEmpty(queryParams.GetValue<string>("acard"))) 
            {
                strSql = strSql + "and r.acard = @acard ";
                dbHelper.AddParameter("@acard", queryParams.GetValue<string>("acard"));
            }
			if(!string.IsNullOrEmpty(queryParams.GetValue<string>("aticket"))) 
            {
                strSql = strSql + "and r.aticket = @aticket ";
                dbHelper.AddParameter("@aticket", queryParams.GetValue<string>("aticket"));
            }
			DataTable dt = dbHelper.ExecuteSQL(strSql);
			return dt;
		}
	}
}
