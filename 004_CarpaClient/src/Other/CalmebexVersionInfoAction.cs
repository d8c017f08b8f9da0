/*
 * Fills an about page for the client. The form is loaded from its gaml file, and Initialize then
 * calls InitPage, which appends values to the captions the labels already hold. Product name,
 * build and version are always shown. The registration details are filled only when the server
 * flags vFlag and zcFlag allow it. Two click handlers open fixed web pages in the browser, and a
 * third opens a certificate dialog modally.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
	public class GraspVersionInfoAction : PageAction<GraspVersionInfoForm, CalmebexVersionInfoServiceProxy>
	{
        public GraspVersionInfoAction(GraspVersionInfoForm form)
            : base(form)
        {
        }

        public GraspVersionInfoAction()
        {
        }

        /// <summary>
        /// The generic argument makes the loader return the typed form, whose named labels InitPage
        /// writes to directly.
        /// </summary>
        protected override GraspVersionInfoForm CreateForm()
        {
            return GamlReader.LoadForm<GraspVersionInfoForm>("Other/CalmebexVersionInfo.gaml");
        }

        public override void Initialize()
        {
            // The base initialization runs before InitPage, so the labels are filled only after
            // the base setup has finished.
            base.Initialize();
            InitPage();
        }

        /// <summary>
        /// 获取产品名称
        /// </summary>
        /// <returns></returns>
        private string GetProductNmae()
        {
            // The server's "ver" value is followed directly by a literal "1" rather than a
            // separator, so a "ver" of "8.5" ends the name in "V8.51".
            string productName = "示例辉煌Online V" + ServerContext["ver"] + "1";
            return productName;
        }

        /// <summary>
        /// 获取主版本号
        /// </summary>
        /// <returns></returns>
        private string GetVersion()
        {
            // Wraps the server's "smallver" value, so 1234 becomes "(Build 1234)".
            string version = string.Format("(Build {0})", ServerContext["smallver"]);
            return version;
        }
        /// <summary>
        /// 获取XinWang版本号
        /// </summary>
        /// <returns></returns>
        private string GetXWVersion()
        {
            // A constant, not read from ServerContext or SysData like the other values.
            string version = "4.0";
            return version;
        }
        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <returns></returns>
        private string GetCompanyName()
        {
            // Each SysData getter converts the stored value with ToString, so the label gets its
            // string form.
            string version = SysData.GetSysData("dog_company").ToString();
            return version;
        }

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <returns></returns>
        private string GetArea()
        {
            string area = SysData.GetSysData("dog_area").ToString();
            return area;
        }

        /// <summary>
        /// 获取狗加密编号
        /// </summary>
        /// <returns></returns>
        private string GetEncryptDogCode()
        {
            string dogCode = SysData.GetSysData("dog_dogno").ToString();
            return dogCode;
        }

        /// <summary>
        /// 获取注册卡编号
        /// </summary>
        /// <returns></returns>
        private string GetRegisterCardCode()
        {
            string cardCode = SysData.GetSysData("dog_cardno").ToString();
            return cardCode;
        }

        /// <summary>
        /// 获取初次使用日期
        /// </summary>
        /// <returns></returns>
        private string GetFirstUseDate()
        {
            string firstUseDate = SysData.GetSysData("softfirstusedate").ToString();
            return firstUseDate;
        }

        /// <summary>
        /// 获取注册日期
        /// </summary>
        /// <returns></returns>
        private string GetEnrolDate()
        {
            string enrolDate= SysData.GetSysData("dog_regdate").ToString();
            return enrolDate;
        }

        internal void DoNetAddressClick(object sender, EventArgs e)
        {
            // The second and third arguments are passed as empty strings in both link handlers.
            BrowserUtils.Navigate("http://www.vendor.example", string.Empty, string.Empty);
        }

        internal void DoOnlineAddressClick(object sender, EventArgs e)
        {
            BrowserUtils.Navigate("http://www.vendor.example/hd/zskf", string.Empty, string.Empty);
        }

        private void InitPage()
        {
            // The upper year comes from the client's local clock at the moment the page opens.
            this.Form.lblCopyRight.Text = string.Format("Copyright [C] 2008-{0}(B)", DateTime.Now.Year);

            // Each label keeps the caption from the gaml layout and gets the value appended, so
            // running InitPage a second time on the same form would append every value again.
            this.Form.ProductName.Text = this.Form.ProductName.Text + GetProductNmae();
            this.Form.Version.Text = this.Form.Version.Text + GetVersion();
            this.Form.XWVersion.Text = this.Form.XWVersion.Text + GetXWVersion();
            // Width and wrapping are set before the early return below, so they apply even when
            // the company text is never filled.
            this.Form.CompanyName.Width = 490;
            this.Form.CompanyName.WordWrap = true;
            this.Form.EncryptDog.Text = this.Form.EncryptDog.Text + ServerContext["dogno"].ToString();
            // The server key is spelled "fisrtData" and has to match that spelling exactly.
            this.Form.FirstUseDate.Text = this.Form.FirstUseDate.Text + ServerContext["fisrtData"].ToString();
            // If vFlag parses to -1, or zcFlag is anything but "1", the company, area, card and
            // enrol-date labels keep only their captions. Because of short-circuiting, zcFlag is
            // read only when vFlag is not -1. int.Parse throws if vFlag is not an integer.
            if (int.Parse(ServerContext["vFlag"].ToString()) == -1 || ServerContext["zcFlag"].ToString() != "1")
                return;
            this.Form.CompanyName.Text = this.Form.CompanyName.Text + GetCompanyName();
            this.Form.Area.Text = this.Form.Area.Text + GetArea();
            this.Form.RegisterCard.Text = this.Form.RegisterCard.Text + GetRegisterCardCode();
            this.Form.EnrolDate.Text = this.Form.EnrolDate.Text + GetEnrolDate();
        }

        internal void DoZs(object sender, EventArgs e)
        {
            var action = new DogCertificateAction();
            // The certificate page runs as a modal dialog on top of this one.
            action.ExecuteModal();
        }
	}
}
