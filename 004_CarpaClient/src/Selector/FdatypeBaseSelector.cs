/*
 * Registers a GraspSelector under type name "fda" whose value defaults to fixedassetsid and whose
 * shown text defaults to fixedassetsname.
 */
using GraspControls.Tc;

namespace CarpaClient.Selector
{
    public class FdatypeBaseSelector : Tc.GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "fixedassetsid";
            DefaultDisplayField = "fixedassetsname";
        }

        protected override string GetTypeName()
        {
            return "fda";
        }
    }
}
