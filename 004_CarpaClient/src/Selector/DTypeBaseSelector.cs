/*
 * Selector for type "d": after base initialization it uses dtypeid as its default data field and
 * dfullname as its default display field.
 */
namespace CarpaClient.Selector
{
    using CarpaClient.Tc;
    using Carpa.Collections;

    public class DTypeBaseSelector : GraspSelector
    {

        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "dtypeid";
            this.DefaultDisplayField = "dfullname";
        }

        protected override string GetTypeName()
        {
            return "d";
        }
    }
}
