/*
 * Collects many coupon codes, typed in or loaded from a file, into one text field and turns them
 * into a list when the user confirms. LoadFile submits the file control and puts the returned text
 * into the field. GenCode builds the list with the inherited GenCodes, runs GenAfterCheck on it,
 * and publishes it through GenResult before closing the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Coupon.Proxy;
using Galbenia.Windows.Gaml;
using ZalmeZa.Coupon.Proxy;
using TP = CommonAttribute;
namespace CarpaClient.Coupon
{
    [TP.ExtendMap()]
    public class MultInputCouponCodeAction : CouponCodeInputActionBase<MultInputCouponCodeForm, MultInputCouponCodeServiceProxy>
    {
        public MultInputCouponCodeAction(MultInputCouponCodeForm form)
            : base(form)
        {
        }

        public MultInputCouponCodeAction()
        {
        }

        protected override MultInputCouponCodeForm CreateForm()
        {
            return GamlReader.LoadForm<MultInputCouponCodeForm>("Coupon/MultInputCouponCode.gaml");
        }

        /// <summary>
        /// Only GenCode assigns this, so it stays null until the user confirms.
        /// </summary>
        public List<string> GenResult { get; private set; }
        /// <summary>
        /// 加载文件，执行ActiveX
        /// </summary>
        public void LoadFile(object sender, EventArgs e)
        {
            // The callback replaces whatever text is already in the field rather than appending to
            // it.
            this.Form.CouponCodeFile.Submit<string>((result) =>
            {
                this.Form.MultText.Value = result;
            });
            
        }

        public void ShowHelp(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("通过本行的“浏览”和“载入”按钮可载入券编码文件。");
            sb.Append("\n\n目前系统只支持txt及dat文件，别的文件概不支持。\n同时也要求券编码数目不能超过1000个。");
            sb.Append("\n\n【特别注意】\u3000在按“确定”按钮返回单据页前，请选择正确的券编码分隔符。");
            sb.Append("\n建议在文件或下面输入的券编码中不要包含所用分隔符以外的其他分隔符号。");
            sb.Append("\n\n当按“载入”按钮时，系统会提示是否与ActiveX对话，如果要载入，请按“确认”按钮！");
            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// 确认按钮的相应方法
        /// </summary>
        internal void GenCode(object sender, EventArgs e)
        {
            List<string> Codes = GenCodes();

            // GenResult is set only after this check returns, so if the check throws, no result is
            // stored and the form stays open.
            GenAfterCheck(Codes);

            this.GenResult = Codes;
            this.Form.DoOk();
        }
    }
}
