/*
 * Runs a bill-audit center page. It loads the page layout and narrows the page's selectors
 * according to a server flag. Before refreshing the paged grid it checks the date range. It can
 * open the audit history for the selected row, or open the selected bill in a mode chosen from its
 * type and audit status. Both row handlers read the grid's selected row and return without doing
 * anything when no row is selected.
 */
using System;
using System.Data;

using Carpa;
using Galbenia.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Common;


namespace CarpaClient.Auditing
{
    public class AuditingBillCenterAction : PageAction<AuditingBillCenterForm, AuditingBillCenterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The cast needs a boolean under this key or it throws. When the flag is false, the
            // selectors are rooted at the branch id from the context and the voucher type list is
            // shorter. When it is true, they use the fixed parent id "00000" and a longer type
            // list.
            if (!(bool)base.ServerContext["BCIsEnabled"])
            {
                SelectorUtils.SetSelectorEditParentId(this.Form.Employee, base.ServerContext["tcbranchid"].ToString());
                SelectorUtils.SetSelectorEditParentId(this.Form.operate, base.ServerContext["tcbranchid"].ToString());
                SelectorUtils.SetSelectorEditParentId(this.Form.sBtype, base.ServerContext["tcbranchid"].ToString());
                // The string is appended to the selector's query as a SQL fragment, so it keeps
                // its leading "and".
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and  vchtype in(8,11,24,12,45,17,21,9,14,57,16,223,232,234,4,66,115,116,128,129,125,35,36,93,77,126,139,150,251,252,253) ");
            }
            else
            {
                SelectorUtils.SetSelectorEditParentId(this.Form.Employee, "00000");
                SelectorUtils.SetSelectorEditParentId(this.Form.operate, "00000");
                SelectorUtils.SetSelectorEditParentId(this.Form.sBtype, "00000");
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and  vchtype in(8,11,24,12,45,7,34,6,17,21,9,14,57,16,211,218,212,221,222,223,224,232,234,4,66,115,116,128,129,125,35,36,93,77,126,139,150,251,252,78,84,85,100,253) ");

 
            }
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject ho = (IHashObject)base.Form.SaveData(); 
            // Equal dates pass, and only a start later than the end shows the warning. For
            // example, a start on the 5th and an end on the 4th stops the refresh.
            if (ho.GetValue<DateTime>("startdate") > ho.GetValue<DateTime>("enddate"))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // The saved form values become the query parameters for the pager.
            base.Form.grid.Pager.Refresh(ho);
 
        }


        #region AddEvent

 

        internal void doShowAuditHistory(object sender, EventArgs e)
        {
            IHashObject ho = base.Form.grid.SelectedRowData;
            if (ho == null) return; 

            AuditingBillHistoryAction action = new AuditingBillHistoryAction();
            // The whole selected row is copied into the history page's parameters before that page
            // opens modally.
            ho.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject ho = base.Form.grid.SelectedRowData;
            if (ho == null) return;  
            string vchtype = ho["vchtype"].ToString();
            // The cast expects vchcode to be boxed as an int, while vchtype is read through its
            // string form and converted with Convert.ToInt32.
            int vchcode = (int)ho["vchcode"];
            IHashObject ohsMap = new HashObject(new string[]{"IsShowPageButton"},new object[]{false});

            // Acceptance bills go straight to acceptance and skip the audit-status check entirely.
            if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchtype)))//如果是验收单据就直接走验收
            {
                VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchtype), vchcode);
                return;
            }
            // Only the exact status text meaning "audit not passed" opens the bill for editing,
            // and the callback then refreshes the grid. Any other status calls ShowBill instead.
            if(ho["ifaudit"].ToString()=="审核不通过")
            {
                VchUtils_OperateBill.EditBill(Convert.ToInt32(vchtype), vchcode, (IHashObject data1) => {
                    base.Form.grid.Pager.Refresh();
                }, ohsMap);
            }
            else
            {
                VchUtils_OperateBill.ShowBill(Convert.ToInt32(vchtype), vchcode,ohsMap);
            }
           
          
        }
        #endregion

        #region 构造
        public AuditingBillCenterAction(AuditingBillCenterForm form)
            : base(form)
        {
        }
        public AuditingBillCenterAction()
            : base()
        {
        }
        protected override AuditingBillCenterForm CreateForm()
        {
            return (AuditingBillCenterForm)Galbenia.Windows.Gaml.GamlReader.LoadForm<AuditingBillCenterForm>("Auditing/AuditingBillCenter.gaml");
        }
        #endregion
    }
}
