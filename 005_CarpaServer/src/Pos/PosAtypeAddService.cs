/*
 * Backs the POS cash setting form. When recid is given, Initialize fills the form object from the
 * matching CommonPosConfig record; otherwise it prepares a new entry. Insert and Update both send
 * the form values to the FZPosCash procedure and differ only in the type flag and the record id.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Pos 
{	
	public class PosAtypeAddService : PageService 
	{
		public override void Initialize()
		{
			base.Initialize();
			IHashObject obj = new HashObject();
			string recid=PageParams.GetValue<string>("recid","");
			// isoperate stays true unless a recid was given but no record matches it.
			Context["isoperate"]=true;
			if (!string.IsNullOrEmpty(recid))
			{
				obj["recid"]=recid;
				IHashObject row = SelectByRec(recid);
				if (row!=null) {
					obj["ctypeid"]=row.GetValue<string>("branchid","");
					obj["atypeid"]=row.GetValue<string>("atypeid","");
					obj["taxrate"]=row.GetValue<string>("taxrate","");
					
					obj["comment"]=row.GetValue<string>("comment","");
					
					// Full names are looked up from the stored ids so the form shows readable
					// branch and account names.
					obj["cfullname"]=AppUtils.GetBaseFullName("branch",row["branchid"].ToString());
					obj["afullname"]=AppUtils.GetBaseFullName("atype",row["atypeid"].ToString());
				}else{
					Context["isoperate"]=false;
				}
				Context["title"]="POS收银设置 - 修改";
			}else{
				Context["title"]="POS收银设置 - 新增";
				// In new mode, branch operators get their own branch preset.
				if(AppUtils.UserInfo.IsJmOperator)
				{
					obj["ctypeid"]=AppUtils.UserInfo.BranchID;
					obj["cfullname"]=AppUtils.UserInfo.BranchName;
				}
			}
			Context["BranchEnable"]=true;
			// Branch operators cannot change the branch field in either mode.
			if(AppUtils.UserInfo.IsJmOperator)
			{
				Context["BranchEnable"]=false;
			}
			Context["obj"] = obj;
		}
		
		[WebMethod]
		public IHashObject SelectByRec(string recID)
		{
			using(DbHelper dbHelper = AppUtils.CreateDbHelper()){
				dbHelper.AddParameter("@Rec",recID);
				// Returns the first CommonPosConfig row whose Rec equals the given id; Initialize
				// treats a null result as no record.
				IHashObject row = dbHelper.SelectFirstRow("SELECT * FROM CommonPosConfig WHERE Rec=@Rec");
				return row;
			}
		}
		
		[WebMethod]
		public int Insert(IHashObject data)
		{
			using(DbHelper dbHelper = AppUtils.CreateDbHelper()){
				dbHelper.AddParameter("@Type","增");
				// Rec 0 marks a new record, and the procedure's return value is handed back to the
				// caller as the record id.
				dbHelper.AddParameter("@Rec","0");
				dbHelper.AddParameter("@Branchid",data.GetValue<string>("ctypeid",""));
				dbHelper.AddParameter("@AtypeId",data.GetValue<string>("atypeid",""));
				// A missing tax rate is sent as 0.
				dbHelper.AddParameter("@TaxRate",data.GetValue<float>("taxrate",0));
				dbHelper.AddParameter("@Comment",data.GetValue<string>("comment",""));

				int recid=dbHelper.ExecuteReturnValueProcedure("FZPosCash");
				return recid;
			}
		}
		
		[WebMethod]
		public int Update(IHashObject data)
		{
			using(DbHelper dbHelper = AppUtils.CreateDbHelper()){
				dbHelper.AddParameter("@Type","改");
				dbHelper.AddParameter("@Rec",data.GetValue<string>("recid",""));
				dbHelper.AddParameter("@Branchid",data.GetValue<string>("ctypeid",""));
				dbHelper.AddParameter("@AtypeId",data.GetValue<string>("atypeid",""));
				dbHelper.AddParameter("@TaxRate",data.GetValue<float>("taxrate",0));
				dbHelper.AddParameter("@Comment",data.GetValue<string>("comment",""));
				int recid=dbHelper.ExecuteReturnValueProcedure("FZPosCash");
				return recid;
			}
		}
	}
}
