/*
 * A menu entry for the user's draft bills. It creates the draft bill input page through
 * ObjectFactory and runs it as a modal dialog.
 */
using Carpa;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 我的草稿
    /// </summary>
    public class LIMIT_VCH_DRAFT : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
			ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.DraftBillInputAction)).ExecuteModal();
			
        }
	}
}
