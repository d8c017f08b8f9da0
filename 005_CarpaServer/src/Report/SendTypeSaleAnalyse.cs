/*
 * Builds a non-paged analysis report by running the stored procedure FZSendTypeSaleAnalyse and
 * reshaping its result. SendTypeSaleAnalyseDataSource sets the distributing column and the qty and
 * total child fields once in its constructor. On each DoQuery it rebuilds its dimension, key,
 * sort, quantity, total and subtotal fields from dlistfield, ddistdetailfield and ptypecategory,
 * then hands the same parameters to SendTypeSaleAnalyseDataSourceHelper. The helper turns those
 * parameters into procedure arguments and a cleaned field list, then adds assist and ptypeidN
 * columns derived from ptypeid. The data source caches the returned table after each query.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    [DelayQuery]
    [Serializable]
    public class SendTypeSaleAnalyseDataSource : CarpaServer.DbPage.DrpDbPagerDataSource, IReportTemplate
    {
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hobj = new HashObject();

                // The print permission is the constant 1 rather than a UserLimit value.
                hobj.Add("ReportPrintEnable", 1);

                return hobj;
            }
        }

        public SendTypeSaleAnalyseDataSource() : base(AppUtils.UserInfo.ConnectionString) {
            ClearChildFields();
            DistributingColumn = "distributecolumn";
            DistributingField = "opername";
            this.AddChildField("qty");
            this.AddChildField("total");
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryObj = QueryParams(queryParams);
            // InitField runs before the helper so that the field setup matches this call's
            // parameters.
            InitField(queryObj);

            SendTypeSaleAnalyseDataSourceHelper sendTypeSaleAnalyseDataSourceHelper = new SendTypeSaleAnalyseDataSourceHelper(dbHelper);
            System.Data.DataTable returnTable = sendTypeSaleAnalyseDataSourceHelper.DoQuery(queryObj);

            this.CacheDataTable(returnTable);
            return returnTable;
        }

        private void InitField(IHashObject queryData) {
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();

            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            // Here ptypecategory defaults to empty, so with no value the count is 0 and the next
            // step falls back to ptypeid1.
            int ptypecategoryLength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;

            System.Text.StringBuilder tempSB = new System.Text.StringBuilder();
            for (int i = 1; i <= ptypecategoryLength; i++)
            {
                tempSB.Append("ptypeid" + i + ",");
            }

            string dlistfield = queryData.GetValue<string>("dlistfield", "");

            // Worked example: dlistfield "ptypecategory,etypeid", ddistdetailfield "qty,total" and
            // ptypecategory "2,4" give "ptypecategory,etypeid,qty,total,ptypeid1,ptypeid2,". The
            // numbered fields are appended only when ptypecategory is in the list.
            dlistfield = string.Format("{0},{1},{2}",
                dlistfield, queryData.GetValue<string>("ddistdetailfield", ""), dlistfield.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(tempSB.ToString()) ? "ptypeid1" : tempSB.ToString()) : "");
            dlistfield = dlistfield.Replace("ptypecategory,", "");//若选择了此属性，需移出此字符

            // querymethod is always the first sort field, and the loop skips any entry equal to it
            // so it is not added twice.
            AddMasterSortField(queryData.GetValue<string>("querymethod"));

            string[] dlistfieldArray = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            int tempInt2 = 0;
            foreach (string tempString in dlistfieldArray)
            {
                // tempInt2 counts every entry, qty and total included, so only the entry at index
                // 0 can become the dimension. In the example, etypeid is the dimension and
                // ptypeid1 and ptypeid2 become assistant keys. If the list starts with qty, no
                // dimension is added.
                if (tempString.Contains("qty") || tempString.Contains("total")) { tempInt2++; continue; }

                if (tempInt2 == 0)
                {
                    AddDimensionField(tempString);
                }
                else AddAssistantKeyField(tempString);
                

                if (!tempString.Equals(queryData.GetValue<string>("querymethod"))) AddMasterSortField(tempString);
                tempInt2++;
            }
            AddMasterSortField("optype");

            //qty,total处理
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            dlistfieldArray = ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in dlistfieldArray)
            {
                // Only entries exactly equal to qty or total, ignoring case, are registered, so
                // names such as qty_1 are skipped.
                if (item.ToLower().Equals("qty")) {
                    AddQtyField(item);
                } else if (item.ToLower().Equals("total")) {
                    AddTotalField(item);
                }
            }

            //设置小计列
            if ((string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData)))
            {
                string subtotalField = null;
                // The default comes from the raw first dlistfield entry, so ptypecategory maps to
                // ptypeid1_pusercode. An unmapped entry leaves the value null, and an empty
                // dlistfield throws when index 0 is taken.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case "ptypecategory": subtotalField = "ptypeid1_pusercode"; break;
                    case "btypeid": subtotalField = "btypeid_busercode"; break;
                    case "etypeid": subtotalField = "etypeid_eusercode"; break;
                    case "ptypeid": subtotalField = "ptypeid_pusercode"; break;
                    case "colorid": subtotalField = "colorid_pcusercode"; break;
                    case "sizeid": subtotalField = "sizeid_psusercode"; break;
                    case "assist1": subtotalField = "assist1_assist1"; break;
                    case "assist2": subtotalField = "assist2_assist2"; break;
                    case "assist3": subtotalField = "assist3_assist3"; break;
                    case "assist4": subtotalField = "assist4_assist4"; break;
                    case "assist5": subtotalField = "assist5_assist5"; break;
                    case "assist6": subtotalField = "assist6_assist6"; break;
                    case "assist7": subtotalField = "assist7_assist7"; break;
                    case "assist8": subtotalField = "assist8_assist8"; break;
                }
                SetDefaultSubTotalField(subtotalField);
            }
        }

        private bool CheckFieldExists(IHashObject queryData) {
            string dlistfield = queryData.GetValue<string>("dlistfield", "");

            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int ptypecategoryLength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;

            string tempFields = string.Empty;
            for (int i = 1; i <= ptypecategoryLength; i++)
            {
                tempFields = string.Format("{0}{1}{2}", tempFields, ",ptypeid", i.ToString());
            }

            dlistfield = dlistfield.Replace("ptypecategory", tempFields);
            // The base name is searched anywhere in the expanded list, without comma bounds. A
            // name that is a prefix of another entry therefore counts as present; for example,
            // ptypeid is found inside ptypeid1.
            return dlistfield.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0],0) != -1;
        }
    }

    public class SendTypeSaleAnalyseDataSourceHelper
    {
        /// <summary>
        /// The data source supplies this connection. The helper adds parameters to it and runs the
        /// procedure, but does not dispose it.
        /// </summary>
        private DbHelper dbHelper;

        public SendTypeSaleAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject param)
        {
            //如果当前用户是加盟商,则查询的分店ID为加盟分店ID
            if (AppUtils.UserInfo.IsJmOperator)
            {
                // This writes into the caller's parameter object, so for such users @BranchID
                // always receives the user's own branch, whatever ctypeid held.
                param["ctypeid"] = AppUtils.UserInfo.BranchID.ToString();
            }

            string dlistfield = param.GetValue<string>("dlistfield", "");
            // The comma is inserted only when dlistfield is non-empty, so there is no leading
            // comma, and every dlistfield entry is followed by a comma.
            string tempSplit = string.IsNullOrEmpty(dlistfield) ? "" : ",";
            dlistfield = string.Format("{0}{1}{2}", dlistfield, tempSplit, param.GetValue<string>("ddistdetailfield", ""));

            dlistfield = RemoveFields(dlistfield);

            // When nothing remains to show, no procedure runs.
            if (string.IsNullOrEmpty(dlistfield)) return new DataTable();

            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod"));
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@BtypeID", param.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            // Dates are passed as yyyy-MM-dd text.
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));
            // The assist filters are read from the keys "1" through "8", each defaulting to 0, not
            // from assist1 to assist8.
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8", 0));
            dbHelper.AddParameter("@ShowFields", dlistfield);
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);

            System.Data.DataTable sourceTable = initSource(dbHelper.ExecuteProcedure("FZSendTypeSaleAnalyse"), param);

            return sourceTable;
        }

        string RemoveFields(string fieldlists) {
            // Worked example: "assist1,etypeid,qty" has no ptypeid, so it becomes
            // "ptypeid,assist1,etypeid,qty" and finally "ptypeid,etypeid,qty". ptypeid is needed
            // because initSource returns early when the result has no ptypeid column.
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1)) fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);
            if (fieldlists.IndexOf("ptypecategory,") > -1)
            {
                fieldlists = fieldlists.Replace("ptypecategory,", "");
            }
            for (int i = 1; i <= 8; i++)
            {
                // Each removal relies on the comma that follows every dlistfield entry in the list
                // built by DoQuery.
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }


            fieldlists = fieldlists.Trim(new char[] { ',' });

            return fieldlists;
        }

        System.Data.DataTable initSource(System.Data.DataTable dt, IHashObject queryParams)
        {
            string fl = queryParams.GetValue<string>("dlistfield");
            // When the result has no ptypeid column, nothing is added, including the assist and
            // ptypeidN columns.
            if (!dt.Columns.Contains("ptypeid")) return dt;

            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }
            foreach (DataRow row in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    // Each of the eight assist columns holds a copy of the row's ptypeid.
                    row["assist" + i] = row["ptypeid"];
                }
            }


            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") > -1)
            {
                string[] ptc = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                if (ptc.Length > 0)
                {
                    int tempInt = 1;
                    foreach (string item in ptc)
                    {
                        // One column is added per ptypecategory entry, numbered from 1. The entry
                        // values are used only in the loop below.
                        dt.Columns.Add("ptypeid" + tempInt);
                        tempInt++;
                    }
                }
                else dt.Columns.Add("ptypeid1");

                foreach (DataRow row in dt.Rows)
                {

                    if (ptc.Length > 0)
                    {
                        for (int i = 1; i <= ptc.Length; i++)
                        {
                            // Entry i sets the length passed to AppUtils.Left to its value times
                            // 5. For example, ptypecategory "1,2" gives lengths 5 and 10. A
                            // non-numeric entry makes Convert.ToInt32 throw.
                            row["ptypeid" + i] = AppUtils.Left(row["ptypeid"].ToString(), Convert.ToInt32(ptc[i - 1]) * 5);
                        }
                    }
                    else row["ptypeid1"] = AppUtils.Left(row["ptypeid"].ToString(), 5);
                }
            }
            return dt;
        }
    }
}
