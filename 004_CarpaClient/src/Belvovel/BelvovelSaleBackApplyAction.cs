/*
 * Runs a list page of return applications that serves both sales returns and purchase returns,
 * choosing between them by the billtype page parameter ('salebackapply' means sales). The main
 * grid lists applications and grid2 shows the lines of the selected one. Query, download, audit,
 * reverse audit, modify and generate actions either open another page or call the service, and
 * most of them refresh the main grid after success. Status 1 rows can be audited or modified, and
 * status 2 rows can be reverse-audited.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Belvovel.Proxy;
using System.ComponentModel;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 品牌化-退货申请单
    /// </summary>
    public class BelvovelSaleBackApplyAction : ReportBasePager<BelvovelSaleBackApplyForm, BelvovelSaleBackApplyServiceProxy>
    {
        /// <summary>
        /// Set once in Initialize from GetOrderRole; true for sales return applications, false for
        /// purchase ones.
        /// </summary>
        bool isSaleBackApply = false;

        public override void Initialize()
        {
            base.Initialize();
            // startdate and enddate must be present in PageParams, since ToString is called on
            // them directly.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();

            isSaleBackApply = GetOrderRole();
        }

        public override bool ExportLimit()
        {
            // Reads the role from PageParams on each call rather than from the cached field.
            return GetOrderRole() ? Limit.LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_EXPORT : Limit.LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return GetOrderRole() ? Limit.LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE_PRINT : Limit.LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE_PRINT;
        }
              
        internal void doQuery(object sender, EventArgs e)
        {
            
            var action = ObjFty.New<BelvovelSaleBackApplyInputAction>();
            // notre tells the input page not to open a result page of its own; results are shown
            // here in the Ok handler instead.
            action.PageParams["notre"] = 1;
            this.PageParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            // On Ok the chosen dates are shown in this form and the grid is refreshed with the
            // input page's saved conditions.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                Form.startdate.Text = data["startdate"].ToString();
                Form.enddate.Text = data["enddate"].ToString();

                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
          
        }

        /// <summary>
        /// 判断单据类型
        /// </summary>
        /// <returns></returns>
        private bool GetOrderRole()
        {
            return PageParams.GetValue<string>("billtype") == "salebackapply";
        }

        internal void doDownLoadSaleBackApply(object sender, EventArgs e) 
        {
            // On success the callback shows a message and then refreshes the grid through
            // RefreshGrid.
            Service.DownLoadSaleBackApply(isSaleBackApply, this.OnDownLoadSucceed);

        }

        internal void doDownLoadSaleBackApplyCondition(object sender, EventArgs e) 
        {
            var action = ObjFty.New<BelvovelSaleBackLoadConditionAction>();
            // The condition page gets this page's billtype; on Ok its conditions are sent to the
            // service and the grid is refreshed after the success message.
            action.PageParams["billtype"] = PageParams["billtype"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object seder1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                Service.DownLoadSaleBackApplyConditon(isSaleBackApply, data, delegate
                {
                    Galbenia.Windows.Common.MessageBox.Show("下载成功", delegate
                    {
                        Form.grid.Pager.Refresh();
                    });
                });
            };
        }

        internal void doAuditBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null || data.Count == 0, "请选择需要审核的申请单");
            UIUtils.CheckError(data.GetValue<int>("status") != 1, "已经审核通过，不需要再次审核");

            MessageBox.Ask("请选择审核结果", new string[] { "通过", "不通过", "取消" }, true, delegate(int reslut)
            {
                // Only results 0 and 1 go on, and the value is stored unchanged as billstate; any
                // other result returns without calling the service.
                if (reslut != 1 && reslut !=0) return;
                data["billstate"] = reslut;
                Service.AuditBill(data, delegate(bool result)
                        {
                            if (result)
                                MessageBox.Show("审核成功！", delegate
                                {
                                    Form.grid.Pager.Refresh();
                                });
                            else
                                MessageBox.Show("审核失败！");
                        });
            });

        }

        internal void doCreateSaleBack(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;

            string strDocName = isSaleBackApply ? "销售退货单" : "采购退货单";
            // The code passed to doReturnVchUrl, like the document name in the messages, depends
            // only on isSaleBackApply.
            int code = isSaleBackApply ? 45 : 6;

            UIUtils.CheckError(data == null, string.Format("请选择需要生成{0}的退货申请！", strDocName));
            
            // Status 1 blocks generation only for sales returns; a purchase return application
            // with status 1 passes this check.
            UIUtils.CheckError(data["status"].ToString() == "1" && isSaleBackApply, string.Format("审核中的退货申请不能生成{0}！", strDocName));

            IHashObject docItem = CommonUtils.doReturnVchUrl(code);//获取模块地址和编码
            IHashObject param = new HashObject();
            // The application's btypeid fills both btypeid and dealbtypeid, and its full name
            // fills both name fields, so the generated document opens with the same party in each.
            param["btypeid"] = param["dealbtypeid"] = data["btypeid"];
            param["bfullname"] = param["dealbname"] = data["btypeid_fullname"];
            param["orderid"] = data["orderid"];

            param["type"] = "BELVOVEL";
            Galbenia.Windows.Controls.Form genForm = PageManager.ShowPage(docItem["url"].ToString(), param);
            // When the generated document's page closes, only the current grid page is refreshed.
            genForm.FormParams["ifClose"] = true;
            genForm.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        internal void doModifyBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null || data.Count == 0, "请选择需要修改的申请单");
            // As with auditing, only status 1 rows can be modified.
            UIUtils.CheckError(data.GetValue<int>("status") != 1, "已经审核通过，不能修改");

            Belvovel_ModifyBillAction action = ObjFty.NewT<Belvovel_ModifyBillAction>();
            action.PageParams["orderid"] = data["orderid"];
            action.PageParams["billtype"] = this.PageParams["billtype"];
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs ce)
            {
                // The edited lines from the modify page's grid, including rows it flagged with
                // state 1, are sent with the application's orderid.
                IList items = action.Form.grid.SaveData();
                Service.BackbillModify(data.GetValue<ulong>("orderid"), items, delegate(bool result)
                {
                    if (result)
                        MessageBox.Show("修改成功！", delegate
                        {
                            Form.grid.Pager.Refresh();
                        });
                    else
                        MessageBox.Show("修改失败！");
                });
            };
        }

        internal void DoSelectChange(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;

            IHashObject req = new HashObject();
            // With no selected row, the detail grid is refreshed with orderid '0' instead of
            // keeping the previous application's lines.
            req["orderid"] = (null == item) ? "0" : item["orderid"].ToString();
            Form.grid2.Pager.RefreshPage(req);
        }

        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            // BeginInvoke queues the focus call on the grid's dispatcher, so it runs after the
            // current event handling finishes.
            Form.grid.Dispatcher.BeginInvoke(new Action(delegate
            {
                Form.grid.Focus();
            }));
        }

        internal void doFAuditBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            
            UIUtils.CheckError(data == null || data.Count == 0, "请选择需要反审核的申请单");
            // Reverse audit is the opposite case: only status 2 rows qualify.
            UIUtils.CheckError(data.GetValue<int>("status") != 2, "请选择审核通过的单据进行操作");
            Service.FAuditBill(data, delegate(bool result)
            {
                if (result)
                    MessageBox.Show("反审核成功！", delegate
                    {
                        Form.grid.Pager.Refresh();
                    });
                else
                    MessageBox.Show("反审核失败！");
            });
        }

    

        #region Constructors

        public BelvovelSaleBackApplyAction(BelvovelSaleBackApplyForm form)
            : base(form)
        {
        }

        public BelvovelSaleBackApplyAction()
            : base()
        {
        }

        protected override BelvovelSaleBackApplyForm CreateForm()
        {
            return GamlReader.LoadForm<BelvovelSaleBackApplyForm>("Belvovel/BelvovelSaleBackApply.gaml");
        }

        #endregion

        private void OnDownLoadSucceed()
        {
            MessageBox.Show("下载成功！", this.RefreshGrid);
        }

        private void RefreshGrid()
        {
            Form.grid.Pager.Refresh();
        }
    }
}
