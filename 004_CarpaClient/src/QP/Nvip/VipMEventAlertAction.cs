/*
 * Lists member event reminders in a paged grid loaded from VipMEventAlert.gaml, with export and
 * print each gated by its own Limit flag. doSendMessage sends a bulk message to every row in the
 * result set. doSearch lets the user choose a card-expiry window and then reloads the grid with
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 会员事项提醒
    /// </summary>
	public class VipMEventAlertAction : ReportBasePager<VipMEventAlertForm, CarpaServer.QP.Nvip.Proxy.VipMEventAlertServiceProxy>
	{
        public VipMEventAlertAction(VipMEventAlertForm form) : base(form)
        {
        }

        public VipMEventAlertAction()
        {
        }

        protected override VipMEventAlertForm CreateForm()
        {
            return GamlReader.LoadForm<VipMEventAlertForm>("QP/Nvip/VipMEventAlert.gaml");
        }

        //业务期列检查权限
        public override bool ExportLimit() { return Limit.LIMIT_QP_NIVP_EVENTALERT_EXPORT; }
        public override bool PrintLimit() { return Limit.LIMIT_QP_NIVP_EVENTALERT_PRINT; }

		public override void Initialize()
		{
			base.Initialize();
		}

        public void doSendMessage(object sender, EventArgs e)
        {
            // getAllDataTable fetches the rows by the pager's client id, so the messages use the
            // btel and bname fields of the full result set rather than only the rows on screen.
            Service.getAllDataTable(Form.grid.PagerClientId, delegate(IList data)
            {
                 AppUtils.sendMultiMessage(data,"btel","bname");
            });
        }

        /// <summary>
        /// 查看到期卡类型
        /// </summary>
        public void doSearch(object sender, EventArgs e)
        {
            // The current query is cloned so that the reload keeps every existing condition and
            // changes only intday.
            IHashObject pdata = Form.grid.Pager.QueryParams.Clone();
            VipMCardALertInputAction action = ObjectFactory.Create<VipMCardALertInputAction>(typeof(VipMCardALertInputAction));
            pdata["bflag"] = "1";
            pdata.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject returnRow = action.ReturnRowData;
                // intday comes from the row the dialog returns and replaces any earlier value
                // before the grid is refreshed.
                pdata["intday"] = returnRow["intday"];
                Form.grid.Pager.Refresh(pdata);
            };
        }
	}
}
