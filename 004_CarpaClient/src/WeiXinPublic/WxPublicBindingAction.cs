/*
 * Page action behind the WeChat official-account binding form, loaded from its gaml file.
 * Initialize asks the service whether a binding already exists and, if so, locks the AppID field.
 * That IsModify flag then decides whether DoOK runs the AppID uniqueness check, and it is sent
 * along with the saved settings. DoUpdateFile uploads a single .txt file and then tells the
 * service about it, and DoHelp opens the matching help topic.
 */
using CarpaServer.WeiXinPublic.Proxy;
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.IO;
using CarpaServer.Common.Proxy;



namespace CarpaClient.WeiXinPublic
{
    public class WxPublicBindingAction : PageAction<WxPublicBindingForm, WxPublicBindingServiceProxy>
    {
        /// <summary>
        /// This is set once in Initialize, so Initialize must run before DoOK for the flag to
        /// reflect the stored binding.
        /// </summary>
        bool IsModify = false;

        public WxPublicBindingAction(WxPublicBindingForm form)
            : base(form)
        {

        }


        public WxPublicBindingAction()
            : base()
        {

        }

        protected override WxPublicBindingForm CreateForm()
        {
            return GamlReader.LoadForm<WxPublicBindingForm>("WeiXinPublic/WxPublicBinding.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IsModify = this.Service.IsModify();
            if (IsModify)
            {
                // An existing binding keeps its AppID; only the other fields can be edited.
                this.Form.AppID.IsEnabled = false;
            }

        }

        #region 点击确定按钮事件

        internal void DoOK(object sender, EventArgs e)
        {
            LimitUtils.Limit((int)Auth.微信公众号管理, OperatorLimit.保存, 1);

            string appid = this.Form.AppID.Text.Trim();
            string appsecret = this.Form.AppSecret.Text.Trim();
            string encodingaeskey = this.Form.EncodingAESKey.Text.Trim();
            string username = this.Form.UserName.Text.Trim();
            // Fields are checked in this order, so the first missing one decides the message.
            // EncodingAESKey is not required.
            UIUtils.CheckError(string.IsNullOrEmpty(username), "请输入原始ID！");
            UIUtils.CheckError(string.IsNullOrEmpty(appid), "请输入AppID！");
            UIUtils.CheckError(string.IsNullOrEmpty(appsecret), "请输入AppSecret！");

            // The null test comes before ToString on the next line, which would otherwise fail on
            // a missing value.
            UIUtils.CheckError(this.Form.VipCardType.Value == null, "请选择新增用户会员类型！");
            string vipcardtype = this.Form.VipCardType.Value.ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(vipcardtype), "请选择新增用户会员类型！");

            if (!IsModify)
            {
                // The AppID and original ID are checked against other account sets only for a new
                // binding.
                UIUtils.CheckError(!this.Service.CheckAppid(appid, username), "该微信公众号已绑定本服务器其他账套，无法重复绑定！");
            }

            IHashObject matchehashobj = new HashObject();
            matchehashobj["username"] = username;
            matchehashobj["appid"] = appid;
            matchehashobj["appsecret"] = appsecret;
            matchehashobj["encodingaeskey"] = encodingaeskey;
            matchehashobj["cardtypeid"] = vipcardtype;
            // The service receives the flag, so it can tell an update from a first binding.
            matchehashobj["ismodify"] = IsModify;

            this.Service.SaveWxPublicConfig(matchehashobj);

            // The form's DoOk runs only after the save call returns, and the success message
            // follows it.
            this.Form.DoOk();
            MessageBox.Show("微信公众号绑定成功");
        }

        #endregion

        #region 点击更新文件规则文件函数

         internal void DoUpdateFile(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "文本(TXT)|*.txt;";
            openFileDialog.Multiselect = false;//设置只能选中一个文件。
            bool? dialogResult = openFileDialog.ShowDialog();//调用方法显示窗口。
            if (dialogResult == null || !dialogResult.Value)
            {
                return;
            }

            string filename = openFileDialog.File.Name;
            // The extension is lower-cased, so ".TXT" is accepted as well.
            string Type = Path.GetExtension(openFileDialog.File.Name).ToLower();
            UIUtils.CheckError(Type != ".txt", "请上传txt格式的文件！");

            //上传文件
            IList<FileInfo> files = new List<FileInfo>();//表示上传的文件
            files.Add(openFileDialog.File);
            // The list always holds exactly one file here.
            if (files.Count > 0)
            {
                IList<FileInfo> multifiles = files;
                if (multifiles == null)
                {
                    return;
                }

                MultiFileUploader uploader = new MultiFileUploader();
                // The service is told about the file only in the upload's completion callback,
                // passing the extension and file name. A result code of 0 means success; any other
                // code shows the service's resultmessage.
                uploader.Upload(multifiles, () =>
                {
                    this.Service.UpdateFile(Type, filename, (result) =>
                    {
                        if (FormatData.GetHashObject<int>(result, "result", 0) == 0)
                        {
                            GraspMessageBox.Show("文件上传成功！");
                        }
                        else
                        {
                            UIUtils.CheckError(true, result.GetValue<string>("resultmessage", string.Empty));
                        }
                    });
                });
            }
        }

         #endregion

        #region  点击帮助按钮事件处理函数

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            // The help topic name matches the page's permission name.
            helpOcx.UseHelpChm("微信公众号管理");

        }

        #endregion
    }
}
