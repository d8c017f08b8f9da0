/*
 * Backs the comment-editing page: it builds its form from a GAML layout and, on confirm, hands
 * control to the form's OK handling.
 */
using System;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Vch;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class EditCommentAction : PageAction<EditCommentForm, CarpaServer.Vch.Proxy.EditCommentServiceProxy>
    {
        public EditCommentAction(EditCommentForm form)
            : base(form) { }

        public EditCommentAction() 
        {
        }

        public override void Initialize()
        {
            base.Initialize();
             
        }

 
        protected override EditCommentForm CreateForm()
        {
            // Overrides the base factory so the form comes from the layout at this path.
            return GamlReader.LoadForm<EditCommentForm>("Vch/EditComment.gaml");
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Wired from the layout; it does no data work of its own and only triggers the form's
            // OK outcome.
            Form.DoOk();
        } 
    }
 
}
