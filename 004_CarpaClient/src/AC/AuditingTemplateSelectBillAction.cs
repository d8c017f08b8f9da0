/*
 * Lets the user assign a voucher template to each bill row in a grid. The selector button opens
 * the template picker modally with the row's billtype, stypeid, adpricetype and audittype. When
 * the picker confirms, its atid and fullname are written back into that row. Confirm checks that
 * every row has a non-empty atid, then sends the rows to the service with the bill ids, dates and
 * stypeid, and closes with OK only when the service reports success. An empty grid on load closes
 * the page.
 */
namespace CarpaClient.AC
{
    using CarpaClient;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class AuditingTemplateSelectBillAction : PageAction<AuditingTemplateSelectBillForm, CarpaServer.AC.Proxy.AuditingTemplateSelectBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoSelectTemplate(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            int selectedRowIndex = this.Form.grid.SelectedRowIndex;
            AuditingTemplateSelectAction action = CarpaClient.Plug.ObjectFactory.Create<AuditingTemplateSelectAction>(typeof(AuditingTemplateSelectAction), new object[0]);
            action.PageParams["billtype"] = data["billtype"];
            action.PageParams["stypeid"] = data["stypeid"];
            action.PageParams["adpricetype"] = data.GetValue<int>("adpricetype", 0);
            action.PageParams["audittype"] = data.GetValue<int>("audittype", 0);
            action.ExecuteModal();
            // Write-back happens only when the picker confirms with OK.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject saveTheData = action.saveTheData;
                // A "notemplate" answer stores atid "-1" and the name "无模板" (no template). That
                // value passes doConfirm's check, which rejects only a missing or empty atid.
                data["atid"] = saveTheData.ContainsKey("notemplate") ? "-1" : saveTheData["atid"];
                data["fullname"] = saveTheData.ContainsKey("notemplate") ? "无模板" : saveTheData["fullname"];
            };
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IList dataSource = this.Form.grid.SaveData();
            string billIDs = (string) this.Form.billids.Value;
            string sdate = (string) this.Form.sdate.Value;
            string edate = (string) this.Form.edate.Value;
            // i is the 1-based row number used in the message for the first row that has no
            // template.
            int i = 1;
            foreach (IHashObject data in dataSource)
            {
                if (!data.ContainsKey("atid"))
                {
                    MessageBox.Show(string.Format("行号【{0}】的单据【{1}】未选择凭证模板", i, data.GetValue<string>("billname")));
                    return;
                }
                if (data.GetValue<string>("atid") == "")
                {
                    MessageBox.Show(string.Format("行号【{0}】的单据【{1}】未选择凭证模板", i, data.GetValue<string>("billname")));
                    return;
                }
                i++;
            }
            // The service answers through the callback. A false result keeps the page open and
            // shows an error message.
            this.Service.UpdateBillIndexAtid(dataSource, billIDs, PageParams.GetValue<string>("stypeid", string.Empty), sdate, edate, delegate (bool result) {
                if (result)
                {
                    this.Form.DoOk();
                }
                else
                {
                    MessageBox.Show("选择模板出现异常！");
                }
            });
        }

        public void DoOnLoaded(object sender, EventArgs e)
        {
            IList dataSource = this.Form.grid.DataSource;
            // Closes with OK at once when there are no bills to handle.
            if (dataSource.Count == 0)
            {
                this.Form.DoOk();
            }
        }

        public void EnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            int selectedRowIndex = this.Form.grid.SelectedRowIndex;
            // A missing atid defaults to "-1", so it is treated like "no template" and the event
            // is left untouched. Otherwise Cancel is set on every row but the last.
            if (data.GetValue<string>("atid", "-1") != "-1")
            {
                if ((selectedRowIndex + 1) < this.Form.grid.RowCount)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        public void OnLoaded(object sender, EventArgs e)
        {
            // Same empty-grid case as DoOnLoaded, but DoOk waits until the message box closes.
            if (this.Form.grid.DataSource.Count == 0)
            {
                string msg = "无单据需要选择模板，确定后继续";
                MessageBoxShowClosedHandler cb = delegate {
                    this.Form.DoOk();
                };
                MessageBox.Show(msg, cb);
            }
        }

        public AuditingTemplateSelectBillAction(AuditingTemplateSelectBillForm form) : base(form)
        {
        }

        public AuditingTemplateSelectBillAction()
        {
        }

        protected override AuditingTemplateSelectBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AuditingTemplateSelectBillForm>("AC/AuditingTemplateSelectBill.gaml");
        }
    }
}
