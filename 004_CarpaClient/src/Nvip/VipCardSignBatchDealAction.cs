/*
 * Asks for confirmation before enabling or disabling member cards in a batch, then runs the batch
 * through the form. doConfirmHint builds the prompt from the form's type and state display texts
 * and its ntype value. It then hands doConfirm to MessageBoxConfirm.ConfirmOk as the callback, and
 * doConfirm calls Form.DoOk. CreateForm supplies the PageAction base with a form loaded from a
 * gaml layout.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 会员卡批量启停
    /// </summary>
    public class VipCardSignBatchDealAction : PageAction<VipCardSignBatchDealForm, VipCardSignBatchDealServiceProxy>
    {
        /// <summary>
        /// 初使化UI
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
           
        }

        #region 确定前提示

        /// <summary>
        /// 会员卡批量启停前提示
        /// </summary>
        public void doConfirmHint(object sender, EventArgs e)
        {
            // The display texts of the type and state selectors appear verbatim inside 【】 in the
            // prompt, and they also decide its wording below.
            string ntype = Form.lx.Text;
            string nstate = Form.zt.Text;
           
            string msg = "";
            // The ntype value decides the verb: "d" in any letter case means disable, and every
            // other value takes the enable branch.
            if (((Form.ntype.Value).ToString() as string).ToLower() == "d")//停用
            {
                // The all-types text is not followed by the word 类型, so "全部类型" yields 【全部类型】下
                // rather than 【全部类型】类型下.
                if (ntype == "全部类型" )
                {
                    // In the same way the all-states text drops the word 状态. For example,
                    // disabling with both "all" selections gives 此操作将停用【全部类型】下【全部状态】的会员卡，是否确定？
                    if (nstate == "全部状态")
                        msg = "此操作将停用【" + ntype + "】下【" + nstate + "】的会员卡，是否确定？";
                    else
                        msg = "此操作将停用【" + ntype + "】下【" + nstate + "】状态的会员卡，是否确定？";
                }
                else
                {
                    if (nstate == "全部状态")
                        msg = "此操作将停用【" + ntype + "】类型下【" + nstate + "】的会员卡，是否确定？";
                    else
                        msg = "此操作将停用【" + ntype + "】类型下【" + nstate + "】状态的会员卡，是否确定？";
                }
            }
            else//启用
            {
                if (ntype == "全部类型" )
                {
                    if (nstate == "全部状态")
                        msg = "此操作将启用【" + ntype + "】下【" + nstate + "】的会员卡，是否确定？";
                    else
                        msg = "此操作将启用【" + ntype + "】下【" + nstate + "】状态的会员卡，是否确定？";
                }
                else
                {
                    if (nstate == "全部状态")
                        msg = "此操作将启用【" + ntype + "】类型下【" + nstate + "】的会员卡，是否确定？";
                    else
                        msg = "此操作将启用【" + ntype + "】类型下【" + nstate + "】状态的会员卡，是否确定？";
                }
            }

            // doConfirm is passed as a callback rather than called here, so the batch starts from
            // the confirm dialog and not directly from this handler.
            MessageBoxConfirm.ConfirmOk(msg, () => doConfirm(sender, e));
        }
        #endregion

        /// <summary>
        /// 批量启停会员卡
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // The form's DoOk carries out the batch itself.
            Form.DoOk();
        }      


        /// <summary>
        /// 构造场景
        /// </summary>
        /// <param name="form">打开场景页面</param>
        public VipCardSignBatchDealAction(VipCardSignBatchDealForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 场景创建方法
        /// </summary>
        public VipCardSignBatchDealAction()
            : base()
        {
        }
        /// <summary>
        /// 进行实际的页面创建
        /// </summary>
        /// <returns>VipCardSignBatchDealForm</returns>
        protected override VipCardSignBatchDealForm CreateForm()
        {
            // The form comes from this gaml path, so moving or renaming the layout file means
            // changing this string.
            return GamlReader.LoadForm<VipCardSignBatchDealForm>("Nvip/VipCardSignBatchDeal.gaml");
        }
    }
}
