/*
 * Menu entry whose only action is calling SystemCommon.OutSystem.
 */
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class OutSystem : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            SystemCommon.OutSystem();
        }
    }
}
