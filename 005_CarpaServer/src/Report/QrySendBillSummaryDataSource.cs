/*
 * Serves a paged report whose columns come from the query parameters dlistfield and
 * ddistdetailfield. DoQuery first rebuilds the field setup through InitField, then asks a
 * ReportQueryWrapper for one page of rows. GetItemsCount and GetSummary build their own wrappers
 * from whatever field setup is current and do not call InitField themselves. GetSummary sums only
 * the qty_N, aidqty_N and total_N columns named in ddistdetailfield. InitField keeps the chosen
 * subtotal column when its base name is among the list fields, and otherwise picks a default from
 * the first list field.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.SysUtils;
using CarpaClient.SysUtils;

namespace CarpaServer.Report
{
    [DelayQuery]
    [Serializable]
    public  class QrySendBillSummaryDataSource :CarpaServer.DbPage.SpDrpDbPagerDataSource,IReportTemplate
    {
        public QrySendBillSummaryDataSource():base(AppUtils.UserInfo.ConnectionString)
        { 
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // InitField must run before the wrapper is built, because it clears and re-adds the
            // dimension, quantity, total and subtotal settings the wrapper reads. The query runs
            // on a new DbHelper that the using block disposes, not on the one passed in.
            IHashObject queryObj = QueryParams(queryParams);
            InitField(queryObj);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                // first is a zero-based offset, so first = 20 and count = 20 pass 21 and 40.
                wrapper.AddDataRecodeRange(first + 1, first + count);
                return wrapper.ExecuteDataProc(db);
            }
        }

        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                return wrapper.ExecuteDataCountProc(db);
            }

        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The commas on both ends let each name be tested as a whole entry. For example,
                // "aidqty_1,total_2" becomes ",aidqty_1,total_2,", which contains ",aidqty_1," but
                // not ",qty_1," even though qty_1 is a substring of aidqty_1.
                string distInfo =","+QueryParams(queryParams).GetValue<string>("ddistdetailfield","").ToLower()+",";
                string[] complexFields = { "qty_1", "aidqty_1", "total_1","qty_2", "aidqty_2", "total_2","qty_3", "aidqty_3", "total_3" };
                string summaryFields = "";
                foreach (string complexField in complexFields)
                {
                    if (distInfo.Contains("," + complexField + ","))
                        summaryFields += complexField+",";
                }
                // When none of the nine names is selected, an empty table is returned and no
                // summary procedure runs.
                if (string.IsNullOrEmpty(summaryFields))
                    return new System.Data.DataTable();
                else
                {
                    ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                    // summaryFields always ends in a comma, as in "aidqty_1,total_2,", and
                    // RemoveEmptyEntries drops the trailing empty string.
                    wrapper.AddSummaryParam(summaryFields.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries));
                    System.Data.DataTable dt = wrapper.ExecuteDataSummaryProc(db);
                    return dt;
                }

            }
        }

        private void InitField(IHashObject queryData)
        {
             ClearDimensionField();
             ClearAssistantKeyFields();
             ClearOtherFields();
             ClearQtyFields();
             ClearTotalFields();
             ClearMasterSortField();

             string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
             string[] ddistdetailfieldArray = ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

             foreach (string tempString in ddistdetailfieldArray)
             {
                 // This is a case-insensitive substring test, and qty is checked first. Any entry
                 // containing qty, such as aidqty_1, becomes a quantity field even if it also
                 // contains total. Entries containing neither are not registered.
                 if (tempString.ToLower().IndexOf("qty") != -1) AddQtyField(tempString);
                 else if (tempString.ToLower().IndexOf("total") != -1) AddTotalField(tempString);
                 
             }

             string dlistfield = queryData.GetValue<string>("dlistfield", "");
             // Throws if dlistfield is empty. The first list field becomes the dimension on every
             // query. ptypecategory is never added because it stands for the derived ptypeidN
             // columns.
             string m = dlistfield.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];

             if(m!="ptypecategory") AddDimensionField(m);

             // CheckFieldExists is reached only when SubtotalField is non-empty, so its Split
             // never sees an empty subtotal.
             if ((string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData)))
             {
                 string subtotalField = null;
                 // A first field missing from these cases leaves subtotalField null when it is
                 // handed to SetDefaultSubTotalField.
                 switch (m)
                 {
                     case "branchid": subtotalField = "branchid_bcusercode"; break;
                     case "branchid2": subtotalField = "branchid2_bcusercode"; break;
                     case "ptypecategory": subtotalField = "ptypeid1_pusercode"; break;
                     case "etypeid": subtotalField = "etypeid_eusercode"; break;
                     case "ptypeid": subtotalField = "ptypeid_pusercode"; break;
                     case "colorid": subtotalField = "colorid_pcusercode"; break;
                     case "sizeid": subtotalField = "sizeid_psusercode"; break;
                     case "assist1": subtotalField = "assist1"; break;
                     case "assist2": subtotalField = "assist2"; break;
                     case "assist3": subtotalField = "assist3"; break;
                     case "assist4": subtotalField = "assist4"; break;
                     case "assist5": subtotalField = "assist5"; break;
                     case "assist6": subtotalField = "assist6"; break;
                     case "assist7": subtotalField = "assist7"; break;
                     case "assist8": subtotalField = "assist8"; break;
                 }
                 SetDefaultSubTotalField(subtotalField);
             }
        }

        private bool CheckFieldExists(IHashObject queryData)
        {
            string dlistfield = queryData.GetValue<string>("dlistfield", "");

            // The default of one category level means a missing ptypecategory still expands to
            // ptypeid1.
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int ptypecategoryLength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;


            string tempFields = string.Empty;
            for (int i = 1; i <= ptypecategoryLength; i++)
            {
                tempFields = string.Format("{0}{1}{2}", tempFields, ",ptypeid", i.ToString());
            }

            // Worked example: ptypecategory "3,5" and dlistfield "ptypecategory,etypeid" give
            // ",ptypeid1,ptypeid2,etypeid,". A SubtotalField of "ptypeid1_pusercode" then matches
            // through "ptypeid1,".
            dlistfield = dlistfield.Replace("ptypecategory", tempFields) + ",";

            // A trailing comma is required, so one is appended to let the last entry in the list
            // match as well.
            return dlistfield.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0]+",", 0) != -1;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hobj = new HashObject();

                hobj.Add("ReportPrintEnable", UserLimit.PHDHZFX_DY);
                hobj.Add("PHDHZFX_CBCK", UserLimit.PHDHZFX_CBCK);
                
                int isqyOption = 0;
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // ISQY carries the integer read from the sysdata row whose subname is
                    // goodsInputStyle. A connection is opened and disposed on every read of this
                    // property.
                    isqyOption = db.ExecuteIntSQL("select subvalue from [sysdata] where subname='goodsInputStyle'");
                }
                hobj.Add("ISQY",isqyOption);
                
                return hobj;
            }
        }
    }
}
