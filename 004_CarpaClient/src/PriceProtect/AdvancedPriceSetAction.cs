using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 高级价格设置（两个菜单以对话框打开）：表格、组合价、统一优先级的修改在“确定”时保存；
    /// 有未保存的修改时关闭先询问。
    /// </summary>
    public class AdvancedPriceSetAction : PageAction<AdvancedPriceSetForm, AdvancedPriceSetServiceProxy>
    {
        private bool isModfiyData = false;

        internal void doOk(object sender, EventArgs e)
        {
            if (!isModfiyData)
            {
                Galbenia.Windows.Common.MessageBox.Show("数据保存成功！", () => Form.Close(true));
                return;
            }
            Service.ShowWaiting(Form, "请稍候...");
            Service.Save(Form.SaveData(), () =>
            {
                isModfiyData = false;
                Galbenia.Windows.Common.MessageBox.Show("数据保存成功！", () => Form.Close(true));
            });
        }

        internal void doDataChange(object sender, EventArgs e)
        {
            isModfiyData = true;
        }

        internal void doFormClose(object sender, CancelEventArgs e)
        {
            if (!isModfiyData) return;
            e.Cancel = true;
            string msg = string.Format("【{0}】数据未保存，是否保存？", Form.Title);
            Galbenia.Windows.Common.MessageBox.Confirm(msg, delegate(bool confirm)
            {
                if (confirm)
                    doOk(sender, e);
                else
                    Form.Close(true);
            });
        }

        public AdvancedPriceSetAction(AdvancedPriceSetForm form) : base(form) { }

        public AdvancedPriceSetAction() { }

        protected override AdvancedPriceSetForm CreateForm()
        {
            return GamlReader.LoadForm<AdvancedPriceSetForm>("PriceProtect/AdvancedPriceSet.gaml");
        }
    }
}
