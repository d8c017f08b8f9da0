/*
 * Menu command that builds a new GraspVersionInfoAction each time it is chosen and shows it as a
 * modal dialog, with no page parameters.
 */
using Galbenia.Common;

namespace CarpaClient.CreateMenu
{
    class GraspVersionInfo : BaseMenu
    {
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            CarpaClient.Other.GraspVersionInfoAction GraspVersionInfoaction = new CarpaClient.Other.GraspVersionInfoAction();
            GraspVersionInfoaction.ExecuteModal();
        }
    }
}
