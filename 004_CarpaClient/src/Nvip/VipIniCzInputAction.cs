/*
 * Runs the input page of the 期初充值单 (opening top-up bill). Initialize shows the branch panel only
 * when SysData.IfSType is set. doConfirm saves the form into a hash object and requires a branch.
 * It can store the inputs as the default scheme. It then either closes the form with OK or opens
 * VipIniCzAction with the saved data. The form layout comes from a gaml file loaded in CreateForm.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;
using SelneFen.Nvip;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 期初充值单-输入页面(实例)。
    /// </summary>
    public class VipIniCzInputAction : ReportBasePager<VipIniCzInputForm, VipIniCzInputServiceProxy>
    {
        #region 基本操作
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 事件处理在pagaction中

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        internal void doConfirm(Object sender, EventArgs e)
        {
            // The saved hash is used twice: for the branch check and as the data handed to
            // VipIniCzAction.
            IHashObject dr = this.Form.SaveData(false, true);
            // A missing stypeid reads as "", so it fails the check in the same way as an empty
            // one. Nothing is saved and no page opens.
            if (dr.GetValue<string>("stypeid", "") == "")
            {
                MessageBox.Show("请选择分支机构！");
            }
            else
            {
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                // When notre is 1 the form just closes with OK. Any other value opens
                // VipIniCzAction and closes this form through doExecuteMdiClose.
                if (this.PageParams.GetValue<int>("notre") == 1)
                {
                    this.Form.DoOk();
                }
                else
                {
                    new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(VipIniCzAction)), dr, this.Form);
                }
            }
        }
        #endregion

        #region 防止重复建立构函数
        /// <summary>
        /// 构函数
        /// </summary>
        /// <param name="form"></param>
        public VipIniCzInputAction(VipIniCzInputForm form)
            : base(form)
        {
        }

        public VipIniCzInputAction()
            : base()
        {
        }

        protected override VipIniCzInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipIniCzInputForm>("Nvip/VipIniCzInput.gaml");
        }
        #endregion
    }
}
