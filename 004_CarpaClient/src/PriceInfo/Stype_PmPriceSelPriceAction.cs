/*
 * Handles a dialog that overwrites the current branch's price info with a chosen source. When
 * radio option "1" is selected, the branch picker is enabled and must hold a different branch.
 * Confirming validates, then asks the user before calling Form.DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;
using Carpa.Net;

namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 价格选价窗体
    /// </summary>
    public class Stype_PmPriceSelPriceAction : PageAction<Stype_PmPriceSelPriceForm, Stype_PmPriceSelPriceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 选价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // Both checks apply only when rad is "1". The chosen branch must be non-empty and must
            // not equal the current stypeid from PageParams.
            UIUtils.CheckError(Form.rad.Value.ToString() == "1" && string.IsNullOrEmpty(Form.stypeid.Value.ToString()), "分支机构不能为空！");
            UIUtils.CheckError(Form.rad.Value.ToString() == "1" && Form.stypeid.Value.ToString() == PageParams["stypeid"].ToString(), "复制的分支机构信息和当前选择分支机构不能相同！");
            MessageBoxConfirm.ConfirmOk("确定要用选择的物价信息覆盖当前分支机构的物价信息吗？",
                delegate
                {
                    // DoOk runs only after the user accepts the overwrite prompt.
                    Form.DoOk();
                });
        }

        public void doinit(object sender, EventArgs e)
        {
            // Clears both the stored value and the shown text, so no earlier branch choice carries
            // over.
            Form.stypeid.Value = "";
            Form.stypeid.Text = "";
        }

        public void doChange(object sender, EventArgs e)
        {
            // The picker is usable only for option "1", matching the checks in doConfirm.
            Form.stypeid.IsEnabled = Form.rad.Value.ToString() == "1";
        }


        public Stype_PmPriceSelPriceAction(Stype_PmPriceSelPriceForm form)
            : base(form)
        { }

        public Stype_PmPriceSelPriceAction()
            : base()
        { }

        // 加载窗体
        protected override Stype_PmPriceSelPriceForm CreateForm()
        {
            return GamlReader.LoadForm<Stype_PmPriceSelPriceForm>("PriceInfo/Stype_PmPriceSelPrice.gaml");
        }
    }
}
