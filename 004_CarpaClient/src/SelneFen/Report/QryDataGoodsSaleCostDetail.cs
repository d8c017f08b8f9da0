using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;

namespace SelneFen.Report
{
    /// <summary>
    /// Sale cost detail report with one row per sale line.
    /// </summary>
    public class QryDataGoodsSaleCostDetail : CarpaClientScheme.Report.ReportPage<QryDataGoodsSaleCostDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = false;
            (MainForm.Grid as DataGrid).ConfigID = 336;
        }


        #region Data
        public override int Limit()
        {
            int limit = 0;
            limit = 234;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs again here, so the grid config ID and non-tree mode are set before
            // the columns are built.
            Initialize();
            IList<Column> columns = new List<Column>();
            {

                columns.Add(HHColumn.DateColumn("日期", "date", true, true));
                columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                columns.Add(HHColumn.PriceColumn("销售单价", "discountprice", true, true));
                columns.Add(HHColumn.PriceColumn("成本单价", "costprice", true, true));

                columns.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
                columns.Add(HHColumn.TotalColumn("销售收入", "discounttotal", true, true));
                columns.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                columns.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
                columns.Add(HHColumn.TotalColumn("优惠金额", "yhtotal", true, true));
                // Gross margin is computed per row from the grid values, e.g. revenue 100, cost
                // 60, freight 5, discount 3 gives 32.
                columns.Add(HHColumn.ExpressionNumberColumn("销售毛利", "xsml", "discounttotal - costtotal - feetotal - yhtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                // The stock location column is added only when the system uses stock locations.
                if (SysCon.UseStockLocation)
                {
                    columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                }
            }
            return columns;
        }

        void DoBeforeBind(object sender, System.EventArgs e)
        {
            // Runs before binding, so masking and date trimming apply to each data source the grid
            // receives.
            CheckLimit();
            DateFormate();

        }


        public void DateFormate()
        {
            IList list = (MainForm.Grid as DataGrid).DataSource;
            foreach (IHashObject  record in list)
            {
                // An empty or unparsable date fails TryParse and leaves the value as it is.
                string strDate = record.GetValue("date",string.Empty);
                DateTime date;
                bool result = DateTime.TryParse(strDate, out date);
                if (result)
                    record["date"] = date.Date;
           
            }

        }

        void DoLoaded(object sender, System.EventArgs e)
        {
            (MainForm.Grid as XWGrid).AllowDistributing = true;
            
        }


        private void CheckLimit()
        {
            // Returns early when permission 403 with NoModiCost is granted, so the cost columns
            // stay visible.
            if (LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.NoModiCost, 0))
            {
                return;
            }
            // Without the cost-modify permission, the cost price, cost total and margin columns
            // are masked. Margin is masked too because it is derived from cost and would reveal
            // it.
            ReportCommon.ReplaceToMack(MainForm.Grid as XWGrid, new string[] { "costprice", "costtotal", "xsml" });

        }


        #endregion

        #region Form
        protected override void InitPage()
        {

            Form.Title = "成本明细清单";
            (MainForm.PageTitle as LabelBase).Text = this.Form.Title;
            (MainForm.Grid as DataGrid).BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
        }
        #endregion
    }
}
