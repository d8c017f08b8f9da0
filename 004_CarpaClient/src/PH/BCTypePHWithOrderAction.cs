/*
 * Runs a distribution-plan page that builds an order from pending order lines. Rows come either
 * from a stored temporary plan in server context or from a server query, and the user edits send
 * quantity, price and discount for each row. Each change recomputes the row total as the
 * discounted unit price, rounded to the configured price decimals, times the send quantity, and
 * marks the row complete once the send quantity reaches the unsent quantity. IsClose and HintSave
 * carry state between handlers so that a pending close can wait for a temporary save. Saving and
 * order creation both refuse an empty grid and any row total above 10000000000.
 */
using System.Collections;
using System;
using System.IO.IsolatedStorage;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Resources;

using CarpaClient;
using CarpaServer.PH.Proxy;
using CarpaClient.vch;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Selector;
using Point = System.Windows.Point;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.PH
{
    public class BCTypePHWithOrderAction : PageAction<BCTypePHWithOrderForm, BCTypePHWithOrderServiceProxy>
    {
        /// <summary>
        /// Set when a close is requested. SaveTempBill's callback cancels the form while this is
        /// still true, and a failed save or the third answer of the close prompt resets it.
        /// </summary>
        private bool IsClose = false;
        /// <summary>
        /// True while the grid holds changes not yet saved as a temporary plan; a successful
        /// temporary save clears it, and CloseForm reads it to decide whether to ask before
        /// closing.
        /// </summary>
        private bool HintSave = false;

        /// <summary>
        /// 初始化一个BCTypePHWithOrderAction实例
        /// </summary>
        /// <param name="form">BCTypePHWithOrderForm实例</param>
        public BCTypePHWithOrderAction(BCTypePHWithOrderForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化一个BCTypePHWithOrderAction实例
        /// </summary>
        public BCTypePHWithOrderAction()
        {
        }

        protected override BCTypePHWithOrderForm CreateForm()
        {
            return GamlReader.LoadForm<BCTypePHWithOrderForm>("PH/BCTypePHWithOrder.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The send-type list from server context becomes the drop-down items, and errvalue is
            // kept as the default send type for a page with no temporary plan.
            IList sendTypelist=(IList)ServerContext["sendType"];
            string listitems="";
            string errvalue="";
            VchUtils.GetOpTypeDataSource(sendTypelist,out listitems, out errvalue);
            Form.sendType.ListItems = listitems;

            // PageParams must carry a bool under useTempBill. When it is true, the stored plan
            // rows are shown and the filter controls are locked; otherwise the page starts empty
            // and HintSave is set.
            if ((bool)PageParams["useTempBill"])
            {
                this.Form.grid.DataSource = (IList)ServerContext["gridData"];
                SetControlEnable();
            }
            else
            {
                this.Form.sendType.Value = errvalue;
                HintSave = true;
            }
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // The three date ranges are checked in order, and only the first one that fails is
            // reported.
            IHashObject queryParams = Form.SaveData().Clone();

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("订货开始日期不能大于订货结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate2.Value) > Convert.ToDateTime(Form.enddate2.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate3.Value) > Convert.ToDateTime(Form.enddate3.Value))
            {
                MessageBox.Show("销售开始日期不能大于销售结束日期！");
            }
            else
            {
                // The server query runs only when all three ranges are in order. The returned rows
                // lock the filter controls and count as unsaved.
                Service.GetGridData(queryParams, delegate(IList gridData)
                {
                    this.Form.grid.DataSource = gridData;
                    SetControlEnable();
                    HintSave = true;
                });
            }
        }

        internal void SetQtyType(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
                return;

            //保存grid内数据
            IList gridData = this.Form.grid.DataSource;

            // A getQtyType of 0 copies each row's unsendqty into sendqty; any other value copies
            // saleqty.
            string qtyType = Form.getQtyType.Value.ToString() == "0" ? "unsendqty" : "saleqty";
            decimal dModNum = 0;   
            decimal price=0;   
            decimal discount=0;
            foreach (IHashObject rowData in gridData)
            {
                // The quantity is rounded to ConfigNum_Qty decimals, and a negative result such as
                // -2 becomes 0.
                dModNum = DressMath.roundTo(Convert.ToDecimal(rowData[qtyType]), (int)this.ServerContext["ConfigNum_Qty"]);
                dModNum = dModNum < 0 ? 0 : dModNum;
                
                rowData["sendqty"] = dModNum < 0 ? 0 : dModNum;

                price = (rowData["price"] == null ? 0 : Convert.ToDecimal(rowData["price"]));
                discount = (rowData["discount"] == null ? 100 : Convert.ToDecimal(rowData["discount"]));

                // Unit price after discount is rounded to the price decimals before it is
                // multiplied by quantity. For example, price 99.99, discount 85 and 2 decimals
                // give 84.99; with quantity 3 the total is 254.97. A null discount counts as 100
                // here, meaning full price.
                rowData["total"] = (System.Math.Round(price * (discount / 100), (int)this.ServerContext["ConfigNum_Price"]) * dModNum);
                // iscomplete is 1 when the send quantity covers the unsent quantity; for example,
                // sendqty 5 against unsendqty 5 gives 1, while 4 gives 0.
                rowData["iscomplete"] =Convert.ToDecimal(dModNum) >= Convert.ToDecimal(rowData["unsendqty"])? 1:0;
            }

            // The edited rows are set as the grid's data source again, and the change counts as
            // unsaved.
            this.Form.grid.DataSource = gridData;
            HintSave = true;
        }

        /// <summary>
        /// 检查金额是否超限
        /// </summary>
        public bool CheckTotal(IList gridData)
        {
            // Rows are numbered from 1 in the message. Only the first row whose total passes the
            // limit is reported before the scan stops, and a true return tells the caller to stop.
            bool hasErr = false;
            int n=1;
            foreach (IHashObject rowData in gridData)
            {
                if (Convert.ToDecimal(rowData["total"]) > 10000000000)
                {
                    hasErr = true;
                    MessageBox.Show("第"+n.ToString()+"行，金额不能大于10000000000！");
                    break;
                }
                n++;
            }
            return hasErr;
        }

        internal void SaveTempBill(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
                return;

            // Rows come from the grid's SaveData rather than its data source, and a total that is
            // too large ends the save before any server call.
            IList gridData = this.Form.grid.SaveData();

            if (CheckTotal(gridData))
                return;

            IHashObject extraInfo = Form.SaveData().Clone();

            // A result of 0 means failure and cancels a pending close; any other value counts as
            // success and clears HintSave.
            Service.SaveTempBill(gridData, extraInfo, delegate(int returnValue)
            {
                if (returnValue == 0)
                {
                    MessageBox.Show("暂存配货计划失败！");
                    IsClose = false;
                }
                else
                {
                    MessageBox.Show("暂存配货计划成功！");
                    HintSave=false;
                }

                // The close that was waiting for this save goes ahead only when the save worked.
                if(IsClose)
                    this.Form.DoCancel();

            });
        }

        internal void CreatOrder(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
                return;

            IList gridData = this.Form.grid.SaveData();

            if (CheckTotal(gridData))
                return;

            // The send quantities of all rows are summed, and a zero sum, such as every row left
            // at 0, blocks order creation.
            decimal valSemdqty=0;
            foreach (IHashObject rowData in gridData)
            {
                valSemdqty+=Convert.ToDecimal(rowData["sendqty"]);
            }
            if(valSemdqty==0){
                MessageBox.Show("本次配货总量为零，不能生成单据，请设置配货量后继续。");
                return;
            }
            IHashObject extraInfo = Form.SaveData().Clone();

            // Only result 1 closes the form with DoOk. Results -1, -2 and -3 report that the plan
            // was kept as a temporary plan, 0 reports plain failure, and any other value shows
            // nothing.
            Service.CreatBill(gridData, extraInfo, delegate(int returnValue)
            {
                switch(returnValue)
                {
                    case -1:
                        MessageBox.Show("生成单据失败！已经暂存配货信息。");
                        break;
                    case -2:
                        MessageBox.Show("试用版到期，不能生成单据！已经暂存配货信息。");
                        break;
                    case -3:
                        MessageBox.Show("程序版本错误，不能生成单据！已经暂存配货信息。");
                        break;
                    case 0:
                        MessageBox.Show("生成单据失败！");
                        break;
                    case 1:
                        MessageBox.Show("生成单据成功！");
                        this.Form.DoOk();
                        break;
                }
            });

        }

        internal void doCellBeginCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                e.Cancel = true;
                return;
            }

            // Only sendqty, price and discount can be edited, compared without regard to case; an
            // empty grid blocks every edit.
            if (e.Column.DataField.ToLower() != "sendqty" && e.Column.DataField.ToLower() != "price" && e.Column.DataField.ToLower() != "discount")
            {
                e.Cancel = true;
            }
        }

        internal void doDataChanged(object sender, ColumnChangeEventArgs e)
        {
            //折扣大于1000的情况
            if (e.Column.DataField == "discount" && Convert.ToDecimal(e.Value) > 1000)
            {
                // A discount above 1000 is replaced with 1000, so a value of 1500 is stored as
                // 1000.
                e.Value = "1000"; 
            }
           
            // The row is taken from the grid's selected row. Null fields read as 0, or as 100 for
            // discount, and the discount is capped at 1000 once more.
            IHashObject rowData = this.Form.grid.SelectedRowData;
            int index = this.Form.grid.SelectedRowIndex;

            decimal dModNum= (rowData["sendqty"]==null?0: Convert.ToDecimal(rowData["sendqty"])); 
            decimal price= (rowData["price"]==null?0: Convert.ToDecimal(rowData["price"]));   
            // As in SetQtyType, a null discount counts as 100 here, meaning full price.
            decimal discount= (rowData["discount"]==null?100: Convert.ToDecimal(rowData["discount"])); 
            discount= discount>1000?1000:discount;

            rowData["sendqty"] = dModNum;
            rowData["price"] = price;
            rowData["discount"] = discount;
            // The formula is the same as in SetQtyType. For example, price 20, discount 150 and 2
            // price decimals give 30.00, and with sendqty 4 the total is 120.
            rowData["total"] = (System.Math.Round(price * (discount / 100), (int)this.ServerContext["ConfigNum_Price"]) * dModNum);
            rowData["iscomplete"] =Convert.ToDecimal(dModNum) >= Convert.ToDecimal(rowData["unsendqty"])? 1:0;
            // The normalized row is written back at the selected row's index.
            this.Form.grid.ModifyRowData(index, rowData, true);
        }

        internal void doGridChanged(object sender, EventArgs e)
        {
            // Any grid change decides again which filter controls stay enabled and marks the plan
            // as unsaved.
            SetControlEnable();
            HintSave = true;
        }

        internal void doSelectionChaged(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
                return;

            if (this.Form.grid.SelectedRowData == null)
            {
                this.Form.grid.DeleteSelectedRow();
            }

        }

        internal void doChange(object sender, EventArgs e)
        {
            HintSave = true;
        }
        private void SetControlEnable()
        {
            // Branch, sKtype and Branch2 can be edited only while the grid is empty, so the
            // filters cannot change under rows that are already loaded.
            this.Form.Branch.IsEnabled = this.Form.grid.RecordCount == 0;
            this.Form.sKtype.IsEnabled = this.Form.grid.RecordCount == 0;
            this.Form.Branch2.IsEnabled = this.Form.grid.RecordCount == 0;
        }

        internal void ClearGrid(object sender, EventArgs e)
        {
            // Clearing the grid unlocks those controls again; HintSave is left as it was.
            this.Form.grid.Clear();
            SetControlEnable();
        }

        internal void CloseForm(object sender, EventArgs e)
        {
            IsClose = true;
            // An empty grid cancels at once, and the temp-bill check below is skipped.
            if (this.Form.grid.RecordCount == 0)
            {
                this.Form.DoCancel();
                return;
            }

            // With rows present, the server is asked whether a temporary plan exists. If one
            // exists and nothing has changed since, the form closes without asking.
            Service.IsHaveTempPHBill(delegate(bool IsHave)
            {
                if (IsHave && !HintSave)
                {
                    this.Form.DoCancel();
                    return;
                }

                // Answer 0 saves and lets the save callback close through IsClose, answer 1 closes
                // without saving, and answer 2 keeps the form open and clears IsClose.
                MessageBox.Ask("关闭前是否暂存当前的配货计划？",new string[] { "暂存", "不暂存", "取消关闭" }, delegate(int returnValue)
                {
                    switch (returnValue)
                    {
                        case 0://保存
                            SaveTempBill(sender, e);
                            break;
                        case 1://不保存
                            this.Form.DoCancel();
                            break;
                        case 2:
                            IsClose = false;
                            break;
                    }

                });
            });

        }

        
    }
}
