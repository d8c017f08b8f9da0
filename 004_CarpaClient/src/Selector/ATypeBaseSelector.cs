/*
 * Selector for type "a": after base initialization it uses atypeid as its default data field and
 * afullname as its default display field.
 */
namespace CarpaClient.Selector
{
    using CarpaClient.Tc;
    using Carpa.Collections;

    public class ATypeBaseSelector : GraspSelector
    {

        protected override void Initialize()
        {
            base.Initialize();
            this.DefaultDataField = "atypeid";
            this.DefaultDisplayField = "afullname";
        }

        protected override string GetTypeName()
        {
            return "a";
        }
    }
}
