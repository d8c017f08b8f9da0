using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml.Attributes;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient;
using SelneFen.Coupon;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 进销存统计-优惠券消费统计
    /// </summary>
    public class CouponConsumeListAction : ReportBasePager<CouponConsumeListForm,CarpaServer.Coupon.Proxy.CouponConsumeListServiceProxy>
    {
        /// <summary>
        /// Seeds the date boxes from the page parameters "startdate" and "enddate", which must be
        /// present; the sending-unit column is shown only when SysData.IfSType is set.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();

            this.Form.grid.FindColumn("sendUnitFullname").IsVisible = SysData.IfSType;
        }
        
        #region 权限控制 ExportLimit
        public override bool ExportLimit()
        {
            return Carpa.Client.Utility.Limit.LIMIT_COUPON_CONSUME_EXPORT;
        }
        #endregion

        #region 权限控制 PrintLimit
        public override bool PrintLimit()
        {
            return Carpa.Client.Utility.Limit.LIMIT_COUPON_CONSUME_PRINT;
        }
        #endregion



        #region 鼠标放到行上方法
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion


        /// <summary>
        /// Opens the bill behind the selected row in audit mode, using the row's billtype; does
        /// nothing when no row is selected.
        /// </summary>
        internal void doShowDetail(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;

            if (rowData == null)
            {
                return;
            }

            int billtype = rowData.GetValue<int>("billtype");
            ShowBillTraveler stuct = new ShowBillTraveler(EShowBillModel.AuditBill);
            stuct.ShowBill(this.Form.grid, billtype);
        }


        /// <summary>
        /// Opens the filter dialog with "notre" set to 1; once it is confirmed, the grid is
        /// requeried with the chosen conditions.
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CouponConsumeReportAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();

            // The Ok handler is attached after ExecuteModal returns, so it only fires if that call
            // does not block until the dialog closes.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData(false, true);
                // Cloning the pager's current parameters keeps keys this dialog does not set and
                // leaves the live set unchanged until Refresh receives the copy.
                IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
                queryParams["OperatorID"] = UserInfo.UserID;
                queryParams["StartDate"] = data.GetValue<string>("startdate");
                queryParams["EndDate"] = data.GetValue<string>("enddate");
                queryParams["CustonDepart"] = data.GetValue<string>("consumeunitid");
                queryParams["CustonStock"] = data.GetValue<string>("consumestockid");
                // Each coupon-kind checkbox becomes 1 or 0 for the server; Convert.ToBoolean
                // treats a null value as false, so an absent box counts as unchecked.
                queryParams["couponTypedjq"] = System.Convert.ToBoolean(data["coupondjq"]) ? 1 : 0;
                queryParams["couponTypezkq"] = System.Convert.ToBoolean(data["couponzkq"]) ? 1 : 0;
                queryParams["couponTypedhq"] = System.Convert.ToBoolean(data["coupondhq"]) ? 1 : 0;
                queryParams["CouponID"] = data.GetValue<string>("couponid");
                queryParams["CouponCode"] = data.GetValue<string>("couponcode");
                queryParams["BillTypes"] = data.GetValue<string>("billType");
                queryParams["BalanceUnit"] = data.GetValue<string>("balanceUnitID");
                queryParams["BusinessUnit"] = data.GetValue<string>("businessUnitID");
                // The date boxes are updated in the callback, after the refresh completes, so they
                // show the range that was actually queried.
                this.Form.grid.Pager.Refresh(queryParams, delegate()
                {

                    this.Form.startdate.Text = data.GetValue<string>("startdate");
                    this.Form.enddate.Text = data.GetValue<string>("enddate");
                });
            };
        }


        #region 行打底色
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion

        #region 构造函数

        public CouponConsumeListAction(CouponConsumeListForm form)
            : base(form)
        {
        }

        public CouponConsumeListAction()
        { 
        }

        #endregion

        protected override CouponConsumeListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CouponConsumeListForm>("Coupon/CouponConsumeList.gaml");
        }
    }
}
