/*
 * Password prompt dialog whose comment field is governed by the ifneedcomment page parameter.
 * Initialize shows and highlights that field only when the flag is true. doOk demands a non-empty
 * password and, under the same flag, a non-blank comment before closing through Form.DoOk.
 */
namespace CarpaClient.Common
{
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using CommonAttribute;
    using System;

    [ExtendMap]
    public class MessagePromptPassWordAction : PageAction<MessagePromptPassWordForm, MessagePromptPassWordServiceProxy>
    {
        public MessagePromptPassWordAction()
        {
        }

        public MessagePromptPassWordAction(MessagePromptPassWordForm form) : base(form)
        {
        }

        protected override MessagePromptPassWordForm CreateForm()
        {
            return GamlReader.LoadForm<MessagePromptPassWordForm>("Common/MessagePromptPassWord.gaml");
        }

        public void doOk(object sender, EventArgs e)
        {
            // A null field value converts to an empty string, so it is rejected like an empty
            // entry.
            string str = Convert.ToString(this.Form.PassWordEdit.Value);
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(str), "请输入密码！"))
            {
                return;
            }
            // The comment is trimmed, so a whitespace-only comment counts as missing.
            if (base.PageParams.GetValue<bool>("ifneedcomment") && UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(this.Form.Comment.Value).Trim()), "请输入备注！"))
            {
                return;
            }
            this.Form.DoOk();
        }

        public void doPassWordEditEntrerPress(object sender, EnterPressEventArgs e)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.Comment.IsVisible = base.PageParams.GetValue<bool>("ifneedcomment");
            this.Form.PassWordEdit.LabelTextColor = "blue";
            // Both mandatory fields get blue labels; the comment label stays uncoloured when the
            // comment is not required.
            this.Form.Comment.LabelTextColor = base.PageParams.GetValue<bool>("ifneedcomment") ? "blue" : "";
        }
    }
}
