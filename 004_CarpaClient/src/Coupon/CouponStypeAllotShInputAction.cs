/*
 * Filter dialog for the coupon store-type allot report, defaulting to the current month and to the
 * user's own store type as the receiving side. Confirm either returns the data to a caller that
 * opened it with OpenType "1", or by default opens the list report in a new MDI page and closes
 * itself.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotShInputAction : ReportBasePager<CouponStypeAllotShInputForm, CouponStypeAllotShInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypeOut.Value = "";
            Form.stypeOut.Text = "";

            // The receiving store type is set both on the control and in the data controller,
            // under the keys sfullname1 and stypeid1.
            Form.stypeIn.Text = UserInfo.SFullName;
            Form.stypeIn.Value = UserInfo.StypeID;
            Form.DataController.SetValue("sfullname1", UserInfo.SFullName);
            Form.DataController.SetValue("stypeid1", UserInfo.StypeID);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // OpenType defaults to "0" when absent. Only "1", as set by the detail report's query,
            // returns through DoOk, and the caller then reads SaveData itself.
            if (PageParams.GetValue<string>("OpenType", "0") == "1")
            {
                this.Form.DoOk();
            }
            else
            {
                PageAction action = ObjFty.New<CouponStypeAllotShListAction>();
                data.CopyTo(action.PageParams);
                action.ExecuteMDI();
                this.Form.Close();
            }
            
        }

        public CouponStypeAllotShInputAction(CouponStypeAllotShInputForm form) : base(form)
        {
        }

        public CouponStypeAllotShInputAction()
        {
        }

        protected override CouponStypeAllotShInputForm CreateForm()
        {
            return GamlReader.LoadForm<CouponStypeAllotShInputForm>("Coupon/CouponStypeAllotShInput.gaml");
        }
    }
}
