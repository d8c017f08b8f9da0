/*
 * A menu entry for the bill statistics summary. It opens that report's input page modally with one
 * preset page parameter.
 */
using Carpa;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 单据统计汇总表查询
    /// </summary>
    public class LIMIT_VCH_STAT : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
            // The "cz" parameter is passed as the string "0" along with the modal page and the
            // host form.
            IHashObject param = new HashObject();
            param["cz"] = "0";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Vch.BillIndexStatReportInputAction)), param, _Form);
			
        }
	}
}
