/*
 * Shows the bills under audit for the date range passed in the page parameters, and lets the user
 * re-query, sort, open, audit, reverse-audit and view the audit history of the selected grid row.
 * Every action works on Form.grid. doInput replaces the grid's query parameters, including an
 * "IfAudit" flag. doRowMouseEnter later reads that flag back from the pager to decide whether to
 * show a hint. Auditing, reverse auditing and history are each handed to a new AuditBill together
 * with the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaServer.Auditing.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using SelneFen.Auditing;

namespace CarpaClient.Auditing
{
    public class AuditingBillCxDetailAction : PageAction<AuditingBillCxDetailForm, AuditingBillCxDetailServiceProxy>
    {
        public AuditingBillCxDetailAction(AuditingBillCxDetailForm form)
            : base(form)
        {
        }

        public AuditingBillCxDetailAction()
        {
        }

        protected override AuditingBillCxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillCxDetailForm>("Auditing/AuditingBillCxDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The initial hint wraps the range in full-width parentheses, for example
            // "（2020-01-01至2020-01-31）". The hint that doInput writes after a re-query has no
            // parentheses.
            Form.timeHint.Text = "（" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + "）";
        }

        //查看单据
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        //录单
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillCxInputAction));
            action.ExecuteModal();
            // When the query dialog confirms, the handler rebuilds the grid query from the
            // dialog's saved data.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pageParams = action.Form.SaveData();
                // The mark defaults to "1", becomes "-1" when btg is true, and becomes "0" when
                // dsh is true. dsh is checked last, so it wins: with btg and dsh both true, the
                // mark is "0".
                string mark = "1";
                if (Convert.ToBoolean(pageParams["btg"])) mark = "-1";
                if (Convert.ToBoolean(pageParams["dsh"])) mark = "0";
                pageParams["IfAudit"] = mark;
                // The mark decides which buttons show. With "1" only reverse audit is shown, with
                // "-1" neither audit button is shown, and with "0" both are shown. Audit history
                // stays visible in all three cases.
                switch (mark)
                {
                    case "1":
                        Form.auditBill.IsVisible = false;
                        Form.reverseAudit.IsVisible = true;
                        Form.auditHistory.IsVisible = true;
                        break;
                    case "-1":
                        Form.auditBill.IsVisible = false;
                        Form.reverseAudit.IsVisible = false;
                        Form.auditHistory.IsVisible = true;
                        break;
                    case "0":
                        Form.auditBill.IsVisible = true;
                        Form.reverseAudit.IsVisible = true;
                        Form.auditHistory.IsVisible = true;
                        break;
                    default:
                        break;
                }
                Form.timeHint.Text = pageParams["startdate"].ToString() + "至" + pageParams["enddate"].ToString();
                // The pager is refreshed with the whole parameter object, so "IfAudit" travels
                // with the query and is what doRowMouseEnter reads.
                Form.grid.Pager.Refresh(pageParams);

            };
        }

        //排序
        public void doSort(object sender, EventArgs e)
        {
            // The label, field and index lists are parallel comma-separated lists, so the nth
            // entry of each belongs together: "按经手人" sorts on etypeid at index 2.
            string comboBoxContent = "按单据日期,按单据编号,按经手人,按单据名称,按往来单位";
            string comboBoxValue = "billdate,billcode,etypeid,billtype,btypeid";
            string comboBoxIndex = "0,1,2,3,4";
            string radioBox1 = "按升序排列";
            string radioBoxValue = "0";
            SortNormalTraveler trav = new SortNormalTraveler(comboBoxContent, comboBoxValue,
                    comboBoxIndex, radioBox1, radioBoxValue);
            trav.Sort(Form.grid);
        }

        //审核
        public void doAuditBill(object sender, EventArgs e)
        {
            new AuditBill().doAuditBill(Form.grid);
        }

        //反审核
        public void doUnAuditBill(object sender, EventArgs e)
        {
            new AuditBill().doReverseAudit(Form.grid);
        }

        //审核历史
        public void doShowAuditHistory(object sender, EventArgs e)
        {
            new AuditBill().doAuditHistory(Form.grid);
        }
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject m = Form.grid.SelectedRowData;
            // A double-click with no selected row does nothing. Otherwise the row is audited only
            // when its ifaudit value is 0.
            if (m == null) return;
            //审核状态
            if (Convert.ToInt32(m["ifaudit"]) == 0)
                new AuditBill().doAuditBill(Form.grid);
        }

        public void doCellRending(object sender, DataGridCellRenderingEventArgs e)
        {
            string usercheckstate = (e.RowData as HashObject).GetValue<string>("usercheckstate");
            HashObject item = (HashObject)e.RowData;
            // Only the usercheckstate column is recoloured, using the colour string carried in the
            // row's own bgColor field.
            if (e.Column.DataField == "usercheckstate")
            {
                e.TextColor = item["bgColor"].ToString();
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject grid = Form.grid.Pager.QueryParams.Clone();
            // The hint appears only when the current query was made with IfAudit "0", which
            // matches the double-click-to-audit behaviour.
            if (grid["IfAudit"].ToString() == "0")
            {
                new SetTipCustomerTraveler("双击审核该单据").SetTipCustomer(sender, e);
            }
        }
    }
}
