/*
 * Tracks the employees ticked in a grid as two parallel strings: ids joined by commas and names by
 * semicolons. doCheckBox appends an entry when a row is ticked and blanks it when the row is
 * unticked. bindHistoryData re-ticks rows whose id is already listed. doConfirm compacts both
 * strings and writes them to the form. doSelectAll ignores the tracked strings and returns every
 * grid row's id with a fixed all-operators label.
 */
namespace CarpaClient.NewOA
{
	using System; 
	using System.ComponentModel;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.NewOA.Proxy;
	using CommonAttribute;
	using System.Collections.Generic;
	using Galbenia.Windows.Common;
	
	///<summary>
	///表单操作实现程序。
	///</summary>
	public class BBS_SelectEmployeeAction : PageAction<BBS_SelectEmployeeForm, BBS_SelectEmployeeServiceProxy>
	{
		/// <summary>
		/// The two strings stay index-aligned: the n-th comma part matches the n-th semicolon part.
		/// Every loop here uses one index for both arrays.
		/// </summary>
		private string strStockList = "";
		private string strStockListName = ""; 
		
		public BBS_SelectEmployeeAction(BBS_SelectEmployeeForm form) : base(form)
		{
		}
		
		public BBS_SelectEmployeeAction()
		{
		}
		
		protected override BBS_SelectEmployeeForm CreateForm()
		{
			return GamlReader.LoadForm<BBS_SelectEmployeeForm>("NewOA/BBS_SelectEmployee.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		public void doConfirm(object sender, EventArgs e)
		{
			int i = 0;
			string strSelectStockCode = "";
			string strSelectStockName = "";
			
			// Empty slots left by unticking are dropped here. For example, ids ",A,,B" with names
			// ";a;;b" become "A,B" and "a;b".
			string[] aStockCode = strStockList.Split(',');
			string[] aStockName = strStockListName.Split(';');
			
			for (i = 0; i < aStockCode.Length; i++)
			{
				if(aStockCode[i] != "")
				{
					if (strSelectStockCode != "")
					{
						strSelectStockCode = strSelectStockCode + ',' + aStockCode[i];
						strSelectStockName = strSelectStockName + ';' + aStockName[i];
					}
					else
					{
						strSelectStockCode = aStockCode[i];
						strSelectStockName = aStockName[i];

					}
				}
			} 
			
			strStockList = strSelectStockCode;
			strStockListName = strSelectStockName;
			if (strStockList == "")
				UIUtils.CheckError(true, "请选择收件人！");
			
			this.Form.typeId.Value = strStockList;
			this.Form.nameList.Value = strStockListName;
			
			Form.DoOk();
		}
		
		public void doCheckBox(object sender, ColumnChangeEventArgs e)
		{
			int i = 0;
			string strSelectStockCode = "";
			string strSelectStockName = "";
			
			IHashObject objRowData =(IHashObject) e.RowData;
			
			// Ticked: the lists are compacted first, then the row's id and full name are appended
			// with their separators.
			if (objRowData.GetValue<bool>("selected") == true)
			{
				string[] aStockCode = strStockList.Split(',');
				string[] aStockName = strStockListName.Split(';');
				
				for (i = 0; i < aStockCode.Length; i++)
				{
					if(aStockCode[i].ToString() != "")
					{
						if (strSelectStockCode != "")
						{
							strSelectStockCode = strSelectStockCode + ',' +aStockCode[i];
							strSelectStockName = strSelectStockName + ';' +aStockName[i];
						}
						else
						{
							strSelectStockCode = aStockCode[i];
							strSelectStockName = aStockName[i];
						}
					}
			}
				strStockList = strSelectStockCode;
				strStockListName = strSelectStockName;
				
				if (strStockList != "") 
				{
					strStockList = strStockList + "," + objRowData["etypeid"].ToString();
					strStockListName = strStockListName + ";" + objRowData["fullname"].ToString();
				}
				else 
				{
					strStockList = objRowData["etypeid"].ToString();
					strStockListName = objRowData["fullname"].ToString();
				}
			}
			else
			{
				// Unticked: the matching id is replaced by an empty slot rather than removed, so
				// ids and names keep the same positions. For example, "A,B" and "a;b" with B
				// unticked become ",A," and ";a;".
				string[] aStockCode = strStockList.Split(',');
				string[] aStockName = strStockListName.Split(';');
				
				for (i = 0; i < aStockCode.Length; i++)
				{
					if(aStockCode[i] != "")
					{
						if (aStockCode[i] == objRowData["etypeid"].ToString())
						{
							strSelectStockCode += ",";
							strSelectStockName += ";";
						}
						else
						{
							strSelectStockCode = strSelectStockCode + ',' + aStockCode[i];
							strSelectStockName = strSelectStockName + ';' + aStockName[i];
						}
					}
				}
				strStockList = strSelectStockCode;
				strStockListName = strSelectStockName;
			}	
		}
		
		public void bindHistoryData(object sender, EventArgs e)
		{
			DataGrid grid = (DataGrid)sender;
			System.Collections.IList list = grid.DataSource ;
			int i;
			int j;
			string[] aStockCode = strStockList.Split(',');
			// Only sets selected to true for listed ids; rows are never cleared here.
			for (i = 0; i < list.Count; i++)
			{
				IHashObject rowData = list[i] as IHashObject;
				{
					for (j = 0; j < aStockCode.Length; j++)
					{
						if(rowData["etypeid"].ToString() == aStockCode[j].ToString())
						{ 
							rowData["selected"] = true;
						}
					}
				}
			}
		}
		
		public void doEnterPress(object sender, CancelEventArgs e)
		{
			// Cancels the Enter key's default handling and runs the same confirm path.
			e.Cancel = true;
			doConfirm(sender,e);
		}
		
		 
		public void doSelectAll(object sender, EventArgs e)
		{
			string strAllSelect = "";
			// Joins every row's id with commas and puts no comma after the last one. An empty grid
			// gives an empty string.
			for(int i=0;i< this.Form.grid.RowCount;i++){
				if (i == this.Form.grid.RowCount - 1)
				{
					strAllSelect = strAllSelect + this.Form.grid.GetRowData(i)["etypeid"];
					break;
				}
				else
				{
					strAllSelect = strAllSelect + this.Form.grid.GetRowData(i)["etypeid"] + ",";
				}
			}
			this.Form.typeId.Value = strAllSelect;
			this.Form.nameList.Value = "全部操作员";
			
			Form.DoOk();
		}
	}
}
