/*
 * ExecuteCreatPage is overridden with an empty body, so running it opens nothing.
 */
namespace CarpaClient.CreateMenu
{
    public class LIMIT_FIXED_SPLITASSETSCARDS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
        }
    }
}
