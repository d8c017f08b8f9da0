/*
 * Casts the form's Action to PriceProtectCxFilterAction and attaches no control lookups or event
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.PriceProtect
{
    public class PriceProtectCxFilterForm : Form
    {
        protected override void InitializeAction()
        {
            // If Action is of another type, this cast throws InvalidCastException.
            PriceProtectCxFilterAction action = (PriceProtectCxFilterAction)this.Action;
        }
    }
}
