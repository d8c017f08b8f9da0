/*
 * Runs the FZPhOrderSummary stored procedure for the goods purchase/sale summary and reshapes its
 * result. Before the call, DoQuery builds the procedure's column list with GetShowFieldsA, which
 * collapses product category and assist attribute choices into ptypeid. It also joins the send and
 * return operation types into one list. After the call, initSource adds those category and assist
 * columns back and fills each from the row's ptypeid. GetShowFieldsA and initSource both read
 * needReplaceFields and must stay consistent with each other.
 */
using Galbenia.Web.Script;
using System;
using System.Data;
using System.Linq;

namespace CarpaServer.Report
{
    /// <summary>
    /// 商品购销数据的辅助类
    /// </summary>
    public class GoodsCZSaleDataSourceHelper
    {
        private DbHelper dbHelper;   

        public GoodsCZSaleDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 需要替换的字段
        /// </summary>
        private static string needReplaceFields = "ptypecategory,assist1,assist2,assist3,assist4,assist5,assist6,assist7,assist8";

        /// <summary>
        /// 需要替换的数据库的表的所有数量字段
        /// </summary>
        public static string allQtyField = "[issuedate],[stopdate],preqty,inqty,saleqty,[salepercent],qty";
        

        /// <summary>
        /// 查询物料采销汇总
        /// </summary>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            //获取第一张表的字段列表和第二张表的字段列表
            string showFieldsA = GetShowFieldsA(queryParams);
            string showFieldsB = GetShowFieldsB(queryParams);            
			// For example, sendtype "3" and backtype "" give "3,", which is trimmed to "3". Both
			// empty give ",", which the leading-comma check reduces to "".
			string opids = queryParams.GetValue<string>("sendtype", "") + "," + queryParams.GetValue<string>("backtype", "");
			if (opids.StartsWith(","))
				opids = opids.Substring(1);
			if (opids.EndsWith(","))
				opids = opids.Substring(0, opids.Length - 1);
            
            //添加参数
            dbHelper.AddParameter("ShowFieldsA", showFieldsA);
            dbHelper.AddParameter("ShowFieldsB", showFieldsB);   
            dbHelper.AddParameter("branchid_ph", queryParams.GetValue<string>("branchid_ph", ""));
            dbHelper.AddParameter("branchid_sq", queryParams.GetValue<string>("branchid_sq", ""));
            dbHelper.AddParameter("ktypeid_ph", queryParams.GetValue<string>("ktypeid_ph", ""));
            dbHelper.AddParameter("ktypeid_sq", queryParams.GetValue<string>("ktypeid_sq", ""));
            dbHelper.AddParameter("etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("vchtypeid", queryParams.GetValue<string>("vchtypeid", ""));
            dbHelper.AddParameter("opid", opids);
            dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));
            // Dates are read without a default and sent as yyyy-MM-dd text.
            dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("jhdate_s", queryParams.GetValue<DateTime>("jhdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("jhdate_e", queryParams.GetValue<DateTime>("jhdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("ifaudit", queryParams.GetValue<string>("ifaudit", ""));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // Assist values are sent as strings with an empty default, unlike the integer assist
            // parameters of BuyOrderDetailDataSourceHelper.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7",  queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("pcrec", ""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("psrec", ""));
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZPhOrderSummary");
                        
            //初始化数据源,拆分类别和辅助属性
            dt = initSource(dt, queryParams);
            return dt;
        }

        /// <summary>
        ///  /// 初始化数据源,拆分类别和辅助属性
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        protected DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            // Padding with commas lets each name match only as a whole list item, so a name is not
            // found inside a longer one.
            string hasFields = "," + queryParams.GetValue<string>("dlistfield", "") + ",";
            string[] replaceFields = needReplaceFields.Split(new char[] {','});            
            string[] categorys = null;
            
            //新增列,并填充值
            if (hasFields.Contains("," + replaceFields[0] + ","))
            {
                categorys = queryParams.GetValue<string>("ptypecategory", "").Split(new char[] { ',' });
                // This adds one column per category entry, ptypeid1 to ptypeidN. An empty
                // ptypecategory still splits into one empty entry and so adds ptypeid1.
                for (int i = 1; i < categorys.Length + 1; i++)//类别的列行扩展名从1开始算
                    dt.Columns.Add("ptypeid" + i);
            }

            for (int i = 1; i < replaceFields.Length; i++)
            {
                if (hasFields.Contains("," + replaceFields[i] + ","))
                    dt.Columns.Add(replaceFields[i]);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // categorys is always set when this test passes, because the same test filled it
                // above.
                if (hasFields.Contains("," + replaceFields[0] + ","))
                {
                    for (int j = 1; j < categorys.Length + 1; j++)
                    {
                        // Each category column takes the first n*5 characters of ptypeid, where n
                        // is the entry, and an empty entry falls back to 5. For example, ptypeid
                        // "000010000200003" with entries "1,2" gives "00001" and "0000100002". A
                        // non-numeric entry makes Convert.ToInt32 throw.
                        if (!string.IsNullOrEmpty(categorys[j - 1]))
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(),
                                System.Convert.ToInt32(categorys[j - 1]) * 5);
                        else
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), 5);
                    }
                }

                for (int j = 1; j < replaceFields.Length; j++)
                {
                    // Each selected assist column receives the row's full ptypeid as text.
                    if (hasFields.Contains("," + replaceFields[j] + ","))
                        dt.Rows[i][replaceFields[j]] = dt.Rows[i]["ptypeid"].ToString();
                }                
            }

            return dt;
        }

        /// <summary>
        /// 获取ShowFieldsA(数据表A显示的列名)
        /// </summary>
        /// <returns></returns>
        internal static string GetShowFieldsA(IHashObject queryParams)
        {
            string hasFields = "," + queryParams.GetValue<string>("dlistfield", "") + ",";//添充前和后,方便判断
            string[] replaceFields = needReplaceFields.Split(new char[] { ',' });
            // Names that are not selected leave the string as is, because Replace finds nothing.
            // The first selected name becomes ptypeid, and any later one is dropped once ptypeid
            // is present. For example, ",assist1,assist2,qty," becomes ",ptypeid,assist2,qty," and
            // then ",ptypeid,qty,".
            for (int i = 0; i < replaceFields.Length; i++)
            {
                //ptypeclass关联了所有的分类字段,所以选择ptypeclass后所有的分类字段都不需要了,没选择ptypeclass但是选择了分类字段
                //只需要替换ptypeid为ptypeclass
                if (hasFields.Contains("," + replaceFields[i] + ",") && hasFields.Contains(",ptypeid,")) //ptypeclass只和ptypeid有关联
                    hasFields = hasFields.Replace("," + replaceFields[i] + ",", ",");
                else
                    hasFields = hasFields.Replace("," + replaceFields[i] + ",", ",ptypeid,");
            }

            // An empty dlistfield gives ",,", which the two trims reduce to "".
            if (hasFields.StartsWith(","))
                hasFields = hasFields.Substring(1);
            if (hasFields.EndsWith(","))
                hasFields = hasFields.Substring(0, hasFields.Length - 1);
            return hasFields;
        }

        /// <summary>
        /// 获取ShowFieldsB(数据表B显示的列名)
        /// </summary>
        /// <returns></returns>
        internal static string GetShowFieldsB(IHashObject queryParams)
        {
            // Passed unchanged. Unlike field list A, category and assist names are not rewritten
            // here.
            string showFields = queryParams.GetValue<string>("ddistdetailfield", "");
            return showFields;
        }       
    }
}
