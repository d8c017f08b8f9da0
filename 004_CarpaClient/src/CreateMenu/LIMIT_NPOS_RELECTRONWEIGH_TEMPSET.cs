/*
 * Creates RetailBillSetWeighBeamAction through ObjectFactory and shows it modally through
 * ActionFormEvent.doExecuteModal against the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 电子秤对话框设置
	/// </summary>
	public class LIMIT_NPOS_RELECTRONWEIGH_TEMPSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(RetailBillSetWeighBeamAction)), _Form);
        }
    }
}
