/*
 * Empty class with only a parameterless constructor; it holds no state or behaviour.
 */
namespace CarpaClient.Common
{
    public class BillSelectorRegisteClass
    {
        public BillSelectorRegisteClass()
        {
        }
    }
}
