/*
 * Backs the repair opening stock grid for one product in one warehouse. Initialize loads the
 * product's base fields and detail rows into one dataBaseInfo object and adds the warehouse's
 * opened flag, which makes the page read-only; cost is masked with "****" for users without the
 * cost-price right. Save runs doSaveCheck first. It then packs either the grid rows or the single
 * top-level quantities into a five-column table and sends it, with product, warehouse and dates,
 * to GP_WxStockInitInsertDetail inside one transaction.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

using CarpaServer.Service;

namespace CarpaServer.Repair
{
	/// <summary>
	/// 维修期初GRID查询
	/// </summary>
	[NeedLogin]
	public class WxStockInitEditGridService:PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			IHashObject baseInfo = new HashObject();
				
			// 查询商品的基本信息
			string pTypeId , kTypeId;
			QueryWxInitPtypeBaseInfo(baseInfo,out pTypeId,out kTypeId );

			// 查询明细表格数据
			baseInfo["details"] = QueryWxInitDetail(pTypeId,kTypeId);
			
			//判断是否开帐
			bool isIniKflag = ServiceUtils.GetIniKflag(PageParams["ktypeid"].ToString());
			// The opened flag comes from PageParams ktypeid, which must be present, and sets
			// IsEnabled and IsReadOnly below as opposites.
			baseInfo["initSflag"] = isIniKflag;

			// 设置页面对象
			Context["dataBaseInfo"] = baseInfo;			
			string passWordText = string.Empty;
			passWordText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****"; 
			Context["passWordText"] = passWordText;
			Context["IsEnabled"] = !isIniKflag; 
			Context["IsReadOnly"] = isIniKflag ; 
		}
		private void QueryWxInitPtypeBaseInfo(IHashObject baseInfo,out string ptypeid,out string ktypeid)
		{
			ptypeid = PageParams.GetValue<string>("typeid", "");
			ktypeid = PageParams.GetValue<string>("ktypeid", "");
			using(DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				try
				{
					dbHelper.AddParameter("@Ptypeid", ptypeid);
					// Only the product id goes to the procedure; the warehouse id is copied into
					// baseInfo afterwards without being queried.
					IHashObjectList list = dbHelper.ProcedureSelect("GP_WxStockInitQueryPTypeInfo");
					AppUtils.CheckError(list == null || list.Count < 1, "商品信息读取失败, 商品不存在或已经被删除, 请确认后重试!");
	
					// Only the first returned row is copied; ptypeid, ktypeid and
					// allowNegativeStock ("1" or "0") are then set on top of it.
					list[0].CopyTo(baseInfo);
					baseInfo["ptypeid"] = ptypeid;
					baseInfo["ktypeid"] = ktypeid;
					baseInfo["allowNegativeStock"] = SysData.AllowNegativeStock ? "1" : "0";
				}
				catch(Exception)
				{
					// Any exception inside the try block ends up here and is reported with this
					// general message instead of the specific one.
					AppUtils.CheckError(true, "商品信息读取失败, 请确认后重试!");
				}
			}
		}
		public IHashObjectList QueryWxInitDetail(string pTypeId,string kTypeId)
		{
			IHashObjectList list;
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@pTypeId",pTypeId);
				dbHelper.AddParameter("@kTypeId",kTypeId);
				try
				{
					list = dbHelper.ProcedureSelect("GP_WxStockInitQueryDetails");
				}
				catch(Exception)
				{
					// A failed query yields null, which Initialize stores as details.
					return null;
				}
			}
			return list;
		}
		//保存
		[WebMethod]
		public bool Save(IHashObject data,bool isGridVisible)
		{
			// base
			doSaveCheck(data);
			// 获取明细
			string[] columns ={"qty","nqty","goodsnumber","itemid","iscombined"};
			
			// Columns added by name alone are string-typed, and rows are filled by position
			// through i, so the assignment order must match the columns array.
			DataTable table = new DataTable();
			foreach (string column in columns)
			{
				table.Columns.Add(column);
			}
			
			DataRow row;
			int i;
			if (isGridVisible)
			{
				// With the grid shown, each detail item becomes one row; missing qty and nqty
				// default to 0, and missing goodsnumber to empty.
				foreach(IHashObject item in (System.Collections.IList)data["details"])
				{
					row = table.NewRow();
					i=0;
					row[i++] = item.GetValue<decimal>("qty", 0);
					row[i++] = item.GetValue<decimal>("nqty",0);
					row[i++] = item.GetValue<string>("goodsnumber",string.Empty) ?? string.Empty;
					row[i++] = item.GetValue<int>("itemid",0);
					row[i++] = item.GetValue<int>("iscombined",0);
					
					table.Rows.Add(row);
				}
			}
			else
			{
				// Without the grid, one row takes the top-level qty and nqty, with empty
				// goodsnumber and zero itemid and iscombined.
				row = table.NewRow();
				i=0;
				row[i++] = data.GetValue<decimal>("qty", 0);
				row[i++] = data.GetValue<decimal>("nqty",0);
				row[i++] = string.Empty;
				row[i++] = 0;
				row[i++] = 0;
				
				table.Rows.Add(row);
			}


			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				try
				{
					dbHelper.BeginTransaction();

					dbHelper.AddParameter("@PTypeId", data.GetValue<string>("ptypeid", string.Empty) ?? string.Empty);
					dbHelper.AddParameter("@KTypeId", data.GetValue<string>("ktypeid", string.Empty) ?? string.Empty);
					dbHelper.AddParameter("@ProduceDate", data.GetValue<string>("producedate", string.Empty) ?? string.Empty); 
					dbHelper.AddParameter("@ValidDate", data.GetValue<string>("validdate", string.Empty) ?? string.Empty); 
					dbHelper.AddParameter("@Detail", table);
					dbHelper.ExecuteNonQueryProcedure("GP_WxStockInitInsertDetail");
				
				}
				catch(Exception)
				{
					// Rolls back before reporting, so nothing from a failed insert is kept; the
					// commit is reached only when the procedure call returns normally.
					dbHelper.RollbackTransaction();
					AppUtils.CheckError(true, "保存维修期初失败， 请确认后重试!");
					return false;
				}
				dbHelper.CommitTransaction();
			}
			return true;
		}

		/// <summary>
		/// 保存之前的判断
		/// </summary>
		/// <param name="data"></param>
		public void doSaveCheck(IHashObject data)
		{
			string kTypeId = (data.GetValue<string>("ktypeid", string.Empty) ?? string.Empty).ToString();
			string pTypeId = (data.GetValue<string>("ptypeid", string.Empty) ?? string.Empty).ToString();

			// Opening stock is locked only when iniCanModify is "F" and the warehouse's branch is
			// opened; with any other setting the opened state is ignored.
			AppUtils.CheckError(SysData.iniCanModify == "F" && ServiceUtils.GetIniKflag(kTypeId),"当前仓库所属分支机构已开帐, 不能修改期初!");
			AppUtils.CheckError(!AppUtils.GetBaseInfo("ptype", pTypeId), "商品信息无效, 请确认后重试!");
			AppUtils.CheckError(!AppUtils.GetBaseInfo("stock", kTypeId), "仓库信息无效, 请确认后重试!");
		}

	}
}
