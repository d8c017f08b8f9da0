/*
 * Connects a form to MpoAction. The form holds a URL, a login code, a drop-down, three radio
 * lists, a grid and four generated buttons. InitializeAction also fetches four column controls of
 * the grid by their composite names, and these stay in locals. It wires changes to the URL or
 * login code, the drop-down, cell editing and each column, and the test, get, import and history
 * buttons, to action methods.
 */
namespace CarpaClient.Mpo {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class MpoForm : Form {
        
        internal TextEdit txtUrl;
        
        /// <summary>
        /// txtLoginCode is a PasswordEdit, and its Change event goes to the same handler as the URL
        /// field.
        /// </summary>
        internal PasswordEdit txtLoginCode;
        
        internal DropDownEdit ddeMpo;
        
        internal RadioButtonList rblCtmLineType;
        
        internal RadioButtonList rblGodLineType;
        
        internal RadioButtonList rblGodInsertType;
        
        /// <summary>
        /// The three radio lists and Grid are stored without any handler in this method.
        /// </summary>
        internal XWGrid Grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.txtUrl = base.GetControl<TextEdit>("txtUrl");
            this.txtLoginCode = base.GetControl<PasswordEdit>("txtLoginCode");
            Button __button1 = base.GetControl<Button>("__button1");
            this.ddeMpo = base.GetControl<DropDownEdit>("ddeMpo");
            Button __button2 = base.GetControl<Button>("__button2");
            this.rblCtmLineType = base.GetControl<RadioButtonList>("rblCtmLineType");
            this.rblGodLineType = base.GetControl<RadioButtonList>("rblGodLineType");
            this.rblGodInsertType = base.GetControl<RadioButtonList>("rblGodInsertType");
            this.Grid = base.GetControl<XWGrid>("Grid");
            // The grid columns are looked up through the form's GetControl, like the top-level
            // controls, not through Grid.
            MultiSelectColumn __卍Grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍Grid卍multiSelectColumn1");
            XWSelectorColumn __卍Grid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            XWSelectorColumn __卍Grid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            XWSelectorColumn __卍Grid卍xWSelectorColumn3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Button __button3 = base.GetControl<Button>("__button3");
            Button __button4 = base.GetControl<Button>("__button4");
            MpoAction action = ((MpoAction)(this.Action));
            // Editing either txtUrl or txtLoginCode calls OnChangeUrl, so that method reacts to
            // changes in both fields.
            this.txtUrl.@Change += new System.EventHandler(action.OnChangeUrl);
            this.txtLoginCode.@Change += new System.EventHandler(action.OnChangeUrl);
            __button1.@Click += new System.EventHandler(action.OnLineTest);
            this.ddeMpo.@Change += new System.EventHandler(action.OnMpoChanged);
            __button2.@Click += new System.EventHandler(action.OnGetOrder);
            // CellBeginEdit passes DataGridCellBeginEditEventArgs, so CellEditing must accept that
            // argument type.
            this.Grid.@CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.CellEditing);
            __卍Grid卍multiSelectColumn1.@Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.OnGridSelectColumnChange);
            // Each selector column has two handlers, one for SelectorSelected with
            // SelectorSelectedEventArgs and one for Change with ColumnChangeEventArgs. Each column
            // uses its own pair of action methods.
            __卍Grid卍xWSelectorColumn1.@SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.cust_selected);
            __卍Grid卍xWSelectorColumn1.@Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.cust_changed);
            __卍Grid卍xWSelectorColumn2.@Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.ktypeid_changed);
            __卍Grid卍xWSelectorColumn2.@SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.ktype_send_selected);
            __卍Grid卍xWSelectorColumn3.@Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.ktypeid2_changed);
            __卍Grid卍xWSelectorColumn3.@SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.ktype_rev_selected);
            __button3.@Click += new System.EventHandler(action.OnImport);
            __button4.@Click += new System.EventHandler(action.OnHistory);
        }
    }
}
