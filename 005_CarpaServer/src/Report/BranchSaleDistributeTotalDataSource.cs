/*
 * Builds a branch sales distribution report. Rows are grouped by the chosen dimension fields, and
 * qty and total are spread across one column per branch, with a distribution total. DoQuery
 * rebuilds the field layout from the query parameters, limits the branch columns to the user's
 * permitted branches within the chosen range, and fetches one page through ReportQueryWrapper.
 * GetItemsCount and GetSummary build their own wrappers for the row count and the per-branch
 * summary.
 */
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
using Carpa;

namespace CarpaServer.Report
{
    /// <summary>
    /// 机构销售分布汇总
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class BranchSaleDistributeTotalDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        /// <summary>
        /// Starts from no child fields. It then spreads each row by BranchId into distributecolumn,
        /// with bctype as the base type, and repeats qty and total for each branch.
        /// </summary>
        public BranchSaleDistributeTotalDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            ClearChildFields();

            DistributingColumn = "distributecolumn";
            DistributingField = "BranchId";
            DistributingBaseTypeName = "bctype";
            AddChildField("qty");
            AddChildField("total");

            ShowDistributingTotal = true;
        }

        /// <summary>
        /// Exposes only the print right, under ReportPrintEnable.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject po = new HashObject();
                po.Add("ReportPrintEnable", UserLimit.JGXSFBHZTJ_DY);
                return po;
            }
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
           // InitField runs before GetReportQueryWrapper is called and resets the dimension, key,
           // qty and total fields from the parsed parameters.
           IHashObject queryData= QueryParams(this.queryParams);
            InitField(queryData);
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);

                IList<string> bcl = new List<string>();

                // Only the first parameter row whose ParaField is branchid is used. Its ParaValue,
                // with single quotes doubled, and the user id go to FN_GetPowerRangeBCList, and
                // rows with BranchType 0 are left out.
                foreach (DataRow dr in reportQuery.ParamTable.Rows)
                {
                    if (dr["ParaField"].ToString().Equals("branchid"))
                    {
                        string sql = "SELECT branchid FROM dbo.FN_GetPowerRangeBCList('{0}','{1}') WHERE BranchType <> 0";
                        sql = string.Format(sql, AppUtils.UserInfo.UserID, dr["ParaValue"].ToString().Replace("'", "''"));
                        IHashObjectList list = dbHelperTemp.Select(sql);
                        foreach (IHashObject o in list)
                        {
                            bcl.Add(o["branchid"].ToString());
                        }
                        break;
                    }
                }

                // When no branch is found, the distributing keys keep their earlier value.
                if (bcl.Count > 0)
                {
                    this.DistributingKeys = bcl;
                }

                // More than 30 branch columns stops the query with an exception; by this point the
                // keys have already been assigned.
                if (bcl.Count > 30)
                {
                    throw new Exception("叶级机构数量不能超过30个！");
                }

                // Row numbers are 1-based and inclusive, so first 20 and count 20 ask for rows 21
                // to 40.
                reportQuery.AddDataRecodeRange(first + 1, first + count);

                return reportQuery.ExecuteDataProc(dbHelperTemp);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                return reportQuery.ExecuteDataCountProc(dbHelperTemp);
            }
        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper dbHelperTemp = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQuery = GetReportQueryWrapper(true, null);
                // Summary totals of qty and total are requested per branchid.
                reportQuery.AddSummaryParam("branchid", new[] { "qty", "total" });
                return reportQuery.ExecuteDataSummaryProc(dbHelperTemp);
            }
        }
       /// <summary>
       /// Clears all field sets and then rebuilds them. The first dlistfield entry becomes the
       /// dimension field, the rest become assistant keys, and a ptypecategory entry expands to one
       /// ptypeidN per category level. Example: dlistfield "ptypecategory,btypeid" with
       /// ptypecategory "a,b" gives "ptypecategory,btypeid,ptypeid1,ptypeid2,", and removing
       /// "ptypecategory," leaves "btypeid,ptypeid1,ptypeid2,", so btypeid is the dimension. A
       /// ptypecategory entry with no levels adds ptypeid1 alone.
       /// </summary>
       private void InitField(IHashObject queryData)
        {

            #region 修改需要显示的字段
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearOtherFields();

            #region 设置分类
            string scale = queryData.GetValue<string>("ptypecategory", "");
            int cclength = scale.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder ctypeFiled = new StringBuilder();
            for (int i = 1; i <= cclength; i++) ctypeFiled.Append("ptypeid" + i + ",");
            string dlistField = queryData.GetValue<string>("dlistfield", "");
            dlistField = string.Format("{0},{1}", dlistField, dlistField.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(ctypeFiled.ToString()) ? "ptypeid1" : ctypeFiled.ToString() : "");
            dlistField = dlistField.Replace("ptypecategory,", "");
            string[] fieldArr = dlistField.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fieldArr.Length; i++)
            {
                if (i == 0) AddDimensionField(fieldArr[i]);
                else AddAssistantKeyField(fieldArr[i]);
            }
            #endregion
            string ddistdetailfield = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";

             AddQtyField("qty");
             AddTotalField("total");
            #endregion

            #region 设置默认的小计字段
            string newTotal = CheckFieldExists(queryData, "", "");
            // The current SubtotalField is kept if its part after the last underscore, its part
            // before the first underscore, or the whole name is one of the selected fields.
            // Otherwise a default is chosen from the first selected field. For example,
            // ptypeid_pusercode is kept when ptypeid is selected.
            if (string.IsNullOrEmpty(SubtotalField) || !(("," + newTotal + ",").Contains("," + SubtotalField.Split('_')[SubtotalField.Split('_').Length - 1] + ",") || ("," + newTotal + ",").Contains("," + SubtotalField.Split('_')[0] + ",") || ("," + newTotal + ",").Contains("," + SubtotalField + ",")))//这只默认小计字段的规则,如果没有小计字段或是小计字段与主表类型字段不符合时按此规则//
            {
                string firstField = newTotal.Split(',')[0];
                string field=null;
                // A first field not listed here leaves field null when it is passed to
                // SetDefaultSubTotalField.
                switch(firstField)
                {
                    case "btypeid":field="btypeid_busercode";break;
                    case "etypeid":field="etypeid_eusercode";break;
                    case "ptypeid1":field = "ptypeid1_pusercode"; break;
                    case "ptypeid":field = "ptypeid_pusercode"; break;
                    case "colorid":field = "colorid_pcusercode"; break;
                    case "sizeid":field = "sizeid_psusercode"; break;
                    case "assist1":field = "assist1"; break;
                    case "assist2":field = "assist2"; break;
                    case "assist3":field = "assist3"; break;
                    case "assist4":field = "assist4"; break;
                    case "assist5":field = "assist5"; break;
                    case "assist6":field = "assist6"; break;
                    case "assist7":field = "assist7"; break;
                    case "assist8":field = "assist8"; break;

                }
                SetDefaultSubTotalField(field);
            }
            #endregion

        }
        /// <summary>
        /// Returns the selected list and detail fields as one lower-case comma list with
        /// ptypecategory expanded. For example, dlistfield "ptypecategory,btypeid" with two
        /// category levels and ddistdetailfield "colorid" gives
        /// ",,ptypeid1,ptypeid2,,btypeid,colorid,,", which collapses to
        /// "ptypeid1,ptypeid2,btypeid,colorid". A missing ptypecategory defaults to one level.
        /// </summary>
        private string CheckFieldExists(IHashObject queryData,string dlistfieldEx,string ddistdetailfieldEx)
        {
            string newTotal = "";
            string field = queryData.GetValue<string>("dlistfield", "");
            string scale = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            string[] cc = scale.Split(',');
            scale = "";
            // The loop's iterator appends ptypeidN, for N from 1 to the number of comma-separated
            // parts, before incrementing i.
            for (int i = 0; i < cc.Length; scale = scale + "ptypeid" + (i + 1) + ",", i++) ;
            if (field.Contains("ptypecategory")) field = field.Replace("ptypecategory", scale);
            else scale = "";
            newTotal = string.Format(",{0},{1},{2},{3},", dlistfieldEx, field, ddistdetailfield, ddistdetailfieldEx);
            while (newTotal.Contains(",,")) newTotal = newTotal.Replace(",,", ",");
            return newTotal.Trim(',').ToLower();
        }
    }
}
