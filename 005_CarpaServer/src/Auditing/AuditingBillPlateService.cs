/*
 * Backs the bill-approval page for the logged-in operator. Initialize builds two grid sources from
 * the same page parameters: one lists this operator's bills with IfAudit "0", seeded from a saved
 * default query scheme, and the other holds approval detail for one bill. It then publishes the
 * bill types and the upload permission and clears the operator's approval alert flags. The web
 * methods pass approval actions and flow lookups to AuditingUtils and PassVch, and read approval
 * status, checker names and attachment ids straight from the database.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Drawing.Drawing2D;

using CarpaServer.Common;
using CarpaServer.Vch ;
using CarpaServer.SelectScheme;
namespace CarpaServer.Auditing
{
    [NeedLogin]
    public class AuditingBillPlateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // Both grid sources receive this same PageParams object as their starting query
            // parameters.
            this.Context["AudtingBillGrid1DataSouce"] = new AudtingBillGrid1DataSouce(this.PageParams);
            this.Context["AudtingBillGrid4DataSouce"] = new AudtingBillGrid4DataSouce(this.PageParams);
            this.Context["BillUpFileVisible"] = Limit.LIMIT_BILL_UPLOADFILES;
            SetContext(this.PageParams);
            // Runs on every page load, after the grid sources are built, so opening the page
            // resets AuditingAlerm to 0 on every AuditingFlowDetail row whose ETypeId is the
            // current user.
            ClearMsgAlerm();
        }

        private void ClearMsgAlerm()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.ExecuteNonQuerySQL("UPDATE AuditingFlowDetail SET AuditingAlerm = 0 WHERE ETypeId = @OperatorId");
            }
        }
        private void SetContext(IHashObject PageParams)
        {
            this.Context["billTypes"] = AppUtils.GetBillTypeList();

        }


        [WebMethod]
        [NeedSyncProxy]
        public string GetauditReason(int billnumberid, int billindextype, int auditingstep)
        { 
                
                // The result comes entirely from AuditingUtils.Reason for the given bill id, index
                // type and step.
                return AuditingUtils.Reason( billnumberid,  billindextype,  auditingstep);
         
        }

        #region 审批单据
        /// <summary>
        /// 审批单据处理
        /// </summary>
        /// <param name="paramObject">
        /// 参数说明:BillNumberId：单据编号ID
        /// BillIndexType：单据状态类型
        /// AuditingEtype：审批人ID
        /// AuditingStatus：审批状态 （1：通过、2：不通过）
        /// ProcEtype：代办人ID
        /// Desc：备注
        /// </param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject BillAuditingDeal(HashObject paramObject)
        {

            // All approval handling, including how AuditingStatus 1 or 2 is applied, lives in
            // AuditingUtils.BillAuditingDeal; this method only exposes it to the page.
            return AuditingUtils.BillAuditingDeal(paramObject);

        }

        /// <summary>
        /// 审批流程图
        /// </summary>
        /// <param name="AuditingStep"></param>
        /// <param name="BillAuditingId"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string billIndexType)
        {
            // The list comes unchanged from PassVch.GetBillAuditingEtype for the given step, bill
            // and index type.
            return CarpaServer.Vch.PassVch.GetBillAuditingEtype(AuditingStep, BillAuditingId, billIndexType);
        }


        [NeedSyncProxy]
        [WebMethod]
        public string GetBillName(int Billtype)
        {
            return CarpaServer.Vch.PassVch.GetBillName(Billtype);
        }


  [NeedSyncProxy]
        [WebMethod]
        public bool GetBillAudited(int BillAuditingId,string BillIndexType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberID", BillAuditingId);
                dbHelper.AddParameter("@BillIndexType", BillIndexType);
                IHashObjectList rows = dbHelper.Select("SELECT IfAudit FROM AuditingBill WHERE BillNumberID = @BillNumberID AND BillIndexType=@BillIndexType");
                // Reads the first AuditingBill row for the bill id and index type. IfAudit is
                // trimmed before the comparison, so a space-padded "1" still counts as audited,
                // and any other value, such as "0", gives false.
                return rows[0].GetValue<string>("ifaudit").Trim() == "1";
            }
        }

        #endregion

        #region 打印审核人
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBillAuditingChecke(int BillAuditingId, string BillIndexType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "";
                dbHelper.AddParameter("@BillNumberID", BillAuditingId);
                // Only index type "2" (BillIndex) and "0" (OrderIndex) choose a query. Both join
                // checke to employee.typeId to return the checker's FullName, and the LEFT JOIN
                // keeps the row even when no employee matches.
                if (BillIndexType == "2")
                {
                    sql = @"SELECT b.checke,c.FullName FROM BillIndex B
                                LEFT JOIN dbo.employee C
                                ON B.checke = c.typeId
                                WHERE b.BillNumberID = @BillNumberID";

                }
                else if (BillIndexType == "0")
                {
                    sql = @"SELECT b.checke,c.FullName FROM OrderIndex B
                                LEFT JOIN dbo.employee C
                                ON B.checke = c.typeId
                                WHERE b.BillNumberID = @BillNumberID";

                }
                return dbHelper.SelectFirstRow(sql);
            }
        }
        #endregion

        #region 为单据增加附件

        /// <summary>
        /// 获取单据附件信息
        /// </summary>
        /// <param name="billnumberid">billnumberid</param>
        /// <param name="BillIndexType">BillIndexType</param>
        /// <returns>IHashObject</returns>
        [WebMethod]
        public IHashObject GetBillAttachFiles(int billnumberid, int BillIndexType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberID", billnumberid);
                dbHelper.AddParameter("@BillIndexType", BillIndexType);
                // Because of TOP 1, a bill with several BillAttachFiles rows still yields one row,
                // and that row holds only BillGuid.
                IHashObject row = dbHelper.SelectFirstRow("SELECT TOP 1 BillGuid FROM BillAttachFiles WHERE BillNumberId=@BillNumberId and BillIndexType=@BillIndexType");
                return row;
            }
        }
        #endregion
    }

    [Serializable]
    public class AudtingBillGrid1DataSouce : XWDbPagerDataSource
    {
        /// <summary>
        /// Builds the parameters for Web_QueryMeAuditingBill. It first loads the user's default
        /// saved scheme for the AuditingBillPlateInput report (schemeid 0, isdefault 1). OperatorId
        /// and IfAudit "0" are then set whatever the scheme holds.
        /// </summary>
        public AudtingBillGrid1DataSouce(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
             queryParams = pageParams;
            SaveAsSchemeService saschservice = new SaveAsSchemeService();
            IHashObject input = new HashObject();
            input["reportname"] = "Auditing/AuditingBillPlateInput.gaml";
            input["schemeid"] = 0;
            input["isdefault"] = 1;
            input["inputtype"] = "";
            IHashObject ret = saschservice.LoadDatasource(input);
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["IfAudit"] = "0";
            // An empty result means there is no saved scheme, so the date range runs from
            // SysData.MonthProcDate to SysData.CruDate and the text filters are blank. Otherwise
            // each filter is copied from the scheme, and iscurrentauditing becomes false when the
            // scheme has no such key.
            if (ret.Count == 0)
            {
                queryParams["StartDate"] = SysData.MonthProcDate;
                queryParams["EndDate"] = SysData.CruDate;
                queryParams["BillCode"] = "";
                queryParams["BillType"] = "";
                queryParams["Comment"] = "";
                queryParams["iscurrentauditing"] = false;
            }
            else
            {
                queryParams["StartDate"] = ret["startdate"];
                queryParams["EndDate"] = ret["enddate"];
                queryParams["BillCode"] = ret["billcode"];
                queryParams["BillType"] = ret["billtype"];
                queryParams["Comment"] = ret["comment"];
                if (!ret.ContainsKey("iscurrentauditing"))
                    queryParams["iscurrentauditing"] = false;
                else
                    queryParams["iscurrentauditing"] = ret["iscurrentauditing"];
            }


             
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
             return GetResultDataTable( AppUtilsFunction.ExecuteProcedure("Web_QueryMeAuditingBill", queryParams));
        
        }

        /// <summary>
        /// Adds a string column ntotalmoney that carries the display amount. Without the cost-price
        /// right, bill types in the first list show "****". Otherwise types 17, 9, 14, 126 and 139
        /// show an empty string, and all other types show totalmoney formatted to two decimals.
        /// Example: type 17 shows **** to a user without the right but blank to a user who has it,
        /// and type 6 shows **** or the formatted amount.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            bool b = Limit.LIMIT_CHECKCOSTPRICE;
            string billtype = "";
            dt.Columns.Add("ntotalmoney", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                billtype = dr["billtype"].ToString();
                if (!b && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,188,201,202,301", billtype))
                {
                    dr["ntotalmoney"] = "****";
                }
                else
                {
                    if (AppUtils.ListContains("17,9,14,126,139", billtype))
                    {
                        dr["ntotalmoney"] = "";
                    }
                    else
                    {
                        dr["ntotalmoney"] = AppUtils.FormatNumberZero(dr["totalmoney"], 2);
                    }
                }
            }
            return dt;
        }

    }

    [Serializable]
    public class AudtingBillGrid4DataSouce : XWDbPagerDataSource
    {
        /// <summary>
        /// Detail source for Web_GetAuditingBillDetail. It starts with billnumberid "0" and
        /// billindextype "-1" for the current operator, so the first query runs with those values.
        /// </summary>
        public AudtingBillGrid4DataSouce(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["billnumberid"] = "0";
            queryParams["billindextype"] = "-1";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        { 
            DataTable dt=      AppUtilsFunction.ExecuteProcedure("Web_GetAuditingBillDetail", queryParams);
             return dt;
        }


    }
}
