/*
 * Lets the user pick one row from a list form and confirm it. The picked row is kept in the public
 * Row field, and the form closes as OK only when that row has data.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base {
    public class SearchPtypeItemAction : PageAction<SearchPtypeItemForm, SearchPtypeItemServiceProxy> {
        public IHashObject Row;
        public override void Initialize() {
            base.Initialize();

        }
        public void doYes(object sender, EventArgs e) {
            // Row is assigned before the check. After an empty selection it holds null or an empty
            // object, and the form stays open with a prompt.
            Row = Form.itemlist.SelectedRowData;
            if (Row == null || Row.Count == 0) {
                Galbenia.Windows.Common.MessageBox.Show("请选择一项数据！");
            }
            else
                Form.DoOk();

        }
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            // Cancelling the Enter key event stops its default handling, so Enter behaves the same
            // as the confirm button.
            e.Cancel = true;
            doYes(sender, e);
        }
        #region 构造函数
        public SearchPtypeItemAction(SearchPtypeItemForm form)
            : base(form) {
        }
        public SearchPtypeItemAction()
            : base() {
        }
        #endregion
        protected override SearchPtypeItemForm CreateForm() {

            return GamlReader.LoadForm<SearchPtypeItemForm>("Base/SearchPtypeItem.gaml");
        }
    }
}
