/*
 * Prepares the person edit form for PoseRegisterEditAction. It resolves hidden fields, text and
 * password edits, selector edits, check boxes, radio buttons, a memo, the OK button and a spacer
 * by name into fields. It then attaches only two handlers: ktypeid's ButtonClick to
 * doOpenCardnoSeletor and btnOk's Click to doOk. The other controls get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.QP.Pose 
{
    /// <summary>
    /// 人员编辑表单
    /// </summary>
    public class PoseRegisterEditForm : Form 
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField Posid;
        internal Galbenia.Windows.Controls.HiddenField UserCode;
        internal Galbenia.Windows.Controls.TextEdit PosUserCode;
        internal Galbenia.Windows.Controls.TextEdit PosFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit etype;
        /// <summary>
        /// NewPassWord and RepPassWord are stored as fields, with no event wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.PasswordEdit NewPassWord;
        internal Galbenia.Windows.Controls.PasswordEdit RepPassWord;
        /// <summary>
        /// The check boxes and radio buttons are likewise only stored.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IsKeySet;
        internal Galbenia.Windows.Controls.CheckBox IsQuartersStock;
        internal Galbenia.Windows.Controls.RadioButton RbIsPassCheck;
        internal Galbenia.Windows.Controls.RadioButton RbIsticketcount;
        internal Galbenia.Windows.Controls.MemoEdit edComment;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal Galbenia.Windows.Controls.HSpacer hsp;

        /// <summary>
        /// Marked DebuggerNonUserCode, so the debugger steps over it; the fields are null until it
        /// runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Posid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Posid");
            this.UserCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserCode");
            this.PosUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PosUserCode");
            this.PosFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PosFullName");
            this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.ktypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
            this.btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.NewPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("NewPassWord");
            this.RepPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("RepPassWord");
            this.IsKeySet = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsKeySet");
            this.IsQuartersStock = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsQuartersStock");
            this.RbIsPassCheck = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsPassCheck");
            this.RbIsticketcount = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RbIsticketcount");
            this.edComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.hsp = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hsp");
            // The cast throws InvalidCastException when Action is of another type, so this form
            // must be paired with PoseRegisterEditAction.
            PoseRegisterEditAction action = ((PoseRegisterEditAction)(this.Action));
            // Unlike the wiring in the other forms, these lines wrap each handler in new
            // EventHandler, so doOpenCardnoSeletor and doOk must match EventHandler's (object,
            // EventArgs) signature; ktypeid and btnOk here are the fields assigned above.
            ktypeid.ButtonClick += new EventHandler(action.doOpenCardnoSeletor);
            btnOk.Click += new EventHandler(action.doOk);
        }
        #endregion

    }
}
