/*
 * Gathers POS store-sales report criteria from an input form and opens the report page with them.
 * Initialize shows the branch-unit controls only when SysData.IfSType is set and starts both time
 * pickers disabled at midnight. A loaded scheme or the TimeEnable checkbox later turns the pickers
 * on or off. doConfirm packs store, branch, date and optional time values into a hash, adds the
 * page's own parameters, and can save the input as the default scheme. It then opens a
 * PosStoreSaleBaseAction page unless "notre" is 1.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SelectScheme;
using CarpaServer.QP.Pose.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS机店铺销售统计条件录入
    /// </summary>
    public class PosStoreSaleInputAction : ReportBasePager<PosStoreSaleInputForm, PosStoreSaleInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The branch-unit field and its panel follow the same flag, so both hide together when
            // branch units are not in use.
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.stypePanel.IsVisible = SysData.IfSType;
            
            Form.StartTime.IsEnabled = false;
            Form.EndTime.IsEnabled = false;

            Form.StartTime.Value = "00:00:00";
            Form.EndTime.Value = "00:00:00";
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            IHashObject hash = e.DataSource;
            // A missing "timeenable" key yields "", which compares false, so the pickers stay
            // disabled; the comparison ignores case, so "True" also enables them.
            bool timeEnable = hash.GetValue<string>("timeenable", "").ToLower() == "true";
            Form.StartTime.IsEnabled = timeEnable;
            Form.EndTime.IsEnabled = timeEnable;

            // The pickers are set before the base binding runs, so the scheme data is bound into
            // controls whose enabled state already matches it.
            base.doBeforeSchemeDataBind(e);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //将参数传下去
            PageAction p = ObjectFactory.Create<PageAction>(typeof(PosStoreSaleBaseAction));
            IHashObject preHash = new HashObject();
            //店铺相关参数
            preHash["ktypeid"] = Form.ktypeFullName.Value;
            // An empty selection sends a display name meaning all warehouses, with the id left as
            // the empty field value.
            preHash["kfullname"] = string.IsNullOrEmpty(Form.ktypeFullName.Text) ? "全部仓库" : Form.ktypeFullName.Text;
            // Without branch units the id is the fixed "00001" rather than the hidden field's
            // value.
            preHash["stypeid"] = SysData.IfSType ? Form.stypeFullName.Value : "00001";
            preHash["sfullname"] = string.IsNullOrEmpty(Form.stypeFullName.Text) ? "全部分支机构" : Form.stypeFullName.Text;

            //其他查询条件参数
            preHash["startdate"] = Form.StartDate.Value;
            preHash["enddate"] = Form.EndDate.Value;
            // Times are sent only when TimeEnable is checked; otherwise both are empty strings.
            preHash["starttime"] = Form.TimeEnable.IsChecked == true ? Form.StartTime.Value : "";
            preHash["endtime"] = Form.TimeEnable.IsChecked == true ? Form.EndTime.Value : "";

            // The incoming page parameters are added after the form values, so they also reach the
            // report page.
            PageParams.CopyTo(preHash);

            //如果是保存就保存
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // The report page gets its parameters before it can be opened, and the same values are
            // built even when it is never shown.
            preHash.CopyTo(p.PageParams);
            //是否不打开报表页面
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            
            p.ExecuteMDI();
            
            Form.DoOk();
        }
        //启用时间
        internal void doTimeEnableClick(object sender, EventArgs e)
        {
            Form.StartTime.IsEnabled = Form.TimeEnable.IsChecked==true;
            Form.EndTime.IsEnabled = Form.TimeEnable.IsChecked==true;

            // Unchecking resets both times to midnight, the same state Initialize sets.
            if (Form.TimeEnable.IsChecked == false)
            {
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "00:00:00";
            }
        }

        public PosStoreSaleInputAction(PosStoreSaleInputForm form) : base(form) { }
        public PosStoreSaleInputAction() { }

        protected override PosStoreSaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosStoreSaleInputForm>("QP/Pose/PosStoreSaleInput.gaml");
        }
    }
}
