/*
 * Backs a paged grid with two row actions, reset and delay, that both call Service.Reset and
 * reload the pager on success. Reset sends 2, the row id, the pager's current type query
 * parameter, typeid, action type 2 and today's date. Delay first shows a modal DelayWarnSetAction.
 * On its Ok it sends 1, the row id, 5, typeid, action type 2 and the delaydate entered there.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using Carpa.Net;


namespace CarpaClient.Service
{
    /// <summary>
    /// OrderUnWarnAction
    /// </summary>
    public class OrderUnWarnAction : PageAction<OrderUnWarnForm, OrderUnWarnServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 事件处理

        #region 重置

        internal void doReset(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            // Without a selected row, nothing is sent.
            if (data==null) return;
            var id = data.GetValue<int>("id");
            // Taken from the pager's query parameters, so it matches the filter the grid was
            // loaded with.
            var _type=Form.grid.Pager.QueryParams.GetValue<int>("type");
            var typeid=data.GetValue<string>("typeid");
            var _actiontype = 2;
            // The date is formatted with the literal pattern yyyy-MM-dd, using '-' as the
            // separator.
            Service.Reset(2,id, _type, typeid, _actiontype,DateTime.Today.ToString("yyyy-MM-dd"), re =>
            {
                if (re)
                {
                    // Reloads the current page so the changed row's state is shown.
                    Form.grid.Pager.Refresh();
                }
            });
        }
        #endregion

        #region 延迟

        internal void doDelay(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            var Page = new DelayWarnSetAction();
            Page.ExecuteModal();
            // The row data is captured when the button is pressed, not when Ok fires. The delay
            // date is read as a string from the dialog's saved data and passed unchanged.
            Page.Form.Ok += (sender1, e1)=>
            {
                var rp = Page.Form.SaveData();
                var delay = rp.GetValue<string>("delaydate");
                var typeid = data.GetValue<string>("typeid");
                var _type = 1;
                var id = data.GetValue<int>("id");
                var _typeflag = 5;
                var _actiontype = 2;
                this.Service.Reset(_type, id,_typeflag,typeid, _actiontype,delay, re =>
                {
                    if (re)
                    {
                        Form.grid.Pager.Refresh();
                    }
                });
            };
        }
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// 保留给界面设计器的构造函数
        /// </summary>
        public OrderUnWarnAction(OrderUnWarnForm form)
            : base(form)
        {
        }
        public OrderUnWarnAction()
        {
        }
        #endregion

        #region 创建界面
        protected override OrderUnWarnForm CreateForm()
        {
            return GamlReader.LoadForm<OrderUnWarnForm>("Service/OrderUnWarn.gaml");
        }
        #endregion


        #region Service回调

        /// <summary>
        /// Does the same refresh as the callbacks in doReset and doDelay.
        /// </summary>
        private void ServiceCallBack(bool re)
        {
            if (re)
            {
                Form.grid.Pager.Refresh();
            }
        }

        #endregion
    }
}
