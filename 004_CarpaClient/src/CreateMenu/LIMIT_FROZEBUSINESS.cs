/*
 * Builds a FrozeBusinessAction through the factory with no constructor arguments and shows it as a
 * modal page, without keeping a reference.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 冻结业务操作
    /// </summary>
    public class LIMIT_FROZEBUSINESS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(FrozeBusinessAction), new object[0]).ExecuteModal();
        }
    }
}
