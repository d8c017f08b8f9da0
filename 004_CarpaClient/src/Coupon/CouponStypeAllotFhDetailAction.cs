/*
 * Shows a paged detail report on coupon stype allotment. Export and print depend on two limit
 * flags. doQuery opens CouponStypeAllotFhInputAction modally with OpenType "1". When the user
 * confirms, the data saved from that form becomes the grid's new query parameters. doOutDetail
 * merges the current query conditions with the selected row and opens
 * CouponStypeAllotFhDetailBillAction as an MDI page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Utils;
using CarpaClient.Plug;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotFhDetailAction : ReportBasePager<CouponStypeAllotFhDetailForm, CouponStypeAllotFhDetailServiceProxy>
    {

        /// <summary>
        /// 业务成员变量，该方法在Initialize过程中被执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 根据模块编码决定是否导出Excel
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool ExportLimit()
        {
            // The export command is allowed only when this limit flag is true.
            return Limit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_EXPORT;
        }

        /// <summary>
        /// 根据模块编码决定是否打印
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool PrintLimit()
        {
            // The print command is allowed only when this limit flag is true.
            return Limit.LIMIT_COUPON_STYPE_ALLOT_CK_QUERY_PRINT;
        }

        /// <summary>
        /// 打开查询条件页面，确定后按新条件刷新列表。
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">参数</param>
        internal void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhInputAction));
            action.PageParams["OpenType"] = "1";
            // The handler is attached before ExecuteModal, so it is already in place when the user
            // presses Ok on the input page.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject row = action.Form.SaveData();
                // The saved input data is passed as the whole parameter set, so it replaces the
                // current conditions instead of being merged with them.
                this.Form.grid.Pager.Refresh(row);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 下级详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOutDetail(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;

            // Without a selected row, no detail page opens.
            if (row == null)
                return;

            // A new hash object gathers both sources, so the detail page gets the query conditions
            // followed by the selected row's fields.
            IHashObject detail = new HashObject();
            this.Form.grid.Pager.QueryParams.CopyTo(detail);
            row.CopyTo(detail);

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CouponStypeAllotFhDetailBillAction));

            new ActionFormEvent().doExecuteMDI(action, detail, this.Form);
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">整单表单</param>
        public CouponStypeAllotFhDetailAction(CouponStypeAllotFhDetailForm form)
            : base(form)
        {
        }
        /***** 需要手动添加的代码 *****/
        public CouponStypeAllotFhDetailAction()
        {
        }

        protected override CouponStypeAllotFhDetailForm CreateForm()
        {
            //需要加载的gaml文件
            return GamlReader.LoadForm<CouponStypeAllotFhDetailForm>("Coupon/CouponStypeAllotFhDetail.gaml");
        }


    }
}
