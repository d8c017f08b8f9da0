/*
 * Sets up and runs the business-freeze page. When the server context's mstypeid is "00000" and
 * SysData.IfSType is set, Initialize preselects "00000" as all branches in the branch selector.
 * The IfSType flag also decides whether the branch panel or the current freeze date is shown.
 * doFrozes saves the form data and asks for confirmation, then calls FrozeBusiness while a waiting
 * indicator is displayed.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class FrozeBusinessAction : PageAction<FrozeBusinessForm,FrozeBusinessServiceProxy>
    {
        public FrozeBusinessAction(FrozeBusinessForm form)
            : base(form)
        {
        }

        public FrozeBusinessAction()
        {
        }

        protected override FrozeBusinessForm CreateForm()
        {
            return GamlReader.LoadForm<FrozeBusinessForm>("Service/FrozeBusiness.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            if (this.ServerContext["mstypeid"].ToString() == "00000"&&SysData.IfSType)
            {
                (Form.stypeFullName as XWSelectorEdit).DisplayField = "全部分支机构";
                // Both the data field and the display field are written to the data controller, so
                // the saved data and the shown text agree.
                Form.DataController.SetValue((Form.stypeFullName as XWSelectorEdit).DataField, "00000");
                Form.DataController.SetValue((Form.stypeFullName as XWSelectorEdit).DisplayField, "全部分支机构");
                Form.stypeFullName.Value = "00000";
            }
            Form.frozepanel.IsVisible = SysData.IfSType;
            Form.curfrozedate.IsVisible = !SysData.IfSType;
        }

        public void doFrozes(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // Choosing "00000" sends an empty stypeid; any other choice keeps the saved value.
            data["stypeid"] = (Form.stypeFullName.Value.ToString() == "00000" ? "" : data["stypeid"]);
            MessageBoxConfirm.ConfirmOk("业务冻结后，系统在冻结时间后所有业务单据才能正常操作\n\n[ 确认 ] 则开始冻结\n[ 取消 ] 则放弃冻结", delegate()
            {
                Service.ShowWaiting(Form, "正在冻结");
                Service.FrozeBusiness(data, delegate()
                {
                    MessageBox.Show("业务冻结成功！");
                    // The grid is refreshed only in branch mode, the case in which Initialize
                    // shows the frozen panel.
                    if (SysData.IfSType)
                        Form.grid.Pager.Refresh();
                });

            });
            
        }
    }
}
