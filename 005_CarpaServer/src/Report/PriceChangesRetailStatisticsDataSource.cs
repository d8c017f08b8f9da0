/*
 * Builds the retail statistics report split into discount bands. The constructor sets the
 * distributing column and field to zkd and turns on the distributing total. DoQuery fixes the
 * detail fields to qty, total and mle, rebuilds every field list in InitField, computes the band
 * labels into DistributingKeys and runs the paged data procedure. GetItemsCount and GetSummary
 * each build their own report wrapper from the base state and run on a DbHelper created and
 * disposed in a using block. CheckFieldExists decides whether an existing subtotal field still
 * matches the grouping fields.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Common;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using Galbenia.Web;
using System.Collections.Generic;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class PriceChangesRetailStatisticsDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public PriceChangesRetailStatisticsDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Results are distributed on the zkd column, with the band labels built in DoQuery as
            // the keys, and a total across the bands is shown.
            DistributingColumn = "zkd";
            DistributingField = "zkd";
            ShowDistributingTotal = true;
        }
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.JGBQLSTJ_DY);
                hash.Add("JGBQLSTJ_CBCK", UserLimit.JGBQLSTJ_CBCK);
                return hash;
            }
        }
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The query runs on a DbHelper created here and disposed when the block ends.
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject queryData = QueryParams(queryParams);
                // The detail fields are set to qty, total and mle whatever the request held,
                // matching the child, quantity and total fields that InitField adds.
                queryData["ddistdetailfield"]= "qty,total,mle";
                InitField(queryData);
                System.Collections.Generic.IList<string> discounts = new System.Collections.Generic.List<string>();
                // discount_e is the lower end, discount_s the upper end and discount_l the step
                // width, as the band labels built below show.
                int discount_s = Convert.ToInt32(queryData["discount_s"]);
                int discount_e = Convert.ToInt32(queryData["discount_e"]);
                int discount_l = Convert.ToInt32(queryData["discount_l"]);
                // A non-positive step, or a first step that already reaches the upper end, gives
                // one band; e=0, s=100, l=0 yields '0%~100%'.
                if (discount_l <= 0 || discount_e + discount_l >= discount_s)
                {
                    discounts.Add(discount_e.ToString() + "%~" + (discount_s).ToString() + "%");
                }
                else
                {
                    // Bands of width l are added while they end below s, and the last band always
                    // runs to s. For example, e=0, s=100, l=30 gives 0%~30%, 30%~60%, 60%~90% and
                    // 90%~100%.
                    while (discount_e + discount_l < discount_s)
                    {
                        discounts.Add(discount_e.ToString() + "%~" + (discount_e + discount_l).ToString() + "%");
                        discount_e = discount_e + discount_l;
                    }
                    discounts.Add(discount_e.ToString() + "%~" + (discount_s).ToString() + "%");
                }
                DistributingKeys = discounts;
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                // The record range is one-based and inclusive, so first=0, count=20 requests
                // records 1 to 20.
                reportWrapper.AddDataRecodeRange(first + 1, first + count);

                DataTable dt = reportWrapper.ExecuteDataProc(tempDbHelper);
                return dt;
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                // The count runs on its own wrapper and DbHelper, separate from those used by
                // DoQuery.
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                return reportWrapper.ExecuteDataCountProc(tempDbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper tempDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportWrapper = GetReportQueryWrapper(true, null);
                IHashObject queryData = QueryParams(queryParams);
                // The summary columns are the ddistdetailfield entries, blank ones dropped,
                // summarized per distributing field zkd.
                string[] tempFields = string.Format("{0}", queryData.GetValue<string>("ddistdetailfield", "")).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                reportWrapper.AddSummaryParam(DistributingField, tempFields);
                return reportWrapper.ExecuteDataSummaryProc(tempDbHelper);
            }
        }

        #region 生成查询结果字段集

        private void InitField(IHashObject queryData)
        {
            //显示字段_数量汇总
            ClearQtyFields();
            ClearTotalFields();
            ClearOtherFields();
            ClearChildFields();
            ClearDimensionField();
            ClearAssistantKeyFields();

            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            string[] category;
            int ic;
            string[] array;
            int i;
            string dimensionField;
            string[] ddistdetailfields;

            // When dlistfield contains ptypecategory, one ptypeid level is appended for each
            // selected category, or ptypeid1 alone if none is selected. The token itself is then
            // removed, so the levels move to the end: 'ptypecategory,branchid' with categories
            // 'a,b' becomes branchid, ptypeid1, ptypeid2.
            if (dlistfield.IndexOf("ptypecategory") != -1)
            {
                String ptypecategory = queryData.GetValue<String>("ptypecategory", "");
                category = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                ic = 1;
                if (category.Length == 0)
                {
                   dlistfield = String.Format("{0},ptypeid1", dlistfield);
                }
                else
                {
                    foreach (String s in category)
                    {
                      dlistfield=String.Format("{0},ptypeid{1}",dlistfield, ic.ToString());
                      ic = ic + 1;
                    }
                }
            }
            dlistfield = dlistfield.Replace("ptypecategory", "");
            array = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            i = 0;
            // Only the first entry becomes the dimension field; i changes once, so every later
            // entry becomes an assistant key field.
            foreach (String dimField in array)
            {
                if (i == 0)
                {
                    AddDimensionField(dimField);
                    i = i + 1;
                    continue;
                }
                AddAssistantKeyField(dimField);
            }

            dimensionField = queryData.GetValue<string>("ddistdetailfield", "");
            ddistdetailfields = dimensionField.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // The field set is fixed: qty is the quantity field and total and mle are total
            // fields, and all three are also added as child fields.
            AddChildField("qty");
            AddChildField("total");
            AddChildField("mle");

            AddQtyField("qty");
            AddTotalField("total");
            AddTotalField("mle");

            //合计字段
            if (!(!string.IsNullOrEmpty(SubtotalField) && CheckFieldExists(queryData)))
            {
                // Reached when SubtotalField is empty or its prefix is not among the expanded
                // grouping fields. The default comes from the first raw dlistfield entry, so
                // ptypecategory maps to ptypeid1_pusercode and an unlisted entry leaves null.
                String tempDefaultSubtotalField = null;
                string[] fieldsTemp = queryData.GetValue<string>("dlistfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string firstField = fieldsTemp[0];
                switch (firstField)
                {
                    case "branchid":
                        tempDefaultSubtotalField = "branchid_bcusercode";
                        break;
                    case "ptypecategory":
                        tempDefaultSubtotalField = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        tempDefaultSubtotalField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        tempDefaultSubtotalField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        tempDefaultSubtotalField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        tempDefaultSubtotalField = "assist1_assist1";
                        break;
                    case "assist2":
                        tempDefaultSubtotalField = "assist2_assist2";
                        break;
                    case "assist3":
                        tempDefaultSubtotalField = "assist3_assist3";
                        break;
                    case "assist4":
                        tempDefaultSubtotalField = "assist4_assist4";
                        break;
                    case "assist5":
                        tempDefaultSubtotalField = "assist5_assist5";
                        break;
                    case "assist6":
                        tempDefaultSubtotalField = "assist6_assist6";
                        break;
                    case "assist7":
                        tempDefaultSubtotalField = "assist7_assist7";
                        break;
                    case "assist8":
                        tempDefaultSubtotalField = "assist8_assist8";
                        break;
                }
                SetDefaultSubTotalField(tempDefaultSubtotalField);
               
            }
        }
        /// <summary>
        /// Replaces ptypecategory in dlistfield with ',ptypeid1' through ',ptypeidN', where N
        /// counts the ptypecategory entries (one when the key is absent). It then looks for the
        /// part of SubtotalField before its first underscore followed by a comma;
        /// 'ptypecategory,branchid' with categories 'a,b' becomes ',ptypeid1,ptypeid2,branchid,',
        /// so branchid_bcusercode is found.
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            String class1 = queryData.GetValue<string>("ptypecategory", "1");

            int len = class1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string t = string.Empty;
            for (int i = 1; i <= len; i++)
            {
                t = string.Format("{0}{1}{2}", t, ",ptypeid", i.ToString());
            }

            dlistfield = dlistfield.Replace("ptypecategory", t);
            dlistfield = dlistfield + ",";
            return (dlistfield.IndexOf((SubtotalField.Split(new char[] { '_' },StringSplitOptions.RemoveEmptyEntries)[0]) + ",", 0) != -1);           
        }
        #endregion
    }
}
