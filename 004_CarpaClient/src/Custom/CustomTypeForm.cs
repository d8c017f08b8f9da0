/*
 * Binds a type list, a grid and a row of image and text buttons, then sends the form's Loaded
 * event and eight button clicks to a CustomTypeAction, one handler per button. The list, the grid
 * and the Quit button are looked up but receive no handler here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Custom
{
    public class CustomTypeForm  : Form
    {
        /// <summary>
        /// addImage and delImage are wired to DoAddType and DoDelType, which are distinct from the
        /// text buttons' DoAdd and DoDelete.
        /// </summary>
        internal GraspControls.AlsaLixageButton addImage;
        internal GraspControls.AlsaLixageButton delImage;
        internal Galbenia.Windows.Controls.ListBox CustomTypeList;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal GraspControls.GraspButton btnAdd;
        internal GraspControls.GraspButton btnCopy;
        internal GraspControls.GraspButton btnModify;
        internal GraspControls.GraspButton btnDelete;
        internal GraspControls.GraspButton btnClass;
        internal GraspControls.GraspButton btReturn;
        /// <summary>
        /// Quit gets no Click handler in this method.
        /// </summary>
        internal GraspControls.GraspCancelButton Quit;

        #region InitializeAction
        protected override void InitializeAction()
        {
            addImage = GetControl<GraspControls.AlsaLixageButton>("addImage");
            delImage = GetControl<GraspControls.AlsaLixageButton>("delImage");
            CustomTypeList = GetControl<Galbenia.Windows.Controls.ListBox>("CustomTypeList");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnAdd = GetControl<GraspControls.GraspButton>("btnAdd");
            btnCopy = GetControl<GraspControls.GraspButton>("btnCopy");
            btnModify = GetControl<GraspControls.GraspButton>("btnModify");
            btnDelete = GetControl<GraspControls.GraspButton>("btnDelete");
            btnClass = GetControl<GraspControls.GraspButton>("btnClass");
            btReturn = GetControl<GraspControls.GraspButton>("btReturn");
            Quit = GetControl<GraspControls.GraspCancelButton>("Quit");

            // The cast throws InvalidCastException if this form's Action is not a
            // CustomTypeAction.
            var action = (CustomTypeAction)(this.Action);
            // This form hooks Loaded, not Loading as BusinessParamsSettingForm does.
            this.Loaded += action.DoLoaded;
            this.addImage.Click += action.DoAddType;
            this.delImage.Click += action.DoDelType;
            this.btnAdd.Click += action.DoAdd;
            this.btnCopy.Click += action.DoCopy;
            // btnModify is wired to DoEdit, so the handler names do not all match the button
            // names.
            this.btnModify.Click += action.DoEdit;
            this.btnDelete.Click += action.DoDelete;
            this.btnClass.Click += action.DoClass;
            this.btReturn.Click += action.DoReturn;
        }
        #endregion
    }
}
