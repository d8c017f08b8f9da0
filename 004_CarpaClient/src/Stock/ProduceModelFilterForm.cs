/*
 * Binds no controls or events; InitializeAction only casts the form's Action to
 * ProduceModelFilterAction, which throws InvalidCastException if it is another type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.Stock
{
    public class ProduceModelFilterForm:Form
    {
        #region [InitializeAction]

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ProduceModelFilterAction action = ((ProduceModelFilterAction)(this.Action));
        }

        #endregion
    }
}
