/*
 * Edits the per-shop settings used when downloading online-store orders, along with a set of
 * on/off flags and an auto-sync interval. When the form loads, the flags are read from service
 * name/value rows into checkboxes. The shop list is then merged with each shop's saved accounting
 * unit (btype), service item (ptype) and refund account (atype) and bound to the grid. On save,
 * each grid row is validated, its three mappings are rewritten with one delete-plus-insert batch,
 * and a second batch of updates writes the flags. The grid columns must exist before Form_Loaded
 * assigns the data source, which is why DoFormLoading adds them first.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Report.Proxy;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using GraspControls;
namespace CarpaClient.Other
{
	using System.Windows;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls.Primitives;
	using Galbenia.Windows.Controls;
	using CarpaClient.Controls;
	using Carpa.Collections;
	using System.Linq;
	using CarpaServer;
	using CarpaClient;
	using GraspControls.Tc;
	namespace SelveLio
	{
		using System.Collections;
		public class ERPDownSetAction: Galbenia.Windows.Controls.PageAction<ERPDownSetForm, CarpaServer.Other.SelveLio.Proxy.ERPDownSetServiceProxy>
		{
			/// <summary>
			/// Incremented in Form_Loaded once for each of the eight display options (chk1–chk8)
			/// that was stored as "1".
			/// </summary>
			int iNumber = 0;
			/// <summary>
			/// Set to 1 only inside the message-box callback of chk_Change, just before the extra
			/// checkbox is unchecked again.
			/// </summary>
			int iCancel = 0;
			/// <summary>
			/// Set to 0 when DoFormLoading starts and to 1 after Form_Loaded has bound the grid, so
			/// it tells whether loading has finished.
			/// </summary>
			int iload = 0;
			public override void Initialize()
			{
				// All eight option boxes share one handler, which enforces the limit of four
				// ticked options across chk1–chk8.
				base.Initialize();
				this.Form.chk1.Change += new EventHandler(chk_Change);
				this.Form.chk2.Change += new EventHandler(chk_Change);
				this.Form.chk3.Change += new EventHandler(chk_Change);
				this.Form.chk4.Change += new EventHandler(chk_Change);
				this.Form.chk5.Change += new EventHandler(chk_Change);
				this.Form.chk6.Change += new EventHandler(chk_Change);
				this.Form.chk7.Change += new EventHandler(chk_Change);
				this.Form.chk8.Change += new EventHandler(chk_Change);
				// The same cleanup handler runs both before the selection moves and on every cell
				// click, so a row is normalised whenever the user touches it.
				this.Form.Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged);
				this.Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoSelectionBeforeChanged);
			}
						
			/// <summary>
			/// For each of the three pairs (service item, accounting unit, refund account), a code
			/// or full name that is empty blanks the code, name and id together, so no id is left
			/// behind without its visible text. The row is then written back through ModifyRowData.
			/// A missing or empty selected row leaves the grid unchanged.
			/// </summary>
			internal void DoSelectionBeforeChanged(object sender, EventArgs e)
			{
				int index = this.Form.Grid.SelectedRowIndex;
				IHashObject info = this.Form.Grid.SelectedRowData;
				if (info == null || info.Count == 0)
				{
					return;
				}
				string pczcode = info.GetValue<string>("pusercode");
				string pczname = info.GetValue<string>("pfullname");
				if (string.IsNullOrEmpty(pczcode) || string.IsNullOrEmpty(pczname))
				{
					info["pusercode"] = "";
					info["pfullname"] = "";
					info["ptypeid"] = "";
				}
				string bjdwcode = info.GetValue<string>("busercode");
				string bjdwname = info.GetValue<string>("bfullname");
				if (string.IsNullOrEmpty(bjdwcode) || string.IsNullOrEmpty(bjdwname))
				{
					info["busercode"] = "";
					info["bfullname"] = "";
					info["btypeid"] = "";
				}
				string tkzhcode = info.GetValue<string>("ausercode");
				string tkzhname = info.GetValue<string>("afullname");
				if (string.IsNullOrEmpty(tkzhcode) || string.IsNullOrEmpty(tkzhname))
				{
					info["ausercode"] = "";
					info["afullname"] = "";
					info["atypeid"] = "";
				}
				// The cleanup only edits the local IHashObject; writing it back at the selected
				// index is what makes the grid show it.
				this.Form.Grid.ModifyRowData(index, info, true);
			}
			
		 	/// <summary>
		 	/// Acts only when a box becomes checked. It then counts every checked box among
		 	/// chk1–chk8, including the one just ticked. Example: four boxes are already on and a
		 	/// fifth is ticked, so iss = 5. That triggers the message "at most four options may be
		 	/// chosen", and its callback unchecks the fifth box. Unchecking raises Change again,
		 	/// but that call returns at once because the box is no longer checked.
		 	/// </summary>
		 	private void chk_Change(object sender, EventArgs e)//修改事件
		  	{
		  		int iss = 0;
		  		CheckBox thchk = sender as CheckBox;
		  		if (!thchk.IsChecked)
		  		{
		  			return;
		  		}
		  		for (int i = 1; i <= 8; i ++)
		  		{
		  			// Controls are looked up by the names "chk1" through "chk8", so renaming one
		  			// of them in the form layout would break this lookup.
		  			CheckBox _chk = this.Form.FindControl<CheckBox>("chk" + i );
  			  		if (_chk.IsChecked)
  			  			iss ++;
		  		}
		  		#region 最多只能选4个
	  		  	if (iss >= 5)
  			  	{
  			  		string errorcontent ="最多只能选择四个选项！";
  			  		GraspMessageBox.Show(errorcontent, () => 
  			  		                     {
  			  		                     	this.iCancel = 1;
  							                thchk.IsChecked = false;
  				                         }
  					                    );
  			  	}
  			  	#endregion
		  	}


			/// <summary>
			/// Builds the grid columns in three groups. Each group has a hidden read-only id column
			/// (btypeid, ptypeid, atypeid) and two selector columns for code and full name. The
			/// code and name columns of a group share a single SelectorMode. Form_Loaded is called
			/// only after all columns exist.
			/// </summary>
			internal void DoFormLoading(object sender, EventArgs e)
			{
				
				iload = 0;
				this.Form.Grid.ConfigID = 1196;
				this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("网店名称", "shopname", true, true, HorizontalAlignment.Left, 0));
				
				
				//记账单位
				XWBaseInfoColumn btype = new XWBaseInfoColumn
				{
					TypeName = "btype",
					DataField = "btypeid",
					DisplayFields = "",
					DisableFields = "busercode,bfullname",
					IsReadOnly = true,
					OnlyExpandVisible = true
				};
				this.Form.Grid.Columns.Add(btype);
				{
					// SelectorUnit.单位结算 is added to the shared mode object before either selector
					// column gets it, so both columns see the same unit list.
					SelectorMode _mode = GraspSelectorManager.FindSelector("btype", "btypeonly");
					_mode.Units.Add(SelectorUnit.单位结算);
					GraspXWSelectorColumn bjdwCodeCol_cls = new GraspXWSelectorColumn
					{
						TypeName = "btype",
						ModeName = "btypeonly",
						Caption = "记账单位编号",
						DataField = "busercode",
						Width = 120
					};
					((GraspSelector)bjdwCodeCol_cls.Selector).focusColumn = "pusercode";
					// focusColumn on both accounting-unit selectors is set to "pusercode", so
					// after choosing a unit the input moves on to the service-item columns.
					bjdwCodeCol_cls.Mode = _mode;
					this.Form.Grid.Columns.Add(bjdwCodeCol_cls);
					GraspXWSelectorColumn bjdwCol_cls = new GraspXWSelectorColumn
					{
						TypeName = "btype",
						ModeName = "btypeonly",
						Caption = "记账单位全名",
						DataField = "bfullname",
						Width = 150,
						Mode =_mode
					};
					((GraspSelector)bjdwCol_cls.Selector).focusColumn = "pusercode";
					this.Form.Grid.Columns.Add(bjdwCol_cls);
				}
				
				//服务品
				XWBaseInfoColumn ptype = new XWBaseInfoColumn
				{
					TypeName = "ptype",
					DataField = "ptypeid",
					DisplayFields = "",
					DisableFields = "pusercode,pfullname",
					IsReadOnly = true,
					OnlyExpandVisible = true
				};
				this.Form.Grid.Columns.Add(ptype);
				{
					// Uses the "onlyservice" mode of the ptype selector, and both service-item
					// columns pass focus on to "ausercode", the refund-account group.
					SelectorMode pczCode_mode = GraspSelectorManager.FindSelector("ptype", "onlyservice");
					pczCode_mode.Units.Add(SelectorUnit.单位结算);
					GraspXWSelectorColumn pczCodeCol_cls = new GraspXWSelectorColumn
					{
						TypeName = "ptype",
						ModeName = "onlyservice",
						Caption = "运费对应服务品编号",
						DataField = "pusercode",
						Width = 120
					};
					((GraspSelector)pczCodeCol_cls.Selector).focusColumn = "ausercode";
					pczCodeCol_cls.Mode = pczCode_mode;
					this.Form.Grid.Columns.Add(pczCodeCol_cls);
					GraspXWSelectorColumn pczCol_cls = new GraspXWSelectorColumn
					{
						TypeName = "ptype",
						ModeName = "onlyservice",
						Caption = "运费对应服务品全名",
						DataField = "pfullname",
						Width = 150
					};
					((GraspSelector)pczCol_cls.Selector).focusColumn = "ausercode";
					pczCol_cls.Mode = pczCode_mode;
					this.Form.Grid.Columns.Add(pczCol_cls);
				}
				
				
				//退款账户
				XWBaseInfoColumn atype = new XWBaseInfoColumn
				{
					TypeName = "atype",
					DataField = "atypeid",
					DisplayFields = "",
					DisableFields = "ausercode,afullname",
					IsReadOnly = true,
					OnlyExpandVisible = true
				};
				this.Form.Grid.Columns.Add(atype);
				{
					// The refund-account columns take their mode in the initializer and also set
					// Subjecttype = 4. Unlike the other two groups, they set no focusColumn.
					SelectorMode mode = GraspSelectorManager.FindSelector("atype", "atype");
					mode.Units.Add(SelectorUnit.单位结算);
					
                    GraspXWSelectorColumn ausercodeCol = new GraspXWSelectorColumn
					{
						                 TypeName = "atype",
						                 ModeName = "atype",
						                 Caption = "退款编号",
						                 DataField = "ausercode",
						                 Width = 120,
						                 Subjecttype = 4,
						                 Mode = mode
					};                                 
					this.Form.Grid.Columns.Add(ausercodeCol);
				
					GraspXWSelectorColumn afullnameCol = new GraspXWSelectorColumn
					{
						TypeName = "atype",
						ModeName = "atype",
						Caption = "退款全名",
						DataField = "afullname",
						Width = 150,
						Subjecttype = 4,
						Mode = mode
					};
					                        	
					this.Form.Grid.Columns.Add(afullnameCol);
				}
				this.Form.Outlable.TextColor = "blue";
				Form_Loaded();
				// Records the entry into this page in the business log under the form title.
				BusinessComm.WriteLog(Form.Title, "进入", "", 0);
			}

			/// <summary>
            /// 判定是否可以打开
            /// </summary>
            /// <returns></returns>
            public bool IsCanOpen()
            { 
                // GetErpInfo returns a single "-1" element when no shop exists. This is the same
                // test Form_Loaded uses to close the form, so callers can check it before opening
                // the page.
                IList erpInfo = this.Service.GetErpInfo();
                if(erpInfo.Count == 1 && erpInfo[0].ToString() == "-1")
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// First fills the option controls from the stored name/value rows. It then loads the
            /// shop rows, copies each shop's saved mappings onto them by shopid, and binds the
            /// result to the grid.
            /// </summary>
            private void Form_Loaded()//窗体加载事件
	  		{
	  			string code = "";
	  			string name = "";
	  			#region 设置每行的值
	  			IList allsetdata = this.Service.GetErpNumber();
	  			foreach (IHashObject row in allsetdata)
				{
					string skuerp_name = row.GetValue<string>("erp_name","");
					string skuerp_value = row.GetValue<string>("erp_value","");
					// Names are compared in lower case, so a stored "OrderCode" still matches.
					// Unknown names are ignored. Only the eight display options (chk1–chk8) add to
					// iNumber.
					switch (skuerp_name.ToLower())
						{
							case "ordercode":
								this.Form.chk1.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "orderplat":
								this.Form.chk2.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
						    case "platordercode":
								this.Form.chk8.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "shopname":
								this.Form.chk3.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "logisticsname":
								this.Form.chk4.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "buyaccount":
								this.Form.chk5.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "buyname":
								this.Form.chk7.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "salememo":
								this.Form.chk6.IsChecked = (skuerp_value =="1");
								if(skuerp_value =="1")
								{
									iNumber ++;
								}
						        break;
							case "infoadd":
								this.Form.chk9.IsChecked = (skuerp_value =="1");
								break;
							case "infoupdate":
								this.Form.chk10.IsChecked = (skuerp_value =="1");
								break;
							case "infostop":
								this.Form.chk11.IsChecked = (skuerp_value =="1");
								break;
							case "ptypestock":
								this.Form.chk12.IsChecked = (skuerp_value =="1");
								break;
							case "billdraft":
								// One stored value drives two controls: "1" checks bill and any
								// other value checks draft. DoOK writes the value back from bill
								// alone.
								this.Form.bill.IsChecked = (skuerp_value =="1");
								this.Form.draft.IsChecked = (skuerp_value !="1");
								break;
							case "pointtime":
								this.Form.AutoSave.Text = skuerp_value;
								break;
							case "billtotal":
								this.Form.chk13.IsChecked = (skuerp_value =="1");
								break;
							case "infodelete":
								this.Form.chk14.IsChecked = (skuerp_value =="1");
								break;
							case "isbillpost":
								this.Form.chk15.IsChecked = (skuerp_value =="1");
								break;
							
						}
				}
	  			#endregion
	  			
	  			IList allerpdata = this.Service.GetErpInfo();
	  			// If no shop is set up, an error is shown and the form is closed before the grid
	  			// is bound, so iload stays 0.
	  			if(allerpdata.Count == 1 && allerpdata[0].ToString() == "-1")
	  			{
	  				
	  				UIUtils.CheckError(true, "电商系统中未建立网店信息！");
	  				this.Form.Close();
                    return;
	  			}
	  			#region 表格添加行
	  			// Nested loop over saved settings and shops. Every pair with the same shopid
	  			// copies the nine id/code/name fields onto the shop row. A shop with no saved row
	  			// keeps whatever values GetErpInfo returned for those fields.
	  			IList allerpdata2 = this.Service.GetErpSet();
	  			foreach (IHashObject row1 in allerpdata2)
	  			{
	  				code = row1.GetValue<string>("shopid");
		  			foreach (IHashObject row2 in allerpdata)
					{
						name = row2.GetValue<string>("shopid");
						if(code == name)
						{
							row2["btypeid"] = row1["btypeid"];
			  				row2["busercode"] = row1["busercode"];
			  				row2["bfullname"] = row1["bfullname"];
			  				row2["ptypeid"] = row1["ptypeid"];
			  				row2["pusercode"] = row1["pusercode"];
			  				row2["pfullname"] = row1["pfullname"];
			  				row2["atypeid"] = row1["atypeid"];
			  				row2["ausercode"] = row1["ausercode"];
			  				row2["afullname"] = row1["afullname"];
						}
					}
				}
				#endregion
	  			this.Form.Grid.DataSource = allerpdata;
	  			iload= 1;
	  		}
	  		
	  		
	  		//保存
	  		internal void DoOK(object sender, EventArgs e)
			{
				// The delete removes every ERPConfig row with ERP_Number = 0 before the new rows
				// are inserted. The rows for every shop are therefore replaced as a whole on each
				// save.
				string strSql = " delete erpconfig where ERP_Number = 0  insert into ERPConfig(ERP_Name ,ERP_Value ,ERP_Memo ,ERP_Number,erp_shopid) ";
				// Template for one inserted row: name, value, memo, number and shop id.
				// Placeholders 0, 1, 2 and 4 are quoted, and 3 is inserted as a bare number.
				string strSql1 = " select '{0}','{1}','{2}',{3},'{4}'";
				string strSql2 = "";
				{
					// Template for IsClassOrDelete. For table "btype" with prefix "b" and id X it
					// becomes: select 1 from btype where (bsonnum <> 0 or deleted = 1) and btypeid
					// = 'X'.
					string strsql = "select 1 from {0} where ({1}sonnum <> 0 or deleted = 1) and {2}typeid = '{3}'";
					var data = this.Form.Grid.SaveData();
					int i = 0;
					foreach (IHashObject row in data)
					{
						string atypeid = row.GetValue<string>("atypeid", "");
						string btypeid = row.GetValue<string>("btypeid", "");
						string ptypeid = row.GetValue<string>("ptypeid", "");
						string shopname = row.GetValue<string>("shopname", "");
						string shopid = row.GetValue<string>("shopid", "");
						
						// Each mapping is checked twice: first for being empty, then for pointing
						// at a record that has child records or is deleted. Before each error the
						// failing row is selected, and the message shows its row number counting
						// from 1.
						if (string.IsNullOrEmpty(btypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行记账单位不能为空，请选择！", i + 1));
						}
						if (this.IsClassOrDelete(strsql, "btype", "b", btypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行记账单位已经被删除或者被分类，请重新选择！", i + 1));
						}
						
						if (string.IsNullOrEmpty(ptypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行运费对应服务品不能为空，请选择！", i + 1));
						}
						if (this.IsClassOrDelete(strsql, "ptype", "p", ptypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行运费对应服务品已经被删除或者被分类，请重新选择！", i + 1));
						}

						if (string.IsNullOrEmpty(atypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行退款账户不能为空，请选择！", i + 1));
						}
						if (this.IsClassOrDelete(strsql, "atype", "a", atypeid))
						{
							this.Form.Grid.SelectedRowIndex = i;
							UIUtils.CheckError(true, string.Format("第{0}行退款账户已经被删除或者被分类，请重新选择！", i + 1));
						}

						// Each grid row adds three select clauses with memos btypeAccount,
						// ptyeptype and atypetk, all with ERP_Number 0. Example: two rows give six
						// selects joined by five "union all".
						strSql2 += (i == 0 ? "" : " union all ") + 
								 	string.Format(strSql1, SqlText(shopname), SqlText(btypeid), "btypeAccount", 0, SqlText(shopid)) +
								 	" union all " +
								 	string.Format(strSql1, SqlText(shopname), SqlText(ptypeid), "ptyeptype", 0, SqlText(shopid)) +
								 	" union all " +
								 	string.Format(strSql1, SqlText(shopname), SqlText(atypeid), "atypetk", 0, SqlText(shopid));
						i++;
					}
					strSql += strSql2 ;
					// An interval strictly between 0 and 10 is rejected. So "5" fails, while "0",
					// "10" or an empty box pass. Text that is not a number makes double.Parse
					// throw.
					if(this.Form.AutoSave.Text.Trim() != "" && double.Parse(this.Form.AutoSave.Text.Trim() ) > 0 && double.Parse(this.Form.AutoSave.Text.Trim() ) < 10)
					{
						this.Form.AutoSave.Focus(true);
		  				UIUtils.CheckError(true,"订单自动同步时间间隔必须大于等于10分钟，请重新输入！");
					}
					try
					{
						// The mapping batch is sent before the flag updates. Both calls sit in the
						// same try block, so an error from either is logged with the prefix 保存配置
						// and then rethrown to the caller.
						this.Service.ExecSql(strSql);
						string ssql = 
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'InfoAdd'", (this.Form.chk9.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'InfoUpdate'", (this.Form.chk10.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'InfoStop'", (this.Form.chk11.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'PtypeStock'", (this.Form.chk12.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'orderCode'", (this.Form.chk1.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'orderplat'", (this.Form.chk2.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'platordercode'", (this.Form.chk8.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'shopname'", (this.Form.chk3.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'logisticsname'", (this.Form.chk4.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'buyaccount'", (this.Form.chk5.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'buyname'", (this.Form.chk7.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'salememo'", (this.Form.chk6.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'billdraft'", (this.Form.bill.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'pointtime'", SqlText(this.Form.AutoSave.Text.Trim())) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'BillTotal'", (this.Form.chk13.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'InfoDelete'", (this.Form.chk14.IsChecked? "1" : "0")) +
						string.Format("update ERPConfig set erp_value = '{0}' where erp_name = 'IsBillPost'", (this.Form.chk15.IsChecked? "1" : "0"));
						// The updates only change rows that already exist for each erp_name, and
						// no new rows are inserted here.
						this.Service.ExecSql(ssql);
					}
					catch(Exception ex)
					{
						BusinessComm.WriteErrorLog("保存配置;" + ex.Message);
						throw;
					}
				}
				
				//只有第一次保存订单自动同步时间间隔时修改
				if(this.Form.AutoSave.Text.Trim() != "" && double.Parse(this.Form.AutoSave.Text.Trim() ) != 0 && string.IsNullOrEmpty(SysData.GetSysData("UPDATE").ToString()))
				{
					SysData.SetSysData("UPDATE",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				}
				
				// The form closes only after the user confirms the success message. At that point
				// a fresh UpdateOnelyInfoServiceProxy asks GetAllErpConfig to store the ERP
				// settings for later order submission.
				GraspMessageBox.Show("保存成功！", () =>
				                     {
				                     	BusinessComm.WriteLog(Form.Title, "完成", "", 0);
				                     	UpdateOnelyInfoServiceProxy Service = new UpdateOnelyInfoServiceProxy();
				                     	//将ERP配置信息存储下来，确保提交订单的时候采用
				                        Service.GetAllErpConfig();
				                     	this.Form.Close();
									});
				

			}
	  		/// <summary>
	  		/// Fills the template with the table name, the prefix used twice, and the escaped id.
	  		/// It returns true when the query returns at least one row.
	  		/// </summary>
	  		public bool IsClassOrDelete(string sql, string table, string type, string id)
			{
				IList data = this.Service.ExecuteSQL(string.Format(sql, table, type, type, SqlText(id)));
				return data.Count > 0;
			}

			/// <summary>
			/// Doubles every single quote so the value can sit inside a quoted SQL literal, and
			/// returns null unchanged.
			/// </summary>
			private static string SqlText(string value)
			{
				return value == null ? null : value.Replace("'", "''");
			}

			public ERPDownSetAction(ERPDownSetForm form)
							:base(form)
						{
						}
					
						public ERPDownSetAction()
						{
						}
					
						protected override ERPDownSetForm CreateForm()
						{
							// Loads the page layout from the GAML resource
							// Other/SelveLio/ERPDownSet.gaml.
							return Galbenia.Windows.Gaml.GamlReader.LoadForm<ERPDownSetForm>("Other/SelveLio/ERPDownSet.gaml");
						}
						/// <summary>
						/// Performs the same steps as the success callback in DoOK: it writes the
						/// completion log, requests GetAllErpConfig and closes the form.
						/// </summary>
						private void dfb()
				{
					BusinessComm.WriteLog(Form.Title, "完成", "", 0);
					UpdateOnelyInfoServiceProxy Service = new UpdateOnelyInfoServiceProxy();
					Service.GetAllErpConfig();
					this.Form.Close();
				}
		}
	}
}
