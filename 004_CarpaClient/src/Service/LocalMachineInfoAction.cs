using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;
using CarpaClient.CarpaServices.BaseService;
using SelneFen.Service;

namespace CarpaClient.Service
{
    /// <summary>
    /// Machine info page (Service/LocalMachineInfo.gaml), opened by the LIMIT_LOCALMATHINE menu
    /// ("download" "0") and by the login when the server answers -24 ("download" "1"): shows this
    /// machine's disk and MAC ids as the login reads them, and offers the key driver that reads
    /// them for download.
    /// </summary>
    public class LocalMachineInfoAction : PageAction<LocalMachineInfoForm, LocalMachineInfoServiceProxy>
    {
        public LocalMachineInfoAction(LocalMachineInfoForm form) : base(form) { }
        public LocalMachineInfoAction() { }

        protected override LocalMachineInfoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LocalMachineInfoForm>("Service/LocalMachineInfo.gaml");
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            string hardDisk;
            string macAddress;
            try
            {
                // "disk\mac", as the login page sends it with the user's login.
                string[] hardinfo = BaseService.Instance.GetLocalHardId().Split('\\');
                hardDisk = hardinfo[0];
                macAddress = hardinfo[1];
            }
            catch (Exception)
            {
                macAddress = "errmac";
                hardDisk = "errdisk";
            }
            Form.Disk.Text = hardDisk;
            Form.MAC.Text = macAddress;

            // Download mode (the login refused this machine) shows the LL panel, the menu's the LS one.
            bool download = Convert.ToString(PageParams["download"]) == "1";
            Form.LL.IsVisible = download;
            Form.LS.IsVisible = !download;
        }

        public void doDownLoad(object sender, EventArgs e)
        {
            string file = "~/setup/任我行安全钥匙控件.exe";
            XWSaveFileDialog saveFileDialog = new XWSaveFileDialog();
            saveFileDialog.SaveFile(new Form(), file);
        }
    }
}
