/*
 * Backs the POS register edit page: Initialize loads the register row named by the posid page
 * parameter into Context["obj"] and picks the btype selector from UserConfig.BtypeAll. The web
 * methods check user codes and stock membership through quoted SQL literals. Sava maps the page's
 * fields onto the stored procedure's parameter names and runs Gp_PosRegisterAddDelMod. Four yes/no
 * flags travel inverted: the database holds 0 for what the page shows as true, and DealData turns
 * true back into 0, so loading and saving agree.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;

namespace CarpaServer.QP.Pose
{
   [NeedLogin]
   public  class PoseRegisterEditService:PageService
    {
       public override void Initialize()
       {
           base.Initialize();
           this.Context["obj"] = GetPoseBaseInfo(this.PageParams.GetValue<string>("posid", ""));
           this.Context["btype"] = UserConfig.BtypeAll ? "rtbtype" : "rtjtype";
       }
       /// <summary>
       /// Returns an empty object when posid is non-empty but the procedure finds no row; with no
       /// posid, the only default set is isticketcount true.
       /// </summary>
       private IHashObject  GetPoseBaseInfo(string posid)
       { 
           IHashObject result=new HashObject();
           IHashObject paraobj=new HashObject();
           paraobj["posid"] = posid;
           if (posid != "")
           {
            using (DbHelper a = AppUtils.CreateDbHelper())
            {
                 IHashObjectList dt= a.ProcedureSelect("Gp_PosRegisterGetBaseInfo", paraobj);
                 if(dt!=null&&dt.Count>0)
                   {
                       result=dt[0];
                       // A stored 0 becomes true and any other value false; a missing column reads
                       // as 0 and so also becomes true.
                       result["iskeyset"]=result.GetValue<int>("iskeyset", 0)==0?true:false;
                       result["isheadquartersstock"]=result.GetValue<int>("isheadquartersstock", 0)==0?true:false;
                       result["ispasscheck"]=result.GetValue<int>("ispasscheck", 0)==0?true:false;
                       result["isticketcount"]=result.GetValue<int>("isticketcount", 0)==0?true:false;
                   }
            }
           }
           else
           {
               result["isticketcount"]=true;
           }
           return result;
       }

       /// <summary>
       /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
       /// becomes O''Neil; null yields an empty string.
       /// </summary>
       private static string SqlQuote(string value)
       {
           return value == null ? string.Empty : value.Replace("'", "''");
       }

       [WebMethod]
       [NeedSyncProxy]
       public bool CheckUserCode(string usercode)
       {
           using (DbHelper a = AppUtils.CreateDbHelper())
           {
               string query = string.Format("select * from CommonPosInfo where usercode='{0}'", SqlQuote(usercode));
               // True when at least one CommonPosInfo row has this user code.
               return a.Select(query).Count > 0;
           }
       }

       [WebMethod]
       [NeedSyncProxy]
       public IHashObjectList GetStockInfo(string stypeid)//获取门店信息
       {
           IHashObjectList result = new HashObjectList();
           using (DbHelper a = AppUtils.CreateDbHelper())
           {
               // Lists leaf stores (sonnum=0) of the given stype that are not deleted, are not
               // 00000 and are ones the current user may manage, ordered by user code; {0} is the
               // user ID and {1} the quoted stypeid.
               string sql = string.Format(
                   "select typeid,fullname from stock where stypeid='{1}' "+
                   "and  typeid in(select typeid from F_GetAllManagerBaseTypeId('',4,'{0}')) and typeid<>'00000' and sonnum=0 "+
                   "and deleted=0 order by usercode asc",UserInfo.UserID,SqlQuote(stypeid));
                result = a.Select(sql);
           }
           return result;
       }
       [WebMethod]
       [NeedSyncProxy]
       public bool CheckStockIsStype(string stypeid,string ktypeid)
       {
           using (DbHelper a = AppUtils.CreateDbHelper())
           {
               string query = string.Format("select * from stock where stypeid='{0}' and typeid='{1}'", SqlQuote(stypeid),SqlQuote(ktypeid));
               return a.ExecuteSQL(query).Rows.Count>0;
           }
       }
       [WebMethod]
       [NeedSyncProxy]
       public bool Sava(IHashObject pdata)
       {
           IHashObject objdata = DealData(pdata);
           // The procedure's return value 0 means success; any other value makes Sava return
           // false.
           return (DataOpertion(objdata) == 0 ) ? true : false;
       }
       private IHashObject DealData(IHashObject pdata)
       {
           IHashObject result = new HashObject();
           result["PosID"] = pdata.GetValue<string>("posid", "");
           result["UserCode"] = pdata.GetValue<string>("usercode", "");
           result["FullName"] = pdata.GetValue<string>("fullname", "");
           result["szBranchid"] = pdata.GetValue<string>("branchid", "");
           // The operator is always the logged-in user, never a posted value.
           result["szETypeId"] = UserInfo.UserID;
           result["szStockid"] = pdata.GetValue<string>("stockid", "");
           result["szBTypeId"] = pdata.GetValue<string>("btypeid", "");
           // Inverse of the mapping in GetPoseBaseInfo: true is stored as 0, and false or a
           // missing key as 1.
           result["IsKeyset"] = pdata.GetValue<bool>("iskeyset", false)==true?0:1;
           result["IsHeadquartersStock"] = pdata.GetValue<bool>("isheadquartersstock", false) == true ? 0 : 1;
           // IsJoinStock is always sent as 1, whatever the page posted.
           result["IsJoinStock"] =1;
           result["IsTicketCount"] = pdata.GetValue<bool>("isticketcount", false) == true ? 0 : 1;
           result["PosPassword"] = pdata.GetValue<string>("pospassword", "");
           result["Comment"] = pdata.GetValue<string>("comment", "");
           result["ETypeId1"] = pdata.GetValue<string>("etypeid", ""); 
           result["Type"] = pdata.GetValue<string>("type", "");
           return result;
           
       }
       private int DataOpertion(IHashObject obj)
       {
           int h;
               h= AppUtilsFunction.ExecuteReturnValueProcedure("Gp_PosRegisterAddDelMod", obj);
               return h;
       }
    }
}
