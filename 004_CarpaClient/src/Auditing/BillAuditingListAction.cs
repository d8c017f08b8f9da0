/*
 * Runs the bill auditing list, where grid1 lists bills and grid4 shows the detail rows of the
 * selected bill. Only after both grids have bound once does the page select the first bill, load
 * its details and start a five-minute timer. Each timer tick reloads grid4 for the current
 * selection unless a service call is still running. doFormLoaded turns a bill type into the
 * billindextype that grid4's query expects. Double-clicking a bill opens it either directly as a
 * draft or after asking the server for its audit state. doReturn withdraws a submitted bill, and
 * doCloseTimer stops the timer.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Silverlight;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Browser;
using CarpaServer.Auditing.Proxy;
using System.Windows.Threading;
using CarpaClient.Common;
using Carpa.Net;
using CarpaClient.Vch;
using CarpaClient.Plug;

namespace CarpaClient.Auditing
{
    public class BillAuditingListAction : PageAction<BillAuditingListForm, BillAuditingListServiceProxy>
    {
        /// <summary>
        /// Periodic detail refresh. It is started only from StartTimer and stopped only by
        /// doCloseTimer.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Set by the first grid1 bind. StartTimer waits until this flag and isGrid4Loaded are both
        /// true.
        /// </summary>
        private Boolean isGrid1Loaded = false;

        private Boolean isGrid4Loaded = false;

        public override void Initialize()
        {
            base.Initialize();
            // Both handlers detach themselves after their first call (see grid1_AfterDataBind and
            // grid4_BeforeDataBind), so only the initial bind counts.
            this.Form.grid1.AfterDataBind += new EventHandler(grid1_AfterDataBind);
            this.Form.grid4.BeforeDataBind += new EventHandler(grid4_BeforeDataBind);

            this.timer.Interval = TimeSpan.FromMinutes(5);
            this.timer.Tick += new EventHandler(this.DoTimer);

            Size size = UIUtils.ApplicationHostSize;

            // grid1 height is changed only if it would stay above 20 pixels. For example, host
            // height 900 and grid4 height 200 give 900-200-308=392>0, so grid1 is set to
            // 900-200-288=412. The V3 product uses 295/275 as margins instead.
            this.Form.grid1.Width = size.Width - 52;
            this.Form.grid4.Width = this.Form.grid1.Width;
            if (AppUtilsClient.produceName != "V3")
            {
                if ((size.Height - this.Form.grid4.Height - 308) > 0)
                    this.Form.grid1.Height = size.Height - this.Form.grid4.Height - 288;
            }
            else
            {
                if ((size.Height - this.Form.grid4.Height - 295) > 0)
                    this.Form.grid1.Height = size.Height - this.Form.grid4.Height - 275;
            }
        }

        private void grid1_AfterDataBind(object sender, EventArgs e)
        {
            this.isGrid1Loaded = true;
            this.StartTimer(sender, e);
            Form.grid1.AfterDataBind -= new EventHandler(grid1_AfterDataBind);
           
        }
        private void grid4_BeforeDataBind(object sender, EventArgs e)
        {
            this.isGrid4Loaded = true;
            StartTimer(sender, e);
            Form.grid4.BeforeDataBind -= new EventHandler(grid4_BeforeDataBind);
        }
        private void StartTimer(object sender, EventArgs e)
        {
            if (!(this.isGrid1Loaded && this.isGrid4Loaded)) return;// 尚未完成DataGrid1，DataGrid4数据绑定

            // The first row is selected and its details loaded only when grid1 has rows. The timer
            // starts either way.
            if (this.Form.grid1.DataSource!=null&&this.Form.grid1.DataSource.Count != 0)
            {
                this.Form.grid1.SetSelectedRowIndex(0, false);
                doFormLoaded(sender, e);
            }

            this.timer.Start();
        }
        private void DoTimer(object sender, EventArgs e)
        {
            // A tick that finds the service busy is skipped. The next attempt comes a full
            // interval later.
            if (this.Service.IsBusy) return;
            doFormLoaded(sender, e);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            IHashObject I_data = this.Form.grid1.SelectedRowData;

            if (I_data != null)
            {
                // Later checks override earlier ones. For example, 311 falls into the final else
                // as 2 and is then raised to 4. Groups 404/405, 418-420 and 327-329 end as 5, 7
                // and 9 whatever the earlier branches chose.
                int billindextype = 0;
                if (AppUtilsClient.ListContains("300,301,313", I_data["billtype"].ToString()))
                {
                    billindextype = 0;
                }
                else if (I_data["billtype"].ToString() == "204")
                {
                    billindextype = 3;
                }
                else if (AppUtilsClient.ListContains("87,71,88,72", I_data["billtype"].ToString()))
                {
                    billindextype = 1;
                }
                else
                {
                    billindextype = 2;
                }
                if (I_data["billtype"].ToString() == "311")
                    billindextype = 4;
                if (I_data["billtype"].ToString() == "311")
                    billindextype = 4;
                if (I_data["billtype"].ToString() == "404" || I_data["billtype"].ToString() == "405")
                    billindextype = 5;
                if (AppUtilsClient.ListContains("418,419,420", I_data["billtype"].ToString()))
                {
                    billindextype = 7;
                }
                if (AppUtilsClient.ListContains("327,328,329", I_data["billtype"].ToString()))
                {
                    billindextype = 9;
                }
                IHashObject ps = new HashObject();
                ps["billnumberid"] = I_data["billnumberid"];
                ps["billindextype"] = billindextype;
                // Focus goes back to grid1 after the reload, so keyboard movement through the bill
                // list continues.
                this.Form.grid4.Pager.Refresh(ps, () => { this.Form.grid1.Focus(); });
            }
            else
            {
                // With no selected bill, grid4 is re-queried with -1 for both keys instead of
                // keeping the previous bill's details.
                HashObject po = new HashObject();
                po["billnumberid"] = "-1";
                po["billindextype"] = "-1";
                this.Form.grid4.Pager.Refresh(po);
            }
        }

        internal void doCloseTimer(object sender, System.ComponentModel.CancelEventArgs e)
        {
            timer.Stop();
        }

        internal void doBillDouble(object sender, EventArgs e)
        {
            var data = this.Form.grid1.SelectedRowData;
            if (data == null) return;
            // If the draft-edit limit for this bill type is false, the bill opens straight away in
            // draft mode. Otherwise the server's current audit state is fetched first, written to
            // the row's "isaudit" and used to choose how to open it.
            if (!CarpaClient.Vch.ClientBillUtils.GetDraftEditLimit(this.Form.grid1.SelectedRowData.GetValue<int>("billtype", 0)))
            {
                new ShowBillTraveler(EShowBillModel.DraftBill)
                {
                    IfAudit = Convert.ToInt32(data["ifaudit"])
                }.ShowBillFromPage(this.Form.grid1, 2, 0);
            }
            else
            {
                string RDOnly = Limit.LIMIT_DRAFTREADONLY ? "1" : "0";
                this.Service.GetIsAuditing(data.GetValue<int>("billnumberid", 0), data.GetValue<string>("billindextype", ""),
                    (re) =>
                    {
                        data["isaudit"] = re;
                        this.doShowAuditBill(re);
                    });
            }
        }
        /// <summary>
        /// Opens the selected bill in audit mode when its type is 310 or flag is 1, and in draft
        /// mode otherwise. The list reloads after the bill form closes.
        /// </summary>
        public void ShowBill(Galbenia.Windows.Controls.DataGrid grid, int flag)
        {
            IHashObject data = this.Form.grid1.SelectedRowData;
            var showMode = EShowBillModel.DraftBill;

            if (data.GetValue<string>("billtype").Equals("310") || flag == 1)
            {
                showMode = EShowBillModel.AuditBill;
            }

            ShowBillTraveler show = new ShowBillTraveler(showMode);
            show.IfAudit = Convert.ToInt32(data["ifaudit"]);
            show.ShowBillFromPage(grid, 2, 0);

            show.AfterShowBillFormClosed += (sender, e) =>
            {
                refreshList();
            };

        }
        public void doShowAuditBill(int isaudit)
        {
            IHashObject data = this.Form.grid1.SelectedRowData;
            if (data == null) return;

            if (data["ifcheck"].ToString() == "t")//收据不走审核
            {
                this.ShowBill(this.Form.grid1, 1);
                return;
            }
            if (isaudit == -1 || "184,185,204,300,301".Contains(data.GetValue<string>("billtype")))//状态传入-1或者184,185,放弃审核与查询实际审核状态
            {
                this.ShowBill(this.Form.grid1, 0);
                return;
            }

            // Looks up the page url and size for this bill type. A missing url raises the error
            // and stops here.
            IHashObject findata = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(findata["url"] == null, "没有找到单据链接地址！");

            HashObject postdata = new HashObject();
            postdata["BillnumberId"] = data["billnumberid"];
            postdata["billnumberid"] = data["billnumberid"];
            // Only an ifcheck of "f" gives ischeck "0". Any other value gives "1".
            postdata["ischeck"] = data["ifcheck"].ToString() == "f" ? "0" : "1";
            postdata["ShowAudit"] = "1";
            postdata["ifaudit"] = isaudit;

            Galbenia.Windows.Controls.Form form = Galbenia.Windows.Controls.PageManager.ShowModal(findata["url"].ToString(), postdata,
                Convert.ToDouble(findata["width"]), Convert.ToDouble(findata["height"]));
            form.FormParams["ifClose"] = true;
        }

        /// <summary>
        /// Reloads the current page. If that page comes back empty, for example because its only
        /// bill was just processed, a full refresh runs so the grid does not sit on an empty page.
        /// </summary>
        public void refreshList()
        {
            this.Form.grid1.Pager.RefreshPage(new Action(() =>
                 {
                     if (this.Form.grid1.RecordCount == 0)
                     {
                         this.Form.grid1.Pager.Refresh();
                     }
                 }));
        }

        /// <summary>
        /// The query dialog's saved values become grid1's query, with checkstate copied into the
        /// ifaudit key the list query reads.
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillAuditingInputAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                data["ifaudit"] = data["checkstate"];
                this.Form.grid1.Pager.Refresh(data);
            };
        }

        /// <summary>
        /// 撤回
        /// </summary>
        internal void doReturn(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid1.SelectedRowData;
            if (data == null) return;

            // The row index is kept so the same position can be reselected after the list reloads.
            int rowIndex = this.Form.grid1.SelectedRowIndex;
            int billnumberid = data.GetValue<int>("billnumberid");
            string billindextype = data.GetValue<string>("billindextype");
            string name = Service.getpostbillcheckeid(billnumberid.ToString(), billindextype);
            // A non-empty name from the server blocks the withdrawal and is shown in the message.
            UIUtils.CheckError(!string.IsNullOrEmpty(name), string.Format("该单据为职员 {0} 提交，无法撤回！", name));
            Galbenia.Windows.Common.MessageBox.Confirm("是否确定撤回，撤回后需重新提交", (isConfirm) =>
                 {
                     if (isConfirm)
                     {
                         this.Service.WithdrawAudit(billnumberid, billindextype, (result) =>
                              {
                                  // A result of -1 means the bill was audited in the meantime, so
                                  // nothing is refreshed.
                                  UIUtils.CheckError(result == -1, "单据已被审核，无法撤回");
                                  this.Form.grid1.Pager.Refresh(() =>
                                       {
                                           // Reselects only if the index still exists. For
                                           // example, rowIndex 3 with 3 records is not reselected,
                                           // because valid indexes are 0-2.
                                           if (this.Form.grid1.RecordCount != 0 && this.Form.grid1.RecordCount > rowIndex)
                                           {
                                               this.Form.grid1.SetSelectedRowIndex(rowIndex, false);
                                           }
                                       });
                              });
                     }
                 });


        }

        public BillAuditingListAction(BillAuditingListForm form)
            : base(form)
        {
        }
        public BillAuditingListAction()
        {
        }

        #region Form创建
        /// <summary>
        /// 构造Form
        /// </summary>
        protected override BillAuditingListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillAuditingListForm>("Auditing/BillAuditingList.gaml");
        }

        #endregion


    }
}
