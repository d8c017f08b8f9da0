/*
 * Uploads a stocktake import file, either as a pre-check or as the real import, and reports the
 * server's reply. The hidden hdIsCheck field on the posted form tells the two modes apart. Both
 * handlers first require a chosen file. They then ask the service whether the separator typed in
 * the filter box is usable, and let the user override a failed check through a confirmation. The
 * upload reply is read as a list whose first element is a hash object carrying returnmessage. The
 * check path can also offer a download from the exporter page.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.PanDian.Proxy;
using System.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using System.Windows.Browser;
using Galbenia.Common;
using System;

namespace CarpaClient.Stock.PanDian
{
    public class PdImportAction : PageAction<PdImportForm, PdImportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.filter.FilterChars = "";
        }

        /// <summary>
        /// 导入盘点
        /// </summary>
        internal void doFileUpload(object sender, EventArgs e)
        {
            // An empty file box stops here with a prompt, before any service call or upload.
            if (string.IsNullOrEmpty(Form.File1.Text))
            {
                UIUtils.ShowMessage("请选择导入文件后继续");
            }
            else
            {
                // Validate judges the separator in filter.Text; on false the user may still
                // confirm, and only a true result from either step leads to the upload.
                bool success = Service.Validate(Form.filter.Text);
                if (!success)
                {
                    success = UIUtils.Confirm("商品、颜色或尺码基本信息中存在该分隔符，导入可能出错，是否继续？");
                }
                if (success)
                {
                    // Mode flag 0 marks a real import; it must be set before Submit because the
                    // posted form carries it.
                    Form.hdIsCheck.Value = 0;
                    Form.fileUpload.Submit<IList>((result) =>
                    {
                        // Only the first element of the reply is used, and it is cast to
                        // IHashObject to read its message.
                        UIUtils.ShowMessage((result[0] as IHashObject).GetValue<string>("returnmessage"));
                    });
                }
            }
        }

        /// <summary>
        /// 预校验
        /// </summary>
        internal void doFileUploadCheck(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.File1.Text))
            {
                UIUtils.ShowMessage("请选择导入文件后继续");
            }
            else
            {
                // Mode flag 1 marks a pre-check; here it is set before the separator check, so it
                // is already in place when Submit runs.
                Form.hdIsCheck.Value = 1;
                bool success = Service.Validate(Form.filter.Text);
                if (!success)
                {
                    success = UIUtils.Confirm("商品、颜色或尺码基本信息中存在该分隔符，导入可能出错，是否继续？");
                }
                if (success)
                {
                    Form.fileUpload.Submit<IList>((result) =>
                    {
                        IHashObject singleresult = result[0] as IHashObject;
                        // An empty or non-hash first element ends the callback without any
                        // message.
                        if (singleresult == null || singleresult.Count == 0) return;

                        // returndata of -9 turns the reply message into a yes/no question; any
                        // other value only shows the message.
                        if (singleresult.GetValue<int>("returndata") == -9)
                        {
                            if (UIUtils.Confirm(singleresult.GetValue<string>("returnmessage")))
                            {
                                string url = "~/Stock/PanDian/PdExporter.gspx";
                                url += "?ktypeid=" + singleresult.GetValue<string>("ktypeid");
                                // When the reply's otypeid is null or empty, "1" is sent instead,
                                // so the query string always carries an otypeid value.
                                url += "&otypeid=" + (string.IsNullOrEmpty(singleresult.GetValue<string>("otypeid")) ? "1" : singleresult.GetValue<string>("otypeid"));
                                // The flag is set on the parent window before the parent frame is
                                // navigated to the exporter URL.
                                HtmlPage.Window.Eval("parent.__allowdownload=true");
                                BrowserUtils.Navigate(url, "_parent", "");
                            }
                        }
                        else
                        {
                            UIUtils.ShowMessage(singleresult.GetValue<string>("returnmessage"));
                        }
                    });
                }
            }
        }

        #region construct
        public PdImportAction(PdImportForm form)
            : base(form)
        {

        }
        public PdImportAction()
            : base()
        {

        }

        /// <summary>
        /// Builds the form from its GAML layout when the action is created without a form.
        /// </summary>
        protected override PdImportForm CreateForm()
        {
            return GamlReader.LoadForm<PdImportForm>("Stock/PanDian/PdImport.gaml");
        }
        #endregion
    }
}
