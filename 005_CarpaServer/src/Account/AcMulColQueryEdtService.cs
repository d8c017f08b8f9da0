/*
 * Backs the edit page for multi-column accounts. Initialize always loads the currency dropdown.
 * When the page flag is "0", it also calls Web_QueryMulColAccount, flattens the first result table
 * into one hash object with currency names from the third table, publishes the second table as the
 * list, and loads the assist check items for that account pair. The web methods answer checks from
 * the page (sub-accounts, self-verify, permission, duplicate names), supply auto-sort candidates,
 * and save through Gp_UpdateMulColAccount with the detail rows packed into a DataTable.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Text;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	[NeedLogin]
	public class AcMulColQueryEdtService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["currency"] = GetCurrency();
			// The flag parameter must be present. Any value other than "0" skips loading, so the
			// page opens with only the currency list.
			if (PageParams["flag"].ToString().Equals("0"))
			{
				// The procedure must return at least three tables: header row first, list second,
				// selected currencies third.
				DataTable[] dts = GetData(PageParams);
				IHashObject ihob= TurnToHashObject(dts[0],dts[2]);
				Context["obj"] = ihob;
				Context["list"] = dts[1];
				// Must run after TurnToHashObject, because the stypeid and atypeid it queries by
				// are read from the flattened object.
				Context["sourceAscid"] = GetAssistDataByTypeid(ihob);
			}
		}
		/// <summary>
		/// 获取币种的下拉列表
		/// </summary>
		/// <returns></returns>
		private IHashObjectList GetCurrency()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				DataTable dt = dbHelper.ExecuteSQL("SELECT CID,USERCODE,FULLNAME FROM dbo.Ac_Currency WHERE DELETED=0 ");
				IHashObjectList list = new HashObjectList();
				IHashObject temp ;
				foreach (DataRow dr in dt.Rows)
				{
					temp = new HashObject();
					// Lowercase keys work against the uppercase SELECT columns because DataRow
					// column lookup by name is case-insensitive.
					temp["cid"] = dr["cid"];
					temp["fullname"] = dr["fullname"];
					temp["usercode"] = dr["usercode"];
					list.Add(temp);
				}
				return list;
			}
		}
		/// <summary>
		/// 根据传入的数据进行查询数据库信息
		/// </summary>
		/// <param name="o"></param>
		public DataTable[] GetData(IHashObject o)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				return dbHelper.ExecuteProcedureEx("Web_QueryMulColAccount", o);
			}
		}
		/// <summary>
		/// 将dt变为HashObject
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		private IHashObject TurnToHashObject(DataTable dt,DataTable cidTable)
		{
			IHashObject o = new HashObject();
			// Every row overwrites the same keys, so with several rows the last row's values
			// remain; with no rows the object stays empty.
			foreach (DataRow dr in dt.Rows)
			{
				o["stypeid"] = dr["stypeid"];
				o["sfullname"] = dr["sfullname"];
				o["atypeid"] = dr["atypeid"];
				o["disname"] = dr["disname"];
				o["cids"] = dr["cids"];
				// The currency names come from the separate table, so every iteration stores the
				// same joined string.
				o["cidname"] = GetCidName(cidTable);
				o["flag"] = dr["flag"];
				o["accountname"] = dr["accountname"];
				o["ascid"] = dr["ascid"];
				o["comment"] = dr["comment"];
				o["ispublic"] = dr["ispublic"];
			}
			return o;
		}
		/// <summary>
		/// 根据传入的表取得名称（以;结尾）
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		private string GetCidName(DataTable dt)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow dr in dt.Rows)
				sb.AppendFormat("{0};", dr["fullname"].ToString());
			// Each name is followed by ";", then the last character is dropped: rows "A" and "B"
			// give "A;B;", which becomes "A;B". No rows give "".
			return sb.Length > 0 ? sb.ToString().Remove(sb.Length - 1) : "";
		}
		/// <summary>
		/// 某个科目是否有下级科目
		/// </summary>
		/// <param name="atypeid"></param>
		/// <param name="stypeid"></param>
		/// <returns></returns>
		[WebMethod]
		public bool GetHasSonAccount(IHashObject o)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@atypeid", o.GetValue<string>("atypeid"));
				dbHelper.AddParameter("@stypeid", o.GetValue<string>("stypeid"));
				// The CASE yields the literal 'true' or 'false', which is compared
				// case-sensitively below.
				string strSQL = "SELECT CASE WHEN SONNUM>0 THEN 'true' ELSE 'false' END FROM dbo.Ac_Account WHERE TYPEID=@atypeid and STYPEID=@stypeid";
				string result = dbHelper.ExecuteScalerSQL(strSQL).ToString();
				return result.Equals("true") ? true : false;
			}
		}
		[WebMethod, NeedSyncProxy]
		public DataTable GetAssistDataByTypeid(IHashObject o)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@stypeid", o.GetValue<string>("stypeid"));
				dbHelper.AddParameter("@atypeid", o.GetValue<string>("atypeid"));
				// DISTINCT keeps one row per check item even when the account links the same
				// ASCIDS more than once; the column is aliased to ASCID for the page.
				string strSQL = "SELECT DISTINCT b.FullName,b.ASCIDS AS ASCID FROM   Ac_Account_Assist_CheckItems a JOIN  Ac_Assist_CheckItems b ON a.ASCIDS=b.ASCIDS WHERE STYPEID=@stypeid AND ATYPEID=@atypeid";
				return dbHelper.ExecuteSQL(strSQL);
			}
		}
		/// <summary>
		/// 检查stpye信息中“自动核算项目明细辅助值”
		/// </summary>
		/// <param name="stypeid">科目id</param>
		[WebMethod, NeedSyncProxy]
		public bool IsSelfVerify(string stypeid)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@stypeid", stypeid);
				string strSQL = "SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID=@stypeid";
				object obj = dbHelper.ExecuteScalerSQL(strSQL);
				// True only when ISSELFVERIFY reads exactly "0". No row (null) or any other value
				// gives false.
				if (obj != null && obj.ToString().Equals("0"))
					return true;
				return false;
			}

		}
		/// <summary>
		/// 判断当前详细科目在权限内
		/// </summary>
		/// <returns>true--不在权限内、false--在权限内</returns>
		[WebMethod, NeedSyncProxy]
		public bool IsRolePermission(string userId, string stypeId)
		{
			string strSQL = "SELECT TypeId from dbo.F_GetManDetailAllSType(@userId) WHERE TypeId=@stypeId";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@userId", UserInfo.UserID);
				dbHelper.AddParameter("@stypeId", stypeId);
				object o = dbHelper.ExecuteScalerSQL(strSQL);
				// True when the stype is not in the user's detail set (no row found); false when a
				// matching row exists.
				return o == null ? true : false;
			}
		}
		/// <summary>
		/// 根据帐户名称查询数量
		/// </summary>
		/// <param name="isModify"></param>
		/// <returns></returns>
		[WebMethod, NeedSyncProxy]
		public object GetCountByAccountName(bool isModify,string accountname,string assistid)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@accountname", accountname);
				// When modifying, the record's own assistid is excluded, so keeping its current
				// name is not counted as a duplicate. The raw COUNT scalar is returned either way.
				if (isModify)
				{
				dbHelper.AddParameter("@assistid", assistid);
				return dbHelper.ExecuteScalerSQL("SELECT COUNT(*) FROM Ac_MulColumnAccount WHERE ACCOUNTNAME=@accountname AND ASSISTID!=@assistid");
				}
				return dbHelper.ExecuteScalerSQL("SELECT COUNT(*) FROM Ac_MulColumnAccount WHERE ACCOUNTNAME=@accountname");
			}
		}
		/// <summary>
		/// 自动排序辅助核算项的值
		/// (当为科目辅助分类核算项时，进行Web_QueryaccountproductNameAutoSort查询
		/// 否则进行Web_QueryaccountproductNameAutoSortAssist查询)
		/// </summary>
		/// <param name="stypeid">科目代码</param>
		/// <returns></returns>
		[WebMethod]
		public DataTable AutoSortData(IHashObject o)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// Flag "1" lists at most 20 leaf accounts (SONNUM=0) under the given stype whose
				// TYPEID starts with atypeid; for example, atypeid "0001" matches "000101". Any
				// other flag uses the assist procedure.
				if (o.GetValue<string>("flag").Equals("1"))
				{
					dbHelper.AddParameter("@stypeid", o.GetValue<string>("stypeid"));
					dbHelper.AddParameter("@atypeid", o.GetValue<string>("atypeid"));
					string str = "SELECT top 20 USERCODE,FDC,FULLNAME,TYPEID FROM AC_ACCOUNT WHERE STYPEID=@stypeid AND TYPEID LIKE @atypeid + '%' AND SONNUM=0 ORDER BY USERCODE";
					return dbHelper.ExecuteSQL(str);
				}
				else
				{
					// Writes the operator id into the caller's object before passing it to the
					// procedure.
					o["chvOperatorID"] = UserInfo.UserID;
					return dbHelper.ExecuteProcedure("Web_MulColAutoSortAssist", o);
				}
			}
		}
		/// <summary>
		/// 保存多栏科目
		/// </summary>
		/// <param name="o"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		[WebMethod]
		public bool Save(IHashObject o,HashObjectList list)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// Detail rows are converted first and passed as the single "alldata" table
				// parameter.
				DataTable dt=GetTable(list);
				dbHelper.AddParameter("stypeid", o.GetValue<string>("stypeid"));
				dbHelper.AddParameter("atypeid", o.GetValue<string>("atypeid"));
				dbHelper.AddParameter("accountname", o.GetValue<string>("accountname"));
				dbHelper.AddParameter("ascid", o.GetValue<string>("ascid"));
				dbHelper.AddParameter("cids", o.GetValue<string>("cids"));
				dbHelper.AddParameter("comment", o.GetValue<string>("comment"));
				dbHelper.AddParameter("assistid", o.GetValue<int>("assistid"));
				dbHelper.AddParameter("flag", o.GetValue<int>("flag"));
				dbHelper.AddParameter("creator", UserInfo.UserID);
				dbHelper.AddParameter("creatorstypeid", UserInfo.StypeID);
				dbHelper.AddParameter("ispublic", o.GetValue<int>("ispublic"));
				dbHelper.AddParameter("alldata", dt);
				// Success is reported only when the procedure's return value is exactly 1; any
				// other value gives false.
				int result = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateMulColAccount");
				return result==1?true:false;
			}
		}
		/// <summary>
		/// 将传过来的HashObjectList列表转换成DataTable
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private DataTable GetTable(HashObjectList list)
		{
			DataTable dt = new DataTable();
			// Each list item becomes one row: fdc is copied and fvalue takes the item's typeid. An
			// empty list gives a table with only the two columns.
			dt.Columns.Add("fdc");
			dt.Columns.Add("fvalue");
			DataRow dr;
			foreach (HashObject o in list)
			{
				dr = dt.NewRow();
				dr["fdc"] = o["fdc"];
				dr["fvalue"] = o["typeid"];
				dt.Rows.Add(dr);
			}
			return dt;
		}

	}
}
