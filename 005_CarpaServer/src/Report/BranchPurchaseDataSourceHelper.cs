/*
 * Runs the FZBranchPurchase procedure for a report and reshapes its result. DoQuery builds the
 * requested column list from dlistfield and ddistdetailfield and strips the assist and
 * ptypecategory entries through RemoveFields, which adds ptypeid when they need it. It then binds
 * the filter parameters on the DbHelper and passes the result to initSource, which rebuilds the
 * stripped columns from ptypeid. The caller supplies the DbHelper, and the object keeps it for its
 * lifetime.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Report
{
    public class BranchPurchaseDataSourceHelper
    {
        private DbHelper dbHelper;

        public BranchPurchaseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject param)
        {
            // For IsJmOperator users, any requested ctypeid is replaced with their own BranchID
            // before it is bound as @BranchID.
            if (AppUtils.UserInfo.IsJmOperator)
                param["ctypeid"] = AppUtils.UserInfo.BranchID.ToString(); //机构帐内容为分机构号
            string fieldlists = param.GetValue<string>("dlistfield", "");
            // The comma is added only when dlistfield is non-empty: "" and "qty" give "qty", while
            // "name" and "qty" give "name,qty".
            string split = string.IsNullOrEmpty(fieldlists) ? "" : ",";
            fieldlists = string.Format("{0}{1}{2}", fieldlists, split, param.GetValue<string>("ddistdetailfield", ""));
            fieldlists = RemoveFields(fieldlists);
            // When no fields remain, an empty table is returned and the procedure is never called,
            // so no parameters are added.
            if (string.IsNullOrEmpty(fieldlists))
                return new DataTable();
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@BtypeID", param.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("@DjType", param.GetValue<string>("djType", ""));
            // Dates are bound as yyyy-MM-dd text, and both keys are read without a default.
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));
            dbHelper.AddParameter("@ColorId", param.GetValue<string>("colorid", ""));
            dbHelper.AddParameter("@SizeId", param.GetValue<string>("sizeid", ""));
            // The assist values come from the keys "1" to "8" and default to 0.
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8", 0));
            dbHelper.AddParameter("@ShowFields", fieldlists);
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
            // All parameters must be added before this call, because ExecuteProcedure is given
            // only the procedure name.
            DataTable table = initSource(dbHelper.ExecuteProcedure("FZBranchPurchase"), param);
            return table;
        }

        private string RemoveFields(string fieldlists)
        {
            // Example: "assist1,ptypecategory,qty" has no ptypeid, so it becomes
            // "ptypeid,assist1,ptypecategory,qty"; removing "ptypecategory," and "assist1," leaves
            // "ptypeid,qty", and the final Trim drops any leading or trailing comma.
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1))
                fieldlists = "ptypeid," + fieldlists;

            if (fieldlists.IndexOf("ptypecategory,") >= 0)
            {
                fieldlists = fieldlists.Replace("ptypecategory,", "");
            }

            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace("assist" + i + ",", "");
            }
            
            fieldlists = fieldlists.Trim(',');
            return fieldlists;
        }

        private DataTable initSource(DataTable dt, IHashObject queryParams) {
            string FieldList = queryParams.GetValue<string>("dlistfield");
            // Without a ptypeid column nothing is added, so the assist and category columns exist
            // only when ptypeid came back from the procedure.
            if (!dt.Columns.Contains("ptypeid"))
                return dt;
            for (int i = 1; i < 9; i++)
            {
                // Each of assist1 to assist8 is a string column that holds a copy of the row's
                // ptypeid.
                dt.Columns.Add("assist"+i);
            }
            DataRow dr;
            foreach (var item in dt.Rows)
            {
                dr = (DataRow)item;
                for (int i = 1; i < 9; i++)
                {
                    dr["assist" + i] = dr["ptypeid"];
                }
            }
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                // The i-th entry of ptypecategory fills column ptypeid{i} from AppUtils.Left of
                // ptypeid with a length of the entry times 5; for example, "1,2" gives ptypeid1
                // with length 5 and ptypeid2 with length 10, and Convert.ToInt32 throws on a
                // non-numeric entry.
                string[] cateLevel = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (cateLevel.Length > 0)
                {
                    int i = 1;
                    foreach (string item in cateLevel)
                    {
                        dt.Columns.Add("ptypeid" + i);
                        i++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");
                foreach (var item in dt.Rows)
                {
                    dr = (DataRow)item;
                    if(cateLevel.Length>0){
                        for (int i = 1; i <= cateLevel.Length; i++)
                        {
                            dr["ptypeid" + i] = AppUtils.Left(dr["ptypeid"].ToString(), Convert.ToInt32(cateLevel[i-1]) * 5);
                        }
                    }
                    else
                    {
                        dr["ptypeid1"] = AppUtils.Left(dr["ptypeid"].ToString(), 5);
                    }
                }
            }
            return dt;
        }
    }
}
