/*
 * Drives the coupon tracking input form. Initialize fills the date range from SysData, the
 * all-events handler sets the four event checkboxes as a group, and doConfirm saves the form and
 * calls DoOk when the page parameter notre is 1.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class CouponTrackInputAction: ReportBasePager<CouponTrackInputForm, CouponTrackInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from SysData.MonthProcDate to SysData.CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;

        }
        internal void doConfirm(object sender, EventArgs e)
        {
            var outdata=Form.SaveData(false, true);
            // DoOk runs only when the page was opened with notre set to 1; otherwise only the save
            // runs.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
        }

        internal void doAllEventsChange(object sender, EventArgs e)
        {
            // An unchecked allevents sets all four event boxes to checked, and a checked allevents
            // clears them all.
            if (Form.allevents.IsChecked == false)
            {
                Form.instock.IsChecked = true;
                Form.outstock.IsChecked = true;
                Form.consume.IsChecked = true;
                Form.invalid.IsChecked = true;

            }
            else
            {
                Form.instock.IsChecked = false;
                Form.outstock.IsChecked = false;
                Form.consume.IsChecked = false;
                Form.invalid.IsChecked = false;
            }
        }
        public CouponTrackInputAction(CouponTrackInputForm form):base(form)
        {
        }
        public CouponTrackInputAction()
            : base()
        { 
        }
        protected override CouponTrackInputForm CreateForm()
        {
            return GamlReader.LoadForm<CouponTrackInputForm>("Vch/CouponTrackInput.gaml");
        }
    }
}
