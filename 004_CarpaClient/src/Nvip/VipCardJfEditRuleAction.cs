/*
 * Runs the dialog that edits the points-rule description. It loads its form from a GAML file and
 * gates export and print on two permission flags. On confirm it sends the rule text to the service
 * and reacts to the number the service hands back. The confirm handler shows a waiting prompt
 * first, then lets the service callback choose between an error and a success message.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient;
using Galbenia.Windows.Common; 
using Carpa.Collections;
using System.Windows;
using CarpaServer.Nvip;
using Carpa.Silverlight;
using Carpa.Net;



namespace CarpaClient.Nvip
{
    public class VipCardJfEditRuleAction : ReportBasePager<VipCardJfEditRuleForm, CarpaServer.Nvip.Proxy.VipCardJfEditRuleServiceProxy>
    {
        #region override
        public override void Initialize()
        {
            base.Initialize();            
        }        

        /// <summary>
        /// 导出数据
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIPJFSET_MANAGE_EXPORT;
        }
        /// <summary>
        /// 打印报表
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPJFSET_MANAGE_PRINT;
        }
        #endregion

        /// <summary>
        /// 确认修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {             
            this.Service.ShowWaiting(this.Form, "请稍候...");
            // The rule text comes from the form's rule control through ToString. The reply arrives
            // later through the delegate, not as a return value.
            this.Service.DealJfRule(this.Form.rule.Value.ToString(), delegate(int result)
            {
                // A result of 0 is the only failure case; any other number counts as success.
                if (result == 0)
                {
                    UIUtils.CheckError(true, "积分规则说明设置失败！");
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("积分规则说明设置成功！", delegate()
                    {
                        this.Form.DoCancel();
                    });
                }
            });
        }
  
        #region  override
        public VipCardJfEditRuleAction(VipCardJfEditRuleForm form)
            : base(form)
        {

        }

        public VipCardJfEditRuleAction()
        {

        }

        protected override VipCardJfEditRuleForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardJfEditRuleForm>("Nvip/VipCardJfEditRule.gaml");
        }
        #endregion
    }
}
