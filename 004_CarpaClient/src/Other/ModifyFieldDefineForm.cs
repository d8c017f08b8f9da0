/*
 * Binds a field-definition editor: InitializeAction pulls the title, the name and display-name
 * editors and a column of property rows into internal fields, then wires two buttons to
 * ModifyFieldDefineAction. Most property rows come as a VSpacer, an HPanel and the editor inside
 * it, covering number type, length, digits, match type, match field, business type,
 * allow-edit-after-post and must. No change handler is attached to any editor here, so FieldType,
 * NumberType and the rest are only stored by this method.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class ModifyFieldDefineForm : Form
    {
        internal VPanel panel;
        internal HPanel TitlePanel;
        internal Label TitleLab;
        internal VPanel PropPanel;
        internal TextEdit Name;
        internal VSpacer DisplayNameSpacer;
        internal TextEdit DisplayName;
        internal DropDownEdit FieldType;
        internal VSpacer NumberTypeSpacer;
        internal HPanel NumberTypePanel;
        internal DropDownEdit NumberType;
        internal VSpacer LengthSpacer;
        internal HPanel LengthPanel;
        internal NumberEdit Length;
        internal VSpacer DigitSpacer;
        internal HPanel DigitPanel;
        internal NumberEdit Digit;
        internal VSpacer MatchTypeSpacer;
        internal HPanel MatchTypePanel;
        internal DropDownEdit MatchType;
        internal VSpacer MatchFieldSpacer;
        internal HPanel MatchFieldPanel;
        internal DropDownEdit MatchField;
        internal VSpacer BusinessesTypeSpacer;
        internal HPanel BusinessesTypePanel;
        internal DropDownEdit BusinessesType;
        internal VSpacer AllowEditAfterPostSpacer;
        internal HPanel AllowEditAfterPostPanel;
        internal CheckBox AllowEditAfterPost;
        internal VSpacer MustSpacer;
        internal HPanel MustPanel;
        internal CheckBox Must;
        internal HSpacer AdjustHSpacer;
        internal GraspButton BusinessParameter;
        internal GraspCancelButton Cancel;

        protected override void InitializeAction()
        {
            // The lookups follow the declaration order of the fields: the panels first, then each
            // row's spacer, panel and editor.
            panel = GetControl<VPanel>("panel");
            TitlePanel = GetControl<HPanel>("TitlePanel");
            TitleLab = GetControl<Label>("TitleLab");
            PropPanel = GetControl<VPanel>("PropPanel");
            // Within this class the identifier Name refers to this TextEdit field, which hides any
            // inherited member of the same name.
            Name = GetControl<TextEdit>("Name");
            DisplayNameSpacer = GetControl<VSpacer>("DisplayNameSpacer");
            DisplayName = GetControl<TextEdit>("DisplayName");
            // FieldType has no spacer or panel of its own, unlike the rows that follow it.
            FieldType = GetControl<DropDownEdit>("FieldType");
            NumberTypeSpacer = GetControl<VSpacer>("NumberTypeSpacer");
            NumberTypePanel = GetControl<HPanel>("NumberTypePanel");
            NumberType = GetControl<DropDownEdit>("NumberType");
            LengthSpacer = GetControl<VSpacer>("LengthSpacer");
            LengthPanel = GetControl<HPanel>("LengthPanel");
            Length = GetControl<NumberEdit>("Length");
            DigitSpacer = GetControl<VSpacer>("DigitSpacer");
            DigitPanel = GetControl<HPanel>("DigitPanel");
            Digit = GetControl<NumberEdit>("Digit");
            MatchTypeSpacer = GetControl<VSpacer>("MatchTypeSpacer");
            MatchTypePanel = GetControl<HPanel>("MatchTypePanel");
            MatchType = GetControl<DropDownEdit>("MatchType");
            MatchFieldSpacer = GetControl<VSpacer>("MatchFieldSpacer");
            MatchFieldPanel = GetControl<HPanel>("MatchFieldPanel");
            MatchField = GetControl<DropDownEdit>("MatchField");
            BusinessesTypeSpacer = GetControl<VSpacer>("BusinessesTypeSpacer");
            BusinessesTypePanel = GetControl<HPanel>("BusinessesTypePanel");
            BusinessesType = GetControl<DropDownEdit>("BusinessesType");
            AllowEditAfterPostSpacer = GetControl<VSpacer>("AllowEditAfterPostSpacer");
            AllowEditAfterPostPanel = GetControl<HPanel>("AllowEditAfterPostPanel");
            AllowEditAfterPost = GetControl<CheckBox>("AllowEditAfterPost");
            MustSpacer = GetControl<VSpacer>("MustSpacer");
            MustPanel = GetControl<HPanel>("MustPanel");
            Must = GetControl<CheckBox>("Must");
            AdjustHSpacer = GetControl<HSpacer>("AdjustHSpacer");
            BusinessParameter = GetControl<GraspButton>("BusinessParameter");
            // The button behind ConfirmButtonClick is kept only as a local, unlike
            // BusinessParameter and Cancel.
            var button1 = GetControl<GraspButton>("__graspButton1");
            // Cancel is fetched after button1 and gets no subscription in this method.
            Cancel = GetControl<GraspCancelButton>("Cancel");
            // If Action is not a ModifyFieldDefineAction, the cast throws after every field has
            // already been set.
            var action = (ModifyFieldDefineAction)this.Action;
            // BPButtonClick and ConfirmButtonClick are the two handlers this form attaches.
            BusinessParameter.Click += action.BPButtonClick;
            button1.Click += action.ConfirmButtonClick;
        }
    }
}
