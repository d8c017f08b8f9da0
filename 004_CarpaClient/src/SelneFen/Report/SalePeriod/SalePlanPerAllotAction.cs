/*
 * Splits a plan across the number of periods given by the spicount parameter, with one percentage
 * per period entered in a single-row grid. FormLoading rebuilds the columns allot1 through allotN
 * plus an allotsum column, and creates a fresh row of zeros. DoChange recomputes the total on
 * every edit and keeps it in the allotSum field, which DoConfirmClick later checks. Confirm
 * requires the total to be exactly 100 and every period to be above 0. It then leaves the saved
 * grid rows in AllotDataSource.
 */
using CarpaServer.Report.SalePeriod.Proxy;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using Carpa.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaClient.Report.SalePeriod;


namespace SelneFen.Report.SalePeriod
{
    public class SalePlanPerAllotAction : PageAction<SalePlanPerAllotForm, SalePlanPerAllotServiceProxy>
    {
        /// <summary>
        /// Running total of the current row's percentages. It is reset on load and on every change,
        /// and read by the confirm check.
        /// </summary>
        decimal allotSum = 0;
        int SPICount = 0;

        public System.Collections.IList AllotDataSource { get; set; }

        public IHashObject AllotObj { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // A data source set before initialisation is bound to the grid only when it holds
            // exactly one row. Otherwise nothing is bound here.
            if (AllotDataSource == null || AllotDataSource.Count != 1)
            {
                return;
            }
            Form.Grid.DataSource = AllotDataSource;
        }

        internal void FormLoading(object sender, System.EventArgs e)
        {
            Form.Grid.AllowXiWa = false;
            IHashObject allotObj = new HashObject();
            allotSum = 0;
            Form.Grid.Columns.Clear();
            // A missing spicount yields 0 periods, which leaves only the total column.
            SPICount = PageParams.GetValue<int>("spicount", 0);
            for (int i = 1; i <= SPICount; i++)
            {
                string headerText = string.Format("第{0}期(%)", i);
                string dataField = string.Format("allot{0}", i);
                allotObj[dataField] = 0;
                XWNumberColumn column = HHColumn.CentRateColumn(headerText, dataField, true, false) as XWNumberColumn;
                column.DecimalScale = DitDefInfo.DitcentRate;
                column.DecimalPrecision = 18;
                column.ShowCalculator = false;
                column.MinValue = 0m;
                // Each period accepts 0 to 100 on input. A zero is still rejected later when
                // Confirm is pressed.
                column.MaxValue = 100;
                column.Change += new System.EventHandler<ColumnChangeEventArgs>(DoChange);
                // Only the last period's Enter key moves focus to the Confirm button.
                if (i == SPICount)
                {
                    column.EnterPress += new System.EventHandler<NumberColumnEnterPressEventArgs>(column_EnterPress);
                }
                Form.Grid.Columns.Add(column);
            }
            allotObj["allotsum"] = 0;
            Form.Grid.Columns.Add(HHColumn.CentRateColumn("合计(%)", "allotsum", true, true));
            // AllotDataSource becomes a new one-row list whose allot1 through allotN and allotsum
            // fields are all 0.
            AllotDataSource = new HashObjectList();
            AllotDataSource.Add(allotObj);
        }

        private void column_EnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            Form.Confirm.Focus(true);
        }

        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as HashObject;
            allotSum = 0;
            // Sums every period field of the edited row and writes the total back into the row so
            // the total column shows it. For example, 30, 30 and 40 give 100.
            for (int i = 1; i <= SPICount; i++)
            {
                allotSum += row.GetValue<decimal>("allot" + i.ToString());
            }
            row["allotsum"] = allotSum;
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        internal void DoConfirmClick(object sender, System.EventArgs e)
        {
            // The sum must be exactly 100, so 33.33 entered three times (99.99) fails. The check
            // uses the sum from the most recent edit.
            UIUtils.CheckError(allotSum != 100, "分摊比例合计值必须等于100%！");
            AllotDataSource = Form.Grid.SaveData();
            for (int i = 1; i <= SPICount; i++)
            {
                var columnName = string.Format("allot{0}", i);
                var dataRows = AllotDataSource[0] as IHashObject;
                // Only the first saved row is checked. A missing field counts as 0 and is
                // rejected.
                if (dataRows.GetValue<decimal>(columnName, 0m) <= 0)
                {
                    UIUtils.CheckError(true, "分摊比例不能为0或负数，请重新输入！");
                }
            }
            Form.DoOk();
        }

        internal void DoCancelClick(object sender, System.EventArgs e)
        {
            Form.Close();
        }

        public SalePlanPerAllotAction(SalePlanPerAllotForm form)
            : base(form)
        { }

        public SalePlanPerAllotAction()
            : base()
        { }

        protected override SalePlanPerAllotForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SalePlanPerAllotForm>("Report/SalePeriod/SalePlanPerAllot.gaml");
        }
    }
}
