/*
 * A menu entry for the sale and repair bill query. It builds that input page through ObjectFactory
 * and shows it modally.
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
    /// 销售维修单查询
    /// </summary>
    public class LIMIT_VCH_SALEANDREPAIR_REPORT : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
			ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.QP_SaleAndRepairInputAction)).ExecuteModal();
			
        }
	}
}
