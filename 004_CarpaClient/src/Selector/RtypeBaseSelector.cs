/*
 * Selector for the r type. It uses rtypeid as the stored value and rfullname as the shown text,
 * reports "r" as its type name to GraspSelector, and is hidden from designer browsing.
 */
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Tc;
using CarpaClient;

namespace CarpaClient.Selector
{
    [Browsable(false)]
    public class RtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "rtypeid";
            DefaultDisplayField = "rfullname";
        }

        protected override string GetTypeName()
        {
            return "r";
        }
    }
}
