/*
 * Looks up a hidden filter field, two labels, a grid and an IP label by name and stores them in
 * internal fields. It then routes the first generic button's clicks to the action's doConfirm.
 * Only that one button gets a handler here; the other controls are only stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    public class UserMacInfoForm : Form
    {
        internal HiddenField filter;
        internal Label tablename;
        internal Label tabletext;
        internal XWGrid grid;
        internal Label ip;

        protected override void InitializeAction()
        {
            filter = GetControl<HiddenField>("filter");
            tablename = GetControl<Label>("tablename");
            tabletext = GetControl<Label>("tabletext");
            grid = GetControl<XWGrid>("grid");
            ip = GetControl<Label>("ip");
            // __button1 is kept only as a local, so unlike the other controls it cannot be reached
            // through a field after initialization.
            Button confirmButton = GetControl<Button>("__button1");
            UserMacInfoAction action = (UserMacInfoAction)Action;
            confirmButton.Click += action.doConfirm;
        }
    }
}
