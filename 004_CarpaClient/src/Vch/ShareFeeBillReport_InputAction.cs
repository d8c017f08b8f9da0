/*
 * Collects the filter conditions for a bill report and hands them on. Initialize fills in default
 * dates, sets stype visibility and preselects bill states 0 and 1. doConfirm turns the form data
 * into search parameters, then either closes the form with DoOk or opens ShareFeeBillReportAction
 * in an MDI window with those parameters. The checkstate control is enabled only when bill state 0
 * is chosen, whether by the user or by a saved scheme.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 辅助核算单据统计条件
    /// </summary>
    public class ShareFeeBillReport_InputAction : ReportBasePager<ShareFeeBillReport_InputForm, CarpaServer.Vch.Proxy.ShareFeeBillReport_InputServiceProxy>
    {

        public override void Initialize()
        {
            // inputtype is read from the server context's reportName before base.Initialize runs,
            // so it is already set during base initialization.
            this.inputtype = this.ServerContext["reportName"].ToString();
            base.Initialize();
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // Bill states 0 and 1 are preselected, which also sets the starting state that
            // doStateChange reads.
            System.Collections.IList array = new ArrayList();
            array.Add(0);
            array.Add(1);
            this.Form.billstate.SelectedItems = array;
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            // isbuy is passed through from the page parameters, and isredword is fixed at 0.
            IHashObject searchparam = this.Form.SaveData(false, true);
            searchparam["isbuy"] = this.PageParams["isbuy"];
            searchparam["isredword"] = 0;
            System.Collections.IList list = this.Form.billstate.SelectedItems;
            StringBuilder sbkinds = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                foreach (object o in list)
                {
                    sbkinds.Append(o.ToString());
                    sbkinds.Append(",");
                }
            }
            // The selected bill states are joined with commas, so [0, 1] gives "0,1", and no
            // selection gives an empty string.
            searchparam["billstate"] = sbkinds.ToString().TrimEnd(',');

            // With notre set to 1 the form simply closes through DoOk. Otherwise the report opens
            // in an MDI window with these parameters, and this form closes.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ShareFeeBillReportAction));
                action.PageParams = searchparam;
                action.ExecuteMDI();
                this.Form.Close();
            }
        }

        /// <summary>
        /// 审核状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStateChange(object sender, EventArgs e)
        {
            doStateChange();
        }

        /// <summary>
        /// Reads billstate from the form data as a list; checkstate is enabled only when that list
        /// contains 0.
        /// </summary>
        internal void doStateChange()
        {
            IHashObject searchparam = this.Form.SaveData(false, true);
            System.Collections.IList billstates = searchparam.GetValue<System.Collections.IList>("billstate");
            if (billstates.Contains(0))
            {
                this.Form.checkstate.IsEnabled = true;
            }
            else
            {
                this.Form.checkstate.IsEnabled = false;

            }
        }

        /// <summary>
        /// 辅助核算方案绑定前
        /// </summary>
        /// <param name="e"></param>
        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            IHashObject filter = e.DataSource;
            // A saved scheme holds billstate as a comma-joined string, so a substring test for "0"
            // is used: "0,1" enables checkstate and "1" disables it. A missing or empty value
            // leaves checkstate as it was.
            if (filter.ContainsKey("billstate") && !string.IsNullOrEmpty(filter.GetValue<string>("billstate")))
            {
                if (filter.GetValue<string>("billstate").Contains("0"))
                {
                    this.Form.checkstate.IsEnabled = true;
                }
                else
                {
                    this.Form.checkstate.IsEnabled = false;
                }
            }
        }

        #region 构造

        public ShareFeeBillReport_InputAction(ShareFeeBillReport_InputForm form)
            : base(form)
        { }

        public ShareFeeBillReport_InputAction()
            : base() { }

        protected override ShareFeeBillReport_InputForm CreateForm()
        {
            return GamlReader.LoadForm<ShareFeeBillReport_InputForm>("Vch/ShareFeeBillReport_Input.gaml");
        }
        #endregion
    }
}
