/*
 * A dialog for picking one or more voucher groups from a paged grid. doFilter reloads the grid
 * from the search text. doConfirm joins the vgid and fullname values of the selected rows into
 * delimited strings, stores them in ReturnValue and closes the form with OK. Pressing Enter on a
 * row goes through doConfirm.
 */
using System;
using System.Text;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaClient.Utils;
using CarpaServer.Utils.Proxy;
using CarpaServer.Common.Proxy;
using System.ComponentModel;

namespace CarpaClient.Common
{
	public class AcVoucherGroupDSelectorAction : PageAction<AcVoucherGroupDSelectorForm, AcVoucherGroupDSelectorServiceProxy>
	{
		HashObject returnValue;
		
		public HashObject ReturnValue
		{
			get { return returnValue; }
			private set { returnValue = value; }
		}
		
		public AcVoucherGroupDSelectorAction(AcVoucherGroupDSelectorForm form) : base(form)
		{
		}
		
		public AcVoucherGroupDSelectorAction()
		{
		}
		
		protected override AcVoucherGroupDSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<AcVoucherGroupDSelectorForm>("Common/AcVoucherGroupDSelector.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		public void doFilter(object sender, EventArgs e)
		{
			HashObject _params = new HashObject();
			_params["search"] = Convert.ToString(Form.search.Value);
			_params["vgid"] = null;
			// A non-empty search sends type 2 and an empty one sends 0, while vgid is always sent
			// as null.
			_params["type"] = Convert.ToString(Form.search.Value)!="" ? 2 : 0; //判断是否为搜索 
			Form.grid.Pager.Refresh(_params);
		}
		
		public void doConfirm(object sender, EventArgs e)
		{
			HashObject row;
			IList list = Form.grid.SelectedItems;
			StringBuilder ids = new StringBuilder();
			StringBuilder fullNames = new StringBuilder();
			// Each row appends its id plus "," and its name plus ";". For example, rows (3, A) and
			// (7, B) give "3,7," and "A;B;".
			for(int i = 0; i < list.Count; i++)
			{
				row = list[i] as HashObject;
				ids.AppendFormat("{0},", row["vgid"]);
				fullNames.AppendFormat("{0};", row["fullname"]);
			}
			
			string returnIds = ids.ToString();
			string returnfullnames = fullNames.ToString();
			
			// A StringBuilder never yields null, so this test only fails when no row was selected.
			UIUtils.CheckError(returnIds == null || returnIds == "", "请选择基本信息！");
			
			// Each row adds exactly one delimiter to each string, so both lose their last
			// character together: "3,7," becomes "3,7" and "A;B;" becomes "A;B".
			if(returnIds != "" && returnIds.Substring(returnIds.Length - 1, 1) == ",")
			{
				returnIds = returnIds.ToString().Substring(0, returnIds.Length - 1);
				returnfullnames = returnfullnames.Substring(0, returnfullnames.Length - 1);
			}
			HashObject value = new HashObject();
			value["vgid"] = returnIds;
			value["fullname"] = returnfullnames;
			
			// ReturnValue is assigned before DoOk, so it is already filled in when the form
			// closes.
			ReturnValue = value;
			Form.DoOk();
		}
		
		public void doRowEnterClick(object sender, CancelEventArgs e)
		{
			// The Enter event is cancelled, and then the selection is confirmed exactly as the
			// confirm button would do.
			e.Cancel = true;
			doConfirm(sender, e);
		}
	}
}
