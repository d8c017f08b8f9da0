/*
 * Sends one operator id together with the operators selected in the grid to the login time control
 * service. After the user confirms, the selected rows' etypeid values are joined with semicolons
 * and passed with Form.etypeid to Service.Save. A success alert is shown once saving completes.
 * showFilter attaches a filter on the loginuser field to the same grid.
 */
using CarpaClient;
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient.Service;


namespace SelneFen.Service
{
    /// <summary>
    /// 用户登录时间控制复制
    /// </summary> 
    public class UserLoginTimeCopyBaseAction
        : PageAction<UserLoginTimeCopyBaseForm, UserLoginTimeCopyBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void showFilter(object sender, EventArgs e)
        {
            new FilterTraveler("loginuser").Filter(Form.grid);
        }

        public void save(object sender, EventArgs e)
        {
            // Everything below runs only inside the confirm callback, so cancelling the prompt
            // sends nothing.
            MessageBoxConfirm.ConfirmOk("此操作将改变选定操作员的登录时间控制，是否确定？", () => {

                var items = Form.grid.SelectedItems;
                if (items.Count == 0)
                {
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "您没有选中任何一个操作员！");
                }
                string ids = null;
                Carpa.Collections.IHashObject ht;
                // For selected rows with ids 3 and 8, the loop builds "3;8;". Appending to the
                // null start value behaves like appending to an empty string.
                for (int i = 0; i < items.Count; i++)
                {
                    ht = (Carpa.Collections.IHashObject)items[i];
                    ids += ht["etypeid"].ToString();
                    ids += ";";
                }
                // Drops the trailing semicolon, turning "3;8;" into "3;8".
                ids = ids.Substring(0, ids.Length - 1);
                Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
                param["etypeID"] = Form.etypeid.Value;
                param["idList"] = ids;
                Service.Save(param, () => {
                    new ShowAlertMessage(0, "0", "登录时间设置成功").doShowMessageDelegateOkCancel(0, Form, true,false);
                });
            });
        }

        public UserLoginTimeCopyBaseAction(UserLoginTimeCopyBaseForm form)
            :base(form)
        {

        }

        public UserLoginTimeCopyBaseAction()
        {
        }

        protected override UserLoginTimeCopyBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UserLoginTimeCopyBaseForm>("Service/UserLoginTimeCopyBase.gaml");
        }

    }
}
