/*
 * Binds the account-creation form to CreateAccountAction. It fetches hidden fields, labels, a
 * selector, checkboxes and the create button by name. It then routes the form's Loaded event, the
 * selector's selection and change events, both creation-type checkboxes and the create button to
 * action handlers. Labels and hidden fields get no handlers.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    /// <summary>
    /// 建账窗口
    /// </summary>
    public class CreateAccountForm : Form
    {
        internal HiddenField MSTypeId;
        internal HiddenField USFullName;
        internal HiddenField USTypeId;
        internal HiddenField SysIniDate;
        internal Label Message;
        internal HPanel acPanel;
        internal XWSelectorEdit stypeFullName;
        internal CheckBox chkendinitial;
        internal Label CreateType;
        internal CheckBox CKbusiness;
        internal CheckBox CKaccount;
        internal Label iniLabel;
        internal Button createaccount;

        protected override void InitializeAction()
        {
            this.MSTypeId = base.GetControl<HiddenField>("MSTypeId");
            this.USFullName = base.GetControl<HiddenField>("USFullName");
            this.USTypeId = base.GetControl<HiddenField>("USTypeId");
            this.SysIniDate = base.GetControl<HiddenField>("SysIniDate");
            this.Message = base.GetControl<Label>("Message");
            this.acPanel = base.GetControl<HPanel>("acPanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.chkendinitial = base.GetControl<CheckBox>("chkendinitial");
            this.CreateType = base.GetControl<Label>("CreateType");
            this.CKbusiness = base.GetControl<CheckBox>("CKbusiness");
            this.CKaccount = base.GetControl<CheckBox>("CKaccount");
            this.iniLabel = base.GetControl<Label>("iniLabel");
            this.createaccount = base.GetControl<Button>("createaccount");
            CreateAccountAction action = (CreateAccountAction)base.Action;
            // Loaded is subscribed on the form itself, so doFormLoaded runs only if this wiring
            // happens before the form's Loaded event is raised.
            this.Loaded += new EventHandler(action.doFormLoaded);
            // The selector raises two events here: SelectorSelected goes to doShowIniInfo with
            // typed arguments, and Change goes to doChanged.
            this.stypeFullName.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doShowIniInfo);
            this.stypeFullName.Change += new EventHandler(action.doChanged);
            // CKbusiness and CKaccount share OnCreateTypeChanged, so toggling either checkbox
            // reaches the same handler.
            this.CKbusiness.Change += new EventHandler(action.OnCreateTypeChanged);
            this.CKaccount.Change += new EventHandler(action.OnCreateTypeChanged);
            this.createaccount.Click += new EventHandler(action.doCreate);
        }


    }
}
