/*
 * Writes a typed member card number to a card through a CardOcx instance. The string constructor
 * creates that instance, and ShowForm opens the form modally only when it exists. The card number
 * field keeps only ASCII letters and digits once typing starts. DoWriteCard rejects a blank
 * number, calls WriteCard, then shows a success message and closes the form.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls.Tc;
namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// 动作类
    /// </summary>
    public class VipCardWriteAction : PageAction<VipCardWriteForm, VipCardWriteServiceProxy>
    {
        /// <summary>
        /// Created only in the string constructor; the other constructors leave it null.
        /// </summary>
        private CardOcx ocx;

        #region Private Methods
        /// <summary>
        /// 当前对象的初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.CardNo.KeyDown += (sender, e) =>
            {
                // The filter is attached from KeyDown, so it takes effect only after a key has
                // been pressed in the field.
                Form.CardNo.TextChanged += new EventHandler(CardNoTextChanged);
            };

        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tag"></param>
        public VipCardWriteAction(string tag)
        {
            ocx = CardOcx.CreateInstance();
        }

        public void ShowForm()
        {
            if (this.ocx != null)
                this.ExecuteModal();
        }
        /// <summary>
        /// 限制输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void CardNoTextChanged(object sender, EventArgs e)
        {
            // Keeps only ASCII 0-9, A-Z and a-z, in order; e.g. "ab-12 C" becomes "ab12C".
            // Filtering the result again leaves it unchanged, so a repeated change event keeps the
            // text the same.
            string txt = (sender as TextEdit).Text;
            string str = string.Empty;
            foreach (char c in txt)
            {           
                if ( (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                {
                    str += c;
                }
            }
            (sender as TextEdit).Text = str;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoWriteCard(object sender, EventArgs e)
        {
            // A blank or whitespace-only number is reported before any write is tried.
            if (string.IsNullOrEmpty(Form.CardNo.Text.Trim()))
            {
                UIUtils.CheckError(true, "会员卡号不合法，不能写卡！");
            }
            // The trimmed number is written, and the message and close follow only if WriteCard
            // returns normally.
            ocx.WriteCard(Form.CardNo.Text.Trim());
            GraspMessageBox.Show("写卡成功！", () =>
            {
                Form.Close();
            });
        }
        /// <summary>
        /// PageAction构造函数
        /// </summary>
        /// <param name="form">与PageAction绑定的WinForm</param>
        public VipCardWriteAction(VipCardWriteForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构建PageAction
        /// </summary>
        public VipCardWriteAction()
            : base()
        {
        }

        /// <summary>
        /// 创建与PageAction绑定的WinForm
        /// </summary>
        /// <returns>创建的WinForm实例</returns>
        protected override VipCardWriteForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardWriteForm>("Other/VipCard/VipCardWrite.gaml");
        }
    }
}
