/*
 * Prepares a query-condition form for a paged report. Initialize sets both date boxes to
 * SysData.CruDate and shows the stype panel only when SysData.IfSType is true. doConfirm registers
 * the current conditions as the default scheme, but only when UserConfig.saveinput is true.
 * CreateForm builds the form from its gaml layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient;
using CarpaServer.Auditing.Proxy;
using CarpaClient.Utils;
using System.Windows.Browser;

namespace CarpaClient.Auditing
{
    public class AuditingBillMeKnowInputAction : ReportBasePager<AuditingBillMeKnowInputForm, AuditingBillMeKnowInputServiceProxy>
    {
        /// <summary>
        /// 业务成员变量，该方法在Initialize过程中被执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Start and end get the same value, so the default range is a single day.
            this.Form.startdate.Text =SysData.CruDate;
            this.Form.enddate.Text =SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;//加盟商类型
        }
        /// <summary>
        /// 点击确定时，按用户配置保存当前查询条件。
        /// </summary> 
        /// <param name="sender">按钮触发者</param>
        /// <param name="e">参数</param>
        internal void doConfirm(object sender, EventArgs e)
        {
            //是否保存设置
            if (UserConfig.saveinput == true)
                this.schemeEvent.DefaultSchemeRegClick(true);
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">整单表单</param>
        public AuditingBillMeKnowInputAction(AuditingBillMeKnowInputForm form)
            : base(form)
        {
        }
        /***** 需要手动添加的代码 *****/
        public AuditingBillMeKnowInputAction()
        {
        }

        /// <summary>
        /// The path is relative to the gaml root and must match the layout file's location.
        /// </summary>
        protected override AuditingBillMeKnowInputForm CreateForm()
        {
            //需要加载的gaml文件
            return GamlReader.LoadForm<AuditingBillMeKnowInputForm>("Auditing/AuditingBillMeKnowInput.gaml");
        }


    }
}
