/*
 * Shows a paged report of lapsed members, loaded from VipDisappearDetail.gaml and served by
 * VipDisappearDetailServiceProxy. Export and printing are allowed only when the matching Limit
 * flags are set. doConfirm opens VipDisappearInputAction to collect new criteria and reloads the
 * grid with them, and DoCellRowColor colours the state column by each row's deleted value.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.QP.Nvip
{
	public class VipDisappearDetailAction : ReportBasePager<VipDisappearDetailForm, CarpaServer.QP.Nvip.Proxy.VipDisappearDetailServiceProxy>
	{
        public VipDisappearDetailAction(VipDisappearDetailForm form) : base(form)
        {
        }

        public VipDisappearDetailAction()
        {
        }

        protected override VipDisappearDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipDisappearDetailForm>("QP/Nvip/VipDisappearDetail.gaml");
        }

        //业务期列检查权限
        public override bool ExportLimit() { return Limit.LIMIT_QP_NIVP_DISAPPEAR_EXPORT; }
        public override bool PrintLimit() { return Limit.LIMIT_QP_NIVP_DISAPPEAR_PRINT; }

		public override void Initialize()
		{
			base.Initialize();
		}

        /// <summary>
        /// 核对事情
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipDisappearInputAction));
            // The "notre" flag set to "1" goes to the input page before it runs.
            action.PageParams["notre"] = "1";
             action.ExecuteModal();
        // When the input form is confirmed, its PageParams and this page's PageParams are copied
        // into each other, so the hash used for the reload also carries this page's existing keys.
        action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
        {
            IHashObject form = action.Form.PageParams;
            form.CopyTo(PageParams);
            PageParams.CopyTo(form);
            CarpaClient.GridPagerRefresh.doGridPagerRefresh(form, null, null, Form.grid);
        };

          
        }

        /// <summary>
        /// 改变颜色值
        /// </summary>
        public void DoCellRowColor(object sender, DataGridCellRenderingEventArgs e)
        {
            string state = (e.RowData as IHashObject).GetValue<string>("state");
            IHashObject lineData = (IHashObject)e.RowData;
            // Only the state column is coloured, and its colour comes from the row's deleted field
            // rather than from state. For example, deleted "0" gives green, "2" gives red, and any
            // other value gives black.
            if (e.Column.DataField == "state")
            {
                if (lineData["deleted"].ToString() == "0") e.TextColor = "green";
                else if (lineData["deleted"].ToString() == "2") e.TextColor = "red";
                else e.TextColor = "black";
            }
        }
	}
}
