/*
 * Drives a two-tab login dialog: an administrator account tab (DBLogin) and a dog-number tab. On
 * load it shows the cloud login control only when isCloud is set and IsHHOnLinePath is not, and
 * fills the read-only dog number from the service. On OK it packs the selected tab's credentials
 * and an isdoglogin flag into a hash for DBLogin. The form closes through DoOk only when the
 * callback reports success.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    public class DBLoginAction : PageAction<DBLoginForm, DBLoginServiceProxy>
    {
        /// <summary>
        /// Initialize resets this to false, and only a successful dog login sets it to true, so a
        /// caller can read it after the form closes to tell which path succeeded.
        /// </summary>
        public bool IsDogLogin { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            IsDogLogin = false;
        }

        internal void DoOK(object sender, System.EventArgs e)
        {
            IHashObject hash = new HashObject();
            // The DBLogin tab sends the manager name and password with isdoglogin false; any other
            // tab sends the dog number and dog password with isdoglogin true.
            if (this.Form.Login.SelectedTab == this.Form.DBLogin)
            {
                UIUtils.CheckError(string.IsNullOrEmpty(this.Form.MangerName.Text), "管理员账号不能为空!");
                hash["username"] = this.Form.MangerName.Text.Trim();
                hash["password"] = this.Form.MangerPassWord.Text.Trim();
                hash["isdoglogin"] = false;
                // The call is asynchronous: a true result closes the form, while false leaves it
                // open and shows a wrong-password message.
                this.Service.DBLogin(hash, result =>
                {
                    if (result)
                    {
                        this.Form.DoOk();
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("管理员密码错误！");
                    }
                });
                return;
            }
            else
            {
                UIUtils.CheckError(string.IsNullOrEmpty(this.Form.DogNumber.Text), "加密狗号不能为空!");
                hash["username"] = this.Form.DogNumber.Text.Trim();
                hash["password"] = this.Form.DogPassWord.Text.Trim();
                hash["isdoglogin"] = true;
                this.Service.DBLogin(hash, result =>
                {
                    if (result)
                    {
                        // Set before DoOk, so anything that runs when the form closes already sees
                        // the dog login flag.
                        this.IsDogLogin = true;
                        this.Form.DoOk();
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("密码错误！");
                    }
                });
            }
        }

        internal void OnLoaded(object sender, System.EventArgs e)
        {
            if (this.Form.PageParams.GetValue<bool>("isCloud", false) && !this.Form.PageParams.GetValue<bool>("IsHHOnLinePath", false))
            {
                this.Form.CloudLogin.IsVisible = true;
            }
            // The dog number comes from GetDogNo rather than user input, and it arrives
            // asynchronously through the callback.
            this.Form.DogNumber.IsReadOnly = true;
            this.Service.GetDogNo(dogno =>
                {
                    this.Form.DogNumber.Text = dogno;
                });
        }

        internal void OnPageChange(object sender, System.EventArgs e)
        {
            // The number is already filled on the dog tab, so focus goes straight to its password.
            if (this.Form.Login.SelectedTab != this.Form.DBLogin)
                this.Form.DogPassWord.Focus();
        }

        public DBLoginAction(DBLoginForm form) : base(form) { }
        public DBLoginAction() { }
        protected override DBLoginForm CreateForm()
        {
            return GamlReader.LoadForm<DBLoginForm>("Common/DBLogin.gaml");
        }
    }
}
