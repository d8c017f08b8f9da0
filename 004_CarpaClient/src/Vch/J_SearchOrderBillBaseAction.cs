// Written after CombinationSaleBillListAction (the order list handlers are its generic base's), with the order search
// page's own: the condition input after J_SaleOrderAlertBaseAction.doInput (J_OrderVchConditionInputAction opens this
// page), the rights after the order search rights, the downloads after Belvovel_OrderBillQueryAction, the copy through
// the service's Copy; its four unnamed buttons after the order lists' like handlers: the sort after
// SaleQueryBaseAction.doOrder (Gp_SearchOrderBill reads sortfield/sorttype), the audit history after SelectOrderBillAction,
// the order's execution after SaleOrderMxQueryAction.doExecPro, the import after the order bills' templates.
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Belvovel;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaClient.Utils;
using CarpaClient.Vch.Combination;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 订单查询(~/Vch/J_SearchOrderBillBase.gaml，type 为 sale、buy 或 yapisale)。
    /// </summary>
    public class J_SearchOrderBillBaseAction : CombinationSaleBillListAction<J_SearchOrderBillBaseForm, J_SearchOrderBillBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The type is kept on the form so the condition input reopens for the same orders.
            Form.type.Value = PageParams.GetValue<string>("type", "");
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return PageParams.GetValue<string>("type") == "buy" ? Limit.LIMIT_BUYORDER_SEARCH_EXPORT : Limit.LIMIT_SALEORDER_SEARCH_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type") == "buy" ? Limit.LIMIT_BUYORDER_SEARCH_PRINT : Limit.LIMIT_SALEORDER_SEARCH_PRINT;
        }

        /// <summary>
        /// 输入条件查询：条件输入页以本页的类型重开，确定后按新条件刷新表格。
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(J_OrderVchConditionInputAction));
            action.PageParams["type"] = Form.type.Value;
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                GridPagerRefresh.doGridPagerRefresh(action.Form.PageParams, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 查看单据：有订单修改权限时经 doEdit 的状态判断打开(同 doRowMouseEnter 的提示)，否则只读打开。
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string type = PageParams.GetValue<string>("type");
            if ((type != "buy" && Limit.LIMIT_SALEORDER_EDIT) || (type == "buy" && Limit.LIMIT_BUYORDER_EDIT))
                doEdit(sender, e);
            else
                ShowModalBill(row);
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        public void doDownLoadBill(object sender, EventArgs e)
        {
            Service.AddDownLoadOrderBill(() =>
            {
                MessageBox.Show("下载成功");
                Form.grid.Pager.Refresh();
            });
        }

        /// <summary>
        /// 按条件下载订单
        /// </summary>
        public void doDownLoadBillWithCondition(object sender, EventArgs e)
        {
            var action = ObjFty.New<Belvovel_BillDownInputAction>();
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                Service.DownLoadOrderBill(action.Form.SaveData(), () =>
                {
                    MessageBox.Show("下载成功");
                    Form.grid.Pager.Refresh();
                });
            };
        }

        /// <summary>
        /// 复制订单：服务按选中订单的单据编号与类型复制，返回的提示显示后刷新。
        /// </summary>
        public void doCopy(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选中需要处理的单据！");
            IHashObject obj = new HashObject();
            obj["billnumberid"] = row["billnumberid"];
            obj["billType"] = row["billtype"];
            Service.Copy(obj, result =>
            {
                MessageBox.Show(result.GetValue<string>("msg"), delegate
                {
                    Form.grid.Pager.Refresh();
                });
            });
        }

        /// <summary>
        /// 排序(同 SaleQueryBaseAction.doOrder)：按表格的一列排序，列与排序方式经 sortfield、sorttype 交给
        /// Gp_SearchOrderBill 重新查询；可选的列取表格上显示的列(标题与字段)。
        /// </summary>
        public void doOrder(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            List<string> fields = new List<string>();
            List<string> indexes = new List<string>();
            foreach (Column column in Form.grid.Columns)
            {
                if (!column.IsVisible || string.IsNullOrEmpty(column.DataField)) continue;
                indexes.Add(names.Count.ToString());
                names.Add(column.Caption);
                fields.Add(column.DataField);
            }
            if (names.Count == 0) return;
            new SortNormalTraveler(string.Join(",", names.ToArray()), string.Join(",", fields.ToArray()), string.Join(",", indexes.ToArray()), "选中即按升序排列", "1").Sort(Form.grid);
        }

        /// <summary>
        /// 审核历史(同订单选择 SelectOrderBillAction.doAuditHistory)：选中订单的审核历史。
        /// </summary>
        public void doShowHistory(object sender, EventArgs e)
        {
            new AuditBill().doAuditHistory(Form.grid);
        }

        /// <summary>
        /// 订单执行情况(同 SaleOrderMxQueryAction.doExecPro)：选中订单的执行明细表，flag "0" 为销售订单、"1" 为采购订单。
        /// </summary>
        public void doOrderState(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("billnumberid", ""))) return;
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["billnumberid"] = row["billnumberid"];
            param["billcode"] = row.GetValue<string>("billcode", "");
            param["billtype"] = row.GetValue<string>("billtype", "");
            param["flag"] = PageParams.GetValue<string>("type") == "buy" ? "1" : "0";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SaleOrderProcessAction)), param, Form);
        }

        /// <summary>
        /// 订单导入：以本页订单类型的订单模板(销售订单模版.xml / 采购订单模版.xml，同 SaleOrderBillAction、BuyOrderBillAction 的导入)
        /// 导入后刷新列表(同基本信息列表的导入)。
        /// </summary>
        public void DoImport(object sender, EventArgs e)
        {
            ImportUtils.SendConfigData(PageParams.GetValue<string>("type") == "buy" ? "采购订单模版.xml" : "销售订单模版.xml", null);
            Form.grid.Pager.Refresh();
        }

        public J_SearchOrderBillBaseAction(J_SearchOrderBillBaseForm form)
            : base(form)
        {
        }

        public J_SearchOrderBillBaseAction()
            : base()
        {
        }

        protected override J_SearchOrderBillBaseForm CreateForm()
        {
            return GamlReader.LoadForm<J_SearchOrderBillBaseForm>("Vch/J_SearchOrderBillBase.gaml");
        }
    }
}
