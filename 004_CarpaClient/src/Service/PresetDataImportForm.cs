/*
 * Wires a preset data import form. InitializeAction looks up hidden account fields, panels, a type
 * selector, an import-type radio list, four item checkboxes and a table drop-down. It then casts
 * the action to PresetDataImportAction and attaches a single handler, DoImport, to the import
 * button. Every other control is only stored in an internal field here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class PresetDataImportForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.HiddenField account;
        internal Galbenia.Windows.Controls.HiddenField accountvalue;
        internal Galbenia.Windows.Controls.HiddenField subid;
        internal Galbenia.Windows.Controls.VPanel first;
        internal Galbenia.Windows.Controls.VPanel stypepanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.RadioButtonList importtype;
        internal Galbenia.Windows.Controls.HPanel importpanel;
        /// <summary>
        /// The four checkboxes are distinct fields numbered 1 to 4, each fetched under its own name
        /// rather than held in a collection.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox selectedItem1;
        internal Galbenia.Windows.Controls.CheckBox selectedItem2;
        internal Galbenia.Windows.Controls.CheckBox selectedItem3;
        internal Galbenia.Windows.Controls.CheckBox selectedItem4;
        internal Galbenia.Windows.Controls.VPanel thrid;
        internal Galbenia.Windows.Controls.DropDownEdit dp_Tables;
        internal Galbenia.Windows.Controls.Button import;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            account = GetControl<Galbenia.Windows.Controls.HiddenField>("account");
            accountvalue = GetControl<Galbenia.Windows.Controls.HiddenField>("accountvalue");
            subid = GetControl<Galbenia.Windows.Controls.HiddenField>("subid");
            first = GetControl<Galbenia.Windows.Controls.VPanel>("first");
            stypepanel = GetControl<Galbenia.Windows.Controls.VPanel>("stypepanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            importtype = GetControl<Galbenia.Windows.Controls.RadioButtonList>("importtype");
            importpanel = GetControl<Galbenia.Windows.Controls.HPanel>("importpanel");
            selectedItem1 = GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem1");
            selectedItem2 = GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem2");
            selectedItem3 = GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem3");
            selectedItem4 = GetControl<Galbenia.Windows.Controls.CheckBox>("selectedItem4");
            thrid = GetControl<Galbenia.Windows.Controls.VPanel>("thrid");
            dp_Tables = GetControl<Galbenia.Windows.Controls.DropDownEdit>("dp_Tables");
            import = GetControl<Galbenia.Windows.Controls.Button>("import");
            // The cast throws InvalidCastException if the action is of another type, before
            // DoImport is attached.
            PresetDataImportAction action = (PresetDataImportAction)Action;
            // DoImport is the only handler this form sets, so the import button is this class's
            // single entry into the action.
            this.import.Click += new EventHandler(action.DoImport);
        }
	}
}
