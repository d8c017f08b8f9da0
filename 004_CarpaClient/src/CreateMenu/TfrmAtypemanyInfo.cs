/*
 * Runs a year-selection action seeded with this menu's ExecuteParam. On Ok it copies that action's
 * PageParams, not a separate result, into a new AtypeManyInfo page opened with ExecuteMDI.
 */
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;

namespace CarpaClient.CreateMenu
{
	class TfrmAtypemanyInfo : BaseMenu
	{
		#region ICreateMenu 成员
		
        public override void ExecuteCreatPage()
        {
        	var action = new SelectYearInfoAction();
			ExecuteParam.CopyTo(action.PageParams);
        	action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
				var frm = new AtypeManyInfo();
				action.PageParams.CopyTo(frm.PageParams);
				frm.ExecuteMDI();
            };
			action.ExecuteModal();
        }

        #endregion
	}
}
