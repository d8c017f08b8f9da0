/*
 * Drives a stock warning page whose grid is queried with branch, warehouse and product-group
 * filters and whose results can be turned into a draft or a purchase order on the server. ShowData
 * validates the saved form data, records the break-number mode and refreshes the grid pager. The
 * two save handlers read their filters back from the pager's QueryParams together with that
 * recorded mode, so they act on the last query rather than on what the form shows now. Each save
 * checks the record count and branch id, may ask for confirmation, then calls the service
 * asynchronously and maps its integer result to a message.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.vch;
using Carpa.Net;
using CarpaClient.Service;

namespace CarpaClient.Stock
{

    public class StockDMWarnAction : PageAction<StockDMWarnForm, CarpaServer.Stock.Proxy.StockDMWarnServiceProxy>
    {

        public StockDMWarnAction(StockDMWarnForm form)
            : base(form)
        { }

        public StockDMWarnAction()
        { }

        protected override StockDMWarnForm CreateForm()
        {
            return GamlReader.LoadForm<StockDMWarnForm>("Stock/StockDMWarn.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Seeds the display-mode radio list from the grid's current mode as an int;
            // DoChangeDisplayMode casts the selected value back, so both sides rely on the
            // DressDisplayMode numbering.
            Form.rblDisplayMode.Value = (int)Form.grid.DisplayMode;

        }

        /// <summary>
        /// Break-number mode (BreakNumMode index) captured when ShowData last ran a query; the
        /// private save methods read it, so changing the combo after querying does not change what
        /// is saved.
        /// </summary>
        private int queryBreakNumMode;

        internal void ShowData(object sender, EventArgs e)
        {
            // The checks below run in order: branch, warehouse, product group, then the custom
            // break number; the first empty one shows its message, focuses its control and stops
            // the query.
            IHashObject data = Form.SaveData().Clone();

            //判断机构信息
            if ((data["ctypeid"].ToString()) == "")
            {
                MessageBox.Show("请选择机构信息！");
                Form.Branch.Focus();
                return;
            }
            //判断仓库信息
            if ((data["ktypeid"].ToString()) == "")
            {
                MessageBox.Show("请选择仓库信息！");
                Form.sKtype.Focus();
                return;
            }

            //判断商品组
            if ((data["groupid"].ToString()) == "")
            {
                MessageBox.Show("请选择商品组！");
                Form.Pgroup.Focus();
                return;
            }

            //判断是否自定义并且已输入
            if (Form.BreakNumMode.SelectedIndex == 1 && Form.BreakNum.Text == "")
            {
                MessageBox.Show("请输入自定义断码数！");
                Form.BreakNum.Focus();
                return;
            }

            // Recorded only after every check passes, so a rejected query leaves the previous mode
            // in place for the save actions.
            queryBreakNumMode = Form.BreakNumMode.SelectedIndex;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
        }

        internal void SaveToDraft(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1)//记录数小于1 返回
                return;
            // Branch ids starting with 00004 are refused with the message shown; an id shorter
            // than five characters makes Substring throw.
            if (Form.grid.Pager.QueryParams["ctypeid"].ToString().Substring(0, 5) == "00004")
            {
                MessageBox.Show("不能为加盟商机构生成采购单据草稿！");
                return;
            }
            // RowsCount from the selected grid row picks the path: above 30000 the save is
            // refused, 5000 to 30000 asks for confirmation first, and below 5000 it saves at once.
            int intRowsCount = Convert.ToInt32(Form.grid.SelectedRowData["RowsCount"]);
            if (intRowsCount > 30000)
            {
                MessageBox.Show("明细记录总数量超过30000条，不支持自动生成草稿，请重新设置过滤条件并查询记录后再试！");
                return;
            }
            else if (intRowsCount >= 5000 && intRowsCount <= 30000)
            {
                // The minute estimate uses integer division: 5000 rows give 5000/10000*3+1 = 1,
                // 25000 give 2*3+1 = 7, 30000 give 10.
                string strMessage = "明细记录总数量较大，本次生成草稿将花费约" + Convert.ToInt32(intRowsCount / 10000 * 3 + 1).ToString() + "分钟，请您耐心等待！\n确定继续生成草稿吗？";
                string[] strButtons = new string[] { "确定", "取消" };
                // Button index 0 is the confirm button; the save runs only from this callback, and
                // the return below keeps the direct call further down from also running.
                MessageBox.Ask(strMessage, strButtons, delegate(int i_result)
                {
                    if (i_result == 0)
                    {
                        SaveToDraft();
                    }
                });
                return;
            }

            SaveToDraft();
        }

        private void SaveToDraft()
        {
            // Timeout is raised to 900 before the long-running server call.
            Service.Timeout = 900;
            IHashObject query = Form.grid.Pager.QueryParams;
            // A warehouse or branch value of 00000 is sent to the service as an empty string;
            // other ids pass unchanged.
            string ktypeid = query["ktypeid"].ToString() == "00000" ? "" : query["ktypeid"].ToString();
            string bctypeid = query["ctypeid"].ToString() == "00000" ? "" : query["ctypeid"].ToString();
            string psrec = query["psrec"].ToString();
            Decimal wrBreakNum;
            // Mode 0 sends -1 as the break number; mode 1 sends the BreakNum stored with the
            // query, which Convert.ToDecimal must be able to parse.
            if (queryBreakNumMode == 0)
                wrBreakNum = -1;
            else
                wrBreakNum = Convert.ToDecimal(query["BreakNum"]);            
            IList datareport = Form.grid.DataSource;
            // Without a bound data source the method returns before any voucher data is built or
            // any service call is made.
            if (datareport == null)
                return;
            IHashObject vchdata = new HashObject();
            // The draft header uses voucher type 34, today's date as yyyy-MM-dd and ismustnosame
            // 1; unlike the order path it stores no bctypeid, which goes only as an argument.
            vchdata["vchtype"] = 34;
            vchdata["date"] = DateTime.Now.Date.ToString("yyyy-MM-dd");
            vchdata["ismustnosame"] = 1;
            Service.CreateOrderForDraft(query, vchdata, ktypeid, bctypeid, wrBreakNum, psrec, delegate(int returnValue)
            {
                // Codes -1 to -5, -12 and -13 each get a specific failure message; any other value
                // is reported as success.
                switch (returnValue)
                {
                    case -1:
                        MessageBox.Show("生成草稿编号失败，请稍后再试！");
                        break;
                    case -2:
                        MessageBox.Show("生成草稿主表失败，请稍后再试！");
                        break;
                    case -3:
                        MessageBox.Show("生成草稿明细失败，请稍后再试！");
                        break;
                    case -4:
                        MessageBox.Show("生成草稿成功但是虚拟库存写入失败！");
                        break;
                    case -5:
                        MessageBox.Show("生成草稿明细失败，应用程序在当前操作中使用了错误的值！");
                        break;
                    case -12:
                        MessageBox.Show("试用版到期，不能生成草稿！");
                        break;
                    case -13:
                        MessageBox.Show("程序版本错误，不能生成草稿！");
                        break;
                    default:
                        MessageBox.Show("生成草稿成功！");
                        break;
                }

            });
        }

        /// <summary>
        /// Follows SaveToDraft with the same record-count limits, branch check and confirmation,
        /// but ends in the private SaveToOrder.
        /// </summary>
        internal void SaveToOrder(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount < 1)//记录数小于1 返回
                return;
            if (Form.grid.Pager.QueryParams["ctypeid"].ToString().Substring(0, 5) == "00004")
            {
                MessageBox.Show("不能为加盟商机构生成采购订单！");
                return;
            }
            int intRowsCount = Convert.ToInt32(Form.grid.SelectedRowData["RowsCount"]);
            if (intRowsCount > 30000)
            {
                MessageBox.Show("明细记录总数量超过30000条，不支持自动生成订单，请重新设置过滤条件并查询记录后再试！");
                return;
            }
            else if (intRowsCount >= 5000 && intRowsCount <= 30000)
            {
                string strMessage = "明细记录总数量较大，本次生成订单将花费约" + Convert.ToInt32(intRowsCount / 10000 * 3 + 1).ToString() + "分钟，请您耐心等待！\n确定继续生成订单吗？";
                string[] strButtons = new string[] { "确定", "取消" };
                MessageBox.Ask(strMessage, strButtons, delegate(int i_result)
                {
                    if (i_result == 0)
                    {
                        SaveToOrder();
                    }
                });
                return;
            }

            SaveToOrder();
        }

        /// <summary>
        /// Builds the same filter arguments as the draft path from the pager's QueryParams and the
        /// recorded mode.
        /// </summary>
        private void SaveToOrder()
        {
            Service.Timeout = 900;
            IHashObject query = Form.grid.Pager.QueryParams;
            string ktypeid = query["ktypeid"].ToString() == "00000" ? "" : query["ktypeid"].ToString();
            string bctypeid = query["ctypeid"].ToString() == "00000" ? "" : query["ctypeid"].ToString();
            string psrec = query["psrec"].ToString();
            Decimal wrBreakNum;
            if (queryBreakNumMode == 0)
                wrBreakNum = -1;
            else
                wrBreakNum = Convert.ToDecimal(query["BreakNum"]);
                    
            IList datareport = Form.grid.DataSource;
            if (datareport == null)
                return;
            IHashObject vchdata = new HashObject();
            // The order header uses voucher type 7 and also stores bctypeid, after 00000 has been
            // mapped to empty.
            vchdata["vchtype"] = 7;
            vchdata["date"] = DateTime.Now.Date.ToString("yyyy-MM-dd");
            vchdata["bctypeid"] = bctypeid;
            vchdata["ismustnosame"] = 1;
            Service.CreateOrderForDMWarn(query, vchdata, ktypeid, bctypeid, wrBreakNum, psrec, delegate(int returnValue)
            {
                // Only -1 to -5 have messages here; every other value, including -12 and -13,
                // shows the success message.
                switch (returnValue)
                {
                    case -1:
                        MessageBox.Show("生成订单编号失败，请稍后再试！");
                        break;
                    case -2:
                        MessageBox.Show("生成采购订单主表失败，请稍后再试！");
                        break;
                    case -3:
                        MessageBox.Show("生成采购订单明细失败，请稍后再试！");
                        break;
                    case -4:
                        MessageBox.Show("生成订单成功但是虚拟库存写入失败！");
                        break;
                    case -5:
                        MessageBox.Show("生成采购订单明细失败，应用程序在当前操作中使用了错误的值！");
                        break;
                    default:
                        MessageBox.Show("生成采购订单成功！");
                        break;
                }

            });
        }

        internal void doChange(object sender, EventArgs e)
        {
            // Index 1 is the custom mode: the BreakNum box appears and is reset to 0, so
            // ShowData's empty-text check only trips if the user clears it.
            bool flag = Form.BreakNumMode.SelectedIndex == 1;

            Form.BreakNum.IsVisible = flag;
            if (flag)
            {
                Form.BreakNum.Text = "0";
                Form.BreakNum.Focus();
            }
        }

        internal void SelectPgrop(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject sdata = (e.Form as PtypeGroupForm).SaveData();
            // Copies the chosen group's id and name into the Pgroup selector and writes the name
            // into the data controller under the selector's DisplayField, so the bound data holds
            // the name as well.
            Form.Pgroup.Value = (e.Form as PtypeGroupForm).groupidt.Value.ToString();
            Form.Pgroup.Text = (e.Form as PtypeGroupForm).groupname.Value.ToString();
            Form.DataController.SetValue(Form.Pgroup.DisplayField, (e.Form as PtypeGroupForm).groupname.Value.ToString());
        }
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void PtypeGroupClicked(object sender, EventArgs e)
        {
            // Opens the group picker; the Ok and Closed handlers are attached after ExecuteModal
            // is called, on the form instance taken from the action beforehand.
            PtypeGroupAction action = new PtypeGroupAction();
            PtypeGroupForm group = null;
            Form form = action.Form;
            action.ExecuteModal();  //窗口显示出去了 

            //当点确定的时候，确定在和应用重显示的 如SIZE 刷掉
            form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((object okForm, System.ComponentModel.CancelEventArgs ce) =>
            {
                //返回选择的数据
                group = okForm as PtypeGroupForm;
                // On Ok, the picked group's id and name are copied into Pgroup.
                string id = group.groupidt.Value.ToString();
                string name = group.groupname.Value.ToString();

                //返回的数据刷到应用窗口里面去
                Form.Pgroup.Value = id;
                Form.Pgroup.Text = name;
            });
            //当点关闭时，根据实际情况处理数据(主要是已经修改后，又把内容删除了，但数据中还保留有前面修改的内容)
            form.Closed += new EventHandler((object groupForm, EventArgs ee) =>
            {
                //返回选择的数据
                group = groupForm as PtypeGroupForm;

                //判断当前应用窗口有，也不可作为查询、统计条件
                IList products = group.groupid.DataSource as IList;

                // On close, Pgroup is kept only if its value matches the id of some row in the
                // picker's group list; otherwise text and value are cleared, which also happens
                // when the list is empty.
                string productid = Form.Pgroup.Value.ToString();
                bool exists = false;
                foreach (IHashObject row in products)
                {
                    if (row.GetValue<string>("id", "").Equals(productid))
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    Form.Pgroup.Text = "";
                    Form.Pgroup.Value = "";
                }
            });
        }
    }
}
