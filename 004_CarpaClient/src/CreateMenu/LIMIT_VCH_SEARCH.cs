/*
 * A menu entry for the bill search. It creates the audit bill index input page through
 * ObjectFactory and shows it modally.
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
    /// 单据查询
    /// </summary>
    public class LIMIT_VCH_SEARCH : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
			ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BillIndexAuditInputAction)).ExecuteModal();
			
        }
	}
}
