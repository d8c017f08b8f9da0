/*
 * Opens a factory-built PresetDataImportAction modally through ActionFormEvent.doExecuteModal,
 * passing the menu's _Form along with it.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 数据导入(新)
    /// </summary>
    public class LIMIT_SYSTEMSET_PREDATAINEXPORT:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.PresetDataImportAction), new object[0]), _Form);
        }
    }
}
