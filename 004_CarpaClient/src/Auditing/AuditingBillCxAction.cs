/*
 * Lists audit results by bill type for a period and opens the detail page for one bill type or for
 * every type. Both handlers reuse the grid pager's current query parameters and add a billtype
 * entry. They pass these to AuditingBillCxDetailAction, which opens as an MDI page.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Auditing.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using System.Collections.Generic;

namespace CarpaClient.Auditing
{
    public class AuditingBillCxAction : PageAction<AuditingBillCxForm, AuditingBillCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Shows the period from the startdate and enddate page parameters in full-width
            // parentheses, for example "（A至B）".
            Form.time.Text = "（" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + "）";
                       
        }
        #region 点击进入
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data1 = Form.grid.SelectedRowData;
            // With no row selected, nothing opens.
            if (data1 == null)
                return;
          IHashObject parame = Form.grid.Pager.QueryParams.Clone();
            // The billtype of the selected row narrows the detail query to that bill type.
            parame["billtype"] = data1["billtype"].ToString();
           
            PageAction act = ObjectFactory.Create<PageAction>(typeof(AuditingBillCxDetailAction));

            parame.CopyTo(act.PageParams);

            act.ExecuteMDI();
        }
        #endregion
        //进入所有单据的审核情况查询
        public void doSelAll(object sender, EventArgs e)
        {
            IHashObject parame = Form.grid.Pager.QueryParams.Clone();
            // Passes an empty billtype instead of a row's type; the rest of the query matches
            // doConfirm.
            parame["billtype"] = "";
            
            PageAction act = ObjectFactory.Create<PageAction>(typeof(AuditingBillCxDetailAction));
          
            parame.CopyTo(act.PageParams);
            act.ExecuteMDI();
        }

        public AuditingBillCxAction(AuditingBillCxForm form) : base(form) { }

        public AuditingBillCxAction() : base() { }

        protected override AuditingBillCxForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillCxForm>(@"Auditing/AuditingBillCx.gaml");
        }

    }
}
