namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A check editor of a form: a flag with a caption (Text), bound to DataField, shown as a
    /// check box.
    /// </summary>
    public class CheckEdit : Primitives.ToggleButton
    {
        public CheckEdit()
            : base(new System.Windows.Controls.CheckBox())
        {
        }

        protected CheckEdit(System.Windows.Controls.Primitives.ToggleButton box)
            : base(box)
        {
        }
    }

    /// <summary>
    /// A check box of a form.
    /// </summary>
    public class CheckBox : CheckEdit
    {
    }

    /// <summary>
    /// A radio button of a form: checking it unchecks the others of its GroupName.
    /// </summary>
    public class RadioButton : CheckEdit
    {
        public RadioButton()
            : base(new System.Windows.Controls.RadioButton())
        {
        }

        public override string GroupName
        {
            get { return ((System.Windows.Controls.RadioButton)Box).GroupName; }
            set { ((System.Windows.Controls.RadioButton)Box).GroupName = value; }
        }
    }
}
