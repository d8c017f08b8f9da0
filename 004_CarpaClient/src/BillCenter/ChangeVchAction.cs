/*
 * Lets the user pick a voucher type and confirm it. Initialize narrows the sVtype selector with an
 * SQL where fragment that excludes a fixed set of vchtype codes. doOk confirms the form only once
 * a type has been chosen.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.BillCenter.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.BillCenter
{
    public class ChangeVchAction : PageAction<ChangeVchForm, ChangeVchServiceProxy>
    {
        public ChangeVchAction(ChangeVchForm form)
            : base(form)
        {
        }

        public ChangeVchAction() : base() { }

        protected override ChangeVchForm CreateForm()
        {
            return GamlReader.LoadForm<ChangeVchForm>("BillCenter/ChangeVch.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            string where = "and vchtype not in(70,230,4,5,10,35,36,66,77,78,84,57,16,85,93,115,116,125,128,129,130,131,200,201,150,133,132,25,26,27,28,30,31,50,51,228,144,224,232,240,253)";
            // For operators flagged IsJmOperator, a second NOT IN clause is appended, so both
            // exclusion lists apply together.
            if (AppUtils.IsJmOperator)
                where += " and vchtype NOT IN (70,232,222,224,210,130,131,101,13,200,201,228,6,7,34,170,214,215,250,100,211,212,218,253)";
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, where);
        }

        internal void doOk(object sender, EventArgs e)
        {
            // Value and Text are both checked, so a selector that shows no text counts as empty
            // even if a value remains.
            if (Form.sVtype.Value == null || Form.sVtype.Value.ToString() == "" || Form.sVtype.Text == "")
            {
                MessageBox.Show("请选择单据类型！");
                Form.sVtype.Focus();
            }
            else
            {
                Form.DoOk();
            }
        }
    }
}
