/*
 * Builds a customer sale status report from the FZCusSaleDetail stored procedure. The constructor
 * registers ptypeid, colorid and sizeid as dimensions. Each DoQuery then runs InitField, which
 * clears the dimension, other, quantity and total groups, rebuilds them, reads a one-shot
 * GridDisplayMode session value and settles the subtotal field. The helper joins dlistfield and
 * ddistdetailfield into ShowFields and strips ptypecategory and assist names in favour of ptypeid.
 * It runs the procedure on the caller's DbHelper, then adds assist and level prefix columns from
 * each row's ptypeid. The final table is cached before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class UQuerySaleStatus2DataSource : DrpDbPagerDataSource
    {
        public UQuerySaleStatus2DataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // These dimensions hold only until the first query, because InitField clears them.
            AddDimensionField("ptypeid");
            AddDimensionField("colorid");
            AddDimensionField("sizeid");
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var queryData = QueryParams(this.queryParams);
            this.InitField(queryData);
            UQuerySaleStatus2DataSourceHelper dsHelper = new UQuerySaleStatus2DataSourceHelper(dbHelper);
            DataTable dataTable = dsHelper.DoQuery(queryData);
            CacheDataTable(dataTable);
            return dataTable;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        private void InitField(IHashObject queryData)
        {
            //分析明细过滤的字段组成的分解组
            ClearDimensionField();

            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            var ptypecategory = queryData.GetValue<string>("ptypecategory", "");

            // Counts the non-empty ptypecategory entries to name the level columns ptypeid1..N.
            var level = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            var lvl = new StringBuilder();
            for (int i = 1; i <= level; i++)
                lvl.Append("ptypeid" + i + ",");

            //看有没有库存尺码/数量维度
            string fieldlists = queryData.GetValue<string>("dlistfield", "");
            // Joins dlistfield, ddistdetailfield and, when ptypecategory is listed, the level
            // columns (ptypeid1 if there are no levels). Example: "ptypecategory,colorid",
            // "saleqty" and ptypecategory "2" give "ptypecategory,colorid,saleqty,ptypeid1,".
            fieldlists = string.Format("{0},{1},{2}",
                fieldlists,
                queryData.GetValue<string>("ddistdetailfield", ""),
                fieldlists.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(lvl.ToString()) ? "ptypeid1" : lvl.ToString()) : "");

            // Removes ptypecategory, leaving "colorid,saleqty,ptypeid1," in the example.
            fieldlists = fieldlists.Replace("ptypecategory,", "");
            string[] allfieldlist = fieldlists.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            bool bdis = false;
            int index = 0;
            // The first entry is always a dimension. Later names ending in colorid or sizeid
            // become dimensions only when ddistdetailfield contains saleqty (case-insensitive),
            // which also sets bdis; all others become assistant key fields. In the example,
            // colorid is the dimension, and saleqty and ptypeid1 are assistant keys.
            foreach (string s in allfieldlist)
            {
                if (index == 0)
                {
                    AddDimensionField(s);
                }
                else if ((s.ToLower().EndsWith("colorid")
                        || s.ToLower().EndsWith("sizeid"))
                        && queryData.GetValue<string>("ddistdetailfield", "").ToLower().IndexOf("saleqty") >= 0)
                {
                    AddDimensionField(s);
                    bdis = true;
                }
                else
                    AddAssistantKeyField(s);
                index++;
            }

            // Display mode is 3 unless a colour or size dimension was added; in that case a stored
            // GridDisplayMode session value replaces it.
            int display = 3;
            if (bdis)
                display = (SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3);
            SetDisplayDimendion(bdis ? display : 3);
            // The session value is removed after each query, so it affects only one query.
            if (SessionCacheManager.Get("GridDisplayMode") != null)
                SessionCacheManager.Remove("GridDisplayMode");

            // CheckFieldExists is reached only when SubtotalField is non-empty.
            if (string.IsNullOrEmpty(this.SubtotalField) || !this.CheckFieldExists(queryData))
            {
                string defaultsubtotalfield = null;
                // Takes the first non-empty dlistfield entry; with none, indexing [0] throws.
                string firstfield = queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                // ptypecategory maps to "ptypeid1_pusercode", btypeid to "btypeid_bfullname" and
                // assist names to "assistN_assistN"; an unlisted first entry passes null.
                switch (firstfield)
                {
                    case "ptypecategory":
                        defaultsubtotalfield = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        defaultsubtotalfield = "ptypeid_pusercode";
                        break;
                    case "btypeid":
                        defaultsubtotalfield = "btypeid_bfullname";
                        break;
                    case "branchid":
                        defaultsubtotalfield = "branchid_bcusercode";
                        break;
                    case "colorid":
                        defaultsubtotalfield = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        defaultsubtotalfield = "sizeid_psusercode";
                        break;
                    case "assist1":
                        defaultsubtotalfield = "assist1_assist1";
                        break;
                    case "assist2":
                        defaultsubtotalfield = "assist2_assist2";
                        break;
                    case "assist3":
                        defaultsubtotalfield = "assist3_assist3";
                        break;
                    case "assist4":
                        defaultsubtotalfield = "assist4_assist4";
                        break;
                    case "assist5":
                        defaultsubtotalfield = "assist5_assist5";
                        break;
                    case "assist6":
                        defaultsubtotalfield = "assist6_assist6";
                        break;
                    case "assist7":
                        defaultsubtotalfield = "assist7_assist7";
                        break;
                    case "assist8":
                        defaultsubtotalfield = "assist8_assist8";
                        break;
                }
                SetDefaultSubTotalField(defaultsubtotalfield);
            }
        }

        /// <summary>
        /// Reports whether the subtotal field's part before '_' occurs in dlistfield once
        /// ptypecategory is replaced by ",ptypeid1,...". The search is a substring test. With
        /// SubtotalField "ptypeid2_pusercode", dlistfield "ptypecategory" and ptypecategory "1,2",
        /// the expanded ",ptypeid1,ptypeid2" contains "ptypeid2", so it returns true. A missing
        /// ptypecategory counts as one level.
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            var fieldlists = queryData.GetValue<string>("dlistfield", "");
            var ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            var pLevel = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            var distdetailfield1 = string.Empty;
            for (int i = 1; i <= pLevel; i++)
            {
                distdetailfield1 = string.Format("{0}{1}{2}", distdetailfield1, ",ptypeid", i.ToString());
            }
            fieldlists = fieldlists.Replace("ptypecategory", distdetailfield1);

            return (fieldlists.IndexOf(this.SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0], 0) == -1) ? false : true;
        }

        /// <summary>
        /// 获取明细权限
        /// </summary>
        /// <returns></returns>
        public IHashObject ReportPowerList
        {
            get
            {
                // Built fresh on each read; ReportPrintEnable carries UserLimit.KHSHQKFXB_DY.
                IHashObject listPowerList = new HashObject();
                listPowerList.Add("ReportPrintEnable", UserLimit.KHSHQKFXB_DY);
                return listPowerList;
            }
        }
    }
    /// <summary>
    /// Runs FZCusSaleDetail on the caller's DbHelper and post-processes the rows; parameters
    /// accumulate on that DbHelper.
    /// </summary>
    public class UQuerySaleStatus2DataSourceHelper
    {
        private DbHelper dbHelper;

        public UQuerySaleStatus2DataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string fieldlists = queryParams.GetValue<string>("dlistfield", "");
            // The comma is added only when dlistfield is non-empty, so an empty dlistfield gives
            // just ddistdetailfield.
            string splitor = string.IsNullOrEmpty(fieldlists) ? "" : ",";
            fieldlists =
                string.Format("{0}{1}{2}",
                fieldlists,
                splitor,
                queryParams.GetValue<string>("ddistdetailfield", ""));

            fieldlists = RemoveFields(fieldlists);
            // If nothing remains after the special fields are removed, an empty table is returned
            // without running the procedure.
            if (string.IsNullOrEmpty(fieldlists))
                return new DataTable();

            dbHelper.AddParameter("ShowFields", fieldlists);
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // Branchid comes from the current user's info, not from the query.
            dbHelper.AddParameter("Branchid", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("Bctypeid ", queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("Etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("Btypeid", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("PriceType", queryParams.GetValue<string>("salepriceid", ""));
            // The containsstop flag is passed as "1" or "0".
            dbHelper.AddParameter("IsContainStop", queryParams.GetValue<bool>("containsstop") ? "1" : "0");
            // Assist filters come from query keys "1" to "8".
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            DataTable table = initSource(dbHelper.ExecuteProcedure("FZCusSaleDetail"), queryParams);
            return table;
        }

        /// <summary>
        /// 将特殊处理的字段，如ptypecategory，从显示字段列表中剔除
        /// </summary>
        /// <param name="fieldlists"></param>
        /// <returns></returns>
        private string RemoveFields(string fieldlists)
        {
            // ptypeid is put first when it is absent but assist or ptypecategory entries are
            // present; initSource derives its columns from a ptypeid column. Example:
            // "ptypecategory,assist2,saleqty" becomes "ptypeid,ptypecategory,assist2,saleqty",
            // then "ptypeid,assist2,saleqty", and finally "ptypeid,saleqty".
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1))
                fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);
            if (fieldlists.IndexOf("ptypecategory") >= 0)
            {
                fieldlists = fieldlists.Replace("ptypecategory,", "");
            }
            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            // Trims leftover commas at either end.
            fieldlists = fieldlists.Trim(new char[] { ',' });

            return fieldlists;
        }

        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string showFields = queryParams.GetValue<string>("dlistfield");
            //添加辅助属性1-8
            if (!dt.Columns.Contains("ptypeid"))
                return dt;
            // All eight assist columns are added whatever dlistfield lists, and each row copies
            // its ptypeid into them.
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    dr["assist" + i] = dr["ptypeid"];
                }
            }

            // Level columns are added only when dlistfield mentions ptypecategory: one per
            // non-empty ptypecategory entry, or just ptypeid1 when there are none.
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (ptypecategory.Length > 0)
                {
                    int i = 1;
                    foreach (string str in ptypecategory)
                    {
                        dt.Columns.Add("ptypeid" + i);
                        i++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");

                foreach (DataRow dr in dt.Rows)
                {
                    if (ptypecategory.Length > 0)
                    {
                        for (int i = 1; i <= ptypecategory.Length; i++)
                        {
                            // Passes entry × 5 as the length to AppUtils.Left on ptypeid; entry
                            // "2" gives 10.
                            dr["ptypeid" + i] = AppUtils.Left(dr["ptypeid"].ToString(), Convert.ToInt32(ptypecategory[i - 1]) * 5);
                        }
                    }
                    else
                        dr["ptypeid1"] = AppUtils.Left(dr["ptypeid"].ToString(), 45);
                }
            }

            return dt;
        }
    }
}
