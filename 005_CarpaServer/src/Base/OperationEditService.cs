/*
 * Prepares the operator edit page and saves operator records. Initialize reads the page
 * parameters, copies the visibility flags and title into Context, sets selection codes and an
 * account exclusion clause, and builds the "obj" hash that the form edits, filling in the current
 * user's id and the branch and account full names. OperationUpdate and OperationInsert are web
 * methods. Each passes fields of the sent hash, by position, to a stored procedure and returns the
 * procedure's return value. The two methods share one lazily created dbHelper field.
 */
using System.Linq;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;


namespace CarpaServer.Base
{
	public class OperationEditService : PageService
	{
		/// <summary>
		/// Created by whichever web method runs first on this instance, then reused by later calls.
		/// </summary>
		private DbHelper dbHelper;
		public override void Initialize()
		{
			base.Initialize();

			int jmtype = PageParams.GetValue<int>("jmtype", 0);
			// Uses the branchid parameter only when it is longer than 5 characters; otherwise it
			// falls back by jmtype. For example, "00001" has length 5, so jmtype 0 gives
			// "0000100001" and any other jmtype gives "00004".
			string @branchid = PageParams.GetValue<string>("branchid").Length > 5 ? PageParams.GetValue<string>("branchid") : (jmtype == 0 ? "0000100001" : "00004");

			// Each flag is copied unchanged for the page to show or hide the matching field.
			Context["visibleusercode"] = PageParams.GetValue<bool>("visibleusercode");
			Context["visibleopername"] = PageParams.GetValue<bool>("visibleopername");
			Context["visiblecfullname"] = PageParams.GetValue<bool>("visiblecfullname");
			Context["visibleiscontrol"] = PageParams.GetValue<bool>("visibleiscontrol");
			Context["visibleisdefault"] = PageParams.GetValue<bool>("visibleisdefault");
			Context["visibleiscomment"] = PageParams.GetValue<bool>("visibleiscomment");
			Context["visiblebranch"] = PageParams.GetValue<bool>("visiblebranch");
			Context["title"] = PageParams.GetValue<string>("title");

			Context["SELECTTYPE"] = "0";
			// "15" when jmtype is 0, otherwise "16".
			Context["SELECTTYPE1"] = jmtype == 0 ? "15" : "16";
			Context["PARID"] = PageParams.GetValue<string>("PARID");
			// Reads the incoming SELECTTYPE parameter, not the Context value set above. "10" gives
			// ",00003"; any other value, or none, gives ",00004".
			Context["INITLSTPARID"] = (PageParams.GetValue<string>("SELECTTYPE") == "10" ? ",00003" : ",00004");
			// Builds a fragment that starts with " and", so it can be appended to an existing
			// WHERE clause. Each LIKE 'prefix%' excludes the listed account and every account
			// beneath it.
			string sqlwhere = " and atypeid not in ";
			sqlwhere += " (select distinct typeid from atype where typeid like '00005%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000100001%'";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000100005%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000200001%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000200888%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000100888%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000100003%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000100004%' ";
			sqlwhere += " union";
			sqlwhere += " select distinct typeid from atype where typeid like '0000299999%') ";

			Context["SQLWHERE"] = sqlwhere;
			Context["readonlybranch"] = AppUtils.UserInfo.IsJmOperator;            //是否加盟操作员
			IHashObject obj = new HashObject();
			// obj starts from the page parameters, and the keys below then overwrite or add
			// values.
			obj = PageParams.Clone();
			obj["jmtype"] = jmtype;
			obj["operaterid"] = AppUtils.UserInfo.UserID;
			// Stores the raw branchid parameter, not the defaulted @branchid, which is used only
			// for the full-name lookup on the next line.
			obj["branchid"] = PageParams.GetValue<string>("branchid");
			// For jmtype 0 this is a fixed label; otherwise it is the branch full name of the
			// defaulted id.
			obj["cfullname"] = jmtype == 0 ? "内部机构" : AppUtils.GetBaseFullName("branch", @branchid);
			obj["afullname"] = AppUtils.GetBaseFullName("atype", PageParams.GetValue<string>("atypeid"));
			obj["atypeid"] = PageParams.GetValue<string>("atypeid");
			obj["iscontrol"] = PageParams.GetValue<bool>("iscontrol");


			Context["obj"] = obj;
		}


		/// <summary>
		///  修改操作员新单据
		/// </summary>
		/// <param name="operSendObj"></param>
		/// <returns></returns>
		[WebMethod]
		public int OperationUpdate(IHashObject operSendObj)
		{
			if (dbHelper == null)
			{
				dbHelper = AppUtils.CreateDbHelper();
			}
			// Set on every call because the helper is shared between both methods.
			dbHelper.CommandTimeout = 2000;
			// Arguments must follow the procedure's parameter order. atypeid becomes an empty
			// string when it is absent.
			return dbHelper.ExecuteReturnValueProcedure("FzOperationListUpdate", operSendObj.GetValue<int>("opid"),
				operSendObj.GetValue<int>("optype"), operSendObj.GetValue<string>("branchid"),
				operSendObj.GetValue<string>("atypeid", string.Empty), operSendObj.GetValue<bool>("isdefault"),
				operSendObj.GetValue<bool>("issysdefault"), operSendObj.GetValue<string>("usercode"),
				operSendObj.GetValue<string>("opername"), operSendObj.GetValue<bool>("iscontrol"),
				operSendObj.GetValue<bool>("isdel"), operSendObj.GetValue<string>("comment"));
		}


		/// <summary>
		///  插入操作员新单据
		/// </summary>
		/// <param name="operSendObj"></param>
		/// <returns></returns>
		[WebMethod]
		public int OperationInsert(IHashObject operSendObj)
		{
			if (dbHelper == null)
			{
				dbHelper = AppUtils.CreateDbHelper();
			}
			dbHelper.CommandTimeout = 2000;
			// Same argument order as the update call, except that opid is left out because the
			// record does not exist yet.
			return dbHelper.ExecuteReturnValueProcedure("FzOperationListInsert",
				operSendObj.GetValue<int>("optype"),
				operSendObj.GetValue<string>("branchid"),
				operSendObj.GetValue<string>("atypeid", string.Empty),
				operSendObj.GetValue<bool>("isdefault"),
				operSendObj.GetValue<bool>("issysdefault"),
				operSendObj.GetValue<string>("usercode"),
				operSendObj.GetValue<string>("opername"),
				operSendObj.GetValue<bool>("iscontrol"),
				operSendObj.GetValue<bool>("isdel"),
				operSendObj.GetValue<string>("comment"));
		}

	}
}
