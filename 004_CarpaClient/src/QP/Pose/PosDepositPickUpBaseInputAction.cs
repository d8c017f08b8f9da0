/*
 * Collects the filter conditions for the 收银员交款状态 (cashier deposit status) report and opens
 * PosDepositPickUpBaseAction. Initialize fills the dates from SysData and shows the branch
 * selectors only when branches are on. It also starts both time pickers disabled at 00:00:00. The
 * TimeEnable checkbox and the scheme-binding hook keep the pickers' enabled state matched to that
 * checkbox. doConfirm builds a fresh parameter hash from the controls and merges this page's own
 * PageParams into it. It copies the result into the new page's PageParams and then either opens
 * that page or only closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 收银员交款状态（输入条件）(实例)。
    /// </summary>
    public class PosDepositPickUpBaseInputAction : ReportBasePager<PosDepositPickUpBaseInputForm,CarpaServer.QP.Pose.Proxy.PosDepositPickUpBaseInputServiceProxy>
    {
        #region 基本操作
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;

            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;

            // The time filter is off until TimeEnable is checked, so both pickers start locked at
            // midnight.
            this.Form.StartTime.IsEnabled = false;
            this.Form.EndTime.IsEnabled = false;
            this.Form.StartTime.Value = "00:00:00";
            this.Form.EndTime.Value = "00:00:00";
        }
        #endregion

        #region 事件处理在pagaction中

        /// <summary>
        /// 确定
        /// </summary>
        internal void doConfirm(Object sender, EventArgs e)
        {
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(PosDepositPickUpBaseAction));
            IHashObject pageParams = new HashObject();

            pageParams["ktypeid"] = this.Form.ktypeFullName.Value;
            // Only the display name falls back to 全部仓库 (all warehouses) when no warehouse is
            // picked. ktypeid still carries the selector's value, which may be empty.
            pageParams["kfullname"] = string.IsNullOrEmpty(this.Form.ktypeFullName.Text)?"全部仓库":this.Form.ktypeFullName.Text;
            // With branches turned off the selector is hidden, so a fixed stypeid of "00001" is
            // sent instead of its value.
            pageParams["stypeid"] = SysData.IfSType ? this.Form.stypeFullName.Value : "00001";
            pageParams["sfullname"] = string.IsNullOrEmpty(this.Form.stypeFullName.Text) ? "全部分支机构" : this.Form.stypeFullName.Text;
            pageParams["startdate"] = this.Form.startdate.Value;
            pageParams["enddate"] = this.Form.enddate.Value;
            // Unchecked TimeEnable sends empty start and end times rather than the disabled
            // pickers' 00:00:00.
            pageParams["starttime"] = this.Form.TimeEnable.IsChecked ? this.Form.StartTime.Value : "";
            pageParams["endtime"] = this.Form.TimeEnable.IsChecked ? this.Form.EndTime.Value : "";
            pageParams["posid"] = this.Form.posFullName.Value;
            pageParams["etypeid"] = this.Form.EFullName.Value;
            pageParams["ptypeid"] = this.Form.ptypeFullName.Value;
            pageParams["btypeid"] = this.Form.btypeFullName.Value;
            // This page's own incoming parameters, such as notre, are merged into the new hash
            // after the form values are set.
            this.PageParams.CopyTo(pageParams);
            // Saving the default scheme happens before the report opens, so the inputs are stored
            // even if the report page fails later.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            pageParams.CopyTo(pa.PageParams);
            // When notre is 1 the form closes with OK and the report is not opened. Otherwise the
            // report opens in the MDI area first, and then this form closes.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                pa.ExecuteMDI();
                this.Form.DoOk();
            }
        }

        /// <summary>
        /// 时间选项
        /// </summary>
        internal void doTimeEnableClick(Object sender, EventArgs e)
        {
            this.Form.StartTime.IsEnabled = this.Form.TimeEnable.IsChecked;
            this.Form.EndTime.IsEnabled = this.Form.TimeEnable.IsChecked;
            // Unchecking resets both times to midnight, so an old time does not come back when the
            // box is checked again.
            if (!this.Form.TimeEnable.IsChecked)
            {
                this.Form.StartTime.Value = "00:00:00";
                this.Form.EndTime.Value = "00:00:00";
            }
        }
        protected override void doBeforeSchemeDataBind(SelectScheme.SchemeAppEventArgs e)
        {
            IHashObject data = e.DataSource;
            // The scheme stores timeenable as text, compared case-insensitively with "true". A
            // missing key gives "", which leaves the pickers disabled. The enabled state is set
            // before base binding writes the saved values.
            bool timeEnable = data.GetValue<string>("timeenable", "").ToLower() == "true";
            this.Form.StartTime.IsEnabled = timeEnable;
            this.Form.EndTime.IsEnabled = timeEnable;
            base.doBeforeSchemeDataBind(e);
        }
        #endregion

        #region 防止重复建立构函数
        public PosDepositPickUpBaseInputAction(PosDepositPickUpBaseInputForm form)
            : base(form)
        {

        }

        public PosDepositPickUpBaseInputAction()
            : base()
        {

        }
        protected override PosDepositPickUpBaseInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosDepositPickUpBaseInputForm>("QP/Pose/PosDepositPickUpBaseInput.gaml");
        }
        #endregion
    }
}
