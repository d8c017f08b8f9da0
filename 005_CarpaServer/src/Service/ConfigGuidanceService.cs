/*
 * Lets a user build a named project from account-set databases on the local or a remote SQL
 * Server. BindPageData works out which databases are selected and which remain available,
 * GetZTList scans a server for qualifying databases, and Add saves the project with its details.
 * The server address and credentials live in Session under the kzt_ keys, set by
 * SetDBConnSessionInfo or by loading a project. GetDBHelper reads them whenever ISLocalDB is
 * false, so they must be set before a remote scan. Session pageData, stored by SaveDataInSession,
 * lets the page restore earlier lists instead of scanning again.
 */
using System; 
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;	
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using CarpaServer.Common;

namespace CarpaServer.Service 
{
	public class ConfigGuidanceService : PageService
	{
		/// <summary>
		/// True makes GetZTList use the application's own connection. BindPageData clears it when a
		/// project is loaded, and SetDBType and ConnAndBindZT set it.
		/// </summary>
		public bool ISLocalDB=true;

	    public override void Initialize(){
			base.Initialize();
			BindPageData();
	     }

		private void BindPageData()
		{
			string projID=null;
			IHashObjectList list;
		    if(PageParams.ContainsKey("projid"))
		    {
				// With a projid the page edits an existing project, so its stored server and
				// credentials are loaded first.
				projID=PageParams.GetValue<string>("projid",null);
				
				ISLocalDB=false;
		    	using(DbHelper db=AppUtils.CreateDbHelper())
	 			{
					db.AddParameter("@projid",projID);
					// Only the first detail row of the project supplies the server, user and
					// password placed in Session.
					list=(HashObjectList)db.Select(String.Format(" select top 1 serverip,username,password from [{0}].dbo.ProjDetails where projID=@projid ",AppUtils.UserInfo.Database));
					if(list.Count!=0)
					{
						Session["kzt_DBAddress"]=list[0].GetValue<string>("serverip");
						Session["kzt_DBUserID"]=list[0].GetValue<string>("username");
						Session["kzt_DBPWD"]=list[0].GetValue<string>("password");
					}
				}
				
				// Saved page data takes priority over a fresh scan when it is present.
				if(Session["pageData"]!=null)
				{
					HashObject pageData=(HashObject)Session["pageData"];
					if(pageData.ContainsKey("ztlist")||pageData.ContainsKey("selectlist"))
					{
						Context["ztselectinfos"]=pageData.GetValue<IList>("selectlist");
						Context["ztinfos"]=pageData.GetValue<IList>("ztlist");
					}
				}
				else
				{
					IHashObjectList ztlstSelect= GetSelectZTList(projID);
					IHashObjectList ztSysList=this.GetZTList();
					IHashObjectList ztlst=new HashObjectList();
					int i;
					// Installed databases already in the project are dropped by matching on
					// database. For example, installed A, B and C with B selected leaves A and C
					// available. The inner loop reaches Count only when no match was found.
					foreach(IHashObject row in ztSysList)
					{
						for(i=0;i<ztlstSelect.Count;i++)
						{
							if(ztlstSelect[i].GetValue<string>("database")==row.GetValue<string>("database"))
							{
								break;
							}
						}
		
						if(i==ztlstSelect.Count)
						{
							ztlst.Add(row);
						}
					}
					Context["ztselectinfos"]=ztlstSelect;
			   		Context["ztinfos"]=ztlst;
				}
		    }
			else
			{
				if(Session["pageData"]!=null)
				{
					HashObject pageData=(HashObject)Session["pageData"];
					// The saved address is reapplied with empty credentials. SetDBConnSessionInfo
					// swaps in the connection string's own credentials when that address is the
					// local or current instance.
					this.SetDBConnSessionInfo(Session["kzt_DBAddress"].ToString(),string.Empty,string.Empty);
					if(pageData.ContainsKey("ztlist")||pageData.ContainsKey("selectlist"))
					{
						Context["ztselectinfos"]=pageData.GetValue<IList>("selectlist");
						Context["ztinfos"]=pageData.GetValue<IList>("ztlist");
					}
				}
				else
				{
					// Without a project, the current instance from the connection string is used
					// and the selected list is empty.
					SetDBConnSessionInfo(this.CurrentDBInstance(),string.Empty,string.Empty);
					Context["ztselectinfos"]=this.GetSelectZTList(projID);
				   	Context["ztinfos"]=this.GetZTList();
				}
			}
		}
		
		[WebMethod, NeedSyncProxy]
		public string CurrentDBInstance()
		{
			// Returns the trimmed value of the first key named data source, in any case, in the
			// application connection string, or an empty string if there is none. For "Data
			// Source=SRV1;User ID=u" it returns SRV1.
			string strConn=AppUtils.ConnectionString;
			string[] strConnTotal=strConn.Split(';');
			string[] strUser;
			
			foreach(string item in strConnTotal)
			{
				strUser=item.Split('=');
				if(strUser[0].Trim().ToLower()=="data source")
				{
					return strUser[1].Trim();
				}
			}
			return "";
		}
		
		[WebMethod]
		public	bool SetDBConnSessionInfo(string instanceName,string userName,string pwd)
		{
			string strInstanceName=instanceName.Trim().ToLower();
			try
			{
				if(instanceName=="local"||instanceName=="127.0.0.1"||strInstanceName==this.CurrentDBInstance().Trim().ToLower())
				{
					// For the local or current instance, credentials come from the application
					// connection string and the ones passed in are ignored.
					HashObject dbParams=CurrentDBParams();
					Session["kzt_DBUserID"]=dbParams.GetValue<string>("userName");
					Session["kzt_DBPWD"]=dbParams.GetValue<string>("pwd");
					Session["kzt_DBAddress"]=instanceName;
				}
				else
				{
					Session["kzt_DBUserID"]=userName;
					Session["kzt_DBPWD"]=pwd;
					Session["kzt_DBAddress"]=instanceName;
				}
				
				return true;
			}
			catch
			{
				return false;
			}
		}
	
	    private HashObject CurrentDBParams()
		{
			// Collects the user id and password entries of the application connection string under
			// userName and pwd, matching keys in any case.
			HashObject dbParams=new HashObject();
			string strConn=AppUtils.ConnectionString;
			string[] strConnTotal=strConn.Split(';');
			string[] strUser;
			
			foreach(string item in strConnTotal)
			{
				strUser=item.Split('=');
				switch(strUser[0].Trim().ToLower())
				{
					case "user id":
					dbParams.Add("userName",strUser[1].Trim());
					break;
					case "password":
					dbParams.Add("pwd",strUser[1].Trim());
					break;
				}
			}
			return dbParams;
		}
	    
		[WebMethod, NeedSyncProxy]
		public void SetDBType(bool isLocalDB){
			this.ISLocalDB=isLocalDB;
		}
		
		public IHashObjectList GetZTList()
		{
			// Only non-system databases count. Each must contain the FZBSXIWAZTInfo table and an
			// IssueVersion entry whose value, after dropping its last 11 characters and removing
			// TOP, equals SystemDefine.FULL_VERSION followed by " 6.66".
			using(DbHelper dbHelper = GetDBHelper(this.ISLocalDB)){
				IHashObjectList rstlist=new HashObjectList();
				IHashObjectList dbSysNameList= dbHelper.Select("SELECT name FROM master.dbo.sysdatabases where  name not in ('master','tempdb','model','msdb','pubs','Northwind')");
				string tmpName;
				IHashObject tmpRow;
				string version;
				IHashObject row;
				foreach(IHashObject dbRow in dbSysNameList)
				{
					 tmpName=dbRow["name"] as string;
					 tmpRow=null;
					 try
					 {
					 	// A database whose table check throws is skipped rather than failing the
					 	// whole scan.
					 	tmpRow=dbHelper.SelectFirstRow(String.Format("SELECT TOP 1 1 FROM [{0}].dbo.sysobjects WHERE name = 'FZBSXIWAZTInfo'",tmpName));
					 }
					 catch
					 {
						continue;
					 }
					 
					 if(tmpRow!=null)
					 {
					 	tmpRow=dbHelper.SelectFirstRow(String.Format("select subvalue from [{0}].dbo.sysdata where subname = 'IssueVersion'",tmpName));
					 	if(tmpRow!=null)
						{
							version=tmpRow.GetValue<string>("subvalue");
							if(AppUtils.Left(version,version.Length-11).Replace("TOP","")==SystemDefine.FULL_VERSION+" 6.66")
							{
								tmpRow=dbHelper.SelectFirstRow(String.Format("SELECT TOP 1 ztcode,ztname,disporder,actived,ztdesc,display,deleted FROM [{0}]..FZBSXIWAZTInfo",tmpName));
								row=new HashObject();
								if(tmpRow!=null)
								{
									// Info rows marked deleted or hidden exclude the database, and
									// an empty ztname falls back to the database name.
									if(tmpRow.GetValue<string>("deleted")=="0"&&tmpRow.GetValue<string>("display")=="1")
									{
										row["projztname"]=(tmpRow.GetValue<string>("ztname")== "")? tmpName : tmpRow["ztname"];
										row["order"]=tmpRow["disporder"];
										row["ztdesc"]=tmpRow["ztdesc"];
									}
									else
									{
										continue;
									}
								}
								else
								{
									// Without an info row the database is still listed under its
									// own name, with order 0 and an empty description.
									row["projztname"]=tmpName;
									row["order"]=0;
									row["ztdesc"]="";
								}
								row["database"]=tmpName;
								rstlist.Add(row);
							}
						}
					}
				}
				return rstlist;
			}
		}
		
		private DbHelper GetDBHelper(bool isLocalDB)
		{
			// Remote connections are built from the kzt_ Session values against the master
			// catalog, so those values must already be set.
			if(isLocalDB)
				return AppUtils.CreateDbHelper();
			else
			{
				SqlConnectionStringBuilder connBuilder=new SqlConnectionStringBuilder();
				connBuilder.Password=Session["kzt_DBPWD"].ToString();
				connBuilder.PersistSecurityInfo=true;
				connBuilder.UserID=Session["kzt_DBUserID"].ToString();
				connBuilder.DataSource=Session["kzt_DBAddress"].ToString();
				connBuilder.InitialCatalog="master";
				string strConn=connBuilder.ConnectionString;
				return new DbHelper(strConn);
			}
		}
		
		private IHashObjectList GetSelectZTList(string projID)
		{
			if(!String.IsNullOrEmpty(projID))
			{
				DbHelper db = AppUtils.CreateDbHelper();
				db.AddParameter("@projid",projID??"0");
			    // projdbname is also aliased as database so these rows match GetZTList rows on the
			    // same key.
			    string sqlstr="select projid,projztname,projdbname,serverip,ismainzt,projdbname as [database] from projdetails where ProjID =@projid";
			    IHashObjectList list=db.Select(sqlstr);
			    return list;
			}
		    else 
		   		return new HashObjectList();
		}
		
		private IHashObjectList GetFilterList()
		{
			IHashObjectList ztSysList=GetZTList();
			IHashObjectList ztSelectList=(IHashObjectList)Context["ztselectinfos"];
			IHashObjectList resultList=new HashObjectList();
		
			if(ztSelectList.Count==0)
			{
				//如果解决方案为空，则返回系统已安装的账套
				resultList=ztSysList;
			}
			else
			{
				int count=1;
				foreach(IHashObject row1 in ztSysList)
				{
					foreach(IHashObject row2 in ztSelectList)
					{
						if(row2.GetValue<string>("database").Equals(row1.GetValue<string>("database")))
						{
							count=1;
							break;
						}
						 
						if(ztSelectList.Count==count)
						{
							resultList.Add(row1);
							count=1;
						}
						else
						{
							count++;
						}
					}
				}
			}
			
			return resultList;
		}
		
		private static string SqlText(string value)
		{
			// Doubles single quotes so values can sit inside the quoted SQL literals built in Add;
			// null stays null.
			return value==null?null:value.Replace("'","''");
		}
		
		[WebMethod]
		public void Add(IList data,IHashObject pageParams)
		{
			using(DbHelper dbHelper=AppUtils.CreateDbHelper())
			{
				string projname=pageParams.GetValue<string>("projname");
				string projdesc=pageParams.GetValue<string>("projdesc");
				string projuserid=AppUtils.UserInfo.UserID;
				string branchid=AppUtils.UserInfo.BranchID;
				string projid=null;
				string sqlstr=string.Empty;
				string dbuserid=string.Empty;
				string pwd=string.Empty;
				// The stored credentials of the current server are saved with every detail row.
				dbuserid=Session["kzt_DBUserID"].ToString();
				pwd=Session["kzt_DBPWD"].ToString();
				try
				{
					// All project and detail writes share one transaction, which is rolled back
					// and rethrown on any failure.
					dbHelper.BeginTransaction();
					// A projid updates the existing project. Otherwise a new project is inserted
					// and its id is taken as the highest projid.
					if(null!=pageParams.GetValue<string>("projid",null))
					{
						projid=pageParams.GetValue<string>("projid");
						sqlstr=string.Format("update projInfo set projname='{0}',projdesc='{1}' where projid = '{2}'",SqlText(projname),SqlText(projdesc),SqlText(projid));
						dbHelper.ExecuteNonQuerySQL(sqlstr);
					}
					else
					{
						sqlstr=string.Format("insert into projInfo(projname,projdesc,projuserid,branchid) values('{0}','{1}','{2}','{3}')",SqlText(projname),SqlText(projdesc),SqlText(projuserid),SqlText(branchid));
						dbHelper.ExecuteNonQuerySQL(sqlstr);
						sqlstr="select max(projid) as projid from projInfo";
						IHashObject row=dbHelper.SelectFirstRow(sqlstr);
						projid=row.GetValue<string>("projid");
					}
				
					// Details are replaced wholesale: old rows for the project are deleted and
					// each entry in data is reinserted, with ismainzt stored as 1 or 0.
					dbHelper.Delete("ProjDetails","projid",projid);
					
					foreach(IHashObject row in data)
					{
						sqlstr=string.Format("insert into ProjDetails(projid,projztname,serverip,ismainzt,username,password,projdbname) values('{0}','{1}','{2}',{3},'{4}','{5}','{6}')",SqlText(projid),SqlText(row.GetValue<string>("projztname")),SqlText(row.GetValue<string>("serverip")),row.GetValue<bool>("ismainzt",false)?1:0,SqlText(dbuserid),SqlText(pwd),SqlText(row.GetValue<string>("database")));
						dbHelper.ExecuteNonQuerySQL(sqlstr);
					}
				    dbHelper.CommitTransaction();
				}
				catch
				{
					dbHelper.RollbackTransaction();
					throw;
				}
			}
		}
		
		[WebMethod]
		public void SaveDataInSession(IHashObject data)
		{
			//选择账套存入Session
			Session["pageData"]=data;
		}
		
		[WebMethod, NeedSyncProxy]
		public IHashObjectList ConnAndBindZT(bool isLocalDB)
		{
			// In local mode, the Session server settings are reset to the current instance with
			// its own credentials before the scan.
			if(isLocalDB){
				SetDBConnSessionInfo(this.CurrentDBInstance(),string.Empty,string.Empty);
			}
			this.ISLocalDB=isLocalDB;
		    IHashObjectList list= this.GetZTList();

		   return list;
		}
		
	}
}
