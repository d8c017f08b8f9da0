/*
 * Builds the bill objects for the voucher template edit page. It either creates a new template
 * preset with the default voucher group, or loads an existing one by a colon-joined atid and
 * stypeid key. Loading reads the header row from Web_LoadAuditingTemplate and the detail rows from
 * Web_LoadAuditingTemplate_Details. It then enriches each detail with an assist-check flag, its
 * assist item list and a display string. Each load opens its own DbHelper from AppUtils rather
 * than using the one passed to the constructor. SaveBill returns null; the edit service persists
 * templates in its own save method.
 */
using System;
using System.Text;
using System.Data;
using CarpaServer.Account;
using CarpaServer.AC;
using CarpaServer.QP;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
    #region 保存、修改凭证模板
    /// <summary>
    /// Grid model helper for voucher templates; the constructor's DbHelper is stored in the base
    /// class, but the load methods below open fresh ones.
    /// </summary>
    public class BillAuditingTemplateEdit : GridModelHelper
    {
        public BillAuditingTemplateEdit(DbHelper dbHelper)
            : base(dbHelper)
        {

        }
        public override IHashObject NewBill()
        {
            return GetNewBill();
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return null;
        }

        public override IHashObject LoadBill(string billIDWithStypeid)
        {
            // The key has the form "atid:stypeid", as built by the service's Initialize; e.g.
            // "5:A1" gives id "5" and stypeid "A1". A key with no colon throws
            // IndexOutOfRangeException when reading the second element.
            string[] idWithStypeid = billIDWithStypeid.Split(':');
            IHashObject indexs = LoadBillIndex(idWithStypeid[0]);
            // Details go under "detail", the same key the service's save reads back as a list.
            indexs["detail"] = LoadBillDetails(idWithStypeid[0], idWithStypeid[1]);
            return indexs;
        }

        /// <summary>
        /// 新增的凭证模板
        /// </summary>
        /// <returns></returns>
        private HashObject GetNewBill()
        {
            HashObject newBill = new HashObject();
            // Only vgid is preset here; the service adds stypeid after this returns.
            newBill["vgid"] = AcUtils.DefaultVoucherGroup();
            return newBill;
        }

        /// <summary>
        /// 取一个模板的基本信息，返回为一个HashObject对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private IHashObject LoadBillIndex(string id)
        {
            IHashObject index = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@atid", id);
                    // Every column of the first result row is copied into the hash under its own
                    // column name, so the header fields follow whatever the procedure selects.
                    DataTable dtIndex = dbHelper.ExecuteProcedure("Web_LoadAuditingTemplate");
                    // An empty result throws at Rows[0] and lands in the catch below, which passes
                    // ex.Message to AppUtils.CheckError with a true condition.
                    DataRow row = dtIndex.Rows[0];//单据头表
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        index[column.ColumnName] = row[column.ColumnName];
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.CheckError(true, ex.Message);
                }
            }
            return index;
        }

        /// <summary>
        /// 取模板明细
        /// </summary>
        /// <returns></returns>
        private IHashObjectList LoadBillDetails(string id, string stypeid)
        {

            IHashObjectList detailList = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@atid", id);
                dbHelper.AddParameter("@stypeid", stypeid);
                // The procedure's rows become the returned list, and each row is then enriched in
                // place by the loop below.
                detailList = dbHelper.ProcedureSelect("Web_LoadAuditingTemplate_Details");
                #region 判断当前会计科目是否已经有辅助核算
                StringBuilder sbSql;
                foreach (IHashObject temp in detailList)
                {
                    // For atypefrom 1 rows, hasassit is set to 1 when the subject has at least one
                    // assist check item under this stypeid, else 0. Other rows keep whatever the
                    // procedure returned. This is the same query as the service's CheckAssist.
                    if (temp.GetValue<int>("atypefrom") == 1)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append(@"SELECT	a.AscIds,a.FullName FROM	Ac_Assist_CheckItems a ");
                        sbSql.Append(@"INNER JOIN Ac_Account_Assist_CheckItems b ON a.AscIds = b.Ascids ");
                        sbSql.Append(@"WHERE b.STypeId = @stypeid AND b.ATypeId = @atypeid");
                        // A null stypeid is bound as an empty string so the query still runs with
                        // a value.
                        dbHelper.AddParameter("@stypeid", stypeid ?? "");
                        dbHelper.AddParameter("@atypeid", Convert.ToString(temp["typeid"]));

                        DataTable dt = dbHelper.ExecuteSQL(sbSql.ToString());
                        if (dt.Rows.Count != 0) temp["hasassit"] = 1;
                        else temp["hasassit"] = 0;
                    }
                    #region 辅助核算
                    // Runs for every row, not just atypefrom 1: collects the assist items stored
                    // for this template detail, joined to their item name and bill-type name.
                    sbSql = new StringBuilder();
                    sbSql.Append(@"SELECT b.FullName AS MName,c.FullName AS Dname,a.AscIds,AscIdsDetailId AS nids FROM dbo.Ac_Auditing_Template_Detail_Assist_CheckItems a ");
                    sbSql.Append(@"INNER JOIN dbo.Ac_Assist_CheckItems b ON a.AscIds = b.AscIds ");
                    sbSql.Append(@"INNER JOIN dbo.Ac_Assist_CheckItems_BillType c ON a.AscIds = c.AscIds AND a.AscIdsDetailId = c.nId ");
                    sbSql.Append(string.Format("WHERE AtdId = {0}", temp["atdid"]));
                    DataTable dt1 = dbHelper.ExecuteSQL(sbSql.ToString());
                    string assStr = string.Empty;
                    IHashObjectList assDetails = new HashObjectList();
                    // assStr becomes comma-separated "MName(DName)" pairs; e.g. rows A/x and B/y
                    // give "A(x),B(y)". assDetails keeps the matching ascids and nids pairs in the
                    // same order.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        DataRow dr = dt1.Rows[i];
                        if (i != 0)
                            assStr += ",";
                        assStr += string.Format("{0}({1})", dr["MName"], dr["DName"]);
                        IHashObject assBill = new HashObject();
                        assBill["ascids"] = dr["ascids"];
                        assBill["nids"] = dr["nids"];
                        assDetails.Add(assBill);
                    }
                    // An empty list is stored as null. The service's save treats null as no assist
                    // items chosen and skips inserting any for that row.
                    temp["assitemdata"] = assDetails.Count == 0 ? null : assDetails;
                    temp["assitems"] = assStr;
                    #endregion
                }
                #endregion

            }
            return detailList;
        }


    }

    #endregion
}
