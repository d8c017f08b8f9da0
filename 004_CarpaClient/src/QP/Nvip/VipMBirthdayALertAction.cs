/*
 * Paged report page whose export and print are gated by Limit flags. doSendMessage fetches data
 * through the grid's PagerClientId and passes it to AppUtils.sendMultiMessage with the btel and
 * bname field names. doSearch opens an input dialog seeded with the grid's current query, then
 * refreshes the grid with the intday value the dialog returns.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Net;
using System.Collections;
using System.Windows;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 会员生日提醒
    /// </summary>
    public class VipMBirthdayALertAction : ReportBasePager<VipMBirthdayALertForm,VipMBirthdayALertServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_NIVP_BIRTHDAYALERT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_NIVP_BIRTHDAYALERT_PRINT;
        }
        #region 发送消息
        public void doSendMessage(object sender, EventArgs e)
        {
            Service.getAllDataTable(Form.grid.PagerClientId, delegate(IList data)
            {
                AppUtils.sendMultiMessage(data, "btel", "bname");
            });

        }
        #endregion
        /// <summary>
        /// 查询
        /// </summary>
        public void doSearch(object sender,EventArgs e)
        {
            //根据生日查询
            IHashObject pdata = Form.grid.Pager.QueryParams.Clone();
            VipMCardALertInputAction action = ObjectFactory.Create<VipMCardALertInputAction>(typeof(VipMCardALertInputAction));
            // pdata is a clone of the grid's query, so setting bflag and later intday leaves the
            // pager's own parameters unchanged until Refresh receives the copy.
            pdata["bflag"] = "1";
            pdata.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Only intday is taken from the dialog's ReturnRowData; every other query value
                // stays as it was.
                IHashObject obj = action.ReturnRowData;
                pdata["intday"] = obj["intday"];
                Form.grid.Pager.Refresh(pdata);
            };
        }

        public VipMBirthdayALertAction(VipMBirthdayALertForm form)
            : base(form)
        {
        }

        public VipMBirthdayALertAction()
        {
        }

        protected override VipMBirthdayALertForm CreateForm()
        {
            return GamlReader.LoadForm<VipMBirthdayALertForm>("QP/Nvip/VipMBirthdayALert.gaml");
        }
    }
}
