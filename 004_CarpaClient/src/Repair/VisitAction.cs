/*
 * Backs a visit-record form: it checks the visit date, gets a bill number from the service, saves
 * the visit, and manages one attachment per bill. Attachments can be uploaded, opened, downloaded
 * or deleted. The attachment handlers switch three form panels (upHp, viewHp, sm) to show whether
 * an attachment exists, keyed by the form's billnumberid. A private flag, isCheckdDate, is shared
 * between doGetBillCode and doConfirm and decides whether a confirm click actually saves. Export
 * and print rights depend on the page's "flag" parameter.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Common;
using CarpaClient.Base;
namespace CarpaClient.Repair
{
    public class VisitAction : ReportBasePager<VisitForm, CarpaServer.Repair.Proxy.VisitServiceProxy>
    {
        public override void Initialize()
        {

            base.Initialize();
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // A "flag" of "0" selects the engagement-query right; any other value, including a
            // missing flag that defaults to an empty string, selects the other query right.
            if (this.PageParams.GetValue<string>("flag", string.Empty) == "0")
            {
                return Limit.LIMIT_WX_ENGAGE_QUERY_EXPORT;
            }
            else
            {
                return Limit.LIMIT_WX_BX_QUERY_EXPORT;
            }
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // The same flag test as in ExportLimit, here choosing between the two print rights.
            if (this.PageParams.GetValue<string>("flag", string.Empty) == "0")
            {
                return Limit.LIMIT_WX_ENGAGE_QUERY_PRINT;
            }
            else
            {
                return Limit.LIMIT_WX_BX_QUERY_PRINT;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // When the flag is false, this click does not save. It only sets the flag back to true
            // and returns, so only a later click saves.
            if (!isCheckdDate)
            {
                isCheckdDate = true;
                return;
            }

            // Both fields are read from the saved form data, and a null value is treated as an
            // empty string before the emptiness checks.
            var values = Form.SaveData();            
            string billcode = values["billcode"] == null ? "" : values["billcode"].ToString();
            string billdate = values["billdate"] == null ? "" : values["billdate"].ToString();
            UIUtils.CheckError(billcode=="","单据编号不能为空！");
            UIUtils.CheckError(billdate == "", "回访日期不能为空！");
            // The form is closed through DoOk only when the service reports success and the user
            // dismisses the message. On a false result nothing happens.
            Service.Save(values, (bool result) =>
            {
                if (result)
                {
                    MessageBox.Show("回访保存成功！", () => {
                        Form.DoOk();
                    });
                }
            });
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void delFile(object sender, EventArgs e)
        {
            // Nothing is sent until the user confirms. After the service replies, the panels
            // switch back to the upload state: upload and sm are shown, and the attachment view is
            // hidden.
            MessageBoxConfirm.ConfirmOk("是否要删除附件?", () =>
            {
                var wantData = new Carpa.Collections.HashObject();
                wantData["billnumberid"] = Form.billnumberid.Value;
                Service.DelFile(wantData, (Carpa.Collections.IHashObject hashDataDelegate) =>
                {
                    UIUtils.CheckAlert(true, hashDataDelegate["msg"].ToString());
                    Form.upHp.IsVisible = true;
                    Form.viewHp.IsVisible = false;
                    Form.sm.IsVisible = true;
                });
            });
        }
        /// <summary>
        /// 打开附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOpen(object sender, EventArgs e)
        {
            // A null bill id becomes an empty string in the query string.
            string chid = this.Form.billnumberid.Value == null ? "": this.Form.billnumberid.Value.ToString();
            // The extension includes the dot and is taken after the last dot. For "report.pdf" the
            // dot is at index 6, so fileEx is ".pdf". A name with no dot gives an empty extension,
            // which matches nothing.
            int dotIndex = this.Form.fileName.Text.LastIndexOf(".");
            string fileEx = dotIndex >= 0 ? this.Form.fileName.Text.Substring(dotIndex) : string.Empty;
            string[] fileExs = new string[]{".zip",".gz",".pdf",".xls",".swf",".doc",".docx",".exe"};
            bool isnot = false;
            // The comparison is exact and case-sensitive, so ".PDF" does not match ".pdf".
            foreach(string  s in fileExs){
                if(s == fileEx)
                {
                    isnot = true;
                    break;
                }
            }
            string winType = "_balnk";

            // Only when CarpaBrowser is running and the extension is in the list does the file
            // open in the current window. Otherwise the initial target value is kept.
            if (CarpaBrowser.IsRunning && isnot)
            {
                winType = "_self";
            }

            // The window.top.__download flag is set in the browser page before navigating to the
            // attachment handler.
            System.Windows.Browser.HtmlPage.Window.Eval("window.top.__download = true");
            // The random number, from 0 to 99999998, makes each request URL different.
            BrowserUtils.Navigate("~/Repair/Wxfj.gspx?billnumberid=" + chid+"&type=open&rand="+new System.Random().Next(99999999), winType, "");
        }
        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDown(object sender, EventArgs e)
        {
            string chid = this.Form.billnumberid.Value == null ? "" : this.Form.billnumberid.Value.ToString();
            System.Windows.Browser.HtmlPage.Window.Eval("window.top.__download = true");
            BrowserUtils.Navigate("~/Repair/Wxfj.gspx?billnumberid=" + chid+"&type=down&rand="+new System.Random().Next(99999999), "_self", "");
        }

        /// <summary>
        /// The flag starts as true, so the first confirm click saves unless doGetBillCode has
        /// cleared it.
        /// </summary>
        private bool isCheckdDate = true;

         /// <summary>
        /// 获取单据编号值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetBillCode(object sender, EventArgs e)
        {
            // The flag is cleared before the error check and set back to true after it. doConfirm
            // reads it.
            if (this.Form.billDate.Value == null) {
                isCheckdDate = false;
                UIUtils.CheckError(true, "回访日期不能为空！");
            }
            isCheckdDate = true;
            // The bill number comes from a synchronous service call that is passed the chosen
            // visit date.
            this.Form.billCode.Text = Service.GetBillCode(Convert.ToDateTime(this.Form.billDate.Value));
        }

        /// <summary>
        /// 上传附件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doUpFile(object sender, EventArgs e)
        {
            // The upload result carries a message, a count "re" and the file details. A "re" of 1
            // or more is treated as success.
            this.Form.fileUpload.Submit<IHashObject>((IHashObject result) =>
            {
                string chid = this.Form.billnumberid.Value == null ? "" : this.Form.billnumberid.Value.ToString();
                UIUtils.CheckAlert(true, result["msg"].ToString());

                // A bill id of "0" is handled as a new bill. Otherwise the name and size returned
                // by the upload are shown directly.
                if (chid != "0")//修改
                {
                    if (Convert.ToInt32(result["re"]) >= 1)
                    {
                        this.Form.upHp.IsVisible = false;
                        this.Form.viewHp.IsVisible = true;
                        this.Form.fileSize.Text = result.GetValue<string>("filesize"); ;
                        this.Form.fileName.Text = result.GetValue<string>("filename");
                    }
                }
                else
                {
                    if (Convert.ToInt32( result["re"] )  >= 1)
                    {
                       // For a new bill the upload result is not used for the details. The file is
                       // fetched again with an empty key, its "filename1" is shown, and "字节" is
                       // appended to the size.
                       Service.GetFile("", (Carpa.Collections.IHashObject resultOne) =>
                        {
                            this.Form.upHp.IsVisible = false;
                            this.Form.viewHp.IsVisible = true;
                            this.Form.sm.IsVisible = false;
                            this.Form.fileName.Text = resultOne["filename1"].ToString();
                            this.Form.fileSize.Text = resultOne["filesize"].ToString()+"字节";
                        });
                    }
                }
            });
        }
        #region 构造
        public VisitAction(VisitForm form)
            : base(form)
        {
        }
        public VisitAction()
            : base()
        { }
        #endregion
        protected override VisitForm CreateForm()
        {
            // The form layout is loaded from the gaml file at this relative path.
            return GamlReader.LoadForm<VisitForm>("Repair/Visit.gaml");

        }



    }
}
