namespace CarpaClient.QP.Pose
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.QP.Pose.Proxy;

    /// <summary>
    /// 门店日销售明细 report, opened by PosDaySaleInputAction with the conditions as page params.
    /// </summary>
    public class PosDaySaleDetailAction : ReportBasePager<PosDaySaleDetailForm, PosDaySaleDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.StypeName.IsVisible = SysData.IfSType;
            this.Form.lblStype.IsVisible = SysData.IfSType;
            ShowHeader(this.PageParams);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_PRINT;
        }

        private void ShowHeader(IHashObject data)
        {
            this.Form.startdate.Text = data.GetValue<string>("startdate", "") + " " + data.GetValue<string>("starttime", "");
            this.Form.enddate.Text = data.GetValue<string>("enddate", "") + " " + data.GetValue<string>("endtime", "");
            this.Form.StypeName.Text = data.GetValue<string>("sfullname", "");
        }

        /// <summary>
        /// Asks the conditions again (as PosDepositPickUpBaseAction.doShowBill opens its input)
        /// and requeries the grid with them.
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PosDaySaleInputAction>(typeof(PosDaySaleInputAction));
            action.PageParams = new HashObject { { "notre", 1 } };
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject query = new HashObject();
                query["ktypeid"] = action.Form.ktypeFullName.Value;
                query["stypeid"] = SysData.IfSType ? action.Form.stypeFullName.Value : "00001";
                query["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                query["posid"] = action.Form.posFullName.Value;
                query["ptypeid"] = action.Form.ptypeFullName.Value;
                query["startdate"] = action.Form.StartDate.Value;
                query["enddate"] = action.Form.EndDate.Value;
                query["starttime"] = action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : "";
                query["endtime"] = action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : "";
                query["isretail"] = action.Form.CheckRetail.IsChecked ? "1" : "0";
                query["isretailback"] = action.Form.CheckRetailBack.IsChecked ? "1" : "0";
                query["isposbill"] = action.Form.CheckPosBill.IsChecked ? "1" : "0";
                query["OperatorID"] = UserInfo.UserID;
                this.Form.grid.Pager.Refresh(query);
                ShowHeader(query);
            };
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public PosDaySaleDetailAction(PosDaySaleDetailForm form) : base(form) { }
        public PosDaySaleDetailAction() { }

        protected override PosDaySaleDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PosDaySaleDetailForm>("QP/Pose/PosDaySaleDetail.gaml");
        }
    }
}
