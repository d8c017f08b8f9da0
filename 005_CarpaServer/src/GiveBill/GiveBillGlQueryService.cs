/*
 * Backs a give-bill detail report. GiveBillGlCxDetailService reads querytype and billtype from the
 * page parameters to choose exactly one of six showbtn flags and whether totals show. It also puts
 * the dates, the cost-price mask and the bill type list in the context.
 * GiveBillGlCxDetailDataSource fills defaults into those same page parameters, runs
 * GP_QueryGiveFromSaleOrBuyDetail with them and adds a formatted money column.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Account;

namespace CarpaServer.GiveBill
{
	#region 报表
	[NeedLogin]
	public class GiveBillGlCxDetailService : PageService{
		public override void Initialize(){
			base.Initialize();

			string queryType = this.PageParams["querytype"].ToString();
			this.Context["GiveBillGlCxDetailDataSource"] = new GiveBillGlCxDetailDataSource(this.PageParams);

			this.Context["startdate"] = this.PageParams["startdate"].ToString();
			this.Context["enddate"] = this.PageParams["enddate"].ToString();

			// Users without cost-price permission see "****" in place of cost prices.
			this.Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			this.Context["billTypes"] = AppUtils.GetBillTypeList();
			// Querytype "CX" picks button 1, 2 or 3 and hides totals, while any other querytype
			// picks 4, 5 or 6 and shows totals. Within each, an empty billtype takes the first
			// button, "11" the second and anything else the third; for example "CX" with "11"
			// leaves only showbtn2 true.
			if (queryType == "CX")
			{
				if (this.PageParams["billtype"].ToString() == "")
				{
					Context["showbtn1"] = true;
					Context["showbtn2"] = false;
					Context["showbtn3"] = false;
					Context["showbtn4"] = false;
					Context["showbtn5"] = false;
					Context["showbtn6"] = false;
				}
				else if (this.PageParams["billtype"].ToString() == "11")
				{ 
					Context["showbtn1"] = false;
					Context["showbtn2"] = true;
					Context["showbtn3"] = false;
					Context["showbtn4"] = false;
					Context["showbtn5"] = false;
					Context["showbtn6"] = false;
				}
				else
				{ 
					Context["showbtn1"] = false;
					Context["showbtn2"] = false;
					Context["showbtn3"] = true;
					Context["showbtn4"] = false;
					Context["showbtn5"] = false;
					Context["showbtn6"] = false;
				}
				Context["showtotal"] = false;
			}
			else
			{
				if (this.PageParams["billtype"].ToString() == "")
				{ 
					Context["showbtn1"] = false;
					Context["showbtn2"] = false;
					Context["showbtn3"] = false;
					Context["showbtn4"] = true;
					Context["showbtn5"] = false;
					Context["showbtn6"] = false;
				}
				else if (this.PageParams["billtype"].ToString() == "11")
				{ 
					Context["showbtn1"] = false;
					Context["showbtn2"] = false;
					Context["showbtn3"] = false;
					Context["showbtn4"] = false;
					Context["showbtn5"] = true;
					Context["showbtn6"] = false;
				}
				else
				{ 
					Context["showbtn1"] = false;
					Context["showbtn2"] = false;
					Context["showbtn3"] = false;
					Context["showbtn4"] = false;
					Context["showbtn5"] = false;
					Context["showbtn6"] = true;
				}
				Context["showtotal"] = true;
			}

			// Passed as "1" only when CheckBtypeAll returns 1.
			this.Context["btypeall"] = AccountUtils.CheckBtypeAll() == 1 ? "1" : "0";
		}
	}

	#endregion

	#region 数据源
	[Serializable]
	public class GiveBillGlCxDetailDataSource : XWDbPagerDataSource
	{
		public GiveBillGlCxDetailDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
			{
				// queryParams is the page's own parameter object, so the values set below are also
				// seen through PageParams.
				this.queryParams = pageParams;
				this.queryParams["OperatorID"] = UserInfo.UserID;
				// Missing ids default to empty strings before they reach the procedure.
				this.queryParams["etypeid"] =this.queryParams.GetValue<string>("etypeid", "");
				this.queryParams["ktypeid"] = this.queryParams.GetValue<string>("ktypeid", "");
				this.queryParams["dtypeid"] = this.queryParams.GetValue<string>("dtypeid", "");
				this.queryParams["billcode"] = "";//编号列不让查
				this.queryParams["comment"] = "";
				// The sort is fixed to bill date ascending, whatever the page sends.
				this.queryParams["sortfield"] = "a.billdate";
				this.queryParams["sorttype"] = "asc";
				this.queryParams["xjkBillNumberID"] = this.queryParams["billnumberid"]; //押金单的billnumberid
			}

		protected override DataTable DoQuery(DbHelper dbHelper)
			{
				//组织机构传过来的是BtypeId，由于存储存用的是b,j。要转换一下
                this.queryParams["btypeid"] = this.queryParams.GetValue<string>("btypeid1", ""); 
                this.queryParams["jtypeid"] = this.queryParams.GetValue<string>("btypeid2", "");

				// The procedure gets the whole parameter set, after btypeid and jtypeid are
				// refreshed from btypeid1 and btypeid2 on every query.
				DataTable dtable = AppUtilsFunction.ExecuteProcedure("GP_QueryGiveFromSaleOrBuyDetail", this.queryParams);

				dtable.Columns.Add("ntotalmoney", typeof(string));//格式化输出的金额文本类型
				string isCheck = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
				// Without cost-price permission, rows of billtype "34" show "****". All other
				// rows, and every row for permitted users, show totalmoney with two decimals.
				foreach (DataRow item in dtable.Rows)
				{
					if (isCheck == "0")
					{
						if (item["billtype"].ToString() == "34")
						{
							item["ntotalmoney"] = "****";
						}
						else
						{
							item["ntotalmoney"] = AppUtils.FormatNumberZero(item["totalmoney"], 2);
						}
					}
					else
					{
						item["ntotalmoney"] = AppUtils.FormatNumberZero(item["totalmoney"], 2);
					}
				}

				return dtable;

			}

	}
	#endregion

}
