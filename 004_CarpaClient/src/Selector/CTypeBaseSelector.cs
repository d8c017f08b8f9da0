/*
 * Configures a GraspSelector subclass for the "c" type, storing ctypeid as the data value and
 * showing cfullname; GetTypeName supplies the type key "c".
 */
namespace CarpaClient.Selector
{
    using System.Runtime.CompilerServices;
    using Galbenia.Windows.Controls;
    using CarpaClient.Tc;
    
    
    public class CTypeBaseSelector : CarpaClient.Tc.GraspSelector
    {
        
        protected override void Initialize()
        {
            base.Initialize();

            this.DefaultDataField = "ctypeid";

            this.DefaultDisplayField = "cfullname";

            return;
        }
        
        protected override string GetTypeName()
        {
            return "c";
        }
    }
}
