/*
 * Selector for type "fm": after base initialization it uses fmtypeid as its default data field and
 * fmfullname as its default display field.
 */
namespace CarpaClient.Selector
{
    using CarpaClient.Tc;
    using Carpa.Collections;

    public class FMtypeBaseSelector : GraspSelector
    {

        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "fmtypeid";
            this.DefaultDisplayField = "fmfullname";
        }

        protected override string GetTypeName()
        {
            return "fm";
        }
    }
}
