/*
 * Defines the filter holder and paged data source for the bill list used in auditing. The
 * constructor copies the caller's filters into a serializable
 * FillSelectAuditBillAppDataQueryParams. DoQuery later stamps in the current user and passes
 * fourteen values by position to QP_Web_SearchBillIndexAppData. The order of that object array
 * must therefore follow the procedure's parameter order. The display style string is looked up
 * again from the bill type each time the query runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
namespace CarpaServer.QP.Vch
{ 
    [Serializable]
    public class FillSelectAuditBillAppDataQueryParams
    {
        public String strBillType;
        public String strStartDate;
        public String strEndDate;
        public String strBTypeID;
        public String strKTypeID;
        public String strKTypeID1;
        public String strETypeID;
        //添加过滤条件
        public String strBillCode;
        /// <summary>
        /// The constructor does not set this field. DoQuery overwrites it with the current user on
        /// every query.
        /// </summary>
        public String strOperatorID;
        public String strBillStyle;
        public String stypeid;
        public String ratypeid;      
        public Int32 notInsuranceStatus;
        public int flag;//标识是本地单据[-1,1,0]还是网上单据[2,3,4]
        public int ifAudit;
    }

    [Serializable]
    public class SelectAuditBillAppDataDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource<FillSelectAuditBillAppDataQueryParams>
    {
        /// <summary>
        /// Each argument is copied into the field of the same name. Callers pass everything by
        /// position, so swapping two string arguments silently swaps the filters.
        /// </summary>
        public SelectAuditBillAppDataDataSource(String strBillType, String strStartDate, String strEndDate, String strBTypeID,String strKTypeID, String strKTypeID1,  String strETypeID, String strBillCode, String strOperatorID,String strBillStyle, Int32 notInsuranceStatus, int flag,String stypeid,String ratypeid, int ifAudit)
            : base(UserInfo.ConnectionString)
        {
            queryParams.strStartDate = strStartDate;
            queryParams.strEndDate = strEndDate;
            queryParams.strBillType = strBillType;
            queryParams.strBTypeID = strBTypeID;
            queryParams.strKTypeID = strKTypeID;
            queryParams.strKTypeID1 = strKTypeID1;
            queryParams.strETypeID = strETypeID;
            queryParams.strBillCode = strBillCode;
            queryParams.strBillStyle = strBillStyle;
            queryParams.notInsuranceStatus = notInsuranceStatus;
            queryParams.flag = flag;
            queryParams.stypeid = stypeid;
            queryParams.ratypeid = ratypeid;
            queryParams.ifAudit = ifAudit;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The operator is set here rather than in the constructor, so each query runs under
            // the user logged in at query time.
            queryParams.strOperatorID = UserInfo.UserID;

            // The combined type "178,195" cannot be parsed by Convert.ToInt16, so its style is
            // looked up for 178. Any other bill type must be a single integer; for example, "17"
            // gives AppUtils.CheckBillInfo(17, 2, 4). Values are matched to procedure parameters
            // by position, not by name.
            DataTable dt = dbHelper.ExecuteProcedure("QP_Web_SearchBillIndexAppData", new object[]{
                                                                                        queryParams.strBillType,
                                                                                        queryParams.strStartDate,
                                                                                        queryParams.strEndDate,
                                                                                        queryParams.strBTypeID,
                                                                                        queryParams.strKTypeID,
                                                                                        queryParams.strKTypeID1,
                                                                                        queryParams.strETypeID,
                                                                                        queryParams.strBillCode,
                                                                                        queryParams.strOperatorID,
                                                                                        queryParams.strBillType == "178,195"? AppUtils.CheckBillInfo(178, 2, 4): AppUtils.CheckBillInfo(Convert.ToInt16(queryParams.strBillType), 2, 4),
                                                                                        queryParams.flag,
                                                                                        queryParams.stypeid,
                                                                                        queryParams.ratypeid,
                                                                                        queryParams.ifAudit
                                                                                    });
                
            return dt;
        }
    }
}
