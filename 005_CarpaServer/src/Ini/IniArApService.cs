/*
 * Serves the opening receivable or payable balance page. Initialize picks labels and permissions
 * from the mode page parameter and seeds the form object. IniArApPagerSource runs the FZGetBaseIni
 * procedure with the grid's query values and adds net balance columns. The mode value decides
 * receivable (AR, in any case) versus payable for every mode-driven setting.
 */
using System; 
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;	
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Ini 
{	
	public class IniArApService : DbPageService 
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["dataSource"] = new IniArApPagerSource(PageParams);
			string parid=PageParams.GetValue<string>("parid","");
			string mode=PageParams.GetValue<string>("mode","");
			IHashObject entityObject=new HashObject();
			// Branch operators are tied to their own branch and its full name, and everyone else
			// defaults to the fixed internal branch id and label.
			entityObject["ctypeid"] = AppUtils.UserInfo.IsJmOperator?AppUtils.UserInfo.BranchID.ToString():"00001";
			entityObject["cfullname"] = AppUtils.UserInfo.IsJmOperator? AppUtils.GetBaseFullName("branch",AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
			entityObject["parid"] = parid;
			entityObject["operaterid"] = AppUtils.UserInfo.UserID;
			entityObject["inicanmodify"] = AppUtils.CheckUserConfig("sysdata","iniover","0");
			entityObject["mode"]=mode;
			Context["obj"]=entityObject;
			// Any mode other than AR, including an empty one, gets the payable permissions and
			// title. For example, mode "ar" uppercases to AR and selects the receivable ones and
			// visible true.
			Context["enableEdit"]=mode.ToUpper()=="AR"?UserLimit.YSQC_XG:UserLimit.YFQC_XG;
			Context["title"] = mode.ToUpper()=="AR"? "期初应收款":"期初应付款";
			Context["visible"]= mode.ToUpper()=="AR" ? true : false;
			Context["enablePrint"]=mode.ToUpper()=="AR"?UserLimit.YSQC_DY:UserLimit.YFQC_DY;
			AppUtils.GetDigits(Context);
		}
		
		[Galbenia.Web.Ajax.WebMethod]
		public int IniOver(string branchid)
		{
			// Delegates to IniGoodsPageHelper.GetIniOver with the given branch id and returns its
			// result unchanged.
			return IniGoodsPageHelper.GetIniOver(branchid);
		}
	}
	
	[Serializable,DelayQuery]
	public class IniArApPagerSource : XWDbPagerDataSource
	{
		public IniArApPagerSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams=pageParams;
		}
		
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.CommandTimeout=2000;
			// Each string parameter is read with ToString from queryParams, so the query values
			// must carry every one of these keys. Stop is passed as it is.
			dbHelper.AddParameter("@cMode",queryParams["mode"].ToString());
			dbHelper.AddParameter("@ktypeid",queryParams["ktypeid"].ToString());
			dbHelper.AddParameter("@Btypeid",queryParams["btypeid"].ToString());
			dbHelper.AddParameter("@parid",queryParams["parid"].ToString());
			dbHelper.AddParameter("@Stop",queryParams["stop"]);
			dbHelper.AddParameter("@FullName",queryParams["fullname"].ToString());
			dbHelper.AddParameter("@UserCode",queryParams["usercode"].ToString());
			dbHelper.AddParameter("@BarCode",queryParams["barcode"].ToString());
			dbHelper.AddParameter("@BranchID",queryParams["ctypeid"].ToString());
			dbHelper.AddParameter("@OperatorID",queryParams["operaterid"].ToString());
			DataTable dt = dbHelper.ExecuteProcedure("FZGetBaseIni");
			// Expression columns are computed per row by the DataTable: artotal00 100 and
			// deposit00 30 give arsum 70. apsum likewise subtracts prepayment00 from aptotal00.
			DataColumn dc=dt.Columns.Add("arsum",typeof(decimal));
			dc.Expression="artotal00-deposit00";
			DataColumn dc2=dt.Columns.Add("apsum",typeof(decimal));
			dc2.Expression="aptotal00-prepayment00";
			
			return dt;
		}
		
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			// Totals cover the raw amounts and the two derived net columns.
			items.Add("artotal00");
			items.Add("aptotal00");
			items.Add("deposit00");
			items.Add("prepayment00");
			items.Add("arsum");
			items.Add("apsum");
		}
	}
}
