/*
 * Lets the user set a logo image's width, height and position, then upload a file, save only the
 * style, or delete the logo, with a scaled preview. Initialize caps the inputs, and both doConfirm
 * and doOk refuse to go on while width and height are both blank or "0". Service and upload calls
 * take callbacks, so the follow-up work runs only after the server answers. That work is either
 * reloading the image list or recomputing the preview through changeLogostyle and then closing
 * with DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Tray.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Tray {
    public class UpLogoImgAction : PageAction<UpLogoImgForm, UpLogoImgServiceProxy> {
        public UpLogoImgAction(UpLogoImgForm form)
            : base(form) {
        }

        public UpLogoImgAction() {
        }

        protected override UpLogoImgForm CreateForm() {
            // The form's layout and named controls come from this GAML file, which the Form.xxx
            // fields below depend on.
            return GamlReader.LoadForm<UpLogoImgForm>("Tray/UpLogoImg.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            Size size = UIUtils.ApplicationHostSize;
            // Limits are taken from the host at load time: with a 1280×800 host, left may reach
            // 1180 and top 750.
            this.Form.posisionleft.MaxValue = Convert.ToInt64(size.Width - 100);
            this.Form.posisiontop.MaxValue = Convert.ToInt64(size.Height - 50);
            this.Form.withsize.MaxValue = 500;
            this.Form.hightsize.MaxValue = 500;
            System.Windows.Media.SolidColorBrush b = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
            this.Form.imglist.Background = b;
        }

        public void doConfirm(object sender, EventArgs e) {
            // Only the exact texts "" and "0" count as unset, so a value such as "00" passes this
            // check.
            if ((this.Form.withsize.Text == "0" || this.Form.withsize.Text == "") && (this.Form.hightsize.Text == "0" || this.Form.hightsize.Text == "")) {
                MessageBox.Show("宽高须指定其中一个，以便图片正常显示");
                return;
            }
            // Success is only acted on when the result's "re" is "0"; any other value shows
            // nothing and leaves the list as it was.
            this.Form.fileUpload.Submit<IHashObject>(delegate(IHashObject result) {
                if (result["re"].ToString() == "0") {
                    String msg = result["msg"].ToString();
                    MessageBox.Show(msg, delegate() { this.updateImg(); });
                }
            });

        }



        public void updateImg() {
            try {
                System.Collections.IList list = this.Service.GetImgList();
                Form.imglist.DataSource = list;
            } catch (Exception e) {
                throw new Exception(e.Message);
            }
        }

        private void doFileUploadSucceeded(object sender, IHashObject result) {
            String ptypeid = result["ptypeid"].ToString();
            String style = result["style"].ToString();
            // The tick count makes every URL unique, so the image is fetched again instead of
            // served from cache.
            this.Form.GetControl<Galbenia.Windows.Controls.Image>("img").Url = "GoodsImage.gspx?ptypeid=" + ptypeid + "&style=" + style + "&temp=" + DateTime.Now.Ticks;
            UIUtils.CheckError(true, result["msg"].ToString());
            // The result message is checked before the form closes.
            this.Form.Close();
        }

        public void doUpPosition(object sender, EventArgs e) {

        }

        private void changeLogostyle() {
            Size size = UIUtils.ApplicationHostSize;
            // The preview scales the entered size into a 300-pixel sample against the host size;
            // with a 1200-wide host, a width of 400 previews at 100. An empty width or height
            // counts as 0; a non-numeric one throws here.
            this.Form.imglist.Width = Convert.ToDouble(string.IsNullOrEmpty(this.Form.withsize.Text) ? "0" : this.Form.withsize.Text) * 300 / Convert.ToInt64(size.Width);//宽度比例
            this.Form.imglist.Height = Convert.ToDouble(string.IsNullOrEmpty(this.Form.hightsize.Text) ? "0" : this.Form.hightsize.Text) * 300 / Convert.ToInt64(size.Height);//高度比例
            // The margin scales against logobg's rendered size, not 300. With left 600, a
            // 1200-wide host and a 300-wide logobg, the left margin is 150.
            this.Form.imglist.Margin = new Thickness((Convert.ToDouble(string.IsNullOrEmpty(this.Form.posisionleft.Text) ? "0" : this.Form.posisionleft.Text)) * this.Form.logobg.ActualWidth / Convert.ToInt64(size.Width), (Convert.ToDouble(string.IsNullOrEmpty(this.Form.posisiontop.Text) ? "0" : this.Form.posisiontop.Text)) * this.Form.logobg.ActualHeight / Convert.ToInt64(size.Height), 0, 0);//定位
        }
        public void doOk(object sender, EventArgs e) {

            if ((this.Form.withsize.Text == "0" || this.Form.withsize.Text == "") && (this.Form.hightsize.Text == "0" || this.Form.hightsize.Text == "")) {
                MessageBox.Show("宽高须指定其中一个，以便图片正常显示");
                return;
            }

            // A chosen file means upload; otherwise only the style fields are saved through the
            // service.
            if (this.Form.logoimg.Text != "") {
                this.Form.fileUpload.Submit<IHashObject>(delegate(IHashObject result) {
                    MessageBox.Show(result["msg"].ToString(), delegate() {
                        this.changeLogostyle();
                        this.Form.DoOk();
                    });
                });
            }

            else {
                // SaveData gathers the form's current field values into the hash object sent to
                // SaveLogoStyle.
                IHashObject format = this.Form.SaveData();
                this.Service.SaveLogoStyle(format, delegate() { MessageBox.Show("保存成功！", delegate() { this.changeLogostyle(); this.Form.DoOk(); }); });
            }

        }

        public void doDel(object sender, EventArgs e) {
            // Once the delete succeeds, the preview is recomputed from the current inputs before
            // the form completes.
            this.Service.doDel(() => { MessageBox.Show("删除logo成功！", () => { this.changeLogostyle(); this.Form.DoOk(); }); });
        }
    }
}
