/*
 * Binds a form of hidden fields, a selector edit, two check boxes and a button to
 * BackCreateAccountAction. InitializeAction stores each control and then subscribes six handlers:
 * the form's own Loaded event, two selector events, both check boxes and the backcreateaccount
 * button. Because the fields are all assigned first, any of these handlers can read them.
 */
using CarpaClient.Service;
namespace SelneFen.Service
{

    public class BackCreateAccountForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField MSTypeId;
        internal Galbenia.Windows.Controls.HiddenField USFullName;
        internal Galbenia.Windows.Controls.HiddenField USTypeId;
        internal Galbenia.Windows.Controls.HiddenField SysIniDate;
        internal Galbenia.Windows.Controls.HPanel acPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.Label CreateType;
        internal Galbenia.Windows.Controls.CheckBox CKbusiness;
        internal Galbenia.Windows.Controls.CheckBox CKaccount;
        internal Galbenia.Windows.Controls.Label iniLabel;
        internal Galbenia.Windows.Controls.Button backcreateaccount;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            MSTypeId = GetControl<Galbenia.Windows.Controls.HiddenField>("MSTypeId");
            USFullName = GetControl<Galbenia.Windows.Controls.HiddenField>("USFullName");
            USTypeId = GetControl<Galbenia.Windows.Controls.HiddenField>("USTypeId");
            SysIniDate = GetControl<Galbenia.Windows.Controls.HiddenField>("SysIniDate");
            acPanel = GetControl<Galbenia.Windows.Controls.HPanel>("acPanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            CreateType = GetControl<Galbenia.Windows.Controls.Label>("CreateType");
            CKbusiness = GetControl<Galbenia.Windows.Controls.CheckBox>("CKbusiness");
            CKaccount = GetControl<Galbenia.Windows.Controls.CheckBox>("CKaccount");
            iniLabel = GetControl<Galbenia.Windows.Controls.Label>("iniLabel");
            backcreateaccount = GetControl<Galbenia.Windows.Controls.Button>("backcreateaccount");
            var 动作=(BackCreateAccountAction)this.Action;
            // Loaded is subscribed on the form itself, so doFormLoaded runs only after this method
            // has filled every field it may need.
            this.Loaded += new System.EventHandler(动作.doFormLoaded);
            // stypeFullName raises two separate events: SelectorSelected, which carries
            // SelectorSelectedEventArgs, goes to doShowIniInfo, while the plain Change goes to
            // doChanged.
            stypeFullName.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(动作.doShowIniInfo);
            stypeFullName.Change += new System.EventHandler(动作.doChanged);
            // CKbusiness and CKaccount share OnCreateTypeChanged, so a change in either check box
            // runs that one handler.
            CKbusiness.Change += new System.EventHandler(动作.OnCreateTypeChanged);
            CKaccount.Change += new System.EventHandler(动作.OnCreateTypeChanged);
			backcreateaccount.Click += new System.EventHandler(动作.doCreate);
		}
    }
}
