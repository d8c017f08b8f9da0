/*
 * Supplies the month-balance result page's load default, refresh and type-dependent captions,
 * using controls declared by the base class.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Orm;
using Galbenia.Windows.Controls.Extensions;
using CarpaClient.CarpaServer.Ac;

namespace CarpaClient.AC
{
	public class Te_MonthBalanceResultAction: CarpaClient.AC.Te_MonthBalanceResultActionBase
	{ 
        			public void OnLoaded(object sender, EventArgs e)
			{
				base.AfterFilterRowLoaded(sender, e);
				if (accountType.Value==null)
				{
					accountType.Value=1;
				}
			}
			public void OnRefresh(object sender, EventArgs e)
			{
				doRefresh();
			}
			public void OnTypeChange(object sender, EventArgs e)
			{
				// Convert.ToString lets the number 1 and the string "1" both pick the first
				// caption; any other value, null included, picks the second.
				if (Convert.ToString(accountType.Value) == "1")
				{
					stype.Text = "科目";
					atype.Text = "科目";
				}
				else
				{
					stype.Text = "客商";
					atype.Text = "客商";
				}
			}
			public void OnGather(object sender, EventArgs e)
			{
				
			}
	}
} 
