/*
 * Prepares the login page for LoginAction. The root block, logo, database drop-down, name box and
 * password box are stored in fields, and pressing Enter in the password box or clicking the image
 * button both call DoLogin.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient
{
    /// <summary>
    /// LoginForm
    /// </summary>
    public class LoginForm : Form
    {
        #region page control

        internal Galbenia.Windows.Controls.VBlock Root;
        internal Galbenia.Windows.Controls.Image khlogo;
        internal Galbenia.Windows.Controls.DropDownEdit database;
        internal Galbenia.Windows.Controls.TextEdit name;
        internal Galbenia.Windows.Controls.PasswordEdit password;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            Root = GetControl<Galbenia.Windows.Controls.VBlock>("Root");
            khlogo = GetControl<Galbenia.Windows.Controls.Image>("khlogo");
            database = GetControl<Galbenia.Windows.Controls.DropDownEdit>("database");
            name = GetControl<Galbenia.Windows.Controls.TextEdit>("name");
            password = GetControl<Galbenia.Windows.Controls.PasswordEdit>("password");
            Galbenia.Windows.Controls.ImageButton imageButton1 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton1");

            LoginAction action = (LoginAction)Action;
            // DoLogin is bound both to an EnterPressEventArgs event and to a plain click, so
            // logging in from the keyboard or the mouse runs one method.
            password.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoLogin);
            imageButton1.Click += new System.EventHandler(action.DoLogin);
        }
        #endregion

     

   
    }
}
