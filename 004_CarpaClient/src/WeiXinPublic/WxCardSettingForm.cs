/*
 * Fetches text editors, a number editor, a drop-down, a grid, two images and two photo buttons
 * into fields. It then routes the form's Loaded event, the image and button clicks, and Save to
 * WxCardSettingAction. Each image and its matching button share one handler, so clicking the
 * picture or its button calls the same method. The text, number and drop-down editors and the grid
 * have no handlers here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.WeiXinPublic
{
    public class WxCardSettingForm : Form
    {
        internal TextEdit BrandName;
        internal TextEdit Title;
        internal TextEdit Notice;
        internal TextEdit Description;
        internal GraspNumberEdit Quantity;
        internal TextEdit ServicePhone;
        internal TextEdit Prerogative;
        internal GraspDropDownEdit CodeType;
        internal TextEdit Comment;
        internal GraspGrid Grid;
        /// <summary>
        /// Image is written with its full namespace in both fields and both lookups, which fixes
        /// which Image type is meant despite the two using directives.
        /// </summary>
        internal Galbenia.Windows.Controls.Image ImageBackGround;
        internal Galbenia.Windows.Controls.Image ImageLogo;
        internal GraspButton BackGroundPhoto;
        internal GraspButton LogoPhoto;
        internal GraspButton Save;
        internal GraspCancelButton Cancel;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BrandName = this.GetControl<TextEdit>("BrandName");
            this.Title = this.GetControl<TextEdit>("Title");
            this.Notice = this.GetControl<TextEdit>("Notice");
            this.Description = this.GetControl<TextEdit>("Description");
            this.Quantity = this.GetControl<GraspNumberEdit>("Quantity");
            this.ServicePhone = this.GetControl<TextEdit>("ServicePhone");
            this.Prerogative = this.GetControl<TextEdit>("Prerogative");
            this.CodeType = this.GetControl<GraspDropDownEdit>("CodeType");
            this.Comment = this.GetControl<TextEdit>("Comment");
            this.Grid = this.GetControl<GraspGrid>("Grid");
            this.ImageBackGround = this.GetControl<Galbenia.Windows.Controls.Image>("ImageBackGround");
            this.ImageLogo = this.GetControl<Galbenia.Windows.Controls.Image>("ImageLogo");
            this.BackGroundPhoto = this.GetControl<GraspButton>("BackGroundPhoto");
            this.LogoPhoto = this.GetControl<GraspButton>("LogoPhoto");
            this.Save = this.GetControl<GraspButton>("Save");
            this.Cancel = this.GetControl<GraspCancelButton>("Cancel");
            WxCardSettingAction action = (WxCardSettingAction)this.Action;
            // This form hooks Loaded on the base form, so OnFormLoaded runs on that event rather
            // than on Loading.
            base.Loaded += new EventHandler(action.OnFormLoaded);
            // ImageBackGround and BackGroundPhoto both go to OnBackGroundPhoto, and ImageLogo and
            // LogoPhoto both go to OnLogoPhoto; only sender tells the two sources apart.
            this.ImageBackGround.Click += new EventHandler(action.OnBackGroundPhoto);
            this.ImageLogo.Click += new EventHandler(action.OnLogoPhoto);
            this.BackGroundPhoto.Click += new EventHandler(action.OnBackGroundPhoto);
            this.LogoPhoto.Click += new EventHandler(action.OnLogoPhoto);
            // Save is the only bottom button wired; Cancel, a GraspCancelButton, gets no Click
            // handler in this method.
            this.Save.Click += new EventHandler(action.DoSave);
        }
    }
}
