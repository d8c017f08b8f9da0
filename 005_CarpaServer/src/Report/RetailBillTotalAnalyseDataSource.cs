/*
 * Supplies the retail bill total analysis report. Each query first rebuilds the report's
 * dimension, key, quantity, total and other field lists from the submitted parameters, then runs
 * RetailBillTotalAnalyseDataSourceHelper and caches the table. Selected product categories are
 * expanded into numbered ptypeid columns, and a default subtotal field is chosen when the current
 * one is missing or absent from the listed fields.
 */
using System;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System.Data;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class RetailBillTotalAnalyseDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public RetailBillTotalAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var qd = QueryParams(queryParams);

            // Fields are rebuilt before the helper runs so the field lists describe this query's
            // columns.
            InitField(qd);

            var db = new RetailBillTotalAnalyseDataSourceHelper(dbHelper);

            var dt = db.DoQuery(qd);

            CacheDataTable(dt);

            return dt;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }


        private void InitField(IHashObject queryData)
        {
            ClearDimensionField();
            ClearAssistantKeyFields();


            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            // Each selected category yields one placeholder column: "a,b" gives
            // "ptypeid1,ptypeid2,".
            var ptypecategorys = ptypecategory.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            System.Text.StringBuilder ptypecategorysValue = new System.Text.StringBuilder();
            for (int i = 1; i <= ptypecategorys.Length; i++)
                ptypecategorysValue.Append("ptypeid" + i + ",");

            var dlistfield = queryData.GetValue<string>("dlistfield", "");
            // When ptypecategory is listed, the placeholders are appended, or ptypeid1 if no
            // category was chosen; for example "ptypecategory,btypeid" with two categories becomes
            // "btypeid,ptypeid1,ptypeid2," once the replace below removes "ptypecategory,". The
            // comma added by Format lets that replace work even when ptypecategory is the last
            // item.
            dlistfield = string.Format("{0},{1}", dlistfield, dlistfield.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(ptypecategorysValue.ToString()) ? "ptypeid1" : ptypecategorysValue.ToString() : "");
            dlistfield = dlistfield.Replace("ptypecategory,", "");
            string[] listfield = dlistfield.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            AddDimensionField("ptypeid");
            foreach (string s in listfield)
                AddAssistantKeyField(s);

            string[] distdetailfield = queryData.GetValue<string>("ddistdetailfield", "").Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in distdetailfield)
            {
                // Classification is by substring and checks qty first, so a name containing both
                // qty and total becomes a quantity field.
                if (s.ToLower().IndexOf("qty") > -1)
                {
                    AddQtyField(s);
                }
                else if (s.ToLower().IndexOf("total") > -1)
                {
                    AddTotalField(s);
                }
                else
                {
                    AddOtherField(s);
                }
            }
            if (string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))
            {
                string idField = null;
                // The default subtotal follows the first listed field: ptypeid1_pusercode when it
                // is ptypecategory, otherwise ptypeid_pusercode.
                string s = queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                switch (s)
                {
                    case "ptypecategory":
                        idField = "ptypeid1_pusercode";
                        break;
                    default:
                        idField = "ptypeid_pusercode";
                        break;
                }
                SetDefaultSubTotalField(idField);

            }
        }

        /// <summary>
        /// Expands ptypecategory into ",ptypeid1,...", using one placeholder when the parameter is
        /// absent, and then tests whether the part of SubtotalField before the first underscore
        /// occurs anywhere in the list. This is a substring test, not a whole-item match; for
        /// example "ptypeid2_pusercode" is checked as "ptypeid2".
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            var ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int ptypecategorys = ptypecategory.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries).Length;
            string newptypecategory = string.Empty;
            for (int i = 1; i <= ptypecategorys; i++)
            {
                newptypecategory = string.Format("{0}{1}{2}", newptypecategory, ",ptypeid", i.ToString());
            }
            dlistfield = dlistfield.Replace("ptypecategory", newptypecategory); 


            return dlistfield.IndexOf(SubtotalField.Split(new char[]{'_'},StringSplitOptions.RemoveEmptyEntries)[0],0) == -1 ? false : true;
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hah = new HashObject();
                // Exposes the print permission under the key ReportPrintEnable.
                hah.Add("ReportPrintEnable", UserLimit.LSDHZFX_DY);
                return hah;
            }
        }
    }
}
