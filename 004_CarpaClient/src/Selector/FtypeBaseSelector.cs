/*
 * Registers a GraspSelector under type name "f" whose value defaults to ftypeid and whose shown
 * text defaults to ffullname.
 */
using GraspControls.Tc;

namespace CarpaClient.Selector
{
    public class FtypeBaseSelector : Tc.GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            DefaultDataField = "ftypeid";
            DefaultDisplayField = "ffullname";
        }

        protected override string GetTypeName()
        {
            return "f";
        }
    }
}
