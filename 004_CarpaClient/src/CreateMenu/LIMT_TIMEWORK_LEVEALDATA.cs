/*
 * Menu entry that creates an ABSENCECXInputAction and shows it with ExecuteModal directly, without
 * ActionFormEvent or _Form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Attendance;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 请假统计
    /// </summary>
    public class LIMT_TIMEWORK_LEVEALDATA : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction page =ObjectFactory.Create<PageAction>( typeof(ABSENCECXInputAction));
            page.ExecuteModal();          
        }
    }
}
