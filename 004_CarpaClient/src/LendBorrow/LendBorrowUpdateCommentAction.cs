/*
 * Opens the comment-update page for lend and borrow records by loading its form from
 * LendBorrowUpdateComment.gaml and pairing it with its service proxy. It adds no behaviour beyond
 * the base page action.
 */
using CarpaServer.LendBorrow.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.LendBorrow{
    public class LendBorrowUpdateCommentAction:PageAction<LendBorrowUpdateCommentForm, LendBorrowUpdateCommentServiceProxy>{
        public override void Initialize() {
            base.Initialize();
        }
        public LendBorrowUpdateCommentAction(LendBorrowUpdateCommentForm form):base(form){}
        public LendBorrowUpdateCommentAction(){}
        protected override LendBorrowUpdateCommentForm CreateForm(){
            return GamlReader.LoadForm<LendBorrowUpdateCommentForm>("LendBorrow/LendBorrowUpdateComment.gaml");
        }
    }
}
