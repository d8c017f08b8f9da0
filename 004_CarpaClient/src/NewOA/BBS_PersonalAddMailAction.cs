/*
 * Drives the personal-mail compose form: it preloads an existing attachment or blocks attachments
 * for forwards, validates and sends the mail, picks receivers through a modal employee selector,
 * and uploads or deletes one attachment. The attachment state lives in upFileId together with the
 * visibility of the upload panel (upHp) and the view panel (viewHp). Initialize, doUpFile and
 * delFile each switch those panels, and Send passes upFileId on as the attachment id. Initialize
 * reads ServerContext["obj"], so that entry has to be set before the page starts.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalAddMailAction : PageAction<BBS_PersonalAddMailForm, BBS_PersonalAddMailServiceProxy>
    {
        public BBS_PersonalAddMailAction(BBS_PersonalAddMailForm form)
            : base(form)
        {

        }
        public BBS_PersonalAddMailAction() { }

        #region -- gaml文件 创建/加载 - 必须重写的方法

        protected override BBS_PersonalAddMailForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalAddMailForm>("NewOA/BBS_PersonalAddMail.gaml");
        }

        #endregion

        #region -- initialize

        public override void Initialize()
        {
            base.Initialize();
            this.Form.title.Focus();
            // A missing "fileid" key yields 0, which takes the else branch. A present key goes
            // through Convert.ToInt32, so "15" gives 15 and loads that attachment.
            int fileid = ((IHashObject)ServerContext["obj"]).ContainsKey("fileid")
                                 ? Convert.ToInt32(((IHashObject)ServerContext["obj"])["fileid"]) : 0;

            if (fileid > 0)
            {
                // The attachment info arrives in the callback, and a null result leaves the form
                // in its default upload state. On success the view panel replaces the upload panel
                // and the delete button is hidden, so a preloaded attachment can be viewed but not
                // removed here.
                Service.GetAttachInfo(fileid, data =>
                {
                    if (data != null)
                    {
                        this.Form.upFileId.Value = fileid;
                        this.Form.upHp.IsVisible = false;
                        this.Form.viewHp.IsVisible = true;
                        this.Form.delfile.IsVisible = false;
                        // For example, filename "report.doc" with filesize 2048 displays as
                        // "report.doc  （2048字节）".
                        this.Form.fileName.Text = data["filename"] + "  （" + data["filesize"] + "字节）";
                    }
                });
            }
            else
            {
                //转发为不允许添加附件
                if (((IHashObject)ServerContext["obj"])["mailtype"].ToString() == "forward")
                {
                    // This branch indexes "mailtype" directly, so that key is read whenever
                    // "fileid" is absent or not positive.
                    this.Form.upHp.IsVisible = false;
                    this.Form.viewHp.IsVisible = false;
                }
            }
        }
        #endregion

        #region -- doSend(发送)

        public void doSend(object sender, EventArgs e)
        {
            // The checks run in order: receiver, then subject, then a pending upload. The first
            // one that fails shows its message and stops the send.
            if (this.Form.ReceiverName.Value.ToString() == "")
            {
                MessageBox.Show("请选择收件人！");
                return;
            }
            if (string.IsNullOrEmpty(this.Form.title.Value.ToString()))
            {
                MessageBox.Show("请输入邮件主题");
                this.Form.title.Focus();
                return;
            }
            // Text in upEdit while the upload panel is still visible means a file was chosen but
            // not uploaded. The confirm callback calls Send to go ahead without it; otherwise
            // nothing is sent, so the user can upload first.
            if (this.Form.upHp.IsVisible && !string.IsNullOrEmpty(this.Form.upEdit.Text))
            {
                string msgstr = "未上传选中文件\n确定：直接发送\n取消：返回上传";
                MessageBoxShowClosedHandler action = () => { this.Send(); };
                MessageBox.ConfirmOk(msgstr, action);
            }
            else
            {
                Send();
            }
        }
        private void Send()
        {
            // The hash starts from the form's bound values. It adds whatever upFileId holds as the
            // attachment id, plus a fixed catalog id and type that go with every mail.
            IHashObject hash = Form.SaveData();
            hash["attachmentid"] = this.Form.upFileId.Value;
            hash["catalogid"] = "001003001001";
            hash["type"] = "Email";
            Service.SendMail(hash, result =>
            {
                if (result)
                {
                    // The form closes only on success. On failure it stays open with its contents,
                    // so the user can try again.
                    MessageBox.Show("邮件发送成功！");
                    this.Form.Close();
                }
                else
                {
                    MessageBox.Show("邮件发送失败！");
                }
            });
        }

        #endregion

        #region -- doReceiverSelect

        public void doReceiverSelect(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(BBS_SelectEmployeeAction) );
            action.PageParams["szTypeID"] = "";
            action.ExecuteModal();
            // When the selector reports Ok, its "names" become the receiver's display field and
            // text. Its "typeId" becomes the receiver value that doSend checks for emptiness.
            action.Form.Ok += (s, es) =>
            {
                var hash = action.Form.SaveData();
                this.Form.DataController.SetValue(this.Form.ReceiverName.DisplayField, hash["names"].ToString());
                this.Form.ReceiverName.Text = hash["names"].ToString();
                this.Form.ReceiverName.Value = hash["typeId"].ToString();
            };
        }

        #endregion

        #region -- doUpFile(上传附件)

        public void doUpFile(object sender, EventArgs e)
        {
            // The server's hash comes back here: its "msg" is shown every time, and an "re" of 1
            // or more counts as a successful upload.
            this.Form.fileUpload.Submit<IHashObject>(
                result =>
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true,result["msg"].ToString());
                    if (result.GetValue<int>("re") >= 1)
                    {
                        this.Form.upHp.IsVisible = false;
                        this.Form.viewHp.IsVisible = true;
                        // On success the view panel replaces the upload panel, and the returned
                        // "fileid" becomes the attachment id that Send will pass.
                        this.Form.fileName.Text = result["filename1"].ToString()+"  （"+result["filesize"].ToString()+"字节）";
                        this.Form.upFileId.Value = result["fileid"];
                    }
                });
        }

        #endregion


        #region - - 删除附件

        public void delFile(object sender, EventArgs e)
        {
            IHashObject hashData = new HashObject();
            hashData["id"] = this.Form.upFileId.Value; 
            UIUtils.CheckError(this.Form.upFileId.Value == null, "无相关附件！") ; 
            MessageBoxConfirm.ConfirmOk("是否要删除附件?", () =>
            {
                // Once the server answers, its message is shown and the form returns to the upload
                // state. The panels are swapped back, the file name and upload box are cleared,
                // and upFileId is set to "0", the value Send then passes as attachmentid.
                this.Service.DelFile(hashData , result =>
                {
                    UIUtils.CheckAlert(true,result["msg"].ToString());
                    this.Form.upHp.IsVisible = true;
                    this.Form.viewHp.IsVisible = false;
                    this.Form.fileName.Text = "";
                    this.Form.upFileId.Value = "0";
                    this.Form.upEdit.Value = "";
                    this.Form.upEdit.Text = "";
                }); 
            });
        }
        #endregion
    }
}
