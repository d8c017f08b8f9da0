/*
 * Runs a bank account picker page. The form is loaded from a GAML layout, and a non-empty "filter"
 * page parameter is copied into the filter box. Filtering reloads the grid pager with the typed
 * text. A double-click or the select button stores the selected row in ReturnRowData and then
 * closes the form with DoOk.
 */
using System;
using System.Windows.Controls;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Common
{
    /// <summary>
    /// 银行帐户选择 
    /// </summary>
    public class BankAccountSelectorAction : PageAction<BankAccountSelectorForm, BankAccountSelectorServiceProxy>,
        IXWBaseInfoSelectorPage
    {
      

        private Boolean searched = false;
        /// <summary>
        /// Stays null until a row is chosen.
        /// </summary>
        private IHashObject returnrowdata;

        /// <summary>
        /// 返回返回的行数据
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return returnrowdata; }
            set { returnrowdata = value; }
        }

        /// <summary>
        /// 页面通用构造函数
        /// </summary>
        /// <param name="form"></param>
        public BankAccountSelectorAction(BankAccountSelectorForm form)
            : base(form)
        {

        }

        public BankAccountSelectorAction()
           
        {

        }
        public override void Initialize()
        {
            
            base.Initialize();

            // The box is prefilled only when the parameter exists and is non-empty; this sets the
            // text but does not reload the grid.
            if (this.PageParams.ContainsKey("filter") && !string.IsNullOrEmpty(this.PageParams.GetValue<string>("filter")))
            {
                Form.filter.Text = this.PageParams.GetValue<string>("filter");
                
            }
        }

        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null Value into an empty string, so the pager gets ""
            // rather than null.
            String filterText = Convert.ToString(Form.filter.Value);
            IHashObject iho = new HashObject();
            iho["filter"] = filterText;
            Form.Grid.Pager.Refresh(iho);


        }

        #region IXWBaseInfoSelectorPage 成员

        public void doRowDoubleClick(object sender, EventArgs e)
        {

            IHashObject selectedRowData = Form.Grid.SelectedRowData;
            // With no row selected, nothing is stored and the form stays open.
            if (selectedRowData == null)
                return;
            // The row is stored before DoOk, so code that reads ReturnRowData after the form
            // closes sees the choice.
            this.ReturnRowData = selectedRowData;
            Form.DoOk();
        }

        public void doSelectClick(object sender, EventArgs e)
        {
            // The select button takes the same path as a double-click.
            doRowDoubleClick(sender, e);
        }

        public XWGrid XWGrid
        {
            get { return Form.Grid; }
        }

        public bool HasSearched
        {
            get { return searched; }
        }

        public string ParentIdParam
        {
            get
            {
                return Form.Grid.ParentIdParam;
                
            }
        }

        public string TypeName
        {
            get { return "bankaccount"; }
        }

        #endregion

        protected override BankAccountSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BankAccountSelectorForm>("Common/BankAccountSelector.gaml");
        }
    }
}
