using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 单据编码规则设置（单据编号自定义页面的“编码规则”打开）：编号方式、分隔符、流水号长度与生成时机、
    /// 重号的允许与提示；保存到 CodeConfigService.Save。两个联动同 DegreeConfigSaveAction 的同名处理。
    /// </summary>
    public class CodeConfigAction : PageAction<CodeConfigForm, CodeConfigServiceProxy>
    {
        public CodeConfigAction(CodeConfigForm form) : base(form) { }

        public CodeConfigAction() { }

        protected override CodeConfigForm CreateForm()
        {
            return GamlReader.LoadForm<CodeConfigForm>("Service/CodeConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            onChangeBillCode(null, null);
            doBillCodeAllowRepeatChange(null, null);
        }

        /// <summary>
        /// 编号的各组成部分只在单据编号（IfBillCode 的第一项）时可设置
        /// </summary>
        public void onChangeBillCode(object sender, EventArgs e)
        {
            bool numbered = Form.IfBillCode.SelectedIndex == 0;
            Form.billcodeindex.IsEnabled = numbered;
            Form.billcodedateseparator.IsEnabled = numbered;
            Form.flowlen.IsEnabled = numbered;
            Form.flowset.IsEnabled = numbered;
            Form.billcodecreatetime.IsEnabled = numbered;
        }

        /// <summary>
        /// 允许重号时才可选择重号提示
        /// </summary>
        public void doBillCodeAllowRepeatChange(object sender, EventArgs e)
        {
            Form.alertbillcoderepeat.IsEnabled = Form.billcodeallowrepeat.IsChecked;
            if (!Form.billcodeallowrepeat.IsChecked) Form.alertbillcoderepeat.IsChecked = false;
        }

        /// <summary>
        /// 保存后关闭（打开它的页面在关闭时刷新）
        /// </summary>
        public void save(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            Service.Save(data, delegate()
            {
                Form.DoOk();
            });
        }
    }
}
