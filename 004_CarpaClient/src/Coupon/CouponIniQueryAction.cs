/*
 * Drives an opening-coupon query report: the form comes from a gaml layout, and print and export
 * are gated by permission flags. Querying and entering each open a modal child action whose Ok
 * handler builds a HashObject of filter values and passes it to the grid pager. Editing takes the
 * selected grid row, adds ktypeid and stypeid from the page parameters, and opens the edit page as
 * an MDI window.
 */
namespace CarpaClient.Coupon
{
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaServer.Coupon.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using System.ComponentModel;
    using SelneFen.Coupon;

    public class CouponIniQueryAction : ReportBasePager<CouponIniQueryForm, CouponIniQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_COUPON_PRINT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_COUPON_REPORT;
        }

        internal void QueryCoupon(object sender, EventArgs e)
        {
            CouponQueryAction action = ObjectFactory.Create<CouponQueryAction>(typeof(CouponQueryAction), new object[0]);
            // Runs only when the query dialog confirms; it combines this form's current KType with
            // the dialog's code and name, turning null text into empty strings.
            action.Form.Ok += delegate(object form, CancelEventArgs args)
            {
                HashObject child = new HashObject();
                child["OperatorId"] = UserInfo.UserID;
                child["KTypeID"] = base.Form.KType.Value;
                child["couponusercode"] = action.Form.Code.Value ?? string.Empty;
                child["couponfullname"] = action.Form.Name.Value ?? string.Empty;
                child["State"] = -1;
                child["type"] = 0;
                base.Form.grid.Pager.Refresh(child);
            };
            action.ExecuteModal();
        }

        public void doInput(object sender, EventArgs e)
        {
            CouponIniEnteringAction action = ObjectFactory.Create<CouponIniEnteringAction>(typeof(CouponIniEnteringAction), new object[0]);
            action.PageParams["OpenType"] = "1";
            action.ExecuteModal();

            //成功后刷新
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Unlike the query path, the code here is blank and type is 1, and the saved data
                // also replaces base.PageParams, which OpenCouponIniEdit later reads for ktypeid
                // and stypeid.
                IHashObject child = action.Form.SaveData(false, true);
                child["couponfullname"] = action.Form.CouponName.Text.Trim().Replace(';',',');
                child["couponusercode"] = "";
                child["type"] = 1;
                base.PageParams = child;
                //作为显示用的券类型名称固定取为KType选项中的名称
                base.Form.kfullnametext.Text = action.Form.ktypeFullName.Text.Trim().Replace(',',';');
                base.Form.grid.Pager.Refresh(child);
            };
        }

        public void DoModify(object sender, EventArgs e)
        {
            // The edit button and a grid double-click share the same handling.
            this.OpenCouponIniEdit();
        }

        public void DoModifyByDBClick(object sender, EventArgs e)
        {
            this.OpenCouponIniEdit();
        }

        private void OpenCouponIniEdit()
        {
            IHashObject selectedRowData = base.Form.grid.SelectedRowData;
            // An empty object stands in for no selection, so the count check below reports the
            // select-a-row message through UIUtils.CheckError instead of failing on null.
            if (selectedRowData == null)
            {
                selectedRowData = new HashObject();
            }
            IHashObject param = selectedRowData.Clone();
            if ((param == null) || (param.Count < 1))
            {
                UIUtils.CheckError(true, "请选择券编码行！");
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CouponIniEditAction), new object[0]);
            // These ids come from the page parameters, which doInput overwrites with the entering
            // dialog's saved data.
            param["ktypeid"] = base.PageParams.GetValue<string>("ktypeid");
            param["stypeid"] = base.PageParams.GetValue<string>("stypeid");
            action.PageParams = param;
            action.ExecuteMDI();
        }

        public CouponIniQueryAction(CouponIniQueryForm form) : base(form)
        {
        }

        public CouponIniQueryAction()
        {
        }

        protected override CouponIniQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CouponIniQueryForm>("Coupon/CouponIniQuery.gaml");
        }
    }
}
