/*
 * Menu entry that runs the activation check, opens the system configuration dialog modally, and
 * refreshes the logo on navigation pages when that dialog closes.
 */
using CarpaServer.Common.Proxy;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class TfrmSyscon : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            SystemUserConfigAction action = new SystemUserConfigAction();
            action.ExecuteModal();
            // On close, a MainForm refreshes the logo of every NavigatePage among its MDI forms, a
            // NavigatePage refreshes only itself, and any other this._Form is left alone.
            action.Form.Closed += new System.EventHandler((object send1, System.EventArgs e1) =>
            {
                if (this._Form is MainForm)
                {
                    MainForm main = this._Form as MainForm;
                    foreach (Form frm in main.mdiPanel.Forms)
                    {
                        if (frm is NavigatePage)
                        {
                            (frm as NavigatePage).RefreshLogo();
                        }
                    }
                }
                else if (this._Form is NavigatePage)
                {
                    (this._Form as NavigatePage).RefreshLogo();
                }
            });
        }
    }
}
