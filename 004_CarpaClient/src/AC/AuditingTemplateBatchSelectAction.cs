/*
 * Lets the user pick an auditing template for each bill row in a grid, then sends every row to the
 * server and confirms the form. DoSelectTemplate writes the chosen atid and fullname into the
 * selected row. doConfirm requires each row to carry an atid key before calling
 * UpdateBillIndexAtid. An empty grid confirms the form as soon as it loads.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.AC
{
    public class AuditingTemplateBatchSelectAction : PageAction<AuditingTemplateBatchSelectForm,CarpaServer.AC.Proxy.AuditingTemplateBatchSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoSelectTemplate(Object sender, SelectorButtonClickEventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            var action = ObjectFactory.Create<AuditingTemplateSelectAction>(typeof(AuditingTemplateSelectAction));
            // The template picker is filtered by the selected row's bill type and stypeid.
            action.PageParams["billtype"] = data["billtype"];
            action.PageParams["stypeid"] = data["stypeid"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var result = action.saveTheData;
                // A result with the "notemplate" key stores atid -1 and the name "无模板". Otherwise
                // the template's atid and fullname are copied into the row.
                data["atid"] = result.ContainsKey("notemplate") ? -1 : result["atid"];
                data["fullname"] = result.ContainsKey("notemplate") ? "无模板" : result["fullname"];
            };
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            var datas = this.Form.grid.SaveData();
            // rownum counts from 1 so the message names the row as the user sees it. The first row
            // without an atid key ends the handler before any server call, while a row set to -1
            // counts as chosen.
            int rownum = 1;
            foreach (IHashObject data in datas)
            {
                if (!data.ContainsKey("atid"))
                {
                    MessageBox.Show(String.Format("行号【{0}】的单据【{1}】未选择凭证模板",rownum,data.GetValue<String>("billcode")));
                    return;
                }
                rownum++;
            }
            Service.UpdateBillIndexAtid(datas, result => { 
                // The form is confirmed only inside the service callback, after the update
                // returns.
                Form.DoOk(); 
            });
        }
        public void DoOnLoaded(Object sender, EventArgs e) {
            var billlist = this.Form.grid.DataSource;
            if (billlist.Count == 0)
            {
                Form.DoOk();
            }
        }

        public void EnterPress(Object sender, SelectorEnterPressEventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            var rowIndex = Form.grid.SelectedRowIndex;
            // A missing atid reads as -1, so only rows holding a real template id reach this
            // branch. With three rows, index 1 sets Cancel true (2 < 3), and the last index, 2,
            // sets it false.
            if (data.GetValue<int>("atid", -1) != -1) { 
                if(rowIndex + 1 < this.Form.grid.RowCount)
                    e.Cancel = true;
                else
                    e.Cancel = false;
            }
        }


        public AuditingTemplateBatchSelectAction(AuditingTemplateBatchSelectForm form)
            : base(form)
        {

        }

        public AuditingTemplateBatchSelectAction() { }

        protected override AuditingTemplateBatchSelectForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingTemplateBatchSelectForm>("AC/AuditingTemplateBatchSelect.gaml");
        }
    }
}
