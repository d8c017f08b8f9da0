/*
 * Backs a page for picking repair records. Initialize fills the page context with display
 * defaults, the bill type, a prefilled query and a paged data source. That data source later runs
 * the stored procedure Web_SearchRepairReceive with the page's filters. Both classes work on the
 * same PageParams object, because the data source keeps the reference it is given and writes a
 * defaulted stypeid into it. DoQuery then trims each returned row's serial text and adds a derived
 * newserial column before the table is returned.
 */
namespace CarpaServer.Common
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	[NeedLogin]	// 用于指明当前页面是否需要登录
	public class SelectRepairSendService : PageService
	{
		// 页面初始化函数，在页面首次加载时被调用
		public override void Initialize()
		{
			base.Initialize();
			// billtype is needed as a number both here and at the 166 check below, and text that
			// is not a number makes those conversions throw.
			string vBillType = Convert.ToString(((IDictionary<string, object>)PageParams)["billtype"]);
			string UserID = UserInfo.UserID;	
			string billStyle=AppUtils.CheckBillInfo(Convert.ToInt16(vBillType),2,4);
			// Built before stypeid is read below. The constructor writes the defaulted stypeid
			// into this same PageParams object, so the later read already sees the filled value.
			Context["FillSelectRepairSendDs"]=new FillSelectRepairSendDataSource(PageParams);
			Context["userDeRowCount"]=UserInfo.UserDeRowCount;
			Context["startDate"]=AppUtils.GetCruDate();
			Context["endDate"]=AppUtils.GetCruDate();
			Context["RepairMode"]=CarpaServer.Vch.RepairBillUtils.GetRepairMode();
			Context["BaoXiu"]=CarpaServer.Vch.RepairBillUtils.GetBaoXiu();
			Context["State"]=CarpaServer.Vch.RepairBillUtils.GetState();
			Context["IfUseSerial"]=AppUtils.CheckCanSerial()  ;
			Context["billtype"] = vBillType;
			Context["strBillStyle"]=billStyle;
			// Defaults to 2 and rtgtype; a user configured with BtypeAll gets 3 and rtbtype
			// instead.
			Context["btypeLx"]=2;
			Context["bTypename"]="rtgtype";
			if (UserConfig.BtypeAll)
			{
				Context["btypeLx"]=3;
				Context["bTypename"]="rtbtype";
			}
			Context["ifMult"]=true;
			// ifMult stays true for every bill type except 166.
			if (Convert.ToInt32(vBillType)==166)
			{
				Context["ifMult"]=false;
			}
			
			HashObject queryParams = new HashObject();
			// btypeid and bfullname are copied only when they were passed in, otherwise null, so
			// the query form starts with them empty.
			queryParams["btypeid"]=((IDictionary<string, object>)PageParams).ContainsKey("btypeid")?((IDictionary<string, object>)PageParams)["btypeid"]:null;
			queryParams["bfullname"]=((IDictionary<string, object>)PageParams).ContainsKey("bfullname")?((IDictionary<string, object>)PageParams)["bfullname"]:null;
			string stypeid=string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid"))?UserInfo.StypeID:PageParams.GetValue<string>("stypeid");
			queryParams["stypeid"]=stypeid;	
			queryParams["sfullname"]=AppUtils.GetBaseFullName("stype",stypeid);
			Context["Query"]=queryParams;
			Context["BtypeReadOnly"]=false;
			// The btypeid field is locked only when a non-empty btypeid was passed; a key that is
			// present with an empty value leaves it editable.
			if (((IDictionary<string, object>)PageParams).ContainsKey("btypeid")&& !string.IsNullOrEmpty(Convert.ToString(((IDictionary<string, object>)PageParams)["btypeid"])))
			{
				Context["BtypeReadOnly"]=true;
				}
		}
	}

	[Serializable]
    public class FillSelectRepairSendDataSource : XWDbPagerDataSource
	{
        public FillSelectRepairSendDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString)
		{
			queryParams=pageParams;
			// Same defaulting as Initialize: an empty or missing stypeid falls back to the user's
			// StypeID, so @stypeid below can be read by direct index.
			queryParams["stypeid"]=string.IsNullOrEmpty(pageParams.GetValue<string>("stypeid"))?UserInfo.StypeID:pageParams.GetValue<string>("stypeid");
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID );
			dbHelper.AddParameter("@chvBillType",queryParams["billtype"]);
			// Absent filter keys fall back to today's date for the two dates, an empty string for
			// the ID and text filters, and 0 for IsIni; billtype has no fallback.
			dbHelper.AddParameter("@chvStartDate",!queryParams.ContainsKey("startdate")?AppUtils.GetCruDate():queryParams["startdate"]);
			dbHelper.AddParameter("@chvEndDate",!queryParams.ContainsKey("enddate")?AppUtils.GetCruDate():queryParams["enddate"]);
			dbHelper.AddParameter("@chvBTypeID", !queryParams.ContainsKey("btypeid")?"":queryParams["btypeid"] );
			dbHelper.AddParameter("@chvKTypeID", !queryParams.ContainsKey("ktypeid")?"":queryParams["ktypeid"] );
			dbHelper.AddParameter("@chvETypeID", !queryParams.ContainsKey("etypeid")?"":queryParams["etypeid"] );
			dbHelper.AddParameter("@chvDTypeID", !queryParams.ContainsKey("dtypeid")?"":queryParams["dtypeid"] );
			dbHelper.AddParameter("@chvBillCode", !queryParams.ContainsKey("billcode")?"":queryParams["billcode"] );
			dbHelper.AddParameter("@chvLinkMan", !queryParams.ContainsKey("linkman")?"":queryParams["linkman"] );
			dbHelper.AddParameter("@chvLinkTel", !queryParams.ContainsKey("linktel")?"":queryParams["linktel"] );
			dbHelper.AddParameter("@chvPtypeId", !queryParams.ContainsKey("ptypeid")?"":queryParams["ptypeid"] );
			dbHelper.AddParameter("@chvSerial", !queryParams.ContainsKey("serial")?"":queryParams["serial"] );
			dbHelper.AddParameter("@stypeid", queryParams["stypeid"] );
			dbHelper.AddParameter("@IsIni", !queryParams.ContainsKey("isini")?0:queryParams["isini"] );
			DataTable dt=dbHelper.ExecuteProcedure("Web_SearchRepairReceive");
			// A column added with no type set holds strings, and it starts empty in every row
			// until the loop fills it.
			DataColumn dc = new DataColumn();
			dc.ColumnName="newserial";
			dt.Columns.Add(dc);
			foreach (DataRow dr in dt.Rows)
			{
				string serial=dr["serial"] as String;
				// Null or DBNull serial values become empty strings in both columns.
				if (string.IsNullOrEmpty(serial))
				{
					dr["serial"]="";
					dr["newserial"]="";
				}
				else
				{
					// Drops the first and last character, so a stored value of length 5 such as
					// XabcX becomes abc; newserial is the same text with each я replaced by a
					// semicolon.
					dr["serial"]=serial.Substring(1,serial.Length-2);
					dr["newserial"]=serial.Substring(1,serial.Length-2).Replace("я",";");
				}
			}
			return dt;
		}
	}	
}
