/*
 * Holds several small page services. Voucher save and edit pass the page's hash object to a stored
 * procedure and return its return value. The cargo type edit page reports whether stock rows
 * reference the cargo, checks code and name existence, looks up a stock's stype, and saves changes
 * while keeping the cargotype cache in step. Balance type edit saves through one procedure. The
 * area line page lists areas through a pager source with fixed search parameters and deletes them
 * through BaseUtils.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.Base
{
	[NeedLogin]
	public class VoucherManageEditService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["obj"] = PageParams;
		}
		/// <summary>
		/// 保存凭证信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[WebMethod]
		public int Save(HashObject obj)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				// Returns the procedure's return value unchanged; what each value means is decided
				// by the procedure.
				int i = db.ExecuteReturnValueProcedure("Gp_InsertVoucherData", obj);
				return i;
			}
		}
		/// <summary>
		/// 编辑
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[WebMethod]
		public int Edit(HashObject obj)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				int i = db.ExecuteReturnValueProcedure("Gp_UpdateVoucher", obj);
				return i;
			}
		}
	}
	[NeedLogin]
	public class PlusCustomItemListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
	[NeedLogin]
	public class PGoodsDepositoryEditService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Only the "mod" flag triggers the usage check. Any other flag, or none (default ""),
			// yields false without a query.
			Context["StockModify"] = (PageParams.GetValue<string>("flag", "") == "mod" ? CheckCargoIsUse(PageParams) : false);
		}

		/// <summary>
		/// 检查存货是否被单据引用
		/// </summary>
		/// <param name="PageParams"></param>
		/// <returns></returns>
		private bool CheckCargoIsUse(IHashObject PageParams)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				// PageParams must contain selectData as a hash object that holds cargoid.
				db.AddParameter("@cargoid", ((IHashObject)PageParams["selectData"]).GetValue<string>("cargoid"));
				// Checks the current and the initial stock quantity tables; a row from either
				// means the cargo is referenced.
				string strSQL = "select top 1 CargoID from GOODSSTOCKS_QTY where CargoID = @cargoid union all select top 1 CargoID from Ini_GOODSSTOCKS_QTY where CargoID = @cargoid";
				IHashObject o = db.SelectFirstRow(strSQL);
				return o == null ? false : true;
			}
		}
		/// <summary>
		/// 检查编码名称是存在
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[WebMethod]
		public int CheckExists(IHashObject obj)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{

				// usercode, fullname and ktypeid must be non-null because ToString is called on
				// them; cargoid is passed as it is.
				db.AddParameter("@UserCode", obj["usercode"].ToString());
				db.AddParameter("@FullName", obj["fullname"].ToString());
				db.AddParameter("@Ktypeid", obj["ktypeid"].ToString());
				db.AddParameter("@Cargoid", obj["cargoid"]);
				int i = db.ExecuteReturnValueProcedure("Web_CargoTypeExists");
				return i;

			}

		}
		/// <summary>
		/// 得到Stype
		/// </summary>
		/// <param name="ktypeid"></param>
		/// <returns></returns>
		[WebMethod]
		public IHashObject GetSTypeByStypeID(string ktypeid)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				string strSQL = "select t.TypeId,t.FullName from stock s inner join stype t on t.TypeId = s.STypeID where s.typeId = @ktypeid";
				db.AddParameter("@ktypeid", ktypeid);
				// Returns the first row of the stock's joined stype (TypeId and FullName) as it
				// comes from SelectFirstRow.
				IHashObject o = db.SelectFirstRow(strSQL);
				return o;
			}
		}
		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="data"></param>
		/// <param name="strControlType"></param>
		[WebMethod]
		public void SaveData(IHashObject data, string strControlType)
		{
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				
				// cargoid defaults to "" when absent, as it is for a new record.
				db.AddParameter("@CargoID", data.GetValue<string>("cargoid",""));
				db.AddParameter("@UserCode", data["usercode"].ToString());
				db.AddParameter("@FullName", data["fullname"].ToString());
				db.AddParameter("@KtypeID", data["ktypeid"].ToString());
				db.AddParameter("@Comment", data["comment"].ToString());
				db.AddParameter("@ControlType", strControlType);
				// isdefault is always sent as 0.
				db.AddParameter("@isdefault", 0);
				db.ExecuteNonQueryProcedure("Gp_CargoTypeEdit");
                // The cache is touched only after the procedure has run. ADD and UPDATE invalidate
                // the cargotype cache, DELETE clears it, and any other control type leaves it
                // alone.
                if (strControlType == "ADD" || strControlType == "UPDATE")
                {
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("cargotype");
                }
                if (strControlType == "DELETE")
                {
                    Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("cargotype");
                }
			}
		}

	}

	[NeedLogin]
	public class BalanceTypeEditService : PageService
	{
		public override void Initialize()
		{
			
			base.Initialize();
			Context["obj"] = PageParams;
		}
		/// <summary>
		/// 保存编辑
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod]
		public bool Save(IHashObject data)
		{
			using(DbHelper db=AppUtils.CreateDbHelper())
			{
				// Returns true whenever the procedure does not throw.
				db.ExecuteNonQueryProcedure("Gp_AcBalanceTypeEdit",data);
			}
			return true;
		}
	}

	[NeedLogin]
	public class AreaLineService : DbPageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["list"] = new AreaLinePagerDataSource(PageParams);
		}

		[WebMethod]
		public bool Delete(HashObject obj, string pagerId)
		{
			// The pager cache is invalidated before the delete, whatever the delete returns.
			InvalidatePagerDataSourceCache(pagerId);
			return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.AreaType);
		}
	}

	[Serializable()]
	class AreaLinePagerDataSource : XWDbPagerDataSource
	{
		public AreaLinePagerDataSource(IHashObject qeryParams)
			: base(UserInfo.ConnectionString)
		{
			// queryParams is the page parameter object itself, so every assignment below also
			// changes the page's parameters.
			queryParams = qeryParams;
			queryParams["MagEType"] =UserInfo.UserID;
			queryParams["mode"] = BaseTypeOfSearch.AreaType;
			// parid, usercode and fullname go through CheckSetValue with a default, while every
			// other key here is overwritten unconditionally.
			queryParams.CheckSetValue("parid", "00000");
			queryParams["FiltVal"] = "";
			queryParams["barcode"] = "";
			queryParams["ktypeid"] = "00000";
			queryParams["startdate"] = "";
			queryParams["enddate"] = "";
			queryParams["pageno"] = 999999;
			queryParams["pagecount"] = 999999;
			queryParams["pagesize"] = 999999;
			queryParams.CheckSetValue("usercode", "");
			queryParams.CheckSetValue("fullname", "");

		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			
			// Ignores the supplied dbHelper and searches through BaseUtils.SearchBase with the
			// prepared parameters.
			return BaseUtils.SearchBase(queryParams);
		}
	}
}
