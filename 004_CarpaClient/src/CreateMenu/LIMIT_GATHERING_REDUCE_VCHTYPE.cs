/*
 * Opens GatherReduceBillAction as an MDI page via its own ExecuteMDI. The type must resolve
 * unambiguously across the imported CarpaClient.Vch and SelneFen.Vch namespaces.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

using SelneFen.Vch;
namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 收款单审核
	/// </summary>
	public class LIMIT_GATHERING_REDUCE_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(GatherReduceBillAction)).ExecuteMDI();

        }
    }
}
