/*
 * Lists coupon exchange goods plans in a paged grid and routes the add, modify and void actions.
 * Initialize shows each button only under the permission that its handler checks again before
 * acting. Add and modify open CouponEditAction modally with optype "a" or "m" and refresh the grid
 * when that form closes. Void asks for confirmation, calls the server and refreshes the grid on
 * success.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using System.Windows;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 优惠券兑换商品列表
    /// </summary>
    public class CouponListAction : ReportBasePager<CouponListForm, CouponListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnImport.IsVisible = Limit.LIMIT_EXCHANGEGOODSPLAN_IMPORT;
            Form.btnPrint.IsVisible =  Limit.LIMIT_EXCHANGEGOODSPLAN_PRINT;
            Form.btnAdd.IsVisible = Limit.LIMIT_EXCHANGEGOODSPLAN_VCHTYPE;
            Form.btnModify.IsVisible = Limit.LIMIT_EXCHANGEGOODSPLAN_EDIT;
            Form.btnCancel.IsVisible = Limit.LIMIT_EXCHANGEGOODSPLAN_CANCEL;
            Form.grid.AllowExport = Limit.LIMIT_EXCHANGEGOODSPLAN_EXPORT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EXCHANGEGOODSPLAN_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EXCHANGEGOODSPLAN_PRINT;
        }

        /// <summary>
        /// 增加（单据录入）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAdd(object sender, EventArgs e)
        {
            // CheckError receives the negated permission, so it reports only when the right is
            // missing.
            UIUtils.CheckError(!Limit.LIMIT_EXCHANGEGOODSPLAN_VCHTYPE, "您没有录入优惠券兑换商品方案权限！");
            PageAction form = ObjectFactory.Create<PageAction>(typeof(CouponEditAction));
            form.PageParams["optype"] = "a";
            form.ExecuteModal();
            // gcf reloads the current page once the edit form closes, so a newly added plan
            // appears.
            form.Form.Closed += gcf;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doUpdate(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_EXCHANGEGOODSPLAN_EDIT, "您没有修改优惠券兑换商品方案权限！");
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            // The position is captured before the form opens and is reselected after the page
            // reloads. Because reselection is by position, a different record may be selected if
            // the reload changed the row order.
            int index = Form.grid.SelectedRowIndex;

            PageAction form = ObjectFactory.Create<PageAction>(typeof(CouponEditAction));
            form.PageParams["optype"] = "m";
            // Every field of the selected row is copied into the edit form's parameters alongside
            // optype "m".
            row.CopyTo(form.PageParams);
            form.ExecuteModal();

            form.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.RefreshPage(delegate()
                {
                    Form.grid.SetSelectedRowIndex(index, false);
                });
            };
        }
        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCancel(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_EXCHANGEGOODSPLAN_CANCEL, "您没有作废优惠券兑换商品方案权限！");
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // An isvaild of 1 marks a plan as already voided, so only a message is shown and no
            // server call is made.
            if (row.GetValue<int>("isvaild") == 1)
            {
                MessageBox.Show("该记录已作废！");
            }
            else
            {
                int index = Form.grid.SelectedRowIndex;
                string confirmMsg = "是否将此优惠券兑换商品方案作废？";
                MessageBoxConfirm.ConfirmOk(confirmMsg, delegate()
                {
                    // The plan is identified by its billnumberid, and the callback receives a
                    // boolean. The grid is refreshed only from the success message's callback; on
                    // failure it is left as is.
                    Service.DoCancelCoupon(row.GetValue<int>("billnumberid"), (result) =>
                    {
                        if (result)
                            MessageBox.Show("该记录成功作废！",()=> Form.grid.Pager.RefreshPage());
                        else
                            MessageBox.Show("该记录作废失败！");
                    });
                });
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doImport(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_EXCHANGEGOODSPLAN_IMPORT, "您没有导入优惠券兑换商品方案权限！");
        }

        public CouponListAction(CouponListForm form)
            : base(form)
        { }

        public CouponListAction()
        { }

        protected override CouponListForm CreateForm()
        {
            return GamlReader.LoadForm<CouponListForm>("Vch/CouponList.gaml");
        }

        void gcf(object senders, EventArgs e1)
        {
            // Closed handler attached by doAdd; it reloads the grid's current page.
            Form.grid.Pager.RefreshPage();
        }
    }
}
