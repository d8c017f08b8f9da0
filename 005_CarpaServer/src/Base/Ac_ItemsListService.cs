/*
 * Serves the account items list. Initialize first maps the incoming parid to a tree type, a title
 * and a path id, and rewrites PageParams with them. It then builds the list source from those
 * rewritten parameters and looks up the item path for the mapped parent id. Web methods forward
 * updates and detail reads to Ac_ItemsService, resolve a stype's verify id and check whether an
 * item is in use. Ac_itemsList runs Web_QueryAcItems with deleted set to 0 and the operator id
 * added.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.Base
{
	[NeedLogin]
	public class Ac_ItemsListService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Must run first: it sets Context["nparid"], which is read on the next lines, and
			// rewrites the parameters the list source uses.
			GetPageName();
			Context["list"] = new Ac_itemsList(PageParams);
			Context["typeIdPath"] = GetPath(Context["nparid"].ToString());
		}
		/// <summary>
		/// 根据上级科目设置程序页标题及返回的树标识类型与上级科目ID
		/// </summary>
		private void GetPageName()
		{
			string parid = PageParams["parid"].ToString();
			string tppath = "";
			string treetype = "";
			string title = "";
			// For example, parid "00003" gives type "G" and path "0000300003". An unmatched parid
			// leaves type, title and path as empty strings.
			if (parid == "00001")
			{
				treetype = "C";
				title="资产项";
				tppath = "00001";
			}
			else if (parid == "00002")
			{
				treetype = "L";
				title="负债项";
				tppath = "00002";
			}
			else if (parid == "00003")
			{
				treetype = "G";
				title="其他收入";
				tppath = "0000300003";
			}
			else if (parid == "00004")
			{
				treetype = "E";
				title="费用类型";
				tppath = "0000400003";
			}
            else if (parid == "00005")
            {
                treetype = "F";
                title = "固定资产";
                tppath = "0000100002";
            }
			else if (parid == "00006")
			{
				treetype = "B";
				title="银行账户";
				tppath = "00001";
			}
			else if (parid == "00000")
			{
				treetype = "root";
				title="所有项目";
				tppath = "00000";
			}
			Context["title"] = title;
            Context["typename"] = treetype;
            Context["nparid"] = tppath;
			// Overwrites the caller's parid with the mapped path, so the list source queries with
			// the mapped value, not the original one.
			PageParams["typename"] = treetype;
			PageParams["parid"] = tppath;
		}

		[WebMethod]
		public string GetPath(string nParid)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@parid", nParid);
				return dbHelper.ExecuteScalerSQL("select dbo.F_GetItemsPath(@parid) ").ToString();
			}
 		}
	

		[WebMethod]
		public IHashObject DoUpdate(IHashObject data)
		{
			return new Ac_ItemsService().UpdateAcItems(data);
		}
		/// <summary>
		/// 取得指定科目信息
		/// </summary>
		/// <param name="nid"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public IHashObjectList GetDetails(object nid)
		{
			return Ac_ItemsService.GetDetails(nid);
		}


		/// <summary>
		/// 取得所有科目类型的科目核算资料值
		/// </summary>
		/// <param name="stypeid"></param>
		/// <returns></returns>
		[WebMethod,NeedSyncProxy]
		public string GetVerifyidByStypeID(string stypeid)
		{
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@stypeid", stypeid);
				IHashObject o = dbHelper.SelectFirstRow("select isselfverify,isnull(verifyid,'') verifyid  from stype where TypeId=@stypeid");
				// When isselfverify is "0", the stored verify id is returned (isnull turns a null
				// into ""); otherwise the stype id itself is returned.
				if (o["isselfverify"].ToString() == "0")
					return o["verifyid"].ToString();
				else
					return stypeid;
			}
		}
		/// <summary>
		/// 判断科目是否被科目辅助核算参数表引用
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod,NeedSyncProxy]
        public int GetIsUseByStypeID(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@nid", data["nid"]);
                dbHelper.AddParameter("@stypeid", data["stypeid"]);
                // The cast requires the function to return an int value.
                return (int)dbHelper.ExecuteScalerSQL("SELECT dbo.F_GetIsUseByAcItemByStypeID(@nid,@stypeid)");
            }
        }
	}
}

[Serializable()]
public class Ac_itemsList : XWDbPagerDataSource
{
	public Ac_itemsList(IHashObject pageParams)
		: base(CarpaServer.UserInfo.ConnectionString)
	{
		queryParams = pageParams;
		// Sets deleted to 0 in the shared parameters before any query runs.
		queryParams["deleted"] = 0;
	}

	protected override DataTable DoQuery(DbHelper dbHelper)
	{

		DataTable dt = null;
		try
		{
			// The operator id is stored under the key "opertiorid" on every query.
			queryParams["opertiorid"] = CarpaServer.UserInfo.UserID;
			dt = CarpaServer.AppUtilsFunction.ExecuteProcedure("Web_QueryAcItems", queryParams);
		}
		catch
		{
			// Any exception from the procedure is replaced by a CheckError call with a message
			// asking to reopen the page; dt stays null if that call returns.
			CarpaServer.Vch.VchUtils.CheckError(true, "数据异常，请重新打开页面！");
		}
		return dt;
	}


}
