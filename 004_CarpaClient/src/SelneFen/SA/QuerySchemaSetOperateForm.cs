/*
 * Binds a form that collects a scheme name, a combine rule, a description, two check boxes and
 * server connection inputs, alongside three grids and add, remove and OK buttons. InitializeAction
 * stores every control in an internal field. It then routes the radio list change and four button
 * clicks to one QuerySchemaSetOperateAction. DoConnect, DoAdd, DoRemove and DoOk all live on that
 * single instance, so whatever they share lives in it or in these fields.
 */
using CarpaClient.SA;
namespace SelneFen.SA
{

    public class QuerySchemaSetOperateForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit schemename;
        internal Galbenia.Windows.Controls.RadioButtonList combinerule;
        internal Galbenia.Windows.Controls.TextEdit schemeexplain;
        internal Galbenia.Windows.Controls.CheckBox chkusercode;
        internal Galbenia.Windows.Controls.CheckBox chkfullname;
        /// <summary>
        /// VPServer, VPOperate and VPSelected are panels stored only as fields; no events are wired
        /// on them.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel VPServer;
        internal Galbenia.Windows.Controls.TextEdit txtIp;
        internal Galbenia.Windows.Controls.TextEdit txtInstanceName;
        internal Galbenia.Windows.Controls.TextEdit txtport;
        internal Galbenia.Windows.Controls.TextEdit txtConName;
        /// <summary>
        /// txtConPwd is the only PasswordEdit, while the other connection inputs, txtIp,
        /// txtInstanceName, txtport and txtConName, are plain TextEdit controls.
        /// </summary>
        internal Galbenia.Windows.Controls.PasswordEdit txtConPwd;
        internal Galbenia.Windows.Controls.Button btnConnect;
        internal Galbenia.Windows.Controls.DataGrid gridZtList;
        internal Galbenia.Windows.Controls.VPanel VPOperate;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnRemove;
        internal Galbenia.Windows.Controls.VPanel VPSelected;
        internal Galbenia.Windows.Controls.DataGrid gridZtSelected;
        internal Galbenia.Windows.Controls.DataGrid gridZtView;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemename = GetControl<Galbenia.Windows.Controls.TextEdit>("schemename");
            combinerule = GetControl<Galbenia.Windows.Controls.RadioButtonList>("combinerule");
            schemeexplain = GetControl<Galbenia.Windows.Controls.TextEdit>("schemeexplain");
            chkusercode = GetControl<Galbenia.Windows.Controls.CheckBox>("chkusercode");
            chkfullname = GetControl<Galbenia.Windows.Controls.CheckBox>("chkfullname");
            VPServer = GetControl<Galbenia.Windows.Controls.VPanel>("VPServer");
            txtIp = GetControl<Galbenia.Windows.Controls.TextEdit>("txtIp");
            txtInstanceName = GetControl<Galbenia.Windows.Controls.TextEdit>("txtInstanceName");
            txtport = GetControl<Galbenia.Windows.Controls.TextEdit>("txtport");
            txtConName = GetControl<Galbenia.Windows.Controls.TextEdit>("txtConName");
            txtConPwd = GetControl<Galbenia.Windows.Controls.PasswordEdit>("txtConPwd");
            btnConnect = GetControl<Galbenia.Windows.Controls.Button>("btnConnect");
            gridZtList = GetControl<Galbenia.Windows.Controls.DataGrid>("gridZtList");
            VPOperate = GetControl<Galbenia.Windows.Controls.VPanel>("VPOperate");
            btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            btnRemove = GetControl<Galbenia.Windows.Controls.Button>("btnRemove");
            VPSelected = GetControl<Galbenia.Windows.Controls.VPanel>("VPSelected");
            gridZtSelected = GetControl<Galbenia.Windows.Controls.DataGrid>("gridZtSelected");
            // gridZtView, like gridZtList and gridZtSelected, gets no grid event here and is used
            // only through its field.
            gridZtView = GetControl<Galbenia.Windows.Controls.DataGrid>("gridZtView");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            var 动作=(QuerySchemaSetOperateAction)this.Action;
            // combinerule is wired through Change rather than Click, so selectset runs whenever
            // the chosen option changes.
            combinerule.Change += new System.EventHandler(动作.selectset);
            // The four button handlers are attached in the same way, each to its own method on the
            // action.
            btnConnect.Click += new System.EventHandler(动作.DoConnect);
            btnAdd.Click += new System.EventHandler(动作.DoAdd);
            btnRemove.Click += new System.EventHandler(动作.DoRemove);
            btnOk.Click += new System.EventHandler(动作.DoOk);
		}
    }
}
