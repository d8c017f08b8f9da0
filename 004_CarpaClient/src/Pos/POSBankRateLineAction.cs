/*
 * Manages a paged grid of POS bank rate entries. New, copy-new and edit all open the same modal
 * set page through doShowPosInfo with flag 0, 1 or 2 and the selected row's values as page params,
 * and refresh the current page when it reports OK. Delete, start and stop send the selected row's
 * rateid to the service and refresh the page only when the callback reports success. Query opens a
 * filter dialog and reloads the pager with the usercode and fullname it returns.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient;
using CarpaServer.Pos.Proxy;
using CarpaClient.Common;
namespace CarpaClient.Pos
{
    public class POSBankRateLineAction: PageAction<POSBankRateLineForm, POSBankRateLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 新增
        /// </summary>
        internal void donewadd(object sender, EventArgs e)
        {
            // A plain new entry still passes the selected row, so the set page gets that row's
            // values along with flag 0.
            var hItem = this.Form.grid.SelectedRowData;
            doShowPosInfo(0, hItem);
        }
        private void doShowPosInfo(int flag, IHashObject data)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(POSBankRateSetAction));
            // A null or empty row copies nothing, so the set page then receives only the flag.
            if (data != null && data.Count != 0)
                data.CopyTo(action.PageParams);
            // The flag is set after the copy, so it replaces any flag key taken from the row.
            action.PageParams["flag"] = flag;
            action.ExecuteModal();
            // Each of the three flags the callers use attaches the same refresh; any other value
            // would attach none.
            switch (flag)
            {
                case 0:
                case 1:
                case 2:
                    action.Form.Ok += (a, b) =>
                    {
                        this.Form.grid.Pager.RefreshPage();
                    };
                    break;
            }
        }


        /// <summary>
        /// 复制新增
        /// </summary>
        internal void docopyadd(object sender, EventArgs e)
        {
            var hItem = this.Form.grid.SelectedRowData;
            doShowPosInfo(1, hItem);
        }


        /// <summary>
        /// 编辑
        /// </summary>
        internal void doupdate(object sender, EventArgs e)
        {
            var hItem = this.Form.grid.SelectedRowData;
            doShowPosInfo(2, hItem);
        }


        /// <summary>
        /// 删除
        /// </summary>
        internal void dodelete(object sender, EventArgs e)
        {
            var hItem = this.Form.grid.SelectedRowData;
            // Without a selected row, nothing is sent to the service.
            if (hItem == null || hItem.Count == 0)
                return;
            // A row without rateid sends 0.
            int rateid = hItem.GetValue<int>("rateid", 0);
            this.Service.DoDelete(rateid, (success) =>
            {
                // RefreshPage reloads the current page, so the grid stays on the same page after
                // the delete.
                if (success)
                    this.Form.grid.Pager.RefreshPage();
            });
        }


        /// <summary>
        /// 查询
        /// </summary>
        internal void doquery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            action.PageParams["dbname"] = "posbankrate";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Only usercode and fullname are taken from the filter form; the empty callback
                // means nothing else happens after the reload.
                HashObject condition = new HashObject();
                condition["usercode"] = action.Form.SaveData()["usercode"];
                condition["fullname"] = action.Form.SaveData()["fullname"];
                this.Form.grid.Pager.Refresh(condition, () =>
                {

                });
            };
        }

        /// <summary>
        /// 启用
        /// </summary>
        internal void dostart(object sender, EventArgs e)
        {
            var hItem = this.Form.grid.SelectedRowData;
            if (hItem == null || hItem.Count == 0)
                return;
            // The rateid column is sent, as in delete, even though the local variable is named
            // typeid.
            int typeid = hItem.GetValue<int>("rateid", 0);
            this.Service.DoStart(typeid, (success) =>
            {
                if (success)
                    this.Form.grid.Pager.RefreshPage();
            });
        }

        /// <summary>
        /// 停用
        /// </summary>
        internal void dostop(object sender, EventArgs e)
        {
            var hItem = this.Form.grid.SelectedRowData;
            if (hItem == null || hItem.Count == 0)
                return;
            int typeid = hItem.GetValue<int>("rateid", 0);
            // Mirrors dostart: same key and same refresh on success.
            this.Service.DoStop(typeid, (success) =>
            {
                if (success)
                    this.Form.grid.Pager.RefreshPage();
            });
        }
        public POSBankRateLineAction( POSBankRateLineForm form):base(form)
		{

        }
        public POSBankRateLineAction()
        {
        }
	
		protected override POSBankRateLineForm CreateForm()
		{
			// The form layout comes from the gaml resource at this path.
			return GamlReader.LoadForm<POSBankRateLineForm>("Pos/POSBankRateLine.gaml");
		}
    }
}
