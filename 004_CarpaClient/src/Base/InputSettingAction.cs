using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 条码打印的录入设置（单价、单位、仓库），由 MultiBarcodePrintAction 打开；
    /// 确定后打印页面读取本页面的 price、unitsid、ktypeid/kfullname。
    /// </summary>
    public class InputSettingAction : PageAction<InputSettingForm, InputSettingServiceProxy>
    {
        public InputSettingAction(InputSettingForm form) : base(form) { }

        public InputSettingAction() : base() { }

        protected override InputSettingForm CreateForm()
        {
            return GamlReader.LoadForm<InputSettingForm>("Base/InputSetting.gaml");
        }

        /// <summary>
        /// 只显示打开页面的条码规则要求的录入项（IsShowPrice、IsShowPrickle、IsShowStock）
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.priceSettings.IsVisible = PageParams.GetValue<int>("IsShowPrice", 0) == 1;
            Form.prickle.IsVisible = PageParams.GetValue<int>("IsShowPrickle", 0) == 1;
            Form.storage.IsVisible = PageParams.GetValue<int>("IsShowStock", 0) == 1;
        }

        /// <summary>
        /// 仓库的选择（与 MultiBarcodePrintAction 的仓库选择相同）
        /// </summary>
        public void doOpenCardnoSeletor(object sender, EventArgs e)
        {
            SelectorEdit editControl = sender as SelectorEdit;
            IHashObject tempdata = new HashObject();
            string valuetext = "";
            if (editControl.IsEnterPressed && editControl.IsTextChanged)
                valuetext = editControl.Text;
            tempdata["filterstr"] = valuetext;
            tempdata["stypeid"] = PageParams["stypeid"];
            tempdata["strflag"] = "KS";
            tempdata["typeid"] = "ktype";
            tempdata["durl"] = "";
            tempdata["dbilltypeflag"] = "";
            tempdata["btypelx"] = "3";
            tempdata["tag"] = "del";
            editControl.SelectorPageParams = tempdata;
            editControl.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";
        }

        /// <summary>
        /// 保存设置后关闭页面
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Service.Save(data, delegate()
            {
                Form.DoOk();
            });
        }
    }
}
