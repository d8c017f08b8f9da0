/*
 * Runs a dialog that asks for an issuing branch and a modify choice, and hands them to the caller
 * through HandOutDept and IsModify. For IsJmOperator users, Initialize fixes the branch to the
 * current one and disables the control. Other users get a branch selector filtered by the
 * cardtypeid page parameter. Both properties keep their defaults ("" and 0) until btnClick passes
 * its check and calls DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;

namespace CarpaClient.Vip
{
    public class VIPInputHandOutDeptAction : PageAction<VIPInputHandOutDeptForm, VIPInputHandOutDeptServiceProxy>
    {
        private string _handOutDept = "";
        public string HandOutDept { get { return _handOutDept; } }
        /// <summary>
        /// Set to 1 when rad1 is checked at confirmation, otherwise 0.
        /// </summary>
        private int isModify=0;
        public int IsModify { get { return isModify; } }

        public override void Initialize()
        {
            base.Initialize();
            string openBranchId = AppUtils.branchid;
            string openBranchName = AppUtils.branchname;
            if (AppUtils.IsJmOperator)
            {
                // The value and text go to both the control and the DataController, so the locked
                // field still saves the branch.
                Form.HandOutDept.Value = openBranchId;
                Form.HandOutDept.Text = openBranchName;
                Form.DataController.SetValue(Form.HandOutDept.DataField, openBranchId);
                Form.DataController.SetValue(Form.HandOutDept.DisplayField, openBranchName);
                Form.HandOutDept.IsEnabled = false;
            }
            else LoadHandOutDept();
        }

        public void LoadHandOutDept()
        {
            // The default "-1" parses, so a missing parameter filters to card type -1. An empty or
            // non-numeric value leaves the selector unfiltered.
            string cardtypeid = PageParams.GetValue<string>("cardtypeid", "-1");
            long cardTypeNumber;
            if (!string.IsNullOrEmpty(cardtypeid) && long.TryParse(cardtypeid, out cardTypeNumber))
                SelectorUtils.SetSelectorSqlForWhere(Form.HandOutDept, "AND EXISTS (SELECT VipCardbound.BranchId FROM VipCardbound WHERE CardTypeId = " + cardTypeNumber + " AND VipCardbound.BranchId LIKE BranchId)");
        }

        internal void btnClick(object sender, EventArgs e)
        {
            // HandOutDept.Value may be null here; Convert.ToString turns null into an empty string
            // for the empty check.
            if (string.IsNullOrEmpty(Convert.ToString(Form.HandOutDept.Value)))
            {
                MessageBox.Show("请选择“发卡机构”");
                return;
            }
            // This is set only after the empty check, so HandOutDept is never empty once DoOk
            // runs.
            _handOutDept = Form.HandOutDept.Value.ToString();
            isModify = Form.rad1.IsChecked ? 1 : 0;
            Form.DoOk();
        }

        public VIPInputHandOutDeptAction(VIPInputHandOutDeptForm form) : base(form) { }
        public VIPInputHandOutDeptAction() { }

        protected override VIPInputHandOutDeptForm CreateForm()
        {
            return GamlReader.LoadForm<VIPInputHandOutDeptForm>("Vip/VIPInputHandOutDept.gaml");
        }

    }

}
