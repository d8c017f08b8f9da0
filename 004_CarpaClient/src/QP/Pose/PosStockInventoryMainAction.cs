/*
 * Lists POS stock-count sheets and transfers the selected ones through
 * PosStockInventoryMainServiceProxy. BillMark controls whether the multi-select column and the
 * pass button are shown. doInput reopens the query page, stores its posbilltype in BillMark,
 * reapplies that visibility and reloads the grid. Double-click and doShowDetail both open the
 * detail page in MDI, keyed by the row's pdnumber and checkcode. doPassVch joins the selected
 * checkcodes, validates them with the service and may ask about out-of-period dates. It then sets
 * monthpro and calls TurnFunction, which runs the transfer, shows a summary page and refreshes the
 * current grid page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS盘点单结转主窗体
    /// </summary>
    [GamlBind(typeof(PosStockInventoryMainForm))]
    public class PosStockInventoryMainAction : PageAction<PosStockInventoryMainForm, PosStockInventoryMainServiceProxy>
    {
     
        public override void Initialize()
        {
            base.Initialize();
            CheckPosBillType();
           
        }

        private void CheckPosBillType()
        {
            MultiSelectColumn mulSelect = (MultiSelectColumn)Form.grid.FindColumn("MultiSelect");
            // Example: BillMark "1" hides the selection column, while null, "" or "0" shows it.
            // The ternary is simply the negation of the "== 1" test.
            mulSelect.IsVisible = Form.BillMark.Value != null && Form.BillMark.Value.ToString() == "1" ? false : true;
            // The pass button follows exactly the same rule as the selection column, so both
            // appear or disappear together.
            Form.PassBtn.IsVisible = Form.BillMark.Value != null && Form.BillMark.Value.ToString() == "1" ? false : true;
        }

        /// <summary>
        /// 行鼠标移入提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The hover tip tells the user to double-click a row to see the count sheet's detail.
            var result = new SetTipCustomerTraveler("鼠标双击即可查看盘点单明细");
            result.SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 新增盘点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(PosStockInventoryQueryAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // A missing posbilltype becomes "", which is not "1", so the selection column and
                // pass button become visible again.
                this.Form.BillMark.Value = data.GetValue<string>("posbilltype", "");
                CheckPosBillType();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
            };

        }

        /// <summary>
        /// 双击刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDBClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // A null or empty row means there is nothing to open, so the method returns silently.
            if (data == null || data.Count == 0)
                return;
            // Only pdnumber and checkcode carry values; the other filter keys are present but set
            // to empty strings.
            IHashObject hashtable = new HashObject();
            hashtable["startdate"] = "";
            hashtable["enddate"] = "";
            hashtable["ktypeid"] = "";
            hashtable["etypeid"] = "";
            hashtable["pdnumber"] = data.GetValue<string>("pdnumber", "");
            hashtable["ptypeid"] = "";
            hashtable["posbilltype"] = "";
            // A row without checkcode sends 0.
            hashtable["checkcode"] = data.GetValue<int>("checkcode", 0);
            var action = ObjectFactory.Create<PageAction>(typeof(PosStockInventoryDetailAction));
            action.PageParams = hashtable;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 结转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPassVch(object sender, EventArgs e)
        {
            var result = this.Form.grid.SelectedItems as ArrayList;
            // Guards against an empty selection with a prompt to choose sheets to transfer.
            UIUtils.CheckError(result.Count == 0, "请选择要结转的盘点单！");
            string ids = "";
            // Builds a comma list with a comma after every item but the last. Example: checkcodes
            // 12, 15 and 20 give "12,15,20", and a single 7 gives "7".
            for (int i = 0; i < result.Count; i++)
            {
                if (i != result.Count - 1)
                    ids = ids + (result[i] as HashObject)["checkcode"].ToString() + ",";
                else
                    ids += (result[i] as HashObject)["checkcode"].ToString();
            }
            IHashObject ServiceData = new HashObject();
            ServiceData["vchid"] = ids;
            // Base information is validated for the whole id list before any date check or
            // transfer.
            UIUtils.CheckError(Service.CheckBaseInfoIsWrong(ids), "基本信息已经被删除或搬移，不允许进行结转！");
            //校验POS草稿单日期是否早于本帐期
            if (Service.CheckPassDate(ids) > 0)
            {
                // A positive count means some selected sheets are dated before the current period.
                // OK re-dates them and transfers; Cancel stops the transfer.
                string confmess = "结转中存在单据日期小于本期日期的盘点单，是否将此类盘点单单据日期修改为当前日期？\n点击确定则修改单据日期再进行结转，点击取消，停止结转！";
                MessageBox.Confirm(confmess, delegate(bool result1)
                {
                    // On cancel nothing is sent and the grid is left unchanged.
                    if (result1)
                    {
                        ServiceData["monthpro"] = 1; //等于转移单据，转会首月余额
                        TurnFunction(ServiceData);
                    }
                });
            }
            else
            {
                ServiceData["monthpro"] = 0;//不转首月余额
                TurnFunction(ServiceData);
            }
        
        }
        private void TurnFunction(IHashObject data)
        {
            // A waiting indicator is shown on this form before the service call. The transfer
            // result arrives as a hash in the callback.
            Service.ShowWaiting(this.Form, "正在进行盘点单结转...");
            Service.ReturnPosToSaleBill(data, result =>
                {
                    MessageBox.Show("POS盘点单结转完毕！", delegate()
                    {
                        string message = "";
                        // The summary shows the success and failure counts from the "salesucesses"
                        // and "salefaile" keys. Then each entry of the "salemessage" list is added
                        // as its own line.
                        message += string.Format("POS盘点单结转完毕：\n结转盘点单：成功：{0}张；\n失败：{1}张\n", result.GetValue<string>("salesucesses"), result.GetValue<string>("salefaile"));
                        System.Collections.IList list = result.GetValue<System.Collections.IList>("salemessage");
                        foreach (IHashObject hash in list)
                        {
                            message += string.Format("{0}\n", hash.GetValue<string>("salemessage"));
                        }
                        // The composed text is passed to the result page as its "result"
                        // parameter.
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(PosStockInventoryToBillResultAction));
                        action.PageParams["result"] = message;
                        action.ExecuteModal();
                        // Both Ok and Closing refresh the grid, so the list reloads however the
                        // result page is dismissed.
                        action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e2)
                        {
                            initdata();
                        };
                        action.Form.Closing += delegate(object sender1, System.ComponentModel.CancelEventArgs e2)
                        {
                            initdata();
                        };

                    });
                });
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void initdata()
        {
            // Reloads the current page with the pager's existing query, keeping the filters from
            // the last doInput.
            this.Form.grid.Pager.RefreshPage();
        }
        /// <summary>
        /// 显示明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // Does the same as double-click, but an empty selection shows an error prompt instead
            // of returning silently.
            UIUtils.CheckError(data == null || data.Count == 0, "请选中您一条盘点单查看明细！");

            IHashObject hashtable = new HashObject();
            hashtable["startdate"] = "";
            hashtable["enddate"] = "";
            hashtable["ktypeid"] = "";
            hashtable["etypeid"] = "";
            hashtable["pdnumber"] = data.GetValue<string>("pdnumber", "");
            hashtable["ptypeid"] = "";
            hashtable["posbilltype"] = "";
            hashtable["checkcode"] = data.GetValue<int>("checkcode", 0);
            var action = ObjectFactory.Create<PageAction>(typeof(PosStockInventoryDetailAction));
            action.PageParams = hashtable;
            action.ExecuteMDI();
        }

        public PosStockInventoryMainAction(PosStockInventoryMainForm form)
            : base(form)
        { 
        
        }

        public PosStockInventoryMainAction()
        { 
        
        }

        protected override PosStockInventoryMainForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockInventoryMainForm>("QP/Pose/PosStockInventoryMain.gaml");
        }
    }
}
