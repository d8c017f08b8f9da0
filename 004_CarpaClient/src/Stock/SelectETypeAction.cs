/*
 * Dialog for choosing the employee on a bill and then saving it. Initialize pre-fills the
 * signed-in user for every user id except "00001". doVaildata adds the chosen employee to the page
 * parameters and sends them to the service's doSaveBill. It closes with OK only when the reply
 * reports success.
 */
using System;
using CarpaServer.Stock.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{


    /// <summary>
    /// 修改职员
    /// </summary>
    public class SelectETypeAction : PageAction<SelectETypeForm, SelectETypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            if (UserInfo.UserID != "00001")
            {
                // The id, the display name and the efullname value are all set, so the field and
                // the form's data agree.
                Form.Employee.Value = UserInfo.UserID;
                Form.Employee.Text = UserInfo.UserName;
                Form.DataController.SetValue("efullname", UserInfo.UserName);
            }
        }

        internal void doVaildata(object sender, EventArgs e)
        {
            // The chosen id and its display text are added to the page parameters that doSaveBill
            // receives.
            IHashObject param = Form.PageParams;
            param["etypeid"] = Form.Employee.Value;
            param["etypeid_fullname"] = Form.Employee.Text;

            Service.doSaveBill(param, re =>
            {
                // Reply item 3 is the success flag, item 2 is the bill number shown to the user
                // and item 1 is a message. With the accounting system on and postingparameter 0,
                // the success text adds that message on a second line.
                bool status = (bool)re[3];
                if (status == true)
                {
                    if (SysData.isuseacsystem && SysData.postingparameter == 0)
                    {
                        MessageBox.Show(string.Format("编号为：{0}的单据审核过账成功！\r\n {1}", re[2], re[1]));
                        Form.DoOk();
                    }
                    else
                    {
                        MessageBox.Show(string.Format("编号为：{0}的单据审核过账成功！", re[2]));
                        Form.DoOk();
                    }
                }
                else
                {
                    // On failure only the message is shown and the dialog stays open, so the user
                    // can pick again.
                    MessageBox.Show((string)re[1]);
                }
            });
        }

        public SelectETypeAction(SelectETypeForm form)
            : base(form)
        {
        }

        public SelectETypeAction()
        {
        }

        protected override SelectETypeForm CreateForm()
        {
            return GamlReader.LoadForm<SelectETypeForm>("Stock/SelectEType.gaml");
        }
    }
}
