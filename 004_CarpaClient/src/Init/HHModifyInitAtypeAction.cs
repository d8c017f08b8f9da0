/*
 * Edits one opening total before the books are opened. The value arrives as the dTotal page
 * parameter, and Confirm is refused once iniover is 1. Otherwise Confirm copies the form's data
 * back into PageParams for the caller and closes with OK.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;

namespace CarpaClient.Init
{
	public class HHModifyInitAtypeAction : PageAction<HHModifyInitAtypeForm, HHModifyInitAtypeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			InitForm();
		}

		private void InitForm()
		{
			// DitTotal sets the decimal places used for the total.
			Form.yrTotal.DecimalScale = DitDefInfo.DitTotal;
			Form.yrTotal.Value = PageParams.GetValue<string>("dTotal");

		}
		internal void DoConfirmClick(object sender, EventArgs e)
		{
			IHashObject objForm = Form.SaveData();
			UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
			//明细表更新
			objForm.CopyTo(PageParams);
			this.Form.DoOk();
		}



		public HHModifyInitAtypeAction(HHModifyInitAtypeForm form) : base(form) { }
		public HHModifyInitAtypeAction() { }

		protected override HHModifyInitAtypeForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<HHModifyInitAtypeForm>("Init/HHModifyInitAtype.gaml");
		}
	}

}
