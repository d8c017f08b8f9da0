/*
 * Serves voucher export rows, paged through XWDbPagerDataSource, from the Web_QueryAcVoucherExport
 * procedure using the page parameters. Header fields are blanked on repeated voucher rows and zero
 * amounts are blanked before the table is returned.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.AC
{
	/// <summary>
	/// 描述：记帐凭证导出服务。
	/// </summary>
	public class Ac_VoucherExportService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["list"] = new VoucherExportDataSource(PageParams);
		}
	}

	[Serializable()]
	public class VoucherExportDataSource : XWDbPagerDataSource
	{
		public VoucherExportDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			try
			{
				// The procedure runs on a helper from AppUtils.CreateDbHelper, not on the dbHelper
				// argument.
				DataTable dt = AppUtils.CreateDbHelper().ExecuteProcedure("Web_QueryAcVoucherExport", queryParams);
				if (dt != null && dt.Rows.Count > 0)
				{
					IHashObject hash = new HashObject();
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						// hash tracks every billnumberid seen so far, so the first row of each
						// voucher keeps its header fields and any later row with the same id has
						// them nulled, including billnumberid itself.
						if (hash.Contains(dt.Rows[i]["billnumberid"].ToString()))//如果billnumberid存在则将下面的字段置null
						{
							//查询出来的结果集不是必须项需要置空
							dt.Rows[i]["billnumberid"] = DBNull.Value;//单据编号
							dt.Rows[i]["billdate"] = DBNull.Value;//单据日期
							dt.Rows[i]["fperioddate"] = DBNull.Value; //期间
							dt.Rows[i]["fullname"] = DBNull.Value;//凭证类别
							dt.Rows[i]["billstate"] = DBNull.Value;//单据状态
						}
						else
							hash.Add(dt.Rows[i]["billnumberid"].ToString(), dt.Rows[i]["billnumberid"].ToString());

						// Amounts that print as 0.00 or 0 become DBNull so they show blank.
						dt.Rows[i]["fdebittotal"] = dt.Rows[i]["fdebittotal"].ToString() == "0.00" || dt.Rows[i]["fdebittotal"].ToString() == "0" ? DBNull.Value : dt.Rows[i]["fdebittotal"];
						dt.Rows[i]["fcredittotal"] = dt.Rows[i]["fcredittotal"].ToString() == "0.00" || dt.Rows[i]["fcredittotal"].ToString() == "0" ? DBNull.Value : dt.Rows[i]["fcredittotal"];
					}
				}
				return dt;
			}
			catch
			{
				// Any failure is rethrown with the too-many-vouchers message, losing the original
				// exception.
				throw new Exception("所选择的凭证过多，请筛选后重试！");
			}
		}
	}
}
