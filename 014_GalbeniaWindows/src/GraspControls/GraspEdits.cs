using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls.Tc;

namespace GraspControls
{
    /// <summary>
    /// The kind of editor a dynamic field shows.
    /// </summary>
    public enum GraspEditKind
    {
        NormalEdit,
        SelectorEdit,
        NumberEdit,
        DateEdit,
    }

    /// <summary>
    /// The selector editor of the bill screens: its selector mode (Mode, or ModeName looked up by
    /// the selector) says what the page lists; in a grid (IsGrid) the column's settings are copied
    /// onto it before each use.
    /// </summary>
    public class GraspXWSelectorEdit : XWSelectorEdit
    {
        public SelectorMode Mode { get; set; }

        public string ModeName { get; set; }

        /// <summary>
        /// The edit serves a grid cell.
        /// </summary>
        public bool IsGrid { get; set; }

        public int Subjecttype { get; set; }

        public int SelfBtID { get; set; }

        public string ListType { get; set; }

        public int SearchType { get; set; }

        public int BaseUnit { get; set; }

        public string ProcName { get; set; }

        public object EnterPressData { get; set; }

        public string removeType { get; set; }

        public string sztypeid { get; set; }

        /// <summary>
        /// Raised when the edit is double-clicked (a page opens its selector then).
        /// </summary>
        public event System.EventHandler<System.ComponentModel.CancelEventArgs> DoubleClick;

        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            System.EventHandler<System.ComponentModel.CancelEventArgs> handler = DoubleClick;
            if (handler == null) return;
            var args = new System.ComponentModel.CancelEventArgs();
            handler(this, args);
            if (args.Cancel) e.Handled = true;
        }

        /// <summary>
        /// Enter found the record (data) without showing the selector page (form, with its grid):
        /// the edit remembers it as what Enter picked (EnterPressData).
        /// </summary>
        public void EnterRemeber(Form form, DataGrid grid, IHashObject data)
        {
            EnterPressData = data;
        }

        /// <summary>
        /// The inner value of the edit (Value: the id or record behind the shown text) as T;
        /// default(T) when it holds none or none of that type.
        /// </summary>
        public T GetInnerValue<T>()
        {
            return ConvertInner<T>(Value, default(T));
        }

        /// <summary>
        /// The inner value as T; with orText, the shown text stands for it when the edit holds no value.
        /// </summary>
        public T GetInnerValue<T>(bool orText)
        {
            object inner = Value;
            if (orText && (inner == null || inner is string && ((string)inner).Length == 0)) inner = Text;
            return ConvertInner<T>(inner, default(T));
        }

        /// <summary>
        /// The field key of the record the edit holds (its Value, else what Enter picked) as T;
        /// defaultValue when there is no such record or field.
        /// </summary>
        public T GetInnerValue<T>(string key, T defaultValue)
        {
            System.Collections.IDictionary record = Value as System.Collections.IDictionary ?? EnterPressData as System.Collections.IDictionary;
            if (record == null || key == null || !record.Contains(key)) return defaultValue;
            return ConvertInner<T>(record[key], defaultValue);
        }

        static T ConvertInner<T>(object value, T defaultValue)
        {
            if (value == null || value is System.DBNull) return defaultValue;
            if (value is T) return (T)value;
            try
            {
                System.Type type = System.Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Draws the edit anew, once a grid column's settings were copied onto it.
        /// </summary>
        public void DoRendering()
        {
            InvalidateMeasure();
            InvalidateVisual();
        }
    }

    /// <summary>
    /// The text editor of the bill screens: CharsKind limits what may be typed.
    /// </summary>
    public class GraspTextEdit : TextEdit
    {
        public CharsKind CharsKind { get; set; }

        /// <summary>
        /// Puts the focus in the editor with the caret after its text.
        /// </summary>
        public void FocusForTest()
        {
            Focus();
            SelectionStart = Text.Length;
        }

        protected override bool AcceptsInput(string input)
        {
            if (CharsKind != CharsKind.All)
            {
                foreach (char c in input)
                {
                    if (!char.IsDigit(c)) return false;
                }
            }
            return base.AcceptsInput(input);
        }
    }

    public class GraspDateEdit : DateEdit
    {
    }

    public class GraspMemoEdit : MemoEdit
    {
    }

    public class GraspDropDownEdit : DropDownEdit
    {
    }

    public class GraspNumberEdit : NumberEdit
    {
    }

    public class GraspLabel : Label
    {
    }

    /// <summary>
    /// The user-defined field of the bill screens (its kind in EditKind, also named GraspEditKind);
    /// as a selector it keeps the selector's settings as GraspXWSelectorEdit does.
    /// </summary>
    public class GraspDynamicEdit : XWDynamicEdit
    {
        public GraspEditKind GraspEditKind
        {
            get { return EditKind; }
            set { EditKind = value; }
        }

        public string ModeName { get; set; }

        public int Subjecttype { get; set; }

        public int SelfBtID { get; set; }

        public string ListType { get; set; }

        /// <summary>
        /// A selector field picks in the selector mode that ModeName names.
        /// </summary>
        protected override TextEditBase CreateInnerEdit()
        {
            if (EditKind != GraspEditKind.SelectorEdit) return base.CreateInnerEdit();
            return new GraspXWSelectorEdit { TypeName = BaseInfoTypeName ?? TypeName, ModeName = ModeName };
        }
    }

    public class GraspTextLabel : TextLabel
    {
    }

    public class GraspPasswordEdit : PasswordEdit
    {
    }

    public class GraspTimeEdit : TimeEdit
    {
    }

    public class GraspSpinEdit : SpinEdit
    {
    }

    public class GraspRadioButtonList : RadioButtonList
    {
    }
}
