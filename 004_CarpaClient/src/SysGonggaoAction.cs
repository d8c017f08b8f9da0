/*
 * Drives the report page loaded from SysGonggao.gaml; beyond the base report behaviour, confirming
 * only records the entered values as the default scheme when input saving is enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaClient
{
    public class SysGonggaoAction : ReportBasePager<SysGonggaoForm, SysGonggaoServiceProxy>
    {

        /// <summary>
        /// 一切自定义逻辑从此开始，this.Form.OwnerForm已绑定并初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // With saveinput off this handler does nothing, and it never closes or confirms the
            // form itself.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
        }

        internal void doDataChange(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 构造函数,创建时会加载默认GAML窗口。
        /// </summary>
        public SysGonggaoAction(SysGonggaoForm form) : base(form) { }


        /// <summary>
        /// 这是为了当前Action的继承类调用时，允许不创建窗体，调用Action.LoadOwnerForm创建
        /// </summary>
        public SysGonggaoAction() { }
        protected override SysGonggaoForm CreateForm()
        {
            // The form layout is read from the gaml file at this relative path whenever a form is
            // created.
            return GamlReader.LoadForm<SysGonggaoForm>("SysGonggao.gaml");
        }
    }
}
