/*
 * Lets the user enter detail codes as a grid of quantities, ten cells per row, and keeps the
 * derived totals in step. Initialization fills labels from page parameters, rebuilds the grid rows
 * from a comma-separated detail string, and requests product unit data asynchronously. CompuQty
 * reruns whenever the hol quantity or any cell changes, combining whole units and cell values into
 * Qty and PgQty. DoOK turns the non-zero cells back into a detail string through shared bill
 * utilities and stores it in the public fields.
 */
using CarpaClient.Bill;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using Carpa.Collections;
using GraspControls;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using Galbenia.Windows.Common;
using CarpaClient;
using System.Windows;
using CarpaServer.Other.Proxy;
using Carpa.Net;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
    public class MxmInputAction : PageAction<MxmInputForm, MxmInputServiceProxy>
    {
        /// <summary>
        /// returnValue and pgDetailStr are built in DoOK, while Qty, HolQty and PgQty are refreshed
        /// by CompuQty.
        /// </summary>
        public string  returnValue;
        public decimal PgQty;
        public decimal Qty;
        public decimal HolQty;
        public string  pgDetailStr;

        public IBillBasePage<GoodsBasePageAction> goodsPageAction { get; set; }

        public MxmInputAction(MxmInputForm form) : base(form)
        {
        }

        public MxmInputAction()
        {
        }

        protected override MxmInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MxmInputForm>("Other/MxmInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            string formMode = PageParams.GetValue<string>("mode","");
            if (!string.IsNullOrEmpty(formMode) && formMode == "I")
            {
                Form.PageTitle.Text = Form.Title = "明细码录入";
            }
            else
            {
                Form.PageTitle.Text = Form.Title = "明细码";
            }
            // View mode V locks the grid and the hol quantity and hides OK. DoFormLoading applies
            // the same locks again for V and A.
            if (PageParams.GetValue<string>("view", string.Empty) == "V")
            {
                Form.Grid.IsReadOnly = true;
                Form.HolQty.IsReadOnly = true;
                Form.BtnOK.IsVisible = false;
            }

            // Row deletion is always cancelled, so rows stay in place. A cell is cleared by
            // setting it to zero, and both CompuQty and DoOK skip zero cells.
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(Grid_SelectedRowDeleting);
            Form.PgQty.Text = FormatData.QtyToString(PageParams.GetValue<decimal>("pgholinqty",0));
            Form.Qty.Text = FormatData.QtyToString(PageParams.GetValue<decimal>("qty", 0));
            Form.HolQty.Value = FormatData.FormatQty(PageParams.GetValue<decimal>("holqty", 0));
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("pgdetailstr")))
            {
                // The detail string is flat. Each entry takes four fields in mode D and three
                // otherwise, and the field at offset 0 is the quantity that every generated cell
                // holds.
                int detailChildCount = 0;
                string m = this.PageParams.GetValue<string>("mode", string.Empty);;
                if (m == "D")
                {
                    detailChildCount = 4;
                }
                else
                {
                    detailChildCount = 3;
                }
                string pgdetailstr = this.PageParams.GetValue<string>("pgdetailstr") ?? string.Empty;
                if (!string.IsNullOrEmpty(pgdetailstr) && pgdetailstr.Substring(pgdetailstr.Length - 1, 1).Equals(","))
                    pgdetailstr = pgdetailstr.Substring(0, pgdetailstr.Length - 1);
                string[] strArray = pgdetailstr.Split(',');
                // strArray.Length / detailChildCount is integer division done before the
                // conversion, so this is the number of complete groups. For example, 7 fields in
                // three-field groups give 2.
                int strArrayNum = (int)System.Math.Ceiling(Convert.ToDouble(strArray.Length / detailChildCount));
                string[] arry = pgdetailstr.Split(',');
                IList dataSource = new List<object>();
                IHashObject data = new HashObject();
                int k = 1;
                for (int i = 0; i < strArrayNum; i++)
                {
                    if (!string.IsNullOrEmpty(arry[i]))
                    {
                        // Each entry expands into its total divided by its unit, rounded up,
                        // cells. The total is field 1 for three-field entries and field 2 for
                        // four-field ones. For example, fields 5 and 12 give Ceiling(12 / 5.0) = 3
                        // cells, each holding 5.
                        int rowadd = 0;
                        if (detailChildCount==3)
                        {
                            rowadd=(int)System.Math.Ceiling(Convert.ToDouble(arry[i * detailChildCount + 1]) / Convert.ToDouble(arry[i * detailChildCount + 0]));
                        }
                        else
                        {
                            rowadd=(int)System.Math.Ceiling(Convert.ToDouble(arry[i * detailChildCount + 2]) / Convert.ToDouble(arry[i * detailChildCount + 0]));
                        }
                        for(int j=0;j<rowadd;j++)
                        {
                            // k counts cells in the current row across all entries. At k = 1, and
                            // again after M10 when k = 11, a new row is started and k resets. Rows
                            // therefore hold at most ten cells, matching the M1 to M10 columns.
                            if ((k - 1) % 10 == 0)
                            {
                                data = new HashObject();
                                dataSource.Add(data);
                                k = 1;
                            }
                            data.Add("M" + k, FormatData.FormatQty(Convert.ToDecimal(arry[i * detailChildCount + 0])));
                            k++;
                        }
                    }
                }
                Form.Grid.DataSource = dataSource;
            }
           
           
            // The reply arrives in a callback, so the CompuQty call below may run before these
            // labels are filled. CompuQty takes the unit rate from the client base-info cache, not
            // from this reply.
            Service.GetOneBaseInfo(PageParams.GetValue<string>("ptypeid", string.Empty), ptypeInfo =>
            {
                if (ptypeInfo == null || ptypeInfo.Count == 0)
                    return;
                Form.PFullName.Text = ptypeInfo.GetValue<string>("pfullname", string.Empty);
                Form.HolUnit.Text = ptypeInfo.GetValue<string>("pgholunit", string.Empty);
                decimal relation = FormatData.FormatQty(ptypeInfo.GetValue<decimal>("pgholunitrate", 0));
                Form.Relation.Text = relation.ToString();
                // With a zero unit rate, whole units add nothing to Qty, so the hol quantity is
                // locked. Focus moves to the grid through BeginInvoke, which defers it to the
                // dispatcher.
                if (relation == 0)
                {
                    Form.HolQty.IsReadOnly = true;
                    Form.Grid.Dispatcher.BeginInvoke(new Action(() => 
                    {
                         Form.Grid.Focus(); 
                    }));
                   
                }
                Form.BasicUnit.Text = ptypeInfo.GetValue<string>("unit1", string.Empty);
            });
            CompuQty();
        }

        private void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void MainGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #region /*事件响应*/

        /// <summary>
        /// Columns are built on form load, not in Initialize. Focus goes to the hol quantity only
        /// while it is editable. If it is locked and the relation label parses as zero, its text is
        /// forced to 0.
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            InitColumns();
            string view = PageParams.GetValue<string>("view", string.Empty);
            if (view != "V" && view != "A" && !Form.HolQty.IsReadOnly)
            {
                this.Form.HolQty.Focus(true);
            }
            if (view == "V" || view == "A")
            {
                Form.Grid.IsReadOnly = true;
                Form.HolQty.IsReadOnly = true;
            }
            if (Form.HolQty.IsReadOnly && FormatData.StringToDecimal(Form.Relation.Text, 0) == 0)
            {
                Form.HolQty.Text = "0";
            }
        }

        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
         
        }

        internal void DoFormClosed(object sender, EventArgs e)
        {
        }

        internal void DoHolQtyChange(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("view", string.Empty) == "V")
                return;
            // A null editor value is taken as zero.
            HolQty = Form.HolQty.Value == null ? 0 : Convert.ToDecimal(Form.HolQty.Value);
            CompuQty();
        }

        internal void DoHolQtyEnterpress(object sender, System.EventArgs e)
        {
            Form.Grid.Focus();
        }

        /// <summary>
        /// Builds one parent column with ten integer child columns bound to M1 to M10. These are
        /// the keys the detail parsing writes and CompuQty reads. Cells accept 0 to 999999999, and
        /// every change reruns CompuQty.
        /// </summary>
        private void InitColumns()
        {
            Form.Grid.ConfigID = 625;
            Form.Grid.Columns.Clear();

            Form.Grid.AllowSort = false;
            Form.Grid.AllowXiWa = false;

            Column mxmColumn = new Column { Caption = "明细码", DataField = "MXM" };
     
            for (int i = 1; i <= 10;i++ )
            {
                XWNumberColumn childColumn =(XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn(i.ToString(),"M"+(i.ToString()),true,false);
                childColumn.Width = new DataGridLength(65);

                childColumn.NumberType = NumberType.Integer;
                childColumn.DecimalPrecision = DitDefInfo.DitQty;
                childColumn.MaxValue = 999999999;
                childColumn.MinValue = 0;
                childColumn.IsReadOnly = false;
                childColumn.Change += new EventHandler<ColumnChangeEventArgs>(childColumn_Change);
                mxmColumn.Children.Add(childColumn);
            }
            Form.Grid.Columns.Add(mxmColumn);
        }
        internal void childColumn_Change(object send, ColumnChangeEventArgs e)
        {
            CompuQty();
        }
        private void CompuQty()
        {
            // Qty is whole units times the cached unit rate plus the sum of the non-zero cells.
            // PgQty is whole units plus the count of non-zero cells. For example, 2 units at rate
            // 10 with cells 5, 5 and 3 give Qty 20 + 13 = 33 and PgQty 2 + 3 = 5.
            // Convert.ToDecimal turns a null hol value into 0.
            decimal holUnitRate = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));
            decimal childQty = 0;
            decimal cout = 0;
            IList dataSource = Form.Grid.SaveData(true); 
            foreach (IHashObject item in dataSource)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (item.ContainsKey("M"+i) && item.GetValue<decimal>("M" + i) != 0)
                    {
                        childQty += item.GetValue<decimal>("M" + i);
                        cout += 1;
                    }
                }

            }
            Qty = Convert.ToDecimal(Form.HolQty.Value) * holUnitRate + childQty;
            HolQty = Convert.ToDecimal(Form.HolQty.Value);
            PgQty = Convert.ToDecimal(Form.HolQty.Value) + cout;
            Form.Qty.Text = Convert.ToDecimal(Convert.ToDouble(Qty)).ToString();
            Form.PgQty.Text = Convert.ToDecimal(Convert.ToDouble(PgQty)).ToString();
        }
        internal void DoOK(object send, EventArgs e)
        {
            UIUtils.CheckError(Qty>1000000000,"明细码换成基本数量超大，请重新录入数据！");

            IList dataSource = Form.Grid.SaveData();
            int detailChildCount = 0;
            string m = this.PageParams.GetValue<string>("mode", string.Empty);
            if (m == "D")
            {
                detailChildCount = 4;
            }
            else
            {
                detailChildCount = 3;
            }
            // Each non-zero cell is appended to returnValue by a by-reference helper: the stock
            // variant in mode D and the plain one otherwise.
            foreach (IHashObject item in dataSource)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (item.ContainsKey("M" + i) && item.GetValue<decimal>("M" +i)!=0)
                    {
                        if (m == "D")
                        {
                            ClientBillUtils.detailStockDisplay(ref returnValue, item.GetValue<decimal>("M" + i), 0, item.GetValue<decimal>("M" + i), "0");
                        }
                        else
                        {
                            ClientBillUtils.detailDisplay(ref returnValue, item.GetValue<decimal>("M" + i), item.GetValue<decimal>("M" + i), 0);
                        }
                    }
                }
            }
            // The last character left by the appends is cut off. The string is then regrouped with
            // the same group size used when parsing.
            if (!string.IsNullOrEmpty(returnValue))
            {
                returnValue = returnValue.Substring(0, returnValue.Length - 1);
            }
            pgDetailStr = ClientBillUtils.GetDisplaypgDetail(returnValue, detailChildCount, "");
            CompuQty();
            Form.DoOk();
        }

        /// <summary>
        /// When the grid gains focus, the cursor is placed on the selected row in the column that
        /// had focus, if there is one.
        /// </summary>
        internal void DoGridGetFocus(object sender, EventArgs e)
        {
            if (Form.Grid.FocusedColumn != null)
            {
                Form.Grid.FocusSelectedRowColumn(Form.Grid.FocusedColumn.DataField);
            }
        }

        #endregion
    }
}
