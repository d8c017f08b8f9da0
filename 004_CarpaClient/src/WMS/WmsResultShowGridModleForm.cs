/*
 * Has no controls to bind. InitializeAction only casts the form's Action to
 * WmsResultShowGridModleAction, which throws InvalidCastException if the type differs.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.WMS
{
    public class WmsResultShowGridModleForm : Form
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            WmsResultShowGridModleAction action = (WmsResultShowGridModleAction)base.Action;
        }
    }
}
