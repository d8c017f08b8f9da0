/*
 * Manages operators' security-key bindings from a grid of operators. Each handler acts on the
 * selected row's etypeid, calls the service, and then refreshes the grid page or shows a result
 * message. secBind reads the inserted key through a browser ActiveX object and checks it against
 * the operator's rank from the service. It then hands off to SecurityBindConfirmAction as a modal
 * dialog. clearBind, enableBind and disableBind use service calls with completion callbacks, and
 * every handler returns without action when no row is selected.
 */
using System;
using CarpaServer.DoubleCheck.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Browser;
using Galbenia.Windows.Common;

using CarpaClient.Plug;
namespace CarpaClient.DoubleCheck
{
    public class SecurityKeyManagementAction : PageAction<SecurityKeyManagementForm, SecurityKeyManagementServiceProxy>
    {
        public SecurityKeyManagementAction(SecurityKeyManagementForm form) : base(form)
        {
        }

        public SecurityKeyManagementAction()
        {
        }

        protected override SecurityKeyManagementForm CreateForm()
        {
            return GamlReader.LoadForm<SecurityKeyManagementForm>("DoubleCheck/SecurityKeyManagement.gaml");
        }

        public override void Initialize()
        {
            // Column visibility follows system settings: mobile shows when mobile use is on, pos
            // shows when POS is started, and erp shows when either is on.
            base.Initialize();
            
            ((DataGrid)Form.grid).FindColumn("mobile").IsVisible = SysData.isusemobile;
            ((DataGrid)Form.grid).FindColumn("pos").IsVisible = UserConfig.IsPosStart;
            ((DataGrid)Form.grid).FindColumn("erp").IsVisible = SysData.isusemobile || UserConfig.IsPosStart;
            
        }
        
       public void doFilter(object sender, System.EventArgs e)
        {
            new FilterTraveler("loginuser").Filter(Form.grid);
        }

       public void secBind(object sender, System.EventArgs e)
        {
            string strKey = "";
            double levelKey = 0;
            IHashObject row = ((DataGrid)Form.grid).SelectedRowData;
            if (row == null)
                return;
            ScriptObject xPassX;
            try
            {
                // The key ID and its application level come from the ActiveX object; if any call
                // fails, strKey stays empty and levelKey stays 0.
                xPassX = (ScriptObject)HtmlPage.Window.CreateInstance("ActiveXObject", "goPass.ePass");
                strKey = (string)xPassX.Invoke("Get_ePassId");
                levelKey = (double)xPassX.Invoke("Get_AppLevel");
            }
            catch (System.Exception)
            {
                UIUtils.CheckError(true, "请安装安全钥匙驱动程序！");
            }
            finally
            {
                xPassX = null;
            }
            // An empty ID without an exception is treated as no key being inserted.
            if (strKey == "") UIUtils.CheckError(true, "请先插入安全钥匙！");

            string strRank = Service.GetUserRank(row["etypeid"].ToString());

            if (strRank == "") UIUtils.CheckError(true, "无法取得用户的安全钥匙级别！");
            // Rank "1" from the service marks a high-level operator, who cannot take a key whose
            // level reads 0. For example, rank "1" with level 1 passes, while rank "1" with level
            // 0 reports the error.
            if (strRank == "1" && levelKey == 0) UIUtils.CheckError(true, "该操作员安全钥匙级别为“高级”，只能绑定高级钥匙！");

            // The confirm dialog receives the operator ID and the key ID read here through
            // PageParams, and the grid page refreshes when the dialog's Ok event fires.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SecurityBindConfirmAction));
            action.PageParams["etypeid"] = row["etypeid"].ToString();
            action.PageParams["key"] = strKey;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                ((DataGrid)Form.grid).Pager.RefreshPage();
            };
        }
        
       public void clearBind(object sender, System.EventArgs e)
        {

            IHashObject row = ((DataGrid)Form.grid).SelectedRowData;
            if (row == null)
                return;
            // The binding is cancelled only after the user confirms, and the grid reloads in the
            // service callback so it shows the server's state.
            MessageBoxConfirm.ConfirmOk("是否确定取消绑定？", delegate()
            {
                Service.CancelBind(row["etypeid"].ToString(),
                    delegate()
                    {

                        ((DataGrid)Form.grid).Pager.RefreshPage();
                    });
            });

        }

        public void enableBind(object sender, System.EventArgs e)
        {
            IHashObject row = ((DataGrid)Form.grid).SelectedRowData;
            if (row == null)
                return;
            // The row captured at click time supplies the fullname for the success message, and
            // that message call also refreshes the grid.
            Service.EnableBind(row["etypeid"].ToString(),
                    delegate()
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid(String.Format("操作员 【{0}】 的安全钥匙已成功启用！", row["fullname"].ToString()), Form.grid);
                    });
        }

        public void disableBind(object sender, System.EventArgs e)
        {
            IHashObject row = ((DataGrid)Form.grid).SelectedRowData;
            if (row == null)
                return;
            Service.DisableBind(row["etypeid"].ToString(),
                    delegate()
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid(String.Format("操作员 【{0}】 的安全钥匙已成功取消启用！", row["fullname"].ToString()), Form.grid);

                    });
        }
        
        public void doDownLoad(object sender, System.EventArgs e)
        {
            string path = "~/setup/任我行安全钥匙控件.exe";
            XWSaveFileDialog dialog = new XWSaveFileDialog();
            // Saves the key-control installer from the site's setup folder through a save-file
            // dialog, with a new Form as its owner.
            dialog.SaveFile(new Form(), path);
        }
       
    }
}
