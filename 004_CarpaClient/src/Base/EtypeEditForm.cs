#pragma warning disable 108

namespace CarpaClient.Base
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 营业员编辑窗口.
    /// </summary>
    public class EtypeEditForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Both its Change and its LostFocus events go to DoFullnameChange, so one edit followed by
        /// leaving the box can run that handler twice.
        /// </summary>
        internal GraspControls.GraspTextEdit Fullname;
        /// <summary>
        /// Its Change event goes to DoUsercodeChange; unlike Fullname, leaving this box raises
        /// nothing wired here.
        /// </summary>
        internal GraspControls.GraspTextEdit UserCode;
        /// <summary>
        /// Department, PinyinCode, Telephone, Position, Address, BeloneMen, Stop, IncreaseNumber,
        /// CustomFields, EtypeInfo, Commission, OtherInfo and Comment get no handler in this form.
        /// They are only stored, so code in the same assembly can read or set them through these
        /// internal fields.
        /// </summary>
        internal GraspControls.GraspXWSelectorEdit Department;
        internal GraspControls.GraspTextEdit PinyinCode;
        /// <summary>
        /// A date edit whose Change event goes to DoBirthDayChanged.
        /// </summary>
        internal GraspControls.GraspDateEdit Birthday;
        internal GraspControls.GraspTextEdit Telephone;
        /// <summary>
        /// PreferentialUpper and LowLimitDiscount are number edits, and each has its own Change
        /// handler: DoPreferentialUpperChange and DoLowLimitDiscountChange.
        /// </summary>
        internal GraspControls.GraspNumberEdit PreferentialUpper;
        internal GraspControls.GraspTextEdit Position;
        internal GraspControls.GraspNumberEdit LowLimitDiscount;
        internal GraspControls.GraspTextEdit Address;
        internal Galbenia.Windows.Controls.DropDownEdit BeloneMen;
        internal Galbenia.Windows.Controls.CheckBox Stop;
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        internal Galbenia.Windows.Controls.VPanel CustomFields;
        internal Galbenia.Windows.Controls.PageControl EtypeInfo;
        internal Galbenia.Windows.Controls.TabPage Commission;
        /// <summary>
        /// The cast to DataGrid exposes RowDoubleClick, which goes to OnRowDoubleClick; the Add and
        /// Delete buttons below have separate click handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid CommissionGrid;
        internal GraspControls.GraspButton Add;
        internal GraspControls.GraspButton Delete;
        internal Galbenia.Windows.Controls.TabPage OtherInfo;
        internal GraspControls.GraspMemoEdit Comment;
        /// <summary>
        /// Its Click goes to OnImageClick, while ImageManage and ImageDelete each route to their
        /// own handler.
        /// </summary>
        internal Galbenia.Windows.Controls.Image EtypePhoto;
        internal GraspControls.GraspButton ImageManage;
        internal GraspControls.GraspButton ImageDelete;
        /// <summary>
        /// Shares DoCustomClick with __hotkey3, so the button and the key run the same handler.
        /// </summary>
        internal GraspControls.GraspButton ByYourself;
        /// <summary>
        /// Shares DoConfirmClick with __hotkey1, so the key and the button confirm through one
        /// path.
        /// </summary>
        internal GraspControls.GraspButton Confirm;
        /// <summary>
        /// Typed as CancelButton, and its Click is still wired to DoCancelClick; __hotkey2 goes to
        /// a different handler, DoAltC.
        /// </summary>
        internal Galbenia.Windows.Controls.CancelButton Cancel;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Fullname
            Fullname = this.GetControl<GraspControls.GraspTextEdit>("Fullname");
            // UserCode
            UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
            // Department
            Department = this.GetControl<GraspControls.GraspXWSelectorEdit>("Department");
            // PinyinCode
            PinyinCode = this.GetControl<GraspControls.GraspTextEdit>("PinyinCode");
            // Birthday
            Birthday = this.GetControl<GraspControls.GraspDateEdit>("Birthday");
            // Telephone
            Telephone = this.GetControl<GraspControls.GraspTextEdit>("Telephone");
            // PreferentialUpper
            PreferentialUpper = this.GetControl<GraspControls.GraspNumberEdit>("PreferentialUpper");
            // Position
            Position = this.GetControl<GraspControls.GraspTextEdit>("Position");
            // LowLimitDiscount
            LowLimitDiscount = this.GetControl<GraspControls.GraspNumberEdit>("LowLimitDiscount");
            // Address
            Address = this.GetControl<GraspControls.GraspTextEdit>("Address");
            // BeloneMen
            BeloneMen = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BeloneMen");
            // Stop
            Stop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Stop");
            // IncreaseNumber
            IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            // CustomFields
            CustomFields = this.GetControl<Galbenia.Windows.Controls.VPanel>("CustomFields");
            // EtypeInfo
            EtypeInfo = this.GetControl<Galbenia.Windows.Controls.PageControl>("EtypeInfo");
            // Commission
            Commission = this.GetControl<Galbenia.Windows.Controls.TabPage>("Commission");
            // CommissionGrid
            CommissionGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("CommissionGrid");
            // Add
            Add = this.GetControl<GraspControls.GraspButton>("Add");
            // Delete
            Delete = this.GetControl<GraspControls.GraspButton>("Delete");
            // OtherInfo
            OtherInfo = this.GetControl<Galbenia.Windows.Controls.TabPage>("OtherInfo");
            // Comment
            Comment = this.GetControl<GraspControls.GraspMemoEdit>("Comment");
            // EtypePhoto
            EtypePhoto = this.GetControl<Galbenia.Windows.Controls.Image>("EtypePhoto");
            // ImageManage
            ImageManage = this.GetControl<GraspControls.GraspButton>("ImageManage");
            // ImageDelete
            ImageDelete = this.GetControl<GraspControls.GraspButton>("ImageDelete");
            // ByYourself
            ByYourself = this.GetControl<GraspControls.GraspButton>("ByYourself");
            // Confirm
            Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // Cancel
            Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            // __hotkey1
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            // __hotkey2
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // __hotkey3
            Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");

            // Action must already be an EtypeEditAction when this runs; any other type makes the
            // explicit cast throw, and then no handler below is attached.
            EtypeEditAction action = (EtypeEditAction)this.Action;
            // Because the subscription is made here, DoFormLoaded runs only if InitializeAction
            // has run before the form raises Loaded.
            this.Loaded += new EventHandler(action.DoFormLoaded);
            ((Galbenia.Windows.Controls.EditBase)this.Fullname).Change += new EventHandler(action.DoFullnameChange);
            ((Galbenia.Windows.Controls.Control)this.Fullname).LostFocus += new EventHandler(action.DoFullnameChange);
            ((Galbenia.Windows.Controls.EditBase)this.UserCode).Change += new EventHandler(action.DoUsercodeChange);
            ((Galbenia.Windows.Controls.EditBase)this.Birthday).Change += new EventHandler(action.DoBirthDayChanged);
            ((Galbenia.Windows.Controls.EditBase)this.PreferentialUpper).Change += new EventHandler(action.DoPreferentialUpperChange);
            ((Galbenia.Windows.Controls.EditBase)this.LowLimitDiscount).Change += new EventHandler(action.DoLowLimitDiscountChange);
            ((Galbenia.Windows.Controls.DataGrid)this.CommissionGrid).RowDoubleClick += new EventHandler(action.OnRowDoubleClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Add).Click += new EventHandler(action.DoAddClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Delete).Click += new EventHandler(action.DoDeleteClick);
            // Image exposes Click directly, so unlike the buttons it needs no cast to ButtonBase.
            this.EtypePhoto.Click += new EventHandler(action.OnImageClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.ImageManage).Click += new EventHandler(action.DoImageMananaClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.ImageDelete).Click += new EventHandler(action.DoImageDeleted);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.ByYourself).Click += new EventHandler(action.DoCustomClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Confirm).Click += new EventHandler(action.DoConfirmClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Cancel).Click += new EventHandler(action.DoCancelClick);
            // The hotkeys are locals rather than fields. Two of them reuse button handlers, and
            // only __hotkey2 has a handler no button calls.
            __hotkey1.Execute += new EventHandler(action.DoConfirmClick);
            __hotkey2.Execute += new EventHandler(action.DoAltC);
            __hotkey3.Execute += new EventHandler(action.DoCustomClick);
        }
        #endregion
    }
}
