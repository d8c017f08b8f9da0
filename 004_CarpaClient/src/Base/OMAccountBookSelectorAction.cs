/*
 * Page action for the account-book picker form loaded from Base/OMAccountBookSelector.gaml; two
 * handlers, a button and the Enter key, both finish by calling Form.DoOk.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class OMAccountBookSelectorAction : PageAction<OMAccountBookSelectorForm, OMAccountBookSelectorServiceProxy>
    {
        public OMAccountBookSelectorAction(OMAccountBookSelectorForm form)
            : base(form)
        {
        }

        public OMAccountBookSelectorAction()
        {
        }

        protected override OMAccountBookSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<OMAccountBookSelectorForm>("Base/OMAccountBookSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void SubOk(object sender, EventArgs e)
        {
            var selectedRowData = Form.grid.SelectedRowData;
            // The button path will not confirm until a row is selected in the grid; the check uses
            // the Chinese message asking for an account book.
            UIUtils.CheckError(selectedRowData == null, "请选择帐套！");
            Form.DoOk();
        }
        /// <summary>
        /// The Enter key calls Form.DoOk directly, without the selected-row check that SubOk
        /// applies.
        /// </summary>
        public void EnterPress(object sender, CancelEventArgs e)
        {
            Form.DoOk();
        }
    }
}
