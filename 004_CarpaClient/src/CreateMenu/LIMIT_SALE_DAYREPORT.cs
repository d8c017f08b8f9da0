/*
 * A menu entry for the daily bill report. It creates the report's input page through ObjectFactory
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
    /// 单据日报表查询
    /// </summary>
    public class LIMIT_SALE_DAYREPORT : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
			ObjectFactory.Create<PageAction>(typeof(Vch.BillIndexDayReportInputAction)).ExecuteModal();
			
        }
	}
}
