/*
 * Drives the bank account type page opened by TEBankAtypeSelector. The grid is a tree in which
 * rows with sonnum above zero are parents. Confirm, double-click and Enter all move a parent one
 * layer down through the next button, while a leaf row becomes ReturnValue and the form closes
 * with DoOk. doFilter reloads the grid with the search text and hides layer navigation while a
 * search is typed.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.ComponentModel;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class Te_BankATypeSelectorAction : PageAction<Te_BankATypeSelectorForm, Te_BankATypeSelectorServiceProxy>
    {
        /// <summary>
        /// 选择返回bank对应的银行
        /// </summary>
        public IHashObject ReturnValue
        {
            get;
            private set;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // Button visibility is based on the box's Text, while the query sends its Value
            // converted to a string. With "abc" typed, both buttons hide and the search key
            // carries the box's value.
            var filter = Form.txtSearch.Text;
            var pre = Form.btnPre;
            var next = Form.btnNext;
            pre.IsVisible = String.IsNullOrEmpty(filter);
            next.IsVisible = String.IsNullOrEmpty(filter);
            IHashObject parms = new HashObject();
            parms["search"] = Convert.ToString(Form.txtSearch.Value);
            Form.grid.Pager.Refresh(parms);

        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Only a sonnum of exactly zero counts as a leaf and ends the page; any other value
            // moves down a layer.
            if (rowdata.GetValue<int>("sonnum") == 0)
            {
                ReturnValue = rowdata;
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // Parents are entered directly. Other rows go through doConfirm, which checks sonnum
            // again before closing the form.
            if (rowdata.GetValue<int>("sonnum") > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
        }
        internal void doEnterPress(object sender, CancelEventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            if (rowdata.GetValue<int>("sonnum") > 0)
                Form.btnNext.DoClick();
            else
                doConfirm(sender, e);
            // Cancel is set only after a row was handled. With no selection the method returns
            // first and e.Cancel is left unchanged.
            e.Cancel = true;
        }

        #region ToBeAdded Methods and Constructors

        public Te_BankATypeSelectorAction(Te_BankATypeSelectorForm form)
            : base(form)
        {
        }
        public Te_BankATypeSelectorAction()
        {
        }

        #endregion
        protected override Te_BankATypeSelectorForm CreateForm()
        {
            return (Te_BankATypeSelectorForm)GamlReader.LoadForm<Te_BankATypeSelectorForm>("Common/Te_BankATypeSelector.gaml");
        }
    }
}
