/*
 * Moves a CRM customer into the trading-unit list of the stock and sales side. Initialize sets a
 * page parameter. doTransfer takes a target category from the selected grid row or from the
 * pager's query, sends it with the form's CRM id to the service, and turns the numeric reply into
 * a message.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Net;


namespace CarpaClient.Crm
{
    public class TransferAction : PageAction<TransferForm, TransferServiceProxy>
    {
        public TransferAction(TransferForm form)
            : base(form)
        {
        }

        public TransferAction()
        {
        }

        protected override TransferForm CreateForm()
        {
            return GamlReader.LoadForm<TransferForm>("Crm/Transfer.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            PageParams["type"] = 3;
        }

        public void doTransfer(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            string parId;
            if (row == null)
            {

                // With no row selected, the category comes from the pager's current chvParid query
                // parameter, and a missing value yields an empty string.
                parId = Form.GetControl<DataGrid>("grid").Pager.QueryParams.GetValue<string>("chvParid", "");
            }
            else
            {
                parId = row.GetValue<string>("parid", "");
            }
            if (parId == "")
            {
                // An empty id becomes 00000, which the next check reports as a level that cannot
                // take data, so a transfer needs a real category.
                parId = "00000";
            }

            UIUtils.CheckError(parId == "00000", "该层不能添加数据！");
            IHashObject data = new HashObject();
            data["typeID"] = parId;
            data["crmID"] = Form.crmID.Value;
            Service.TransferData(data, (int result) =>
            {
                // -1 and -2 share the general failure message, while -3 and -4 point to a clashing
                // code or name. Any other value counts as success, and only then is the form
                // closed with DoOk, from the message box's callback.
                switch (result)
                {
                    case -2:
                    case -1:
                        MessageBox.Show("CRM客户转入分销客户失败！");
                        break;
                    case -3:
                        MessageBox.Show("进销存有和CRM客户编号相同的编号或名称的往来单位！ \n\n  请修改CRM客户编号再转入！");
                        break;
                    case -4:
                        MessageBox.Show("进销存中有和CRM客户名称相同客户名称或者供货商名称！ \n\n  请修改CRM客户名称再转入！");
                        break;
                    default:
                        MessageBox.Show("CRM客户转入进销存往来单位成功！", delegate
                          {
                              this.Form.DoOk();
                          }); 
                        break;
                }
            });

        }
    }
}
