/*
 * Drives a distribution-plan detail page: a left grid of products with target quantities and a
 * right grid of the receiving institution rows for the selected product. Initialize loads both
 * caches and a weight total from the server context. Edits, sales-count refreshes and quantity
 * recalculation all work on the full right-hand cache (gridBDataFull), and onChanged re-filters it
 * into the visible right grid. The HintSave and IsClose flags are shared by the edit handlers, the
 * draft save and the close prompt, and they decide whether closing asks to save and whether a save
 * then closes the form.
 */
namespace CarpaClient.PH
{
    using CarpaClient.vch;
    using CarpaServer.PH.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Collections;
    using System.ComponentModel;

    public class BCTypePHWithRuleDetailAction : PageAction<BCTypePHWithRuleDetailForm, BCTypePHWithRuleDetailServiceProxy>
    {
        /// <summary>
        /// Set while a close is in progress; SaveTempBill reads it to decide between closing the
        /// form and reloading the left grid.
        /// </summary>
        private bool IsClose = false;
        /// <summary>
        /// Marks unsaved changes; only a successful draft save clears it, and CloseForm prompts
        /// while it is true.
        /// </summary>
        private bool HintSave = false;
        private IList PData = new HashObjectList();   //左边网格数据源缓存
        private IList gridBDataFull = new HashObjectList();   //右边网格数据源缓存
        /// <summary>
        /// Divisor for the weighted split in SetQtyType; at zero or below, weighted mode refuses to
        /// run.
        /// </summary>
        private decimal proportionTotal = 0;                         //机构对应的配货比例权重之和

        public BCTypePHWithRuleDetailAction(BCTypePHWithRuleDetailForm form) : base(form) { }
        public BCTypePHWithRuleDetailAction() { }
        protected override BCTypePHWithRuleDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BCTypePHWithRuleDetailForm>("PH/BCTypePHWithRuleDetail.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            // The send-type list is turned into the item text the send-type drop-down expects.
            IList sendTypes = (IList)ServerContext["sendType"]; //发运方式
            string listItems;
            string listValues;
            VchUtils.GetOpTypeDataSource(sendTypes, out listItems, out listValues);
            Form.sendtype.ListItems = listItems;

            Form.DataSource = (HashObject)ServerContext["formData"];
            Form.gridP.DataSource = (IList)ServerContext["gridPData"];
            // A plan reopened from a draft keeps the send type editable; a new plan takes the
            // server's date range and counts as unsaved straight away.
            if ((bool)PageParams["useTempBill"])
            {
                Form.sendtype.IsEnabled = true;
            }
            else
            {
                Form.startdate.Text = ServerContext["StartDate"].ToString();
                Form.enddate.Text = ServerContext["Enddate"].ToString();
                HintSave = true;
            }

            PData = (IList)ServerContext["gridPData"];
            gridBDataFull = (IList)ServerContext["gridBDataFull"];
            proportionTotal = Convert.ToDecimal(ServerContext["proportionTotal"]);
        }
        /// <summary>
        /// Shows only the cached institution rows whose ptypeid matches the selected left row;
        /// pctypeid and pstypeid are not compared here.
        /// </summary>
        internal void onChanged(object sender, EventArgs e)
        {
            IList arr = new HashObjectList();
            foreach (IHashObject row in gridBDataFull)
            {
                if (row["ptypeid"].ToString() == Form.gridP.SelectedRowData["ptypeid"].ToString())
                {
                    arr.Add(row);
                }
            }
            Form.gridB.DataSource = arr;
        }

        internal void doSelectionChaged(object sender, EventArgs e)
        {
            // Nothing is done on an empty right grid; otherwise a selection with no row data is
            // removed.
            if (Form.gridB.RecordCount == 0) return;
            if (Form.gridB.SelectedRowData == null)
            {
                Form.gridB.DeleteSelectedRow();
            }
        }

        internal void doChange(object sender, EventArgs e)
        {
            HintSave = true;
        }

        /// <summary>
        /// 统计销售量
        /// </summary>
        internal void getSaleQTY(object sender, EventArgs e)
        {
            IHashObject hashOb = Form.SaveData().Clone();     //配货数据集
            // A start date after the end date stops the count before any service call is made.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // The day span counts both ends, so a start and end on the same day give 1.
            int day = (Convert.ToDateTime(Form.enddate.Value) - Convert.ToDateTime(Form.startdate.Value)).Days + 1;
            Service.GetDataForGridBWihtSaleQTY(gridBDataFull, hashOb, day, newBData =>
            {
                // The service result replaces the whole cache, and the visible right grid is then
                // filtered again from it.
                gridBDataFull = newBData;
                onChanged(sender, e);
            });
        }

        /// <summary>
        /// 第一次进编辑，判断条件是否为推介铺货
        /// </summary>
        internal void doCellBeginCellEditBranch(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject truerow = Form.gridB.SelectedRowData;
            if (truerow == null) return;
            // The flag can arrive as boolean text or as 1/0, so "True" becomes "1" and "False"
            // becomes "0" before the check.
            string istjph = truerow["istjph"].ToString();
            if (istjph.ToLower() == "true") istjph = "1";
            if (istjph.ToLower() == "false") istjph = "0";
            string fieldOwn = e.Column.DataField.ToLower();       //当前字段

            if (truerow == null)
            {
                e.Cancel = true;
            }
            else if ((fieldOwn == "price" || fieldOwn == "discount") && istjph == "1")  //推介铺货
            {
                e.Cancel = true;
            }
        }

        //列的值改变事件
        internal void doDataChanged(object sender, ColumnChangeEventArgs e)
        {
            // An entered discount above 1000 is cut to 1000 in the edit value itself, so typing
            // 1500 stores 1000.
            if (e.Column.DataField == "discount" && Convert.ToDecimal(e.Value) > 1000)
            {
                e.Value = "1000";
            }
            IHashObject myrow = Form.gridB.SelectedRowData;
            int myrowindex = Form.gridB.SelectedRowIndex;
            // Empty cells are filled with defaults (quantity 0, price 0, discount 100), and the
            // discount is capped again before the row is written back to the grid.
            decimal sendqty = myrow["sendqty"] == null ? 0 : Convert.ToDecimal(myrow["sendqty"]);
            decimal price = myrow["price"] == null ? 0 : Convert.ToDecimal(myrow["price"]);
            decimal discount = myrow["discount"] == null ? 100 : Convert.ToDecimal(myrow["discount"]);
            discount = discount > 1000 ? 1000 : discount;
            myrow["sendqty"] = sendqty;
            myrow["price"] = price;
            myrow["discount"] = discount;

            Form.gridB.ModifyRowData(myrowindex, myrow, true);
        }

        /// <summary>
        /// 按权重和按销量重算配货数量
        /// </summary>
        internal void SetQtyType(object sender, EventArgs e)
        {
            string getQtyType = Form.getQtyType.Value.ToString();//0 按权重
            if (getQtyType == "0")//按权重和factnum重新计算matqty的值        
            {
                if (proportionTotal <= 0)
                {
                    MessageBox.Show("机构权重之和为零，不能按规则进行配货数量分配！");
                    return;
                }
                // Each left row's sendqty is the product total that is spread over the institution
                // rows sharing all three of its type ids.
                foreach (IHashObject Prow in PData)
                {
                    decimal factnum = Convert.ToDecimal(Prow["sendqty"]);//设置数量     
                    decimal allqty = 0;
                    IList gridBOfPType = new HashObjectList();
                    foreach (IHashObject row in gridBDataFull)    //得到当前品类下的所有配货机构
                    {
                        if (row["ptypeid"].ToString() == Prow["ptypeid"].ToString()
                            && row["pctypeid"].ToString() == Prow["pctypeid"].ToString()
                            && row["pstypeid"].ToString() == Prow["pstypeid"].ToString())
                        {
                            gridBOfPType.Add(row);
                        }
                    }
                    int rowCount = gridBOfPType.Count;
                    int myrow = 1;
                    foreach (IHashObject row in gridBOfPType)
                    {
                        decimal proportion = Convert.ToDecimal(row["proportion"]);    //获取配货比例
                        // Each share is the total times the row's weight over proportionTotal,
                        // rounded to the configured quantity digits and never below zero.
                        decimal qty = CarpaClient.DressMath.roundTo(factnum * (proportion / proportionTotal), (int)ServerContext["ConfigNum_Qty"]);
                        qty = qty < 0 ? 0 : qty;
                        // The last row, or the first row that would overshoot, takes whatever
                        // remains. Example: total 10 and three equal weights that round to 3 each
                        // give 3, 3, then 10 - 6 = 4, so the shares sum exactly to the total.
                        if ((allqty + qty > factnum) || myrow == rowCount)
                        {
                            qty = factnum - allqty;
                            row["sendqty"] = qty;
                            break;
                        }
                        allqty = allqty + qty;
                        row["sendqty"] = qty;
                        myrow++;
                    }
                }
            }
            else
            {
                // Sales mode copies each row's rounded saleqty into sendqty and needs the sales
                // count to have been run first; a row without saleqty shows the message and stops
                // the loop.
                foreach (IHashObject row in gridBDataFull)
                {
                    if (row.ContainsKey("saleqty"))
                    {
                        decimal qty = CarpaClient.DressMath.roundTo(Convert.ToDecimal(row["saleqty"]), (int)ServerContext["ConfigNum_Qty"]);
                        row["sendqty"] = qty < 0 ? 0 : qty;
                    }
                    else
                    {
                        MessageBox.Show("请先统计销售量，再按销量进行配货数量分配！");
                        return;
                    }
                }
            }
            // The visible right grid is rebuilt from the recalculated cache, and the plan is
            // marked unsaved.
            onChanged(sender, e);
            HintSave = true;
        }
        internal void PreviousProcess(object sender, EventArgs e)
        {
            // Going back is only offered for a new plan; it opens the previous step with the
            // original page parameters, keeps the draft (delTempBill false) and then closes this
            // form.
            if ((bool)PageParams["useTempBill"]) return;
            BCTypePHWithRuleAction phAction = new BCTypePHWithRuleAction();
            IHashObject pars = new HashObject();
            pars["formData"] = PageParams["formData"];
            pars["gridPData"] = PageParams["gridPData"];
            pars["gridBData"] = PageParams["gridBData"];
            pars["delTempBill"] = false;
            phAction.PageParams = pars;
            phAction.ExecuteModal();
            Form.DoOk();
        }

        /// <summary>
        /// 暂存配货计划
        /// </summary>
        internal void SaveTempBill(object sender, EventArgs e)
        {
            IHashObject hashOb = Form.SaveData().Clone();     //配货数据集
            // Both grid caches and a copy of the header data are sent; a result of 0 means the
            // draft save failed.
            Service.SaveTempBill(PData, gridBDataFull, hashOb, returnValue =>
            {
                switch (returnValue)
                {
                    case 0:
                        MessageBox.Show("暂存配货计划失败！");
                        // A failed save clears the close flag so that the form stays open.
                        IsClose = false;
                        break;
                    default:
                        MessageBox.Show("暂存配货计划成功！");
                        HintSave = false;
                        break;
                }
                // A save started from the close prompt ends the form only when it succeeded.
                // Otherwise the left grid is reloaded from the saved draft.
                if (IsClose)
                {
                    Form.DoCancel();
                }
                else
                {
                    Service.GetTempDataForRefreshGrid(TempData =>
                    {
                        // After a draft save the left grid is reloaded from the server, because
                        // the stored left rows may differ from the local ones.
                        if (TempData == null) return;
                        PData = (IList)TempData["gridPData"];
                        Form.gridP.DataSource = PData;
                    });
                }
            });
        }

        /// <summary>
        /// 生成单据
        /// </summary>
        internal void CreatOrder(object sender, EventArgs e)
        {
            IHashObject hashOb = Form.SaveData().Clone();     //配货数据集
            decimal totalSendQty = 0;     //机构总配货量
            // The sum covers every institution row of every product, so zero blocks the bill only
            // when nothing at all is allocated.
            foreach (IHashObject row in gridBDataFull)
            {
                totalSendQty += Convert.ToDecimal(row["sendqty"]);
            }
            if (totalSendQty == 0)
            {
                MessageBox.Show("机构配货总量为零，不能生成单据，请设置机构配货量后继续。");
                return;
            }
            Service.CreatBill(PData, gridBDataFull, hashOb, returnValue =>
            {
                // Codes -1 to -3 mean the bill failed but the plan was kept as a draft, 0 is a
                // plain failure, 1 closes the form; any other code shows nothing.
                switch (returnValue)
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
                        Form.DoOk();
                        break;
                }
            });
        }

        internal void CloseForm(object sender, EventArgs e)
        {
            // The flag is set before the asynchronous check so that a save chosen from the prompt
            // closes the form when it succeeds.
            IsClose = true;
            Service.IsHaveTempPHBill(IsHave =>
            {
                // The prompt appears when no draft exists yet or there are unsaved changes;
                // otherwise the form closes directly.
                if (!IsHave || HintSave)
                {
                    MessageBox.Ask("关闭前是否暂存当前的配货计划？", new string[] { "暂存", "不暂存", "取消关闭" }, returnValue =>
                    {
                        switch (returnValue)
                        {
                            case 0:
                                SaveTempBill(sender, e);
                                break;
                            case 1:
                                Form.DoCancel();
                                break;
                            case 2:
                                // Cancelling the close clears the flag, so a later save keeps the
                                // form open.
                                IsClose = false;
                                break;
                        }
                    });
                }
                else
                {
                    Form.DoCancel();
                }
            });
        }

        internal void OnSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Every row-delete request from the grid is cancelled.
            e.Cancel = true;
        }
    }
}
