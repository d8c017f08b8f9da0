/*
 * Opens the page that picks an earlier lend or borrow bill. Initialize derives labels and a title
 * from billtype, chooses a unit-type name from the bill's action info, and stores two paged
 * sources in the context. OldLendOrBorrowBillPagerSource lists bills through a stored procedure,
 * using today's date and the dealing unit. OldLendOrBorrowPtypePagerSource lists the product lines
 * of one chosen bill and stays empty until a bill number is given. Each source keeps its inputs in
 * a serializable parameter class that its DoQuery reads.
 */
using System;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Data;


namespace CarpaServer.Common
{
    [NeedLogin]
    public class Old_LendOrBorrowBillService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["startDate"] = AppUtils.GetCruDate();
            base.Context["endDate"] = AppUtils.GetCruDate();
            base.Context["visablestype"] = SysData.IfSType;

            string billtype = PageParams["billtype"].ToString();
            string oldBillType = PageParams["oldBillType"].ToString();
            // The old bill type takes priority when it is present: with billtype "88" and an empty
            // oldBillType, typeCode is "88". int.Parse throws if the chosen code is not numeric.
            string typeCode = string.IsNullOrEmpty(oldBillType) ? billtype : oldBillType;
            var actionType = AppUtils.CheckBillInfo(int.Parse(typeCode), 2, 4);


            // "B1B2" is tested before "B1" because any string that contains "B1B2" also contains
            // "B1". A BtypeAll user always gets "rtbtype".
            base.Context["typename"] = UserConfig.BtypeAll || actionType.IndexOf("B1B2") > -1 ? "rtbtype" : (actionType.IndexOf("B1") > -1 ? "rtjtype" : "rtgtype");
            // Only billtype "88" yields 借出 and 还回. Every other value yields 借进 and 还出, so the
            // title becomes either "调原借出单" or "调原借进单".
            base.Context["lendorborrow"] = billtype == "88" ? "借出" : "借进";
            base.Context["outorin"] = billtype == "88" ? "还回" : "还出";
            base.Context["title"] = "调原" + (string)base.Context["lendorborrow"] + "单";
            base.Context["obj"] = base.PageParams;

            string strProcName = "Gp_QueryOldLendOrBorrowBill";

            // Both ends of the query range are the current date, matching the startDate and
            // endDate placed in the context above.
            string startDate = AppUtils.GetCruDate();
            string endDate = AppUtils.GetCruDate();
            string dealbtypeid = ((IHashObject)PageParams)["dealbtypeid"].ToString();
            string stypeid = base.PageParams.GetValue<string>("stypeid");

            string strPtypeProcName = "Gp_QueryOldLendOrBorrowPtype";
            // A missing key gives null, which makes the product source return an empty table.
            string billType1 = ((IHashObject)PageParams).ContainsKey("billType1") ? ((IHashObject)PageParams)["billType1"].ToString() : null;
            string billnumberid1 = ((IHashObject)PageParams).ContainsKey("billnumberid1") ? ((IHashObject)PageParams)["billnumberid1"].ToString() : null;
            base.Context["ktypeTitle"] = billtype == "88" ? "入库" : "出库";
            base.Context["dataSource1"] = new OldLendOrBorrowPtypePagerSource(strPtypeProcName, billnumberid1, UserInfo.UserID, billType1, base.PageParams.GetValue<string>("ptypeid", ""));

            // The employee, warehouse and product filters are passed as empty strings here.
            base.Context["dataSource"] = new OldLendOrBorrowBillPagerSource(strProcName, startDate, endDate, dealbtypeid, "", "", "", UserInfo.UserID, oldBillType, stypeid, billtype);
        }


    }


    [Serializable]
    public class OldLendOrBorrowBillParams
    {
        public string strProcName;

        public string startDate;
        public string endDate;
        public string dealbtypeid;
        public string etypeid;
        public string ktypeid;
        public string ptypeid;
        public string chvOperatorID;
        public string oldBillType;
        public string stypeid;
        public string billtype;
    }

    [Serializable]
    public class OldLendOrBorrowBillPagerSource : XWDbPagerDataSource<OldLendOrBorrowBillParams>
    {
        public OldLendOrBorrowBillPagerSource(string strProcName, string startDate, string endDate, string dealbtypeid, string etypeid, string ktypeid, string ptypeid, string chvOperatorID, string oldBillType, string stypeid, string billtype)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams.strProcName = strProcName;

            this.queryParams.startDate = startDate;
            this.queryParams.endDate = endDate;
            this.queryParams.dealbtypeid = dealbtypeid;
            this.queryParams.etypeid = etypeid;
            this.queryParams.ktypeid = ktypeid;
            this.queryParams.ptypeid = ptypeid;
            this.queryParams.chvOperatorID = chvOperatorID;
            this.queryParams.oldBillType = oldBillType;
            this.queryParams.stypeid = stypeid;
            this.queryParams.billtype = billtype;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dt = new DataTable();
            int rowCount = 0;
            // The arguments are positional and follow the procedure's parameter order, which
            // differs from the field order in OldLendOrBorrowBillParams: stypeid comes before
            // chvOperatorID, and ptypeid comes after oldBillType. Reordering either side changes
            // which value reaches which parameter.
            dt = dbHelper.ExecuteProcedureAndReturnValue(this.queryParams.strProcName, ref rowCount, this.queryParams.startDate, this.queryParams.endDate, this.queryParams.dealbtypeid, this.queryParams.etypeid, this.queryParams.ktypeid, this.queryParams.stypeid, this.queryParams.chvOperatorID, this.queryParams.oldBillType, this.queryParams.ptypeid, this.queryParams.billtype);

            // A null result becomes an empty table, so the pager always gets a DataTable.
            if (dt == null)
                return new DataTable();
            else
                return dt;
        }
    }

    [Serializable]
    public class OldLendOrBorrowPtypeParams
    {
        public string strProcName1;

        public string billnumberid1;

        public string chvOperatorID1;

        public string billType1;

        public string ptypeid;
    }

    [Serializable]
    public class OldLendOrBorrowPtypePagerSource : XWDbPagerDataSource<OldLendOrBorrowPtypeParams>
    {
        public OldLendOrBorrowPtypePagerSource(string strProcName1, string billnumberid1, string chvOperatorID1, string billType1, string ptypeid)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams.strProcName1 = strProcName1;
            this.queryParams.billnumberid1 = billnumberid1;
            this.queryParams.chvOperatorID1 = chvOperatorID1;
            this.queryParams.billType1 = billType1;
            this.queryParams.ptypeid = ptypeid;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            DataTable dt = new DataTable();
            // When no bill number has been chosen, the procedure is skipped and an empty table is
            // returned.
            if (string.IsNullOrEmpty(this.queryParams.billnumberid1))
                return dt;

            // The arguments go in procedure order: bill number, operator, bill type, product id.
            dt = dbHelper.ExecuteProcedure(this.queryParams.strProcName1, this.queryParams.billnumberid1, this.queryParams.chvOperatorID1, this.queryParams.billType1, this.queryParams.ptypeid);
            return dt;
        }
    }
}
