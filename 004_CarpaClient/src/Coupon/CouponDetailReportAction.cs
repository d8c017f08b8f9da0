/*
 * Collects the filters for the coupon detail query and hands them to CouponDetailReportShowAction,
 * which is opened as an MDI page before this form closes. Initialize pre-fills the date range.
 * doConfirm either calls the form's own DoOk, or packs the form data, the checkbox choices and the
 * trimmed text fields into the show action's PageParams.
 */
using System;
using Carpa.Silverlight;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using CarpaServer.Vch.Proxy;
using System.Collections.Generic;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券明细查询
    /// </summary>
    public class CouponDetailReportAction : ReportBasePager<CouponDetailReportForm, CouponDetailReportServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize so the form's date boxes already exist when they are
            // filled from SysData.MothFirstDay and SysData.CruDate.
            Init();
        }

        private void Init()
        {
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            //根据回车行键打开界面
            if (this.PageParams.GetValue<string>("OpenType", "0") == "1")
            {
                // When PageParams carries OpenType "1" (the default is "0"), none of the parameter
                // packing below runs and the form's DoOk handles the confirm.
                this.Form.DoOk();
            }
            else
            {
                var m = this.Form.SaveData();
                // Builds a list of the checked types, each with a leading comma: djq gives 1, zkq
                // gives 2 and dhq gives 3. So djq plus dhq yields ",1,3", which is trimmed to
                // "1,3". With nothing checked the value stays empty.
                var type = "";
                if (this.Form.djq.IsChecked)
                {
                    type += ",1";
                }
                if (this.Form.zkq.IsChecked)
                {
                    type += ",2";
                }
                if (this.Form.dhq.IsChecked)
                {
                    type += ",3";
                }
                if (type.Length > 0)
                {
                    type = type.Substring(1, type.Length - 1);
                }
                if (m.GetValue<DateTime>("startdate").CompareTo(m.GetValue<DateTime>("enddate")) > 0)
                {
                    UIUtils.CheckError(true, "开始日期不能大于截止日期");
                    this.Form.enddate.Focus();
                }

                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                var action = ObjectFactory.Create<CouponDetailReportShowAction>(typeof(CouponDetailReportShowAction));               
                // The dates are read as DateTime and written back as yyyy-MM-dd strings, so the
                // show action receives text rather than DateTime values.
                m["startdate"] = m.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd"); 
                m["enddate"] = m.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");                
                m["coupontype"] = type;
                // Commas in the coupon name are replaced by semicolons before the name is passed
                // on.
                m["couponname"] = this.Form.CouponName.Text.Trim().Replace(',', ';');
                m["couponusercode"] = this.Form.CouponUserCode.Text.Trim();
                
                m["stypename"] = this.Form.Subsite.Text.Trim();
                // Every key in m, including any other fields returned by SaveData, is copied into
                // the new action's PageParams before the action runs.
                m.CopyTo(action.PageParams);
                action.ExecuteMDI();
                this.Form.Close();
            }
        }
        public CouponDetailReportAction(CouponDetailReportForm form)
            : base(form)
        {
        }
        public CouponDetailReportAction()
        {
        }
        protected override CouponDetailReportForm CreateForm()
        {
            return GamlReader.LoadForm<CouponDetailReportForm>("Coupon/CouponDetailReport.gaml");
        }
    }
}
