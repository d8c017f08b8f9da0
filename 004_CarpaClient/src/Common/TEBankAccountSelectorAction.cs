/*
 * Drives the bank-account picker page. doSearch sends the form's branch and filter text to the
 * grid pager. doCellRendering marks destroyed accounts in blue. doBtnSelectClick keeps the
 * selected row in ReturnValue and closes the form with OK, and
 * TEBankAccountSelector.DoSelectorSelected then reads that row.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common
{
    /// <summary>
    /// 银行账号选择  Action
    /// </summary>
    public class TEBankAccountSelectorAction : PageAction<TEBankAccountSelectorForm, TEBankAccountSelectorServiceProxy>
    {
        /// <summary>
        /// Selected grid row, set by doBtnSelectClick; it stays null if nothing was selected.
        /// </summary>
        private IHashObject _ReturnValue;

        public IHashObject ReturnValue
        {
            get { return _ReturnValue; }
            set { _ReturnValue = value; }
        }

        public override void Initialize()
        {
            base.Initialize();            
        }

        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            ReturnValue = Form.grid.SelectedRowData;
            // With no selected row, only a message is shown and the picker stays open.
            if (ReturnValue == null)
            {
                MessageBox.Show("请选择银行账户！");
                return;
            }
            Form.DoOk();
        }

        internal void doSearch(object sender, EventArgs e)
        {            
            IHashObject request = new HashObject();
            // The search uses the branch from the form's Stype control and the text in Filter.
            request["stypeid"] = Form.Stype.Value;
            request["search"] = Form.Filter.Text;
           
            Form.grid.Pager.Refresh(request);
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = e.RowData as HashObject;
            if (row == null) return;
            
            // A row with isdestroy 1 is drawn blue; a missing value counts as 0, and any other
            // value clears the text colour.
            bool ifDestroy = row.GetValue<int>("isdestroy", 0) == 1;
            if (ifDestroy)
            {
                e.TextColor = "blue";
            }
            else
            {
                e.TextColor = null;
            }
        }

        #region 构造方法
        public TEBankAccountSelectorAction(TEBankAccountSelectorForm form)
            : base(form) { }
        public TEBankAccountSelectorAction()
            : base() { }

        protected override TEBankAccountSelectorForm CreateForm()
        {
            // Same gaml as the selector's pageUrl.
            return GamlReader.LoadForm<TEBankAccountSelectorForm>("Common/TEBankAccountSelector.gaml");
        }
        #endregion
    }

}
