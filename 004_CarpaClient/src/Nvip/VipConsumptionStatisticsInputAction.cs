/*
 * Turns the consumption-statistics filter dialog into a parameter hash and opens the statistics
 * page with it. On confirm, doConfirm reads the form's saved data and stores the start and end
 * dates as strings. It adds the selected card, type, staff, tel and remark values, plus a
 * comma-separated list of state codes taken from three checkboxes. doCheckState keeps at least one
 * of those checkboxes checked. CreateForm supplies the dialog layout that the other methods read
 * through Form.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows;

using System;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.IO;

using Galbenia.Common;

using CarpaServer.Nvip.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 消费统计查询
    /// </summary>
    public class VipConsumptionStatisticsInputAction : ReportBasePager<VipConsumptionStatisticsInputForm, VipConsumptionStatisticsInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();


        }

 

        #region 确定
        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(VipConsumptionStatisticsAction));

            IHashObject ihash = Form.SaveData();

            ihash["startdate"] = DateUtils.DateToStr(ihash["startdate"]);
            ihash["enddate"] = DateUtils.DateToStr(ihash["enddate"]);

            // The card id is sent only while the selector shows text, so a cleared selector sends
            // an empty id whatever its Value still holds.
            if (Form.vktypeFullName.Text == "")
                ihash["vipcardid"] = "";
            else
                ihash["vipcardid"] = Form.vktypeFullName.Value;

            ihash["viptype"] = Form.vipcardtypename.Value;

            ihash["fketypeid"] = Form.etypeFullName.Value;
            ihash["ckname"] = Form.CkName.Value;

            ihash["tel"] = Form.Tel.Value;
            ihash["remark"] = Form.Remark.Value;

            string viewType = string.Empty;
            if (Form.Open.IsChecked)
            {
                viewType += ",0";
            }
            if (Form.Stop.IsChecked)
            {
                viewType += ",2";
            }
            if (Form.Loss.IsChecked)
            {
                viewType += ",3";
            }
            // Drops the leading comma; with Open and Loss checked ",0,3" becomes "0,3", and with
            // none checked the state stays "".
            viewType = viewType == "" ? "" : viewType.Substring(1, viewType.Length - 1);

            ihash["vipstate"] = viewType;

            // When the user config asks to keep inputs, the current filter is saved as the default
            // scheme before the dialog closes.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // A "notre" page parameter of "1" only closes the dialog and opens no result page; any
            // other value opens the page first.
            if (PageParams.GetValue<string>("notre", "") == "1")
            {
                Form.DoOk();
            }
            else
            {

                // The statistics page receives this hash object itself as its parameters.
                pa.PageParams = ihash;

                pa.ExecuteMDI();

                Form.DoOk();

            }

            
        }
        #endregion

        #region 函数库
        /// <summary>
        /// 检查查询条件   必须选择一个状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCheckState(object sender, EventArgs e)
        {
            // Runs on a state checkbox change; if that uncheck left none checked, the sender is
            // checked again and a warning is shown.
            if (Form.Open.IsChecked == false &&
               Form.Stop.IsChecked == false &&
               Form.Loss.IsChecked == false
                )
            {
                (sender as Galbenia.Windows.Controls.CheckBox).IsChecked = true;
                Galbenia.Windows.Common.MessageBox.Show("必须至少选择一个状态！");
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">活动对话框上下文</param>
        public VipConsumptionStatisticsInputAction(VipConsumptionStatisticsInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public VipConsumptionStatisticsInputAction()
        {
        }

        /// <summary>
        /// 工厂方法，创建活动对话框 
        /// </summary>
        protected override VipConsumptionStatisticsInputForm CreateForm()
        {
            // Builds the dialog from the Nvip/VipConsumptionStatisticsInput.gaml layout.
            return GamlReader.LoadForm<VipConsumptionStatisticsInputForm>("Nvip/VipConsumptionStatisticsInput.gaml");
        }

    }
}
