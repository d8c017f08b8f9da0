/*
 * Lets a user reply to a question. The reply is read from the form, blank or whitespace-only text
 * is refused with a message, and the form data is sent through Service.Reply before the dialog
 * closes.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
namespace CarpaClient.Base
{
    public class OM_QuestionReplyEditAction : PageAction<OM_QuestionReplyEditForm, OM_QuestionReplyEditServiceProxy>
    {
        #region InitializeForm
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion InitializeForm
        #region Operation
        internal void btnReplyClick(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string reply = data.GetValue<string>("reply");
            if (string.IsNullOrWhiteSpace(reply))
            {
                MessageBox.Show("回复信息无效!");
                return;
            }
            // The callback is empty and Close follows the call directly, so the dialog shows no
            // result of the reply.
            Service.Reply(data,
                delegate
                {
                });
            Form.Close();
        }
        #endregion Operation
        #region Constructors
        public OM_QuestionReplyEditAction(OM_QuestionReplyEditForm form)
            : base(form)
        {
        }


        public OM_QuestionReplyEditAction()
        {
        }
        protected override OM_QuestionReplyEditForm CreateForm()
        {
            return GamlReader.LoadForm<OM_QuestionReplyEditForm>("Base/OM_QuestionReplyEdit.gaml");
        }
        #endregion Constructors
    }
}
