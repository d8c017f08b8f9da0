namespace CarpaClient.QP.Pose
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.QP.Pose.Proxy;

    /// <summary>
    /// 门店日销售明细 condition dialog (menu LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_QUERY), the
    /// day twin of PosMonthSaleInputAction: a date range with optional times instead of a month.
    /// </summary>
    public class PosDaySaleInputAction : ReportBasePager<PosDaySaleInputForm, PosDaySaleInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.StartDate.Text = SysData.MonthProcDate;
            this.Form.EndDate.Text = SysData.CruDate;
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.StartTime.IsEnabled = false;
            this.Form.EndTime.IsEnabled = false;
            this.Form.StartTime.Value = "00:00:00";
            this.Form.EndTime.Value = "00:00:00";
            this.Form.CheckRetail.IsChecked = true;
            this.Form.CheckRetailBack.IsChecked = true;
            this.Form.CheckPosBill.IsChecked = true;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction detail = ObjectFactory.Create<PageAction>(typeof(PosDaySaleDetailAction));
            IHashObject hashObject = new HashObject();
            hashObject["ktypeid"] = this.Form.ktypeFullName.Value;
            hashObject["kfullname"] = string.IsNullOrEmpty(this.Form.ktypeFullName.Text) ? "全部仓库" : this.Form.ktypeFullName.Text;
            hashObject["stypeid"] = SysData.IfSType ? this.Form.stypeFullName.Value : "00001";
            hashObject["sfullname"] = string.IsNullOrEmpty(this.Form.stypeFullName.Text) ? "全部分支机构" : this.Form.stypeFullName.Text;
            hashObject["posid"] = this.Form.posFullName.Value;
            hashObject["ptypeid"] = this.Form.ptypeFullName.Value;
            hashObject["startdate"] = this.Form.StartDate.Value;
            hashObject["enddate"] = this.Form.EndDate.Value;
            hashObject["starttime"] = this.Form.TimeEnable.IsChecked ? this.Form.StartTime.Value : "";
            hashObject["endtime"] = this.Form.TimeEnable.IsChecked ? this.Form.EndTime.Value : "";
            hashObject["isretail"] = this.Form.CheckRetail.IsChecked ? "1" : "0";
            hashObject["isretailback"] = this.Form.CheckRetailBack.IsChecked ? "1" : "0";
            hashObject["isposbill"] = this.Form.CheckPosBill.IsChecked ? "1" : "0";
            this.PageParams.CopyTo(hashObject);
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            hashObject.CopyTo(detail.PageParams);
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                detail.ExecuteMDI();
                this.Form.DoOk();
            }
        }

        internal void doTimeEnableClick(object sender, EventArgs e)
        {
            this.Form.StartTime.IsEnabled = this.Form.TimeEnable.IsChecked;
            this.Form.EndTime.IsEnabled = this.Form.TimeEnable.IsChecked;
            if (!this.Form.TimeEnable.IsChecked)
            {
                this.Form.StartTime.Value = "00:00:00";
                this.Form.EndTime.Value = "00:00:00";
            }
        }

        public PosDaySaleInputAction(PosDaySaleInputForm form) : base(form) { }
        public PosDaySaleInputAction() { }

        protected override PosDaySaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosDaySaleInputForm>("QP/Pose/PosDaySaleInput.gaml");
        }
    }
}
