/*
 * Looks up this page's dropdowns and text fields by name, casts the form's Action to
 * RegisterPageAction, and attaches exactly two handlers. One handles changes to the Province
 * dropdown and the other handles clicks on the unnamed button.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Tray
{
    /// <summary>
    /// RegisterPageForm 窗口。
    /// </summary>
    public class RegisterPageForm : Form
    {
        #region IDE Generated Controls (自动产生的控件。请勿删除该:IDE Generated Controls区块中的代码)
        #region Private Variables
		internal DropDownEdit Industry;
		internal DropDownEdit Province;
		internal DropDownEdit City;
		internal TextEdit txtPostCode;
		internal TextEdit txtEmail;
		internal TextEdit txtTel;
        #endregion

        #region User Defined Methods (请勿修改方法名)
		/// 这是由 IDE 自动生成的方法。
		/// 请勿修改该方法的名称。否则， Visual Studio 将无法正常工作。
		/// 若要访问设计器生成的控件，请将控件的 Modifiers 属性更改为 Protected。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
			Industry = (DropDownEdit)GetControl("Industry");
			Province = (DropDownEdit)GetControl("Province");
			City = (DropDownEdit)GetControl("City");
			txtPostCode = (TextEdit)GetControl("txtPostCode");
			txtEmail = (TextEdit)GetControl("txtEmail");
			txtTel = (TextEdit)GetControl("txtTel");
			// __button1 is a local rather than a field, so after this method it can only be
			// reached through the handler attached to it.
			Button __button1 = (Button)GetControl("__button1");
			RegisterPageAction action = (RegisterPageAction)Action;
			// Province is the only dropdown given a Change handler; City and Industry are not
			// wired to any event here.
			Province.Change += new System.EventHandler(action.ChangeProvince);
			__button1.Click += new System.EventHandler(action.Submit);            
		}
        #endregion
        #endregion

        public RegisterPageForm()
            : base()
        {
        }
    }
}
