using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// Filter screen for the POS sales by saler report, as PosSaleInputAction is for the POS sale
    /// report: doConfirm passes warehouse, branch, date, time, POS and saler (etypeid) filters to
    /// PosSalerSaleBaseAction, which opens it again with "notre" to take new filters.
    /// </summary>
    public class PosSalerSaleInputAction : ReportBasePager<PosSalerSaleInputForm, PosSalerSaleInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.StartTime.IsEnabled = false;
            Form.EndTime.IsEnabled = false;
            Form.StartTime.Value = "00:00:00";
            Form.EndTime.Value = "00:00:00";
        }

        #region 方案
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            IHashObject hobj = e.DataSource;
            var timeenable = hobj.GetValue<string>("timeenable", "").ToLower() == "true";
            Form.StartTime.IsEnabled = timeenable;
            Form.EndTime.IsEnabled = timeenable;
            base.doBeforeSchemeDataBind(e);
        }
        #endregion

        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction nextPageAction = ObjectFactory.Create<PageAction>(typeof(PosSalerSaleBaseAction));

            IHashObject hsobj = new HashObject();
            hsobj["ktypeid"] = Form.ktypeFullName.Value;
            hsobj["kfullname"] = string.IsNullOrEmpty(Form.ktypeFullName.Text) ? "全部仓库" : Form.ktypeFullName.Text;
            hsobj["stypeid"] = SysData.IfSType ? (object)Form.stypeFullName.Value : "00001";
            hsobj["sfullname"] = string.IsNullOrEmpty(Form.stypeFullName.Text) ? "全部分支机构" : Form.stypeFullName.Text;
            hsobj["startdate"] = Form.StartDate.Value;
            hsobj["enddate"] = Form.EndDate.Value;
            hsobj["starttime"] = Form.TimeEnable.IsChecked ? Form.StartTime.Value : "";
            hsobj["endtime"] = Form.TimeEnable.IsChecked ? Form.EndTime.Value : "";
            hsobj["posid"] = Form.posFullName.Value;
            hsobj["etypeid"] = Form.EFullName.Value;
            PageParams.CopyTo(hsobj);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            hsobj.CopyTo(nextPageAction.PageParams);
            // Opened again from the report ("notre" 1), the screen only hands back its filters.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                nextPageAction.ExecuteMDI();
                Form.DoOk();
            }
        }

        internal void doTimeEnableClick(object sender, EventArgs e)
        {
            Form.StartTime.IsEnabled = Form.TimeEnable.IsChecked;
            Form.EndTime.IsEnabled = Form.TimeEnable.IsChecked;
            if (!Form.TimeEnable.IsChecked)
            {
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "00:00:00";
            }
        }

        #region 构造
        public PosSalerSaleInputAction(PosSalerSaleInputForm form) : base(form) { }
        public PosSalerSaleInputAction() { }
        protected override PosSalerSaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosSalerSaleInputForm>("QP/Pose/PosSalerSaleInput.gaml");
        }
        #endregion
    }
}
