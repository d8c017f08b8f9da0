/*
 * Registers a GraspSelector under type name "md" whose value defaults to mdtypeid and whose shown
 * text defaults to mdfullname.
 */
using GraspControls.Tc;

namespace CarpaClient.Selector
{
    public class MdtypeBaseSelector : Tc.GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "mdtypeid";
            DefaultDisplayField = "mdfullname";
        }

        protected override string GetTypeName()
        {
            return "md";
        }
    }
}
