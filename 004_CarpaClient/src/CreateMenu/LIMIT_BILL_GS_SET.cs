/*
 * Menu entry that overrides the base page-creation step with an empty body, so invoking it opens
 * no page here.
 */
using CarpaClient.Plug;
using CarpaClient.Base;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 热变轨迹
    /// </summary>
    public class LIMIT_BILL_GS_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
        }
    }
}
