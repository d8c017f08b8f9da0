/*
 * Configures a GraspSelector subclass for the "zc" type, storing zvtypeid as the data value and
 * showing zcfullname; GetTypeName supplies the type key "zc".
 */
namespace CarpaClient.Selector
{
    using System.Runtime.CompilerServices;
    using Galbenia.Windows.Controls;
    using CarpaClient.Tc;
    
    
    public class ZCtypeBaseSelector : CarpaClient.Tc.GraspSelector
    {
        
        protected override void Initialize()
        {
            base.Initialize();

            this.DefaultDataField = "zvtypeid";

            this.DefaultDisplayField = "zcfullname";

            return;
        }
        
        protected override string GetTypeName()
        {
            return "zc";
        }
    }
}
