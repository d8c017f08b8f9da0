/*
 * Lists receivables by collection term. ntype, or querytype when re-queried, picks an overdue
 * list, a nearly overdue list or a list of bills with no collection term, and that choice also
 * sets the title, the print report name and the heading. doStop and doQx pass the selected row to
 * StopFun and QxFun. These skip coupon bills, call Service.StopGatheringBill with mode 1 or 2, and
 * hand the numeric result to a Callfun that shows success or an error. Other handlers open the
 * input dialogs, switch the grid to the no-term list, or re-query through a modal dialog and
 * refresh the grid in place.
 */
using System;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CommonAttribute;
using CarpaClient.Base;
using CarpaClient.Utils;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Account
{
    [ExtendMap]
    public class OutDateGetDetailAction : ReportBasePager<OutDateGetDetailForm, OutDateGetDetailServiceProxy>
    {
        /// <summary>
        /// Receives the integer result of StopGatheringBill: 0 is success, and doQx also reads -1
        /// as a bill with no collection term.
        /// </summary>
        public delegate void Callfun(int result);

        public OutDateGetDetailAction(OutDateGetDetailForm form) : base(form)
        {
        }

        public OutDateGetDetailAction()
        {
        }

        protected override OutDateGetDetailForm CreateForm()
        {
            return GamlReader.LoadForm<OutDateGetDetailForm>("Account/OutDateGetDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            string strName = "";
            // "1" and "2" pick the overdue and nearly overdue titles, and any other value gets the
            // no-term title. doInput repeats this mapping, so the two must change together.
            if (PageParams["ntype"].ToString() == "1")
                strName = "超期应收款列表";
            else if (PageParams["ntype"].ToString() == "2")
                strName = "临近超期应收款列表";
            else
                strName = "无收款期限单据列表";
            Form.Title = strName;
            Form.printGrid.ReportName = strName;
            Form.repname.Text = strName;
            // The stop and cancel buttons show only with their Limit rights; doStop and doQx do
            // not check these rights again.
            Form.btnStop.IsVisible = Limit.LIMIT_STOPMONEY_GATHING;
            Form.btnQx.IsVisible = Limit.SET_NO_ALERT_DAY;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;

        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_OUTDATE_GATHERING_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_OUTDATE_GATHERING_PRINT;
        }

        /// <summary>
        /// 显示单据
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
        /// 停止收款期限
        /// </summary>
        public void doStop(object sender, EventArgs e)
        {
            StopFun(sender, e, Form.grid, new Callfun((result) =>
            {
                if (result == 0)
                    new ShowAlertMessage(0, "0", "停止单据收款期限成功").doShowMessageRefreshPage(0, Form.grid);
                else
                    UIUtils.CheckError(true, "停止单据收款期限失败！");
            }));
        }

        public void StopFun(object sender, EventArgs e, XWGrid grid, Callfun fun)
        {
            IHashObject rowdata;
            rowdata = grid.SelectedRowData;
            // With no selected row, nothing happens and the callback is never called.
            if (null == rowdata) return;
            // Bill types "423" to "426" are refused with a message before the waiting indicator or
            // any server call; a missing billtype reads as "" and passes.
            string[] fntype = { "423", "424", "425", "426" };
            if (fntype.Contains(rowdata.GetValue<string>("billtype", "")))
            {
                MessageBox.Show("优惠券单据不支持停止该单据收款！");
                return;
            }
            int detailid = rowdata.GetValue<int>("detailid");
            // The waiting indicator is shown just before the callback-style call, and the result
            // is passed unchanged to fun.
            Service.ShowWaiting(this.Form, "请稍候...");
            // Mode 1 is sent here, while QxFun sends the same call with mode 2.
            Service.StopGatheringBill(rowdata["billnumberid"].ToString(), 1, rowdata["billtype"].ToString(), detailid, (r) =>
            {
                fun(r);
            });
        }

        /// <summary>
        /// 取消停止收款期限
        /// </summary>
        public void doQx(object sender, EventArgs e)
        {
            QxFun(sender, e, Form.grid, new Callfun((result) =>
            {
                if (result == 0)
                    new ShowAlertMessage(0, "0", "取消单据收款期限成功").doShowMessageRefreshPage(0, Form.grid);
                else if (result == -1)
                    UIUtils.CheckError(true, "该单据无收款期限！");
                else
                    UIUtils.CheckError(true, "取消单据收款期限失败！");
            }));
        }

        public void QxFun(object sender, EventArgs e, XWGrid grid, Callfun fun)
        {
            IHashObject rowdata;
            rowdata = grid.SelectedRowData;
            if (null == rowdata) return;
            string[] fntype = { "423", "424", "425", "426" };
            if (fntype.Contains(rowdata.GetValue<string>("billtype", "")))
            {
                MessageBox.Show("优惠券单据不支持取消该单据期限！");
                return;
            }
            Service.ShowWaiting(this.Form, "请稍候...");
            int detailid = rowdata.GetValue<int>("detailid");
            Service.StopGatheringBill(rowdata["billnumberid"].ToString(), 2, rowdata["billtype"].ToString(), detailid, (r) =>
            {
                fun(r);
            });
        }

        /// <summary>
        /// 应收临近超期录入
        /// </summary>
        public void doLj(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OutDateGetLjInputAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// 应收超期录入
        /// </summary>
        public void doCq(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OutDateGetInputAction));
            action.ExecuteModal();
        }


        /// <summary>
        /// 查看无收款期限单据
        /// </summary>
        public void doWqx(object sender, EventArgs e)
        {
            // Sets querytype to "3" on a Clone() of the current query parameters, keeping the
            // other filters; the titles change in the Refresh callback.
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["querytype"] = "3";
            Form.grid.Pager.Refresh(queryParams, () =>
            {
                string strName = "无收款期限单据列表";
                Form.repname.Text = strName;
                Form.Title = strName;
                Form.printGrid.ReportName = strName;
            });
        }

        #region 录入方法

        internal void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(OutDateGetInputAction));
            action.PageParams["notre"] = "1";

            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var pageParams = action.Form.PageParams;
                // Copies the input form's keys to the names the grid query uses: startdate and
                // enddate to lddate1 and lddate2, qx1 and qx2 to xqdate1 and xqdate2, comment to
                // both explain and note, and ntype to querytype.
                pageParams["lddate1"] = pageParams["startdate"];
                pageParams["lddate2"] = pageParams["enddate"];
                pageParams["xqdate1"] = pageParams["qx1"];
                pageParams["xqdate2"] = pageParams["qx2"];
                pageParams["explain"] = pageParams["comment"];
                pageParams["note"] = pageParams["comment"];
                pageParams["querytype"] = pageParams["ntype"];
                GridPagerRefresh.doGridPagerRefresh(pageParams, null, null, Form.grid);

                string strName = "";
                if (pageParams["ntype"].ToString() == "1")
                    strName = "超期应收款列表";
                else if (pageParams["ntype"].ToString() == "2")
                    strName = "临近超期应收款列表";
                else
                    strName = "无收款期限单据列表";
                Form.Title = strName;
                Form.printGrid.ReportName = strName;
                Form.repname.Text = strName;


            };
        }
        #endregion
    }
}
