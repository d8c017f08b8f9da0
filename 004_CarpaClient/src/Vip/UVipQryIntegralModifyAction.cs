/*
 * Sets up a VIP points adjustment query page. Initialize limits the employee selector and the
 * card-number selector to a branch. doStat reloads the grid pager with the form's saved values.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Gaml;
using CarpaServer.Vip.Proxy;


namespace CarpaClient.Vip {
    public class UVipQryIntegralModifyAction :PageAction<UVipQryIntegralModifyForm,UVipQryIntegralModifyServiceProxy> {

        //********************server************************************
        public override void Initialize() {
            base.Initialize();
            // When IsJmOperator is true, both selectors are tied to AppUtils.branchid, with single
            // quotes doubled so the id stays inside the SQL string literal. Otherwise the fixed
            // "00001" parent is used, along with card types of every branch id starting with
            // "00001".
            if (AppUtils.IsJmOperator)
            {
                CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Employee, AppUtils.branchid);
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, " and CardTypeID IN (SELECT OrderID FROM  VipCardTypes WHERE CreatBranchID='" + (AppUtils.branchid ?? "").Replace("'", "''") + "'  ) ");
            }
            else
            {
                CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.Employee, "00001");
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, " and CardTypeID IN (SELECT OrderID FROM  VipCardTypes WHERE CreatBranchID LIKE '" + "00001" + "%' )  ");
            }
            // Both branches end with the card selector returning the cardno field.
            CarpaClient.Selector.SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
        }
           
        //********************client***********************************
        
        internal void doStat(object sender, EventArgs e) {
            IHashObject formData = Form.SaveData();
            Form.grid.Pager.Refresh(formData);
        }

        public UVipQryIntegralModifyAction(UVipQryIntegralModifyForm form) : base(form) { }

        public UVipQryIntegralModifyAction() { }

        protected override UVipQryIntegralModifyForm CreateForm() {
            return GamlReader.LoadForm<UVipQryIntegralModifyForm>("Vip/UVipQryIntegralModify.gaml");
        }
    }
}
