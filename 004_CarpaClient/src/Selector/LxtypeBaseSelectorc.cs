/*
 * Registers a GraspSelector under type name "lx" whose value defaults to lxtypeid and whose shown
 * text defaults to lxfullname.
 */
using GraspControls.Tc;

namespace CarpaClient.Selector
{
    public class LxtypeBaseSelectorc : Tc.GraspSelector
    {

        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "lxtypeid";
            DefaultDisplayField = "lxfullname";
        }

        protected override string GetTypeName()
        {
            return "lx";
        }
    }
}
