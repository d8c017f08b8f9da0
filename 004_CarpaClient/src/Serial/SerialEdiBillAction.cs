/*
 * Drives a bill that replaces product serial numbers, where each detail row pairs an original
 * serial (serialsel) with a new one (newserial). Initialize restricts the characters that can be
 * typed into the newserial column. Selector callbacks fill row fields from the chosen product or
 * serial records. doSaveCheck rejects a save when a row lacks either serial, fails the length
 * check, or repeats another row's new serial. _refreshUI switches header controls and the grid
 * between editable and locked, based on a hidden flag field.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;
using CarpaClient.Service;
using CarpaServer.Serial.Proxy;
namespace CarpaClient.Serial
{
	public class SerialEdiBillAction : GoodsBillAction<SerialEdiBillForm,SerialEdiBillServiceProxy>
	{
		#region Initialize 页面初始化
		public override void Initialize()
		{
			base.Initialize();
			FilterChars();
		}
		#endregion

		/// <summary>
		/// Sets defaults for a new detail row: no tax, a discount factor of 1, a unit rate of 1,
		/// orderid -1, single-unit mode, and empty serial and unit text.
		/// </summary>
		protected override void _initDetailData(IHashObject data)
		{
			HashObject head = (HashObject)Form.DataSource;
			data["tax"] = 0;
			data["discount"] = 1;
			data["orderid"] = -1;
			data["isunittwo"] = 0;
			data["unitrate"] = 1;
			data["ifserial"] = 0;
			data["serial"] = "";
			data["unitone"] = "";
			data["unittwo"] = "";
		}
		
		/// <summary>
		/// After the base fill, copies the selector fields into the row and puts an empty string in
		/// place of each missing value. The exceptions are state, which falls back to "-1", and
		/// nstate, its display text, which comes from Service.getstate.
		/// </summary>
		public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
		{
			base._doPtypeSelectorFillData(rowData, selectedData);
			rowData["xfullname"] = selectedData.GetValue<string>("xfullname") == null
					? "" : selectedData.GetValue<string>("xfullname");
			rowData["btypeid1"] = selectedData.GetValue<string>("btypeid1") == null
					? "" : selectedData.GetValue<string>("btypeid1");
			// Dates are shown as yyyy-MM-dd. A missing date, or one whose text contains 9999, is
			// shown blank.
			rowData["inktypetime"] = (selectedData.GetValue<string>("inktypetime") == null
			                          || selectedData.GetValue<string>("inktypetime").Contains("9999"))
				? "" : selectedData.GetValue<DateTime>("inktypetime").ToString("yyyy-MM-dd");
			
			rowData["gfullname"] = selectedData.GetValue<string>("gfullname") == null
					? "" : selectedData.GetValue<string>("gfullname");
			rowData["btypeid2"] = selectedData.GetValue<string>("btypeid2") == null
					? "" : selectedData.GetValue<string>("btypeid2");
			rowData["outktypetime"] = (selectedData.GetValue<string>("outktypetime") == null
			                           || selectedData.GetValue<string>("outktypetime").Contains("9999"))
				? "" : selectedData.GetValue<DateTime>("outktypetime").ToString("yyyy-MM-dd");
			rowData["state"] = selectedData.GetValue<string>("state") == null
					? "-1" : selectedData.GetValue<string>("state");
			// Convert.ToInt32 needs state to be numeric text; non-numeric text makes it throw a
			// FormatException.
			rowData["nstate"] = selectedData.GetValue<string>("state") == null
					? "" : Service.getstate(Convert.ToInt32(selectedData.GetValue<string>("state")));
			rowData["ktypeid"] = selectedData.GetValue<string>("ktypeid") == null
					? "" : selectedData.GetValue<string>("ktypeid");
			rowData["kfullname"] = selectedData.GetValue<string>("kfullname") == null
					? "" : selectedData.GetValue<string>("kfullname");
		}
		
		/// <summary>
		/// A hdnGridReadOnly value of "1" locks the bill: the listed header, draft and save
		/// controls are disabled, the grid becomes read-only, and the close button and auditBill
		/// become available. Any other value gives the opposite.
		/// </summary>
		public override void _refreshUI()
		{
			var form = Form;
			string modify = form.hdnGridReadOnly.Value.ToString();
			bool editable = modify != "1";

			IControl[] cs = {form.BillDate, form.BillCode,form.Employee,
				form.Subsite,form.Department,form.Explain,form.Comment,
				form.btnSendMessage,form.LoadAuditBill,
				form.LoadDraft,form.VaildataDraft,
				form.VaildataSave
			};

			BatchEnabled(cs, editable);
			form.btnClose.IsEnabled = !editable;

			//明细操作不可用
			form.Grid.IsReadOnly = !editable;
			
			form.auditBill.IsVisible = !editable;
			
		}

		/// <summary>
		/// Takes the allowed character set from AppUtils and applies it to the newserial column; it
		/// is called once from Initialize.
		/// </summary>
		private void FilterChars()
		{
			string costpricechars = AppUtils.GetSerialFilterChars();
			SetFilterChars(Form.Grid, "newserial", costpricechars);
		}


		/// <summary>
		/// Does nothing if the grid or the named column is missing, so a layout without that column
		/// still loads.
		/// </summary>
		private void SetFilterChars(DataGrid grid, string fieldname, string filterstr)
		{
			if (grid != null)
			{
				var col = grid.FindColumn(fieldname);
				if (col != null)
					((col as TextColumn) as TextColumnBase).FilterChars
						= filterstr;
			}
		}

		#region doSaveCheck 保存检查
		/// <summary>
		/// Runs the base bill checks first. It then walks the rows in order and stops at the first
		/// missing original serial, missing new serial or failed length check, focusing that cell.
		/// For example, if row 3 has no newserial, the message names row 3 (i + 1) and focus goes
		/// to index 2.
		/// </summary>
		protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
		{
			//先做单据的通用检查

			if (!base.doSaveCheck(data))
				return false;
			
			var detaildata = Form.Grid.SaveData();
			string tips;
			IHashObject model;
			for (int i = 0; i < detaildata.Count; i++)
			{
				tips = string.Format("第{0}行商品没有填写", i + 1);
				model = detaildata[i] as IHashObject;
				if(UIUtils.CheckAlert(string.IsNullOrEmpty(model.GetValue<string>("serialsel")),tips + "原序列号！"))
				{
					return CursorControl.FocusColumn(Form.Grid, "serialsel", i);
				}
				if(UIUtils.CheckAlert(string.IsNullOrEmpty(model.GetValue<string>("newserial")),tips + "新序列号！"))
				{
					return CursorControl.FocusColumn(Form.Grid, "newserial", i);
				}
				// A true result from SerialLengthCheck ends the save check with focus on the
				// newserial cell.
				if(Serials.SerialLengthCheck(model,model.GetValue<string>("newserial")))
				{
					return CursorControl.FocusColumn(Form.Grid, "newserial", i);
				}
				if(Serials.SerialLengthCheck((IHashObject)Form.Grid.SaveData()[i],((IHashObject)Form.Grid.SaveData()[i]).GetValue<string>("newserial").ToString()))
					return CursorControl.FocusColumn(Form.Grid, "newserial",i);
			}

			// A second pass finds repeated new serials by comparing each value with those already
			// seen, using exact, case-sensitive string equality. For rows A, B, A, the third row
			// is reported (j = 3, focus index 2).
			int j = 0;
			IList<string> itemIDsList = new List<string>();
			foreach(HashObject serial in detaildata)
			{
			    j++;

			    if (UIUtils.CheckAlert(itemIDsList.Contains(serial["newserial"].ToString()),
			                           "所填新序列号有重复，请重新填写！"))
			        return CursorControl.FocusColumn(Form.Grid, "newserial",j-1);

			    itemIDsList.Add(serial["newserial"].ToString());
			}

			return true;
		}
		#endregion
		
		/// <summary>
		/// Pins Pack.CurrentGrid before anything else, so it is set even when the selection is
		/// empty and the method returns early.
		/// </summary>
		public override void AfterSerialRunner___(IList multData, DataGrid grid, SelectorSelectedEventArgs e)
		{
			//固定一下当前Grid
			Pack.CurrentGrid = grid;

			if (multData.Count <= 0) return;
			//添加到Grid
			var rowdataList = new HashObjectList();
			IHashObject rowData;
			foreach(IHashObject data in multData)
			{
				// Each selected serial becomes both serial and serialsel, which makes the chosen
				// serial the row's original serial.
				rowData = ToRowData(data);
				//在actions中设置各自不同的数据格式
				rowData["serial"] = data["serial"];
				rowData["serialsel"] = data["serial"];
				rowdataList.Add(rowData);
			}
			SerialRunner.doFillGrideachRowSerial(grid, rowdataList, e);
		}

		/// <summary>
		/// Runs before the grid selection moves. It blanks serial when serialsel is empty, and
		/// clears the whole row when usercode or fullname is empty.
		/// </summary>
		public  void doSerialEditBillSelectionBeforeChanged(object sender, EventArgs e)
		{
			var span = (sender as DataGrid).SelectedRowData;
			if(span == null) return;
			string usercode = span.GetValue<string>("usercode");
			string fullname = span.GetValue<string>("fullname");
			string serialsel = span.GetValue<string>("serialsel");
			if(string.IsNullOrEmpty(serialsel))
			{
				span["serial"] = "";
				(sender as DataGrid).ModifySelectedRowData(span);
			}
			if(string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(fullname))
			{
				(sender as DataGrid).ClearSelectedRowData();
			}
		}	
		
		/// <summary>
		/// Updates the currency selection state, then copies the chosen currency's trimmed rate
		/// into ExchangeRate. With no selection, the rate text stays as it was.
		/// </summary>
		public void CurrencyChange(object sender,EventArgs e)
		{
			SetCurrencyIsSelect();
			IHashObject currency = (IHashObject)Form.Currency.SelectedItem;
			if(currency != null)
			{ 
				Form.ExchangeRate.Text = currency["rate"].ToString().Trim();	
			}
		}
		
		#region SerialEdiBillAction  
		public SerialEdiBillAction(SerialEdiBillForm form) : base(form)
		{
		}

		public SerialEdiBillAction()
		{
		}
		#endregion
		
		#region CreateForm 创建窗口
		protected override SerialEdiBillForm CreateForm()
		{
			return GamlReader.LoadForm<SerialEdiBillForm>("Serial/SerialEdiBill.gaml");
		}
		#endregion
	}
}
