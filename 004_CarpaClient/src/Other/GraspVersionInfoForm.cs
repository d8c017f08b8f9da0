/*
 * Sets up a version-information form: an image plus fourteen labels for product, version,
 * registration and contact details, all held in internal fields. The OnlineAddress and NetAddress
 * labels each get their own GraspVersionInfoAction handler on Click. The single unnamed button
 * goes to DoZs.
 */
namespace CarpaClient.Other
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;
	using Label = Galbenia.Windows.Controls.Label;

    public class GraspVersionInfoForm : Form
    {
        /// <summary>
        /// Image is written in full because System.Windows.Controls, also imported, declares an
        /// Image and the short name would be ambiguous.
        /// </summary>
        internal Galbenia.Windows.Controls.Image GraspPic;
        internal Galbenia.Windows.Controls.Label ProductName;
        internal Galbenia.Windows.Controls.Label Version;
        internal Galbenia.Windows.Controls.Label XWVersion;
        internal Galbenia.Windows.Controls.Label lblCopyRight;
        internal Galbenia.Windows.Controls.Label CompanyName;
        internal Galbenia.Windows.Controls.Label Area;
        internal Galbenia.Windows.Controls.Label EncryptDog;
        internal Galbenia.Windows.Controls.Label RegisterCard;
        internal Galbenia.Windows.Controls.Label FirstUseDate;
        internal Galbenia.Windows.Controls.Label EnrolDate;
        internal Galbenia.Windows.Controls.Label Email;
        internal Galbenia.Windows.Controls.Label Online;
        internal Galbenia.Windows.Controls.Label OnlineAddress;
        internal Galbenia.Windows.Controls.Label NetAddress;

        protected override void InitializeAction()
        {
            this.GraspPic = this.GetControl<Galbenia.Windows.Controls.Image>("GraspPic");
            // The fields are declared with the full Galbenia label type, while the lookups use the
            // short Label that the alias at the top points at; both name the same type.
            this.ProductName = this.GetControl<Label>("ProductName");
            this.Version = this.GetControl<Label>("Version");
            this.XWVersion = this.GetControl<Label>("XWVersion");
            this.lblCopyRight = this.GetControl<Label>("lblCopyRight");
            this.CompanyName = this.GetControl<Label>("CompanyName");
            this.Area = this.GetControl<Label>("Area");
            this.EncryptDog = this.GetControl<Label>("EncryptDog");
            this.RegisterCard = this.GetControl<Label>("RegisterCard");
            this.FirstUseDate = this.GetControl<Label>("FirstUseDate");
            this.EnrolDate = this.GetControl<Label>("EnrolDate");
            this.Email = this.GetControl<Label>("Email");
            this.Online = this.GetControl<Label>("Online");
            this.OnlineAddress = this.GetControl<Label>("OnlineAddress");
            this.NetAddress = this.GetControl<Label>("NetAddress");
            var graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");

            #region event
            var action = (GraspVersionInfoAction)this.Action;
            // Labels expose Click events here, so these two labels act as click targets, each with
            // its own action method rather than a shared one.
            this.OnlineAddress.Click += new EventHandler(action.DoOnlineAddressClick);
            this.NetAddress.Click += new EventHandler(action.DoNetAddressClick);
            graspButton1.Click += new EventHandler(action.DoZs);
            #endregion
        }
    }
}
