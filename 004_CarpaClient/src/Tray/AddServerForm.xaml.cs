/*
 * Collects details for a server entry: a name, an IP, a PC name, a database name and a login in
 * text edits, and a password in a PasswordEdit. The Add button is routed to
 * AddServerAction.AddClick.
 */
namespace CarpaClient.Tray
{
    using Galbenia.Windows.Controls;
    using System;

    public class AddServerForm : Form
    {
        internal TextEdit serverName;
        internal TextEdit ip;
        internal TextEdit pcName;
        internal TextEdit dbName;
        internal TextEdit dbLogin;
        internal PasswordEdit dbPwd;
        internal Button Add;

        /// <summary>
        /// The constructor does nothing; the controls are fetched in InitializeAction, not here.
        /// </summary>
        public AddServerForm()
        {
        }

        protected override void InitializeAction()
        {
            this.serverName = base.GetControl<TextEdit>("serverName");
            this.ip = base.GetControl<TextEdit>("ip");
            this.pcName = base.GetControl<TextEdit>("pcName");
            this.dbName = base.GetControl<TextEdit>("dbName");
            this.dbLogin = base.GetControl<TextEdit>("dbLogin");
            this.dbPwd = base.GetControl<PasswordEdit>("dbPwd");
            this.Add = base.GetControl<Button>("Add");
            AddServerAction action = (AddServerAction) base.Action;
            this.Add.Click += new System.EventHandler(action.AddClick);
        }
    }
}
