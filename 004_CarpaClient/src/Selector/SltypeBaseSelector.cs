/*
 * Two selectors built on GraspSelector. Each one sets its default id field and full-name display
 * field after the base initialization, and reports a short type code, "sl" or "fd", through
 * GetTypeName.
 */
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Tc;
using System;

namespace CarpaClient.Selector
{
    public class SltypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "sltypeid";
            this.DefaultDisplayField = "slfullname";
        }
        protected override String GetTypeName()
        {
            return "sl";
        }
    }


    public class FdtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "fdtypeid";
            this.DefaultDisplayField = "fdfullname";
        }
        protected override String GetTypeName()
        {
            return "fd";
        }
    }
}
