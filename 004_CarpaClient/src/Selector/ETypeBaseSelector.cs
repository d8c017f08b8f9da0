/*
 * Sets up a grasp selector for type name "e", storing etypeid and displaying efullname.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;

namespace CarpaClient.Selector
{
    public class EtypeBaseSelector : GraspSelector
    {
        protected override void Initialize()
        {
            base.Initialize();
            // These run after base.Initialize, so they replace any field defaults the base call
            // assigns.
            DefaultDataField = "etypeid";
            DefaultDisplayField = "efullname";
        }

        protected override string GetTypeName()
        {
            return "e";
        }
    }
}
