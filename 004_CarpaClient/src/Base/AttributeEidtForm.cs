/*
 * Sets up an attribute edit dialog for AttributeEidtAction. Two text boxes, a drop-down and the OK
 * button are kept in fields, edits to usercode are reported through usercodeChanged, and OK calls
 * doOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Base
{
    /// <summary>
    /// AttributeEidtForm
    /// </summary>
    public class AttributeEidtForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.TextEdit fullname;
        internal Galbenia.Windows.Controls.TextEdit usercode;
        internal Galbenia.Windows.Controls.DropDownEdit AssistType;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion
        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            fullname = GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            usercode = GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            AssistType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("AssistType");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            AttributeEidtAction action = (AttributeEidtAction)Action;
            // Only usercode gets a Change handler in this method; fullname and AssistType have no
            // event wired here.
            usercode.Change += new System.EventHandler(action.usercodeChanged);
            btnOk.Click += new System.EventHandler(action.doOk);
        }
        #endregion
    }
}
