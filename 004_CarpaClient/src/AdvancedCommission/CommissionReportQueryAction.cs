/*
 * Collects the commission report's query criteria, with dates defaulting from the first of the
 * month to the current date. On confirm it either just closes or opens the report list page with
 * those criteria as its page parameters.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AdvancedCommission.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionReportQueryAction : ReportBasePager<CommissionReportQueryForm, CommissionReportQueryServiceProxy>
    {
        #region 重载方法
        /// <summary>
        /// 页面初始化方法
        /// </summary>
        public override void Initialize()
        {
            //执行基类方法
            base.Initialize();
            base.Form.startDate.Text = SysData.MothFirstDay;
            base.Form.endDate.Text = SysData.CruDate;
            base.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion
        #region 命令处理方法
        /// <summary>
        ///确认方法
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            // Only the six criteria the list page reads are copied into a fresh object, which
            // becomes that page's parameters.
            IHashObject data = base.Form.SaveData(false, true).Clone(true);
            IHashObject dest = new HashObject();

            dest["startdate"] = data.GetValue<string>("startdate");
            dest["enddate"] = data.GetValue<string>("enddate");
            dest["stypeid"] = data.GetValue<string>("stypeid");
            dest["sfullname"] = data.GetValue<string>("sfullname");
            dest["dtypeid"] = data.GetValue<string>("dtypeid");
            dest["etypeid"] = data.GetValue<string>("etypeid");

            // With the user's save-input setting on, the entered criteria are stored as the
            // default scheme before the page closes.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // When notre is 1 in the page parameters, no new list page is opened and the query
            // form simply closes via DoOk.
            if (base.PageParams.GetValue<int>("notre", 0) == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                // The list action is created through the object factory and opened as an MDI page
                // before this query form closes.
                PageAction pa = Plug.ObjectFactory.Create<PageAction>(typeof(CommissionReportListAction));
                pa.PageParams = dest;
                pa.ExecuteMDI();
                base.Form.DoOk();
            }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public CommissionReportQueryAction(CommissionReportQueryForm form)
            : base(form)
        {
        }
        public CommissionReportQueryAction()
        { 
        }
        #endregion

        #region PageAction 成员
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override CommissionReportQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionReportQueryForm>("AdvancedCommission/CommissionReportQuery.gaml");
        }
        #endregion
    }
}
