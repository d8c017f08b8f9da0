/*
 * Registers the A8Grid control as a markup tag under the "CarpaClient" tag library.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
  public class A8GridTagLibrary : TagLibrary
  {
    public A8GridTagLibrary() : base("CarpaClient")
    {
      RegisterTag(typeof(A8Grid));
    }
  }
}
