// Written after BillDzCxAction and OutDatePayDetailAction (its twins), BillJsCxForm, BillJsInputAction and BillJsCxServiceProxy.
using System;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Account.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
namespace CarpaClient.Account
{
    /// <summary>
    /// 单据结算查询：cxfs "0" 为收款方，其余为付款方（见 BillJsCxService.SetContext）
    /// </summary>
    public class BillJsCxAction : ReportBasePager<BillJsCxForm, BillJsCxServiceProxy>
    {
        /// <summary>
        /// 加载时按查询方式显示收款或付款按钮，停止/恢复按钮按服务端给出的权限标志显示
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            bool sk = Convert.ToString(base.Form.cxfs.Value) == "0";
            base.Form.skpannel.IsVisible = sk;
            base.Form.fkpannel.IsVisible = !sk;
            base.Form.btnStopSk.IsVisible = Convert.ToString(base.Form.skflag.Value) == "1";
            base.Form.btnHfSk.IsVisible = Convert.ToString(base.Form.LimitStopSk.Value) == "1";
            base.Form.btnStopFk.IsVisible = Convert.ToString(base.Form.fkflag.Value) == "1";
            base.Form.btnHfFk.IsVisible = Convert.ToString(base.Form.LimitStopFk.Value) == "1";
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid, 0);//调用显示单据的方法
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// 重新输入查询条件（notre 使输入页把条件交回本页）
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillJsInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject pageParams = action.Form.PageParams;
                base.Form.startdate.Text = Convert.ToString(pageParams["startdate"]);
                base.Form.enddate.Text = Convert.ToString(pageParams["enddate"]);
                GridPagerRefresh.doGridPagerRefresh(pageParams, null, null, base.Form.grid);
            };
        }

        /// <summary>
        /// 选择结算的单据类型（BillJsConfig 交回 billtypes）
        /// </summary>
        public void doConfigSk(object sender, EventArgs e)
        {
            Config();
        }
        public void doConfigFk(object sender, EventArgs e)
        {
            Config();
        }
        private void Config()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillJsConfigAction));
            base.Form.grid.Pager.QueryParams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject param = base.Form.grid.Pager.QueryParams.Clone();
                param["billtypes"] = action.Form.DataSource["billtypes"];
                base.Form.grid.Pager.Refresh(param);
            };
        }

        /// <summary>
        /// 停止单据收(付)款：StopMoney 的 ntype 2 表示停止
        /// </summary>
        public void doStopSk(object sender, EventArgs e)
        {
            StopMoney("2");
        }
        /// <summary>
        /// 恢复单据收(付)款：StopMoney 的 ntype 1 表示启用
        /// </summary>
        public void doHfSk(object sender, EventArgs e)
        {
            StopMoney("1");
        }
        private void StopMoney(string ntype)
        {
            IHashObject selectRow = base.Form.grid.SelectedRowData;
            if (selectRow == null) return;
            Service.ShowWaiting(this.Form, "请稍候...");
            Service.StopMoney(selectRow["billnumberid"].ToString(), ntype, selectRow.GetValue<int>("billtype"),
                selectRow.GetValue<string>("btypeid", ""), selectRow.GetValue<int>("did", 0), delegate(int r)
            {
                base.Form.grid.Pager.RefreshPage();
            });
        }

        /// <summary>
        /// 按结算方式重查：jsfs 0 已结算，1 未结算，2 全部（同 BillJsInputAction.doConfirm）
        /// </summary>
        public void doQbSk(object sender, EventArgs e)
        {
            RefreshJsfs(2);
        }
        public void doWjsSk(object sender, EventArgs e)
        {
            RefreshJsfs(1);
        }
        public void doTzSk(object sender, EventArgs e)
        {
            RefreshJsfs(0);
        }
        private void RefreshJsfs(int jsfs)
        {
            IHashObject param = base.Form.grid.Pager.QueryParams.Clone();
            param["jsfs"] = jsfs;
            base.Form.grid.Pager.Refresh(param);
        }

        //排序
        public void doSort(object sender, EventArgs e)
        {
            string comboBoxContent = "按单据日期,按单据编号,按经手人,按单据名称,按往来单位";
            string comboBoxValue = "billdate,billcode,etypeid,billtype,btypeid";
            string comboBoxIndex = "0,1,2,3,4";
            string radioBox1 = "按升序排列";
            string radioBoxValue = "0";
            new SortNormalTraveler(comboBoxContent, comboBoxValue, comboBoxIndex, radioBox1, radioBoxValue).Sort(base.Form.grid);
        }

        public BillJsCxAction(BillJsCxForm form)
            : base(form)
        {
        }

        public BillJsCxAction()
        {
        }

        protected override BillJsCxForm CreateForm()
        {
            return GamlReader.LoadForm<BillJsCxForm>("Account/BillJsCx.gaml");
        }
    }
}
