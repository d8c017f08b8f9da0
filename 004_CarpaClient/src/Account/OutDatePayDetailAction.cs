/*
 * Lists payable bills as overdue, near overdue, or having no payment term, chosen by ntype and
 * querytype. The title, report name and print name are kept in step with that choice, and the stop
 * and cancel buttons follow the user's limits. Stopping payment and cancelling the payment term
 * both call Service.StopPayBill on the selected row with a different mode, then pass its integer
 * result to a Callfun callback. Other buttons open input dialogs or re-query the grid with changed
 * parameters.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
    [CommonAttribute.ExtendMap]
    public class OutDatePayDetailAction : ReportBasePager<OutDatePayDetailForm, CarpaServer.Account.Proxy.OutDatePayDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Each button is shown only when its matching limit flag is true.
            Form.btnStop.IsVisible = Limit.LIMIT_OUTDATE_PAYSTOP;
            Form.btnQx.IsVisible = Limit.LIMIT_OUTDATE_PAYCANCEL;

            string title = string.Empty;
            // An ntype of "1" gives the overdue payables title, "2" gives the near-overdue title,
            // and any other value gives the no-payment-term title.
            if (PageParams["ntype"].ToString() == "1")
                title = "超期应付款列表";
            else if (PageParams["ntype"].ToString() == "2")
                title = "临近超期应付款列表";
            else
                title = "无付款期限单据列表";

            Form.Title = title;
            Form.repname.Text = title;
            Form.printGrid.ReportName = title;
            // The stypeid column is visible only when SysData.IfSType is true.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_OUTDATE_PAYHERING_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_OUTDATE_PAYHERING_PRINT;
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// 停止单据付款
        /// </summary>
        public void doStop(object sender, EventArgs e)
        {
            StopFun(sender, e, Form.grid, delegate(int result)
            {
                // A result of 0 shows the success message through ShowAlertMessage, which also
                // refreshes the grid; any other result reports failure.
                if (result == 0)
                    new ShowAlertMessage(0, "0", "停止单据付款成功").doShowMessageRefreshPage(0, Form.grid);
                else
                    UIUtils.CheckError(true, "停止单据付款失败！");
            }
            );
        }
        /// <summary>
        /// Receives the integer that Service.StopPayBill returns through its own callback.
        /// </summary>
        public  delegate void Callfun(int result);
        public  void StopFun(object sender, EventArgs e, XWGrid grid, Callfun fun)
        {
            IHashObject selectRow = grid.SelectedRowData;

            // With no selected row, it returns before the waiting indicator appears, and the
            // callback never runs.
            if (selectRow == null) return;

            int detailid = selectRow.GetValue<int>("detailid");

            Service.ShowWaiting(this.Form, "请稍候...");
            // Passes mode 1, together with the row's billnumberid and billtype as strings and its
            // detailid.
            Service.StopPayBill(selectRow["billnumberid"].ToString(), 1, selectRow["billtype"].ToString(), detailid, delegate(int r)
            {
                fun(r);
            }
            );
        }
        /// <summary>
        /// 取消单据付款期限
        /// </summary>
        public void doQx(object sender, EventArgs e)
        {
            QxFun(sender, e, Form.grid, delegate(int result)
            {
                // A result of 0 means success, -1 means the bill has no payment term, and any
                // other value is reported as a failure.
                if(result == 0)
                    new ShowAlertMessage(0, "0", "取消单据付款期限成功").doShowMessageRefreshPage(0, Form.grid);
                else if(result == -1)
                    UIUtils.CheckError(true, "该单据无付款期限！");
                else
                    UIUtils.CheckError(true, "停止单据付款期限失败！");
            }
                );
        }

        public void QxFun(object sender, EventArgs e,XWGrid grid,Callfun fun)
        {
            IHashObject selectRow = grid.SelectedRowData;
            if (selectRow == null) return;

            int detailid = selectRow.GetValue<int>("detailid");
            
            Service.ShowWaiting(this.Form, "请稍候...");
            // Works the same way as StopFun, except that it passes mode 2 to StopPayBill.
            Service.StopPayBill(selectRow["billnumberid"].ToString(), 2, selectRow["billtype"].ToString(), detailid, delegate(int r)
            {
                fun(r);
            }
            );
        }

        /// <summary>
        /// 临近超期应付款
        /// </summary>
        public void doLj(object sender, EventArgs e)
        {
            // doLj and doCq only open their input dialogs modally; nothing here reads what those
            // dialogs return.
            var action = ObjectFactory.Create<PageAction>(typeof(OutDatePayLjInputAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// 超期应付款
        /// </summary>
        public void doCq(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(OutDatePayInputAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// 无付款期限单据
        /// </summary>
        public void doWqx(object sender, EventArgs e)
        {
            // The copy leaves the pager's QueryParams unchanged until Refresh. querytype "3" goes
            // with the no-payment-term title, which is set in the refresh callback.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();

            param["querytype"] = "3";

            Form.grid.Pager.Refresh(param, delegate()
            {
                string title = "无付款期限单据列表";
                Form.repname.Text = title;
                Form.Title = title;
                Form.printGrid.ReportName = title;
            });
        }

        /// <summary>
        /// 查询
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(OutDatePayInputAction));
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Dialog values are renamed for the query: startdate and enddate become lddate1
                // and lddate2, qx1 and qx2 become xqdate1 and xqdate2, comment fills both explain
                // and note, and ntype becomes querytype.
                IHashObject pageParams = action.Form.PageParams;
                pageParams["lddate1"] = pageParams["startdate"];
                pageParams["lddate2"] = pageParams["enddate"];
                        
                pageParams["xqdate1"] = pageParams["qx1"];
                pageParams["xqdate2"] = pageParams["qx2"];
                        
                pageParams["explain"] = pageParams["comment"];   //摘要
                pageParams["note"] = pageParams["comment"];   //摘要
                pageParams["querytype"] = pageParams["ntype"];

                GridPagerRefresh.doGridPagerRefresh(pageParams, null, null,this.Form.grid);

                // The title uses the same ntype mapping as Initialize, but reads ntype from this
                // action's PageParams rather than from the dialog's.
                string title = string.Empty;
                if (PageParams["ntype"].ToString() == "1")
                    title = "超期应付款列表";
                else if (PageParams["ntype"].ToString() == "2")
                    title = "临近超期应付款列表";
                else
                    title = "无付款期限单据列表";

                Form.Title = title;
                Form.repname.Text = title;
                Form.printGrid.ReportName = title;

            };
        }


        public OutDatePayDetailAction(OutDatePayDetailForm form)
            : base(form)
        {
        }

        public OutDatePayDetailAction()
        {
        }

        protected override OutDatePayDetailForm CreateForm()
        {
            return GamlReader.LoadForm<OutDatePayDetailForm>("Account/OutDatePayDetail.gaml");
        }
    }
}
