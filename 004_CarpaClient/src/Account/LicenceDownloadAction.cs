using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// Interface file (licence) list (Account/LicenceDownload.gaml, menu
    /// LIMIT_ACCOUNT_INTERFACE_FILE_DOWNLOAD): a row is downloaded through the server's
    /// Account/LicenceDownloader.aspx by its id, or deleted through the page service, which keeps
    /// the grid's data source under the grid's pager id.
    /// </summary>
    public class LicenceDownloadAction : PageAction<LicenceDownloadForm, LicenceDownloadServiceProxy>
    {
        public void downloadLicence(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            BrowserUtils.Navigate("~/Account/LicenceDownloader.aspx?id=" + row.GetValue<int>("id"));
        }

        public void deleteLicence(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.DeleteLicence(row.GetValue<int>("id"), Form.grid.PagerClientId, delegate
            {
                Form.grid.Pager.RefreshPage();
            });
        }

        public LicenceDownloadAction(LicenceDownloadForm form) : base(form) { }

        public LicenceDownloadAction() { }

        protected override LicenceDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<LicenceDownloadForm>("Account/LicenceDownload.gaml");
        }
    }
}
