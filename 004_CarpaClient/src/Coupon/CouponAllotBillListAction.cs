/*
 * Lists coupon allot bills and launches the filter, view, add, edit and delete actions on them.
 * Initialize enables each button from its own permission flag and shows the branch column only
 * when SysData.IfSType is set. View, edit and delete first ask the server whether the selected
 * bill still exists. Edit and delete also require a draft bill, one whose ifcheck is not "t".
 * Saving from the filter, add or edit form refreshes the grid pager.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Application=System.Windows.Application;
using CarpaClient;
using CarpaClient.Coupon;
using CarpaClient.Plug;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Coupon
{
    /// <summary>
    /// 券调拨单列表 Action
    /// </summary>

    public  class CouponAllotBillListAction : ReportBasePager<CouponAllotBillListForm, CouponAllotBillListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each button's enabled state follows its own Limit flag.
            Form.btnAdd.IsEnabled = Limit.LIMIT_COUPON_ALLOTBILL;
            Form.btnEdit.IsEnabled = Limit.LIMIT_COUPON_ALLOTBILL_MODIFY;
            Form.btnView.IsEnabled = Limit.LIMIT_COUPON_ALLOTBILL_QUERY;
            Form.btnDel.IsEnabled = Limit.LIMIT_COUPON_ALLOTBILL_DELETE;
            //判断是总部账号
            Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 导出Excel按钮权限
        /// </summary>
        /// <returns>true为有，false为无</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_ALLOTBILLS_EXPORT;
        }
        /// <summary>
        /// 打印按钮权限
        /// </summary>
        /// <returns>true为有，false为无</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_ALLOTBILLS_PRINT;
        }


        internal void doFilter(object sender,EventArgs e)
        {

            // The OK handler is attached after ExecuteModal; the grid is refreshed from the filter
            // form's saved data when the user confirms.
            var action = ObjectFactory.Create<PageAction>(typeof(CouponAllotBillInputAction));
            action.PageParams["notre"] = 1;//为过滤条件显示为ALL
            action.ExecuteModal();
            action.Form.Ok+=delegate (object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                //获取查询界面的信息
                IHashObject request = action.Form.SaveData();
                string  coupontype = "";
                // Checked type boxes are combined. For example, boxes 1 and 3 give "1,3,", which
                // is trimmed to "1,3"; no boxes leave "".
                coupontype += request.GetValue<bool>("ckcoupontype1", false) ? "1," : "";
                coupontype += request.GetValue<bool>("ckcoupontype2", false) ? "2," : "";
                coupontype += request.GetValue<bool>("ckcoupontype3", false) ? "3," : "";
                request["coupontype"] = coupontype != "" ? (coupontype.Substring(0, coupontype.Length - 1)) : (coupontype);
                Form.grid.Pager.Refresh(request);
            };

        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject r = (IHashObject)e.RowData;
            if (r == null) return;
            var redword = r.GetValue<string>("redword");
            // redword "2" is drawn red and "1" blue; other values leave the colour untouched.
            if (redword == "2")
                e.TextColor = "red";
            else if (redword == "1")
                e.TextColor = "blue";
        }

        internal void doView(object sender,EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // CheckError receives true when the server reports that the bill no longer exists.
            UIUtils.CheckError(!Service.checkBillIsExists(row["billnumberid"].ToString()), "单据已经不存在，请确认！");
            // Opens the selected bill in audit view as a modal window.
            new ShowBillTraveler(EShowBillModel.AuditBill) { IfAudit = 1,EShowModal = EShowModal.Modal }.ShowBillGetFrom(Form.grid, 2, row.GetValue<int>("billtype"));
        }

        internal void doAdd(object sender,EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CouponAllotBillAction));
            action.ExecuteMDI();
            // OnBillSaved refreshes the list when the new bill is saved with OK.
            action.Form.Ok += OnBillSaved;
        }
        internal void doEdit(object sender,EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            UIUtils.CheckError(!Service.checkBillIsExists(row["billnumberid"].ToString()), "单据已经不存在，请确认！");
            // ifcheck "t" marks a non-draft bill; a missing value defaults to "" and counts as a
            // draft.
            UIUtils.CheckError(row.GetValue<string>("ifcheck", "") == "t", "只允许编辑单据状态为[草稿]的调拨单，请确认！");
            var action = ObjectFactory.Create<PageAction>(typeof(CouponAllotBillAction));
            // The bill id plus the ismodify and showsourcebill flags open CouponAllotBillAction on
            // the existing bill in edit mode.
            action.PageParams["billnumberid"] = row["billnumberid"];
            action.PageParams["ismodify"] = 1;
            action.PageParams["showsourcebill"] = 1;
            action.ExecuteMDI();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.grid.Pager.Refresh();
            };
        }

        internal void doDel(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            UIUtils.CheckError(!Service.checkBillIsExists(row["billnumberid"].ToString()), "单据已经不存在，请确认！");
            UIUtils.CheckError(row.GetValue<string>("ifcheck", "") == "t", "只允许删除单据状态为[草稿]的调拨单，请确认！");
            var par = new HashObject();
            par["billnumberid"] = row["billnumberid"];
            // The server delete runs only after the user confirms.
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除选中调拨单\n\n[ 确定 ]即删除选中调拨单  [ 取消 ] 即放弃删除选中调拨单", delegate()
            {
                Service.doDel(par, delegate (int result)
                {                    
                    // Result codes: 0 shows success and refreshes after the message closes, -1
                    // reports a non-draft bill, and positive values report failure. Other negative
                    // values show nothing.
                    if (result == 0)
                    {
                        MessageBox.Show("删除成功！", delegate() { Form.grid.Pager.Refresh(); });
                    }
                    else
                    {
                        UIUtils.CheckError(result == -1, "只允许删除单据状态为[草稿]的调拨单，请确认！");
                        UIUtils.CheckError(result > 0, "删除失败！");
                    }
                    
                });
            });
        }
        

        #region 构造方法
        public CouponAllotBillListAction(CouponAllotBillListForm form)
            : base(form) { }
        public CouponAllotBillListAction()
            : base() { }

        protected override CouponAllotBillListForm CreateForm()
        {
            return GamlReader.LoadForm<CouponAllotBillListForm>("Coupon/CouponAllotBillList.gaml");
        }
        #endregion

        /// <summary>
        /// Shared OK handler that reloads the current list.
        /// </summary>
        private void OnBillSaved(object sender1, System.ComponentModel.CancelEventArgs e1)
        {
            Form.grid.Pager.Refresh();
        }
    }
}
