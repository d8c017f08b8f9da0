/*
 * Configures a GraspSelector subclass for the "kw" type, storing kwtypeid as the data value and
 * showing kwfullname; GetTypeName supplies the type key "kw".
 */
namespace CarpaClient.Selector
{
    using System.Runtime.CompilerServices;
    using Galbenia.Windows.Controls;
    using CarpaClient.Tc;
    
    
    public class KWtypeBaseSelector : CarpaClient.Tc.GraspSelector
    {
        
        protected override void Initialize()
        {
            base.Initialize();

            this.DefaultDataField = "kwtypeid";

            this.DefaultDisplayField = "kwfullname";

            return;
        }
        
        protected override string GetTypeName()
        {
            return "kw";
        }
    }
}
