/*
 * Three selectors built on GraspSelector, each naming the data and display fields it uses and the
 * type name string it reports.
 */
using CarpaClient.Tc;

namespace CarpaClient.Selector
{
    public class VtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "vtypeid";
            DefaultDisplayField = "vfullname";
        }

        /// <summary>
        /// Apart from their field names, the one-letter string returned here is the only thing that
        /// tells these classes apart.
        /// </summary>
        protected override string GetTypeName()
        {
            return "v";
        }
    }

    public class StypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "stypeid";
            DefaultDisplayField = "sfullname";
        }

        protected override string GetTypeName()
        {
            return "s";
        }
    }
    
    public class PtypeGridSelectorMult : GraspSelector
    {
        /// <summary>
        /// Same pattern as the two selectors above, for ptypeid and pfullname.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "ptypeid";
            DefaultDisplayField = "pfullname";
        }

        protected override string GetTypeName()
        {
            return "p";
        }
    }
}
