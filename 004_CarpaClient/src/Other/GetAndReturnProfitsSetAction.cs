/*
 * Edits a profit plan (mode 0, "获利") or a rebate plan (mode 1, "返利"). A plan has a header, a tier
 * grid (Grid) of lower and upper limits with a rate or an amount, and grids of applicable units
 * (BtypeGrid) and products (PtypeGrid). DoFormLoading sets mode from the page parameters, and the
 * captions, list items, config IDs and columns built later depend on it. CreateGridColumn rebuilds
 * the tier columns whenever the pick-up or calculation mode changes. FormClosing validates the
 * plan through CheckData, sends the header with SaveHead, and saves the tier rows only after the
 * header returns a non-negative code.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Bill;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer;
using CarpaServer.Bill.OtherBill.Proxy;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;
using GraspControls;
using GraspControls.Tc;
using Carpa;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
	/// <summary>
	/// 获利设置，返利设置
	/// </summary>
	public class GetAndReturnProfitsSetAction : PageAction<GetAndReturnProfitsSetForm, GetAndReturnProfitsSetServiceProxy>
	{
		// mode :0 获利    mode:1 返利
		private int mode;							// 模式
		private int pickupmode;						// 提取方式
		/// <summary>
		/// Chooses the tier layout in CreateGridColumn: 0 gives a percentage column, 1 gives an
		/// amount column. LoadCalculateMode and DoCalculateModeChange copy it from
		/// Form.CalculateMode.Value.
		/// </summary>
		private int calculatemode;					// 计算方式	
		/// <summary>
		/// New, Edit or Constant. IniForm uses it to fill defaults or lock controls, and the save
		/// callback uses it to decide between resetting the form and closing it.
		/// </summary>
		private NormaleStatus status;				// 状态		
		/// <summary>
		/// Every change handler sets this flag. FormClosing closes without prompting only while it
		/// is false, and IniForm clears it after its own handler calls have set it.
		/// </summary>
		private bool isChange;						// 是否变化
		/// <summary>
		/// Caption prefix used in titles, report names, log entries and messages. It keeps the mode
		/// 0 text until DoFormLoading sets it from mode.
		/// </summary>
		private string modetext = "获利";
		/// <summary>
		/// DataField of the cell that last began editing, recorded by DoCellBeginEdit and read by
		/// comments_EnterPress.
		/// </summary>
		private string columnsName = string.Empty;	//列名称

		public GetAndReturnProfitsSetAction(GetAndReturnProfitsSetForm form)
			: base(form)
		{
		} 

		public GetAndReturnProfitsSetAction()
		{
		}

		protected override GetAndReturnProfitsSetForm CreateForm()
		{
			// Loads the page layout from its gaml resource. The controls reached through Form come
			// from this layout.
			return GamlReader.LoadForm<GetAndReturnProfitsSetForm>("Other/GetAndReturnProfitsSet.gaml");
		}

		internal void DoFormLoading(object sender, EventArgs e)
		{
			// mode must be set before CreateColumns runs, because the captions and ConfigIDs
			// chosen there branch on it.
			mode = PageParams.GetValue<int>("mode", 0);
			modetext = mode == 0 ? "获利" : "返利";
			CreateColumns();

            // Caps the tier grid at 20 rows.
            Form.Grid.MaxRowCount = 20;
			Form.Grid.AllowExpression = false;
			Form.BtypeGrid.AllowExpression = false;
			Form.PtypeGrid.AllowExpression = false;
			// Applied to all three grids here, and applied again in Initialize.
			ReportCommon.GridRowDeleted(Form.Grid);
			ReportCommon.GridRowDeleted(Form.BtypeGrid);
			ReportCommon.GridRowDeleted(Form.PtypeGrid);
		    
		}
		
		/// <summary>
		/// 创建CRID的列
		/// </summary>
		private void CreateColumns()
		{
			// Builds an initial tier layout. LoadCalculateMode and DoCalculateModeChange clear and
			// rebuild these columns later, so only the unit and product columns below stay as
			// created here.
			CreateGridColumn();

			Form.BtypeGrid.ConfigID = mode == 0 ? 1136 : 1139;
			// Hidden read-only column that holds btypeid, the value CheckData and SaveOther read.
			// The selector columns after it show the code and name that the user picks.
			Form.BtypeGrid.Columns.Add(new XWBaseInfoColumn() 
			{
				TypeName = "btype",
				DataField = "btypeid",
				DisplayFields = "",
				DisableFields = "busercode,bfullname",
				IsReadOnly = true,
				OnlyExpandVisible = true
			}
			);


			// Code column. Its caption says 单位 for profit plans and 客户 for rebate plans.
			GraspXWSelectorColumn btypeColumn = new GraspXWSelectorColumn()
			{
				TypeName = "btype",
				ModeName = "",
				Caption = mode == 0 ? "单位编号" : "客户编号",
				DataField = "busercode",
				Width = new DataGridLength(120)
			};
			
			// Each selector column gets its own Clone() of the btype selector mode, and the phone
			// lookup unit is added to that clone.
			btypeColumn.Mode = GraspSelectorManager.FindSelector("btype", "bclassone").Clone();
			//增加按电话查找按钮
			btypeColumn.Mode.Units.Add(SelectorUnit.PhoneLike);
			Form.BtypeGrid.Columns.Add(btypeColumn);

			GraspXWSelectorColumn btypenameColumn = new GraspXWSelectorColumn()
			{
				TypeName = "btype",
				ModeName = "",
				Caption = mode == 0 ? "单位名称" : "客户名称",
				DataField = "bfullname",
				Width = new DataGridLength(150)
			};

			btypenameColumn.Mode = GraspSelectorManager.FindSelector("btype", "bclassone").Clone();
			//增加按电话查找按钮
			btypenameColumn.Mode.Units.Add(SelectorUnit.PhoneLike);

			Form.BtypeGrid.Columns.Add(btypenameColumn);


			// The product grid follows the same pattern as the unit grid: a hidden ptypeid column,
			// then code and name selectors. No phone lookup unit is added here.
			Form.PtypeGrid.ConfigID = mode == 0 ? 1135 : 1138;
			Form.PtypeGrid.Columns.Add(new XWBaseInfoColumn()
			{
				TypeName = "ptype",
				DataField = "ptypeid",
				DisplayFields = "",
				DisableFields = "pusercode,pfullname,unit2",
				IsReadOnly = true,
				OnlyExpandVisible = true
			}
			);
			

			GraspXWSelectorColumn PtypeColumn = new GraspXWSelectorColumn()
			{
				TypeName = "ptype",
				ModeName = "",
				Caption = "商品编号",
				DataField = "pusercode",
				Width = new DataGridLength(120)
			};
		
			PtypeColumn.Mode = GraspSelectorManager.FindSelector("ptype", "pclassone").Clone();
			Form.PtypeGrid.Columns.Add(PtypeColumn);


			GraspXWSelectorColumn PtypenameColumn = new GraspXWSelectorColumn()
			{
				TypeName = "ptype",
				ModeName = "",
				Caption = "商品名称",
				DataField = "pfullname",
				Width = new DataGridLength(150)
			};

			PtypenameColumn.Mode = GraspSelectorManager.FindSelector("ptype", "pclassone").Clone();
			Form.PtypeGrid.Columns.Add(PtypenameColumn);

		}

		/// <summary>
		/// Clears the tier grid and adds the columns again in this order: the limit columns from
		/// AddLimitColumn, a "profits" value column, then the memo column. ConfigID depends only on
		/// mode. A calculatemode other than 0 or 1 leaves the grid with no columns.
		/// </summary>
		public void CreateGridColumn()
		{
			//获利设置种类数据
			Form.Grid.Columns.Clear();
			//添加备注列
			var memoColumn = HHColumn.MemoColumnWithLength("备注", "comment", true, false, 250);
			// The memo column is cast to TextColumn so that Enter can be handled by
			// comments_EnterPress. The same column object is added last in either case.
			var column=memoColumn as TextColumn;
			column.EnterPress += comments_EnterPress;


			switch (calculatemode)
			{
				case 0:
					// Both cases use the same ConfigID pair. Only the report name and the value
					// column differ.
					Form.Grid.ConfigID = mode == 0 ? 1134 : 1137;
					Form.PrintReport.ReportName = "按比例" + modetext + "方案";
				    AddLimitColumn();
					#region 添加比例模式的列
					XWNumberColumn column1 = (XWNumberColumn)HHColumn.BillCentRateColumn(modetext + "比率(%)", "profits", true, false);
					
					// Rate is limited to 0..100. With precision 5 and scale 2, 100.00 fits (three
					// integer digits plus two decimals).
					column1.MaxValue = 100;
					column1.DecimalPrecision = 5;
					column1.DecimalScale = 2;
					column1.MinValue = 0;
					
					Form.Grid.Columns.Add(column1);

					//添加备注列
				    Form.Grid.Columns.Add(memoColumn);
					#endregion 
					break;
				case 1:
					Form.Grid.ConfigID = mode == 0 ? 1134 : 1137;
					Form.PrintReport.ReportName = "按金额" + modetext + "方案";
					AddLimitColumn();
					#region 添加金额模式的列
					XWNumberColumn column2 = (XWNumberColumn)HHColumn.BillTotalColumn(modetext + "金额(元)", "profits", true, false);
					// Total digits are 10 plus the system's amount decimals. For example, DitTotal
					// 2 gives precision 12 with a maximum value of 1,000,000,000.
					column2.DecimalPrecision =10+ DitDefInfo.DitTotal;
					column2.MaxValue = 1000000000;
					column2.MinValue = 0;
					Form.Grid.Columns.Add(column2);

					//添加备注列
				    Form.Grid.Columns.Add(memoColumn);
					#endregion 
					break;

			}
		}

		/// <summary>
		/// Adds lowerlimit and then highlimit, both integers from 0 to 1,000,000,000. Pick-up index
		/// 0 (by quantity) uses quantity columns sized 9 + DitQty. Every other pick-up index uses
		/// amount columns sized 9 + DitTotal.
		/// </summary>
		public void AddLimitColumn()
		{
			// Reads the selected index at the time the columns are built. DoPickUpModeChange
			// therefore ends in LoadCalculateMode, which rebuilds the columns.
			if (Form.PickUpMode.SelectedIndex == 0)
			{
				XWNumberColumn lowercolumn = (XWNumberColumn)HHColumn.BillQtyColumn("下限", "lowerlimit", true, false);
				lowercolumn.NumberType = NumberType.Int;
				lowercolumn.DecimalPrecision =9+ DitDefInfo.DitQty;
				lowercolumn.MaxValue = 1000000000;
				lowercolumn.MinValue = 0;
				Form.Grid.Columns.Add(lowercolumn);

				XWNumberColumn highcolumn = (XWNumberColumn)HHColumn.BillQtyColumn("上限", "highlimit", true, false);
				highcolumn.NumberType = NumberType.Int;
				highcolumn.DecimalPrecision =9+ DitDefInfo.DitQty;
				highcolumn.MaxValue = 1000000000;
				highcolumn.MinValue = 0;
				Form.Grid.Columns.Add(highcolumn);

			}
			else
			{
				XWNumberColumn lowercolumn = (XWNumberColumn)HHColumn.BillTotalColumn("下限", "lowerlimit", true, false);
				lowercolumn.NumberType = NumberType.Int;
				lowercolumn.DecimalPrecision =9+ DitDefInfo.DitTotal;
				lowercolumn.MaxValue = 1000000000;
				lowercolumn.MinValue = 0;
				Form.Grid.Columns.Add(lowercolumn);

				XWNumberColumn highcolumn = (XWNumberColumn)HHColumn.BillTotalColumn("上限", "highlimit", true, false);
				highcolumn.NumberType = NumberType.Int;
				highcolumn.DecimalPrecision =9+ DitDefInfo.DitTotal;
				highcolumn.MaxValue = 1000000000;
				highcolumn.MinValue = 0;
				Form.Grid.Columns.Add(highcolumn);

			}

		}

		private decimal GetMaxValue(int ditDef)
		{
			//小数点前保留9位数，小数点后保留ditdef为
			string xiaoshudian = "999999999";
			string xiaoshudianhou = "";
			for (int i = 0; i < ditDef; i++)
			{
				xiaoshudianhou = xiaoshudianhou + "9";
			}
			return Convert.ToDecimal(xiaoshudian + "." + xiaoshudianhou);
		}
		
		/// <summary>
		/// 页面初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			ReportCommon.GridRowDeleted(Form.Grid);
			ReportCommon.GridRowDeleted(Form.PtypeGrid);
			ReportCommon.GridRowDeleted(Form.BtypeGrid);

			// Read from the page parameters. IniForm reads the same parameters again to restore
			// the combo selections for Edit and Constant plans.
			pickupmode = PageParams.GetValue<int>("pickupmode", 0);
			calculatemode = PageParams.GetValue<int>("calculatemode", 0);
			Form.Grid.AllowReorder = false;
			IniForm();

			Form.Grid.SelectedRowDeleting += DoSelectedRowDeleting;
			Form.Grid.Loaded += DoLoaded;
			// The tier grid and both list grids all route selection changes and cell clicks to
			// DoSelectionAfterChanged, which branches on grid.Name.
			Form.Grid.SelectionChanged += DoSelectionAfterChanged;
			Form.PtypeGrid.SelectionBeforeChanged += DoSelectionAfterChanged;
			Form.BtypeGrid.SelectionBeforeChanged += DoSelectionAfterChanged;

			Form.Grid.CellClick += DoSelectionAfterChanged;
			Form.PtypeGrid.CellClick += DoSelectionAfterChanged;
			Form.BtypeGrid.CellClick += DoSelectionAfterChanged;

			Form.PickUpMode.Change += DoPickUpModeChange;
			Form.CalculateMode.Change += DoCalculateModeChange;


		    Form.limit.Value = mode == 0 ? 777: 778;
			Form.limittype.Value = OperatorLimit.GetProfitsSet;

			// Records that the plan page was viewed.
			BusinessComm.WriteLog(modetext + "方案", "查看", "", 0);
		}

		/// <summary>
		/// 单据前台打开的通用初始化
		/// </summary>
		private void IniForm()
		{
			status = PageParams.GetValue<NormaleStatus>("status", NormaleStatus.New);

			Form.Title = modetext + "方案设置";
			Form.PickUpMode.Label = modetext + "方式";
			Form.PageControl.GetTab(0).Caption = modetext + "设置";
			// Profit plans get three pick-up items and rebate plans get five. Index 2 and above in
			// mode 0, or 3 and above in mode 1, are unit or customer based, and for those
			// DoPickUpModeChange hides the product tab.
			if (mode == 0)
			{
				Form.PickUpMode.Items.Add(new ListItem { Text = "按商品进货数量", Value = 0 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按商品进货金额", Value = 1 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按单位进货金额", Value = 2 });
			}
			else
			{
				Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售数量", Value = 0 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售金额", Value = 1 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按商品销售毛利", Value = 2 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按客户销售金额", Value = 3 });
				Form.PickUpMode.Items.Add(new ListItem { Text = "按客户销售毛利", Value = 4 });
				Form.PageControl.GetTab(1).Caption = mode == 0 ? "适用单位" : "适用客户";
			}
			Form.PageTitle.Text = Form.Title;
			// Hooks the selector columns created by CreateColumns, so it must run after
			// DoFormLoading has built them.
			RegisterModeEvent();
			// A new plan is dated today and runs to the last day of the current month.
			if (status == NormaleStatus.New)
			{
				Form.PlanDate.Text = Form.BeginDate.Text = DateTime.Now.ToShortDateString();
				Form.EndData.Text = LastDayOfMonth(DateTime.Now).ToShortDateString();

			}
			// Edit restores the saved modes and disables them. LoadCalculateMode runs before
			// CalculateMode.Value is set, so the items that value refers to exist first.
			if (status == NormaleStatus.Edit)
			{
				Form.PickUpMode.IsEnabled = false;
				Form.PickUpMode.SelectedIndex = PageParams.GetValue<int>("pickupmode", 0);
				LoadCalculateMode();
				Form.CalculateMode.IsEnabled = false;
				Form.CalculateMode.Value = PageParams.GetValue<int>("calculatemode", 0);
			}
			// Constant makes every input read-only and shows one default row per grid. It restores
			// the modes the same way Edit does.
			if (status == NormaleStatus.Constant)
			{
				Form.DeleteRoe.IsEnabled = false;
				Form.PlanName.IsReadOnly = true;
				Form.Number.IsReadOnly = true;
				Form.PlanDate.IsReadOnly = true;
				Form.Etype.IsReadOnly = true;
				Form.PickUpMode.IsReadOnly = true;
				Form.CalculateMode.IsReadOnly = true;
				Form.BeginDate.IsReadOnly = true;
				Form.EndData.IsReadOnly = true;
				Form.Comment.IsReadOnly = true;
				Form.Grid.IsReadOnly = true;
                Form.Grid.DefaultRowCount = 1;
				Form.BtypeGrid.IsReadOnly = true;
                Form.BtypeGrid.DefaultRowCount = 1;
				Form.PtypeGrid.IsReadOnly = true;
                Form.PtypeGrid.DefaultRowCount = 1;
				Form.PickUpMode.SelectedIndex = PageParams.GetValue<int>("pickupmode", 0);
				LoadCalculateMode();
				Form.CalculateMode.Value = PageParams.GetValue<int>("calculatemode", 0);

			}
			// When an inputno parameter is supplied, it preselects the Etype selector.
			if (PageParams.GetValue<string>("inputno", "") != "")
			{
				ReportCommon.SetSelectorEditName(Form.Etype,
					PageParams.GetValue<string>("inputno", ""), "e");
			}
			// These calls apply the tab visibility and build the tier columns for the restored
			// modes. Both calls set isChange, so it is cleared straight after them.
			DoPickUpModeChange(null, null);
			DoCalculateModeChange(null, null);
			isChange = false;
		}

		/// <summary>
		/// Moves to day 1 of the month, adds one month, then steps back one day. For the 17th of a
		/// 30-day month: AddDays(-16) gives the 1st, AddMonths(1) gives the 1st of the next month,
		/// and AddDays(-1) gives the 30th.
		/// </summary>
		DateTime LastDayOfMonth(DateTime datetime)
		{
			DateTime theDay = datetime.AddDays(1 - datetime.Day);
			return theDay.AddMonths(1).AddDays(-1);
		}


		internal void DoLoaded(object sender, EventArgs e)
		{
			// Same visibility rule as DoPickUpModeChange: the product tab (tab 2) is hidden for
			// unit or customer based pick-up modes.
			if (Form.PickUpMode.SelectedIndex >= 2 && mode == 0 ||
				Form.PickUpMode.SelectedIndex >= 3 && mode == 1)
			{
				Form.PageControl.GetTab(2).IsVisible = false;
			}
			else
			{
				Form.PageControl.GetTab(2).IsVisible = true;
			}

			#region 给网格添默认列
			// Pads the grid up to DefaultRowCount, but only when it already holds at least one
			// row. For example, 1 row with DefaultRowCount 3 adds two rows whose lowerlimit is 0.
			IList dataSource = Form.Grid.SaveData();
			if (dataSource.Count > 0)
			{
				for (int i = dataSource.Count; i < Form.Grid.DefaultRowCount; i++)
				{
					IHashObject data = new HashObject();
					data["lowerlimit"] = 0; //解决当第一次为空时，默认为做增加
					dataSource.Add(data);
				}
                Form.Grid.DataSource = dataSource;
			}
			#endregion
		}
		
		/// <summary>
		/// 退出
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void FormClosing(object sender, CancelEventArgs e)
		{
			#region 弹出菜单
			// The close is always cancelled here. The page closes only through the explicit
			// Form.Close(true) calls below.
			e.Cancel = true;
			if (!isChange)
			{
                Form.Close(true);
				return;
			}
			String msg = "请选择对本方案的处理，按《ESC》键放弃本次处理！";
			String[] choices = new String[] { "保存单据(S)", "废弃退出(C)" };
			// Choice 0 saves and choice 1 discards and closes. Any other result, such as ESC,
			// returns focus to the plan number.
			GraspMessageBox.Ask(msg, "单据提示", choices,
				MsgBoxTypeEnum.Question, 0, true, result =>
				{
					if (result == 0)
					{
						//使行数据倒序，从后向前移除数据
						var gridData = Form.Grid.SaveData();
						// Walks backwards so that RemoveAt does not shift rows that have not been
						// checked yet. A row with exactly two entries, one of them comment, is
						// dropped.
						for (int i = gridData.Count - 1; i >= 0; i--)
						{
							var gridRow = (IHashObject)gridData[i];
							if (gridRow.Count == 2 && gridRow.ContainsKey("comment"))
							{
								gridData.RemoveAt(i);
							}
						}
						// ConvertGrid then drops rows whose limits and profits are all zero.
						// CheckData and the per-row saves see only the remaining rows.
						var gridDataList = ConvertGrid(gridData);
						IHashObject data=Form.SaveData();
						data["pickupmode"] = Form.PickUpMode.Value;
						data["calculatemode"] = Form.CalculateMode.Value;
						data["vchtype"] = mode == 0 ? 180 : 181;
						// Nothing is sent to the server unless every local and server-side check
						// in CheckData passes.
						if (!CheckData(gridDataList, data))
						{
							return;
						}
						BusinessComm.WriteLog(modetext + "方案", "保存单据", "", 0);

						// Adds the joined unit and product ids to the header before it is sent.
						data = SaveOther(data);

						// A negative result is an error code handled by the switch below. Any
						// other value is the new vchcode, and the tier rows are saved against it.
						Service.SaveHead(data, obj =>
						{
							int result1 = obj.GetValue<int>("result", 0);
							int vchcode;
							if (result1 < 0)
							{
								switch (result1)
								{
									case -2:
										UIUtils.CheckAlert(true, "该方案已经被使用，不能修改！");
										Form.PlanName.Focus(true);
										break;
									case -4:
										UIUtils.CheckAlert(true, "方案名称已经存在，请修改！");
										Form.PlanName.Focus(true);
										break;
									case -5:
										UIUtils.CheckAlert(true, "方案编号已经存在，请修改！");
										Form.Number.Focus(true);
										break;
									case -6:
										UIUtils.CheckAlert(true, "保存失败，制定人信息已经被删除或分类！");
										Form.Etype.Focus(true);
										break;
									case -7:
										// For -7 and -8 the server also returns the conflicting
										// plans in dt. ShouMessage shows the first of them.
										ShouMessage(0, result1, obj.GetValue<IList>("dt", new System.Collections.ArrayList()));
										break;
									case -8:
										ShouMessage(0, result1, obj.GetValue<IList>("dt", new System.Collections.ArrayList()));
										break;

									default:
										UIUtils.CheckError(true, "保存失败，请梢后重试！");
										break;
								}

								return;
							}
							vchcode = result1;

							// BeforeSave runs once before the rows are saved. Each row then
							// receives the vchcode from the header save.
							Service.BeforeSave(vchcode);
							foreach (IHashObject item in gridDataList)
							{
								item["vchcode"] = vchcode;
								Service.Save(item);
							}

							// A new plan combined with the continue-after-save setting clears the
							// form for the next plan. The plan number advances through
							// IncUserCode, and both mode combos are unlocked again.
							if ((status == NormaleStatus.New) && SysCon.SameBillContinue)
							{
								Form.Grid.DataSource = new System.Collections.ArrayList();
								Form.BtypeGrid.Clear();
								Form.PtypeGrid.Clear();
								Form.PlanName.Text = string.Empty;
								Form.Number.Text = GetBasicInformation.IncUserCode(data.GetValue<string>("number", ""), true, false);
								if (UserInfo.UserID != "00000")
								{

									ReportCommon.SetSelectorEditName(Form.Etype,
										UserInfo.UserID, "e");
								}

								Form.PlanDate.Text = Form.BeginDate.Text = Form.EndData.Text = System.DateTime.Now.ToShortDateString();
								Form.PickUpMode.SelectedIndex = 0;
								Form.PickUpMode.IsEnabled = true;
								Form.CalculateMode.SelectedIndex = 0;
								Form.CalculateMode.IsEnabled = true;
								Form.Comment.Text = string.Empty;
								isChange = false;
								Form.Number.Focus(true);

							}
							else
							{
								Form.Close(true);
							}

						});
						return;
					}
					if (result == 1)
					{
						Form.Close(true);
						return;
					}
					Form.Number.Focus(true);
				});

			#endregion
		}

		/// <summary>
		/// 保存单据时的消息显示
		/// </summary>
		/// <param name="index"></param>
		/// <param name="mes"></param>
		/// <param name="lists"></param>
		public void ShouMessage(int index, int mes, IList lists)
		{
			if (index < lists.Count)
			{
				IHashObject data = (IHashObject)lists[index];
				string planname = data.GetValue<string>("planname", "");
				string btypename = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
				string ptypename = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
				// An empty product name, or the all-products name, means the conflict is on the
				// unit alone, so the message leaves out the product.
				if (ptypename == "" || ptypename == "全部商品")
				{
					MessageBox.Show(string.Format("与方案【{0}】中的适用单位【{1}】重复！不能保存！",
						planname, btypename),()=>{ });
				}
				else
				{
					MessageBox.Show(
						string.Format("与方案【{0}】中的适用单位【{1}】下的适用商品【{2}】重复！不能保存！",
						planname, btypename, ptypename),()=>{ });
				}

			}
		}

		/// <summary>
		///保存数据时的数据验证
		/// </summary>
		/// <returns></returns>
		private bool CheckData(IList list, IHashObject data)
		{
			if (Form.BeginDate.Date > Form.EndData.Date)
			{
				MessageBox.Show("开始日期不能大于结束日期！", () => Form.EndData.Focus(true));
				return false;
			}
			if (string.IsNullOrEmpty(Form.PlanName.Text))
			{
				MessageBox.Show("方案名称不能为空，请修改！", () => Form.PlanName.Focus(true));
				return false;
			}
			if (string.IsNullOrEmpty(Form.Number.Text))
			{
				MessageBox.Show("方案编号不能为空，请修改！", () => Form.Number.Focus(true));
				return false;
			}
			Form.Grid.Focus();
			if (null == list || list.Count == 0)
			{
				MessageBox.Show("请输入方案数据！", () => Form.Grid.SelectedRowIndex = 0);
				return false;
			}

			var proxy = new BillPromoServiceProxy();

			#region 辅助资料校验
			//制定人
			string etypeid = Form.Etype.Value.ToString().Trim();
			if (etypeid != "")
			{
				if (proxy.Ischeckcalss("E", etypeid))
				{
					Form.Etype.Focus();
					UIUtils.CheckError(true, string.Format("制定人已经被分类，不能保存！"));
				}
				if (proxy.Ischeckdel("E", etypeid))
				{
					Form.Etype.Focus();
					UIUtils.CheckError(true, string.Format("制定人已经被删除，不能保存！"));
				}
				if (proxy.Ischeckisstop("E", etypeid))
				{
					Form.Etype.Focus();
					UIUtils.CheckError(true, string.Format("制定人已经被停用，不能保存！"));
				}
			}
			//适用单位 适用商品的校验
			string lineNo = string.Empty;
			string down = string.Empty;
			string up = string.Empty;
			IList btypelist = Form.BtypeGrid.SaveData();
			IList ptypelist = Form.PtypeGrid.SaveData();

			for (int i = 0; i < btypelist.Count; i++)
			{
				IHashObject row = (IHashObject)btypelist[i];
				// __rowIndex is 0-based. Adding 1 gives the row number shown in messages and sent
				// to the server.
				decimal index = row.GetValue<decimal>("__rowIndex") + 1;
				string btypeid = row.GetValue<string>("btypeid", "");
				if (proxy.Ischeckcalss("B", btypeid))
				{
					Form.BtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的单位已经被分类，不能保存！", index));
					return false;
				}
				if (proxy.Ischeckdel("B", btypeid))
				{
					Form.BtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的单位已经被删除，不能保存！", index));
					return false;
				}
				if (proxy.Ischeckisstop("B", btypeid))
				{
					Form.BtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的单位已经被停用，不能保存！", index));
					return false;
				}
			}
			for (int i = 0; i < ptypelist.Count; i++)
			{
				IHashObject row = (IHashObject)ptypelist[i];
				decimal index = row.GetValue<decimal>("__rowIndex") + 1;
				string ptypeid = row.GetValue<string>("ptypeid", "");
				if (proxy.Ischeckcalss("P", ptypeid))
				{
					Form.PtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品已经被分类，不能保存！", index));
					return false;
				}
				if (proxy.Ischeckdel("P", ptypeid))
				{
					Form.PtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品已经被删除，不能保存！", index));
					return false;
				}
				if (proxy.Ischeckisstop("P", ptypeid))
				{
					Form.PtypeGrid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品已经被停用，不能保存！", index));
					return false;
				}
			}


			// Builds comma-prefixed lists for CheckSave. For tiers (0,100) and (100, blank) the
			// lists are lineNo ",1,2", down ",0,100" and up ",100,9999999999".
			for (int i = 0; i < list.Count; i++)
			{
				IHashObject row = (IHashObject)list[i];
				decimal index = row.GetValue<decimal>("__rowIndex") + 1;
				lineNo += ",";
				lineNo += index;

				#region 下面语句用于解决 Form.Grid.SelectedRowIndex = 0不起作用
				// Unhooked while each row is selected, so that DoSelectionAfterChanged does not
				// overwrite lowerlimit from the previous row during validation.
				Form.Grid.SelectionChanged -= DoSelectionAfterChanged;
				Form.Grid.SelectedRowIndex = row.GetValue<int>("__rowIndex");
				Form.Grid.SelectionChanged += DoSelectionAfterChanged;
				#endregion

				down += ",";
				down += row.GetValue<decimal>("lowerlimit", 0);
				// The first row needs either limit to be non-zero. The last row needs a lower
				// limit and may leave its upper limit blank. Every middle row needs both limits.
				if (i == 0)
				{
					UIUtils.CheckError((string.IsNullOrEmpty(row.GetValue<string>("lowerlimit", "")) || row.GetValue<string>("lowerlimit", "0") == "0")
						&& (string.IsNullOrEmpty(row.GetValue<string>("highlimit", "")) || row.GetValue<string>("highlimit", "0") == "0"), "请输入上下限值！");
				}
				else if (i == list.Count - 1)
				{
					UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("lowerlimit", "")) || row.GetValue<string>("lowerlimit", "0") == "0", "请输入上下限值！");
				}
				else
				{
					UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("lowerlimit", "")) || row.GetValue<string>("lowerlimit", "0") == "0"
						|| string.IsNullOrEmpty(row.GetValue<string>("highlimit", "")) || row.GetValue<string>("highlimit", "0") == "0", "请输入上下限值！");
				}
				//下限要小于上限
				if (i != list.Count - 1)
				{
					UIUtils.CheckError(row.GetValue<decimal>("lowerlimit") >= row.GetValue<decimal>("highlimit")
						, string.Format("第{0}行下限值必须小于上限值！", index));
					up += ",";
					up += row.GetValue<decimal>("highlimit", 0);
				}
				else
				{
					if (row.GetValue<decimal>("highlimit", 0) != 0)
					{
						UIUtils.CheckError(row.GetValue<decimal>("lowerlimit") >= row.GetValue<decimal>("highlimit"),
							string.Format("第{0}行下限值必须小于上限值！", index));
						up += ",";
						up += row.GetValue<decimal>("highlimit", 0);
					}
					else
					{
						up += ",";
						up += "9999999999";
					}
				}
				// A zero or empty value is an error on any row. The profits cell is focused after
				// the current dispatch.
				if (row.GetValue<decimal>("profits", 0) == 0 ||
					string.IsNullOrEmpty(row.GetValue<string>("profits", "")))
				{
					Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("profits"));
					UIUtils.CheckError(true, string.Format("第{0}行{1}比例或金额不能为空或零！", index, modetext));
				}
			}
            IHashObject param = new HashObject();
            param["lineNo"] = lineNo;
            param["down"] = down;
            param["up"] = up;
            param["netline"] = 0;
            // The server checks the limit lists as a whole. The code returned in linecode is
            // 1-based, so rows - 1 selects that row in the grid.
            var result = Service.CheckSave(param);
            if (result.GetValue<int>("returnvalue", 0) == -1)
            {
                int rows = Convert.ToInt32(result.GetValue<decimal>("linecode", 0));
                MessageBox.Show(string.Format("该方案中的第{0}行下限值大于上限值。", rows), () =>
                {
					Form.Grid.SelectedRowIndex = rows - 1;
                });
                return false;

            }

            // -2 reports a gap or an overlap between one tier's upper limit and the next tier's
            // lower limit.
            if (result.GetValue<int>("returnvalue", 0) == -2)
            {
                int rows = Convert.ToInt32(result.GetValue<decimal>("linecode", 0));
                MessageBox.Show(
                    string.Format("该方案中的第{0}行上下限起始信息中有数据断层或数据交叉，请重新录入。", rows),
                    () =>
                    {
						Form.Grid.SelectedRowIndex = rows - 1;
                    });
                return false;
            }
			//插入数据获焦
			Form.Grid.SelectedRowIndex = 0;
			#endregion
			return true;
		}

		/// <summary>
		/// 保存适用单位和适用商品
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public IHashObject SaveOther(IHashObject data)
		{
			IList btypelist = Form.BtypeGrid.SaveData();
			StringBuilder btypeids = new StringBuilder();

			if ((null != btypelist) && btypelist.Count > 0)
			{
				foreach (IHashObject row in btypelist)
				{
					string btypeid = row.GetValue<string>("btypeid", "");
					if (!string.IsNullOrEmpty(btypeid))
					{
						btypeids.Append(btypeid);
						btypeids.Append(",");
					}

				}
			}
			data["btypeids"] = btypeids.Length > 0 ? btypeids.Remove(btypeids.Length - 1, 1).ToString() : "";

			IList ptypelist = Form.PtypeGrid.SaveData();
			StringBuilder ptypeids = new StringBuilder();

			if ((null != ptypelist) && ptypelist.Count > 0 && Form.PageControl.GetTab(2).IsVisible)
			{
				foreach (IHashObject row in ptypelist)
				{
					string ptypeid = row.GetValue<string>("ptypeid", "");
					if (!string.IsNullOrEmpty(ptypeid))
					{
						ptypeids.Append(ptypeid);
						ptypeids.Append(",");
					}

				}
			}
			data["ptypeids"] = ptypeids.Length > 0 ? ptypeids.Remove(ptypeids.Length - 1, 1).ToString() : "";
			// With the product tab hidden, ptypeids is set to "00000" instead of being left empty.
			if (data["ptypeids"] == "" && !Form.PageControl.GetTab(2).IsVisible)
			{
				data["ptypeids"] = "00000";
			}
			return data;
		}

		/// <summary>
		/// 将数据网格上的数据去掉为零的行
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private IList ConvertGrid(IList list)
		{
			IList newList = new HashObjectList();
			foreach (IHashObject row in list)
			{
				if (row.GetValue<decimal>("lowerlimit", 0) != 0 ||
					row.GetValue<decimal>("highlimit", 0) != 0 ||
					row.GetValue<decimal>("profits", 0) != 0)
				{
					newList.Add(row);
				}

			}
			return newList;
		}
		//添加本地模糊处理
		private void RegisterModeEvent()
		{


			if (ClientBillUtils.GridColumnIsExist(Form.PtypeGrid, "pusercode"))
			{
				GraspXWSelectorColumn column = (GraspXWSelectorColumn)Form.PtypeGrid.Columns["pusercode"];
				(column.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;
				(column.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
				{
					UpdateTcMode(column, isEnterPrice);
				};
			}
			if (ClientBillUtils.GridColumnIsExist(Form.PtypeGrid, "pfullname"))
			{
				GraspXWSelectorColumn column = (GraspXWSelectorColumn)Form.PtypeGrid.Columns["pfullname"];
				(column.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;
				(column.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
				{
					UpdateTcMode(column, isEnterPrice);
				};
			}
			if (ClientBillUtils.GridColumnIsExist(Form.BtypeGrid, "busercode"))
			{
				GraspXWSelectorColumn column = (GraspXWSelectorColumn)Form.BtypeGrid.Columns["busercode"];
				(column.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;
				(column.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
				{
					UpdateTcMode(column, isEnterPrice);
				};
			}
			if (ClientBillUtils.GridColumnIsExist(Form.BtypeGrid, "bfullname"))
			{
				GraspXWSelectorColumn column = (GraspXWSelectorColumn)Form.BtypeGrid.Columns["bfullname"];
				(column.Selector as GraspSelector).bindDataSelf += DoBindDataSelf;
				(column.Selector as GraspSelector).selectorCollForTc += (isEnterPrice) =>
				{
					UpdateTcMode(column, isEnterPrice);
				};
			}
		}
		#region 并发修订

		/// <summary>
		/// Changes the units of a selector column according to ClientBillUtils.GetRowIsNull. When
		/// it reports true, New and MultiSelect are added (plus MultiEnter for products); otherwise
		/// they are removed. Product columns also reset SearchType to 0, then switch it when
		/// isEnterPrice is set.
		/// </summary>
		protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
		{
			if (column.OwningGrid.Name == "PtypeGrid")
			{
				bool flag = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
				if (column.DataField == "pfullname" || column.DataField == "pusercode")
				{
					column.SearchType = 0;	//设置查找方式为全查询
					if (flag)
					{
						column.Mode.Units.Add(SelectorUnit.New);
						column.Mode.Units.Add(SelectorUnit.MultiSelect);
						column.Mode.Units.Add(SelectorUnit.MultiEnter);
					}
					else
					{
						column.Mode.Units.Remove(SelectorUnit.New);
						column.Mode.Units.Remove(SelectorUnit.MultiSelect);
						column.Mode.Units.Remove(SelectorUnit.MultiEnter);
					}
					if (isEnterPrice)
					{
						// The code column and the name column take different SearchType values.
						// Only the code column also sets BaseUnit.
						if (column.DataField == "pusercode")
						{
							column.SearchType = 10;
							column.BaseUnit = 2;
						}
						else
						{
							column.SearchType = 20;
						}
					}
				}
			}
			else
			{
				bool flag = ClientBillUtils.GetRowIsNull(column, "bfullname", "busercode");
				if (column.DataField == "bfullname" || column.DataField == "busercode")
				{
					if (flag)
					{
						column.Mode.Units.Add(SelectorUnit.New);
						column.Mode.Units.Add(SelectorUnit.MultiSelect);
					}
					else
					{
						column.Mode.Units.Remove(SelectorUnit.New);
						column.Mode.Units.Remove(SelectorUnit.MultiSelect);
					}
				}
			}
        }

        /// <summary>
        /// Drops picked rows whose name and code both match a row elsewhere in the same grid; the
        /// selected row is ignored, so it can be replaced. Product rows are trimmed by ToNewRow.
        /// The rows left are written by BindRowData, starting at the selected row.
        /// </summary>
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            if (data == null || data.Count == 0)
            {
                return;
            }
            bool flag = edit.Grid.Name == "PtypeGrid";
            XWGrid grid = flag ? Form.PtypeGrid : Form.BtypeGrid;
            HashObjectList newRows = new HashObjectList();
            IList<string> errorList = new List<string>();
            IList rows = grid.SaveData();
            foreach (IHashObject row in data)
            {
                bool isExist = false;
                foreach (IHashObject item in rows)
                {
                    if (flag)
                    {
                        //商品
                        if (row.GetValue<string>("pfullname", string.Empty) == item.GetValue<string>("pfullname", string.Empty)
                            && row.GetValue<string>("pusercode", string.Empty) == item.GetValue<string>("pusercode", string.Empty)
                            && item.GetValue<int>("__rowIndex", 0) != grid.SelectedRowIndex)
                        {
                            string errorStr = string.Format("商品【{0}】与商品【{0}】重复，选择失败，请重新选择！", row.GetValue<string>("pfullname", string.Empty));
                            errorList.Add(errorStr);
                            isExist = true;
                            break;
                        }
                    }
                    else
                    {
                        //单位
                        if (row.GetValue<string>("bfullname", string.Empty) == item.GetValue<string>("bfullname", string.Empty)
                            && row.GetValue<string>("busercode", string.Empty) == item.GetValue<string>("busercode", string.Empty)
                            && item.GetValue<int>("__rowIndex", 0) != grid.SelectedRowIndex)
                        {
                            string errorStr = string.Format("单位【{0}】与单位【{0}】重复，选择失败，请重新选择！", row.GetValue<string>("bfullname", string.Empty));
                            errorList.Add(errorStr);
                            isExist = true;
                            break;
                        }
                    }
                }

                if (!isExist)
                {
                    IHashObject newRow = ToNewRow(row, flag);
                    newRows.Add(newRow);
                }
            }
            BindRowData(grid, newRows);
        }

        /// <summary>
        /// Product rows are rebuilt with id, name, code, ucode 0 and the name of that unit. Unit
        /// rows are returned unchanged.
        /// </summary>
        private IHashObject ToNewRow(IHashObject row, bool isPtype)
        {
            if (isPtype)
            {
                IHashObject newRow = new HashObject();
                newRow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                newRow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
                newRow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
                newRow["ucode"] = 0;
                newRow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newRow.GetValue<string>("ptypeid"), newRow.GetValue<int>("ucode"));

                return newRow;
            }
            else
            {
                return row;
            }
        }

        private void ShowError(IList<string> errorList, int rowCount, bool isptype = false)
        {
			if (errorList.Count - 1 >= rowCount)
            {
                string errorStr = errorList[rowCount];
                MessageBox.Show(errorStr, () =>
                {
                    ShowError(errorList, rowCount + 1, isptype);
                });
            }
            else
            {
                if (isptype)
                {
					Form.PtypeGrid.Dispatcher.BeginInvoke(() => Form.PtypeGrid.FocusSelectedRowColumn("pfullname"));
                }
                else
                {
					Form.BtypeGrid.Dispatcher.BeginInvoke(() => Form.BtypeGrid.FocusSelectedRowColumn("bfullname"));
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="list"></param>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            if (list.Count == 0)
            {
                return;
            }
            Form.IsTemporaryDisabled = true;
            int currentrow = grid.SelectedRowIndex;
            foreach (IHashObject row in list)
            {
                if (row.GetValue<int>("sonnum", 0) <= 0)
                {
                    try
                    {
                        grid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        Form.IsTemporaryDisabled = false;
                        throw;
                    }

                    // Stops once the next target index reaches the grid's current RowCount, so the
                    // remaining picked rows are not written.
                    if (currentrow >= grid.RowCount)
                    {
                        break;
                    }
                    if (currentrow < 500 && currentrow < grid.RowCount - 1)
                    {
                        grid.ModifyRowData(currentrow, row, true);
                    }
                    else if (currentrow == 499 && currentrow == grid.RowCount - 1)
                    {
                        grid.ModifyRowData(currentrow, row, true);
                    }
                    else
                    {
                        grid.ModifyRowData(currentrow, row, true);
                    }

                    currentrow = currentrow + 1;
                }
            }
            Form.IsTemporaryDisabled = false;
        }
        #endregion

		/// <summary>
		/// This handler and the six that follow only mark the plan as changed, so that FormClosing
		/// asks before closing.
		/// </summary>
		internal void DoNumberChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoPlannNameChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoPlanDateChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoBeginDateChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoEndDateChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoEtypeChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoCommentChange(object sender, EventArgs e)
		{
			isChange = true;
		}

		internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
		}

		internal void comments_EnterPress(object sender, TextColumnEnterPressEventArgs e)
		{
			//回车是最后一行会增加行 ，插入备注行时，屏蔽回车
			if (Form.Grid.SelectedRowIndex < Form.Grid.RowCount - 1)
			{
				return;
			}
			IHashObject data = Form.Grid.SelectedRowData;

			string lowerlimit = data == null ? string.Empty : data.GetValue<string>("lowerlimit", string.Empty);
			string highlimit = data == null ? string.Empty : data.GetValue<string>("highlimit", string.Empty);

			// Enter is cancelled only when the memo was the last cell edited and the row has no
			// limits. This stops Enter in an empty row's memo from appending another row.
			if (columnsName == "comment" &&
				string.IsNullOrEmpty(lowerlimit) &&
				string.IsNullOrEmpty(highlimit))
			{
				e.Cancel = true;//取消增加行
			}
		}

		/// <summary>
		/// Marks the plan changed, toggles the product tab, and then rebuilds the calculation
		/// options and tier columns, because the limit column type depends on the pick-up index.
		/// </summary>
		internal void DoPickUpModeChange(object sender, EventArgs e)
		{
			isChange = true;
			if (Form.PickUpMode.SelectedIndex >= 2 && mode == 0 ||
				Form.PickUpMode.SelectedIndex >= 3 && mode == 1)
			{
				Form.PageControl.GetTab(2).IsVisible = false;
			}
			else
			{
				Form.PageControl.GetTab(2).IsVisible = true;
			}
			LoadCalculateMode();
		}

		/// <summary>
		/// Refills the calculation options. Rebate plans with pick-up value 2 or 4 offer only the
		/// rate option and are forced to index 0. Otherwise, the index read before the clear is
		/// restored. For example, index 1 followed by a switch to value 2 drops to 0, and switching
		/// back keeps 0.
		/// </summary>
		public void LoadCalculateMode()
		{
			int rows = Form.CalculateMode.SelectedIndex;
			Form.CalculateMode.Items.Clear();

			if (mode == 1 &&
				((int)Form.PickUpMode.Value == 2 ||
				(int)Form.PickUpMode.Value == 4))
			{

				Form.CalculateMode.Items.Add(new ListItem { Text = "按商品金额比例" + modetext, Value = 0 });
				Form.CalculateMode.SelectedIndex = 0;
			}
			else
			{
				Form.CalculateMode.Items.Add(new ListItem { Text = "按商品金额比例" + modetext, Value = 0 });
				Form.CalculateMode.Items.Add(new ListItem { Text = "按金额" + modetext, Value = 1 });
				Form.CalculateMode.SelectedIndex = rows;
			}
			// The rebuild uses the option that ends up selected, not the one selected before the
			// refill.
			calculatemode = ((int)Form.CalculateMode.Value);
			CreateGridColumn();
		}

		internal void DoCalculateModeChange(object sender, EventArgs e)
		{
			// Rebuilds the tier columns for the new mode, which clears the existing column set,
			// and renames the print report to match.
			calculatemode = ((int)Form.CalculateMode.Value);
			CreateGridColumn();
			isChange = true;
			switch (calculatemode)
			{
				case 0:
					Form.PrintReport.ReportName = "按比例" + modetext + "方案";
					break;
				case 1:
					Form.PrintReport.ReportName = "按金额" + modetext + "方案";
					break;
			}
		}

		internal void DoGridChange(object sender, EventArgs e)
		{
			IList list = Form.Grid.SaveData();
			// The pick-up and calculation combos stay enabled only while every tier row is zero.
			// Changing either combo rebuilds the tier columns.
			Form.PickUpMode.IsEnabled = CheckGrid(list);
			Form.CalculateMode.IsEnabled = Form.PickUpMode.IsEnabled;
			// Edits on a read-only grid do not mark the plan as changed.
			if (!((XWGrid)sender).IsReadOnly)
			{
				isChange = true;
			}
		}

		/// <summary>
		/// Returns true when list is null or every row has zero lowerlimit, highlimit and profits.
		/// The loop stops at the first non-zero row.
		/// </summary>
		private bool CheckGrid(IList list)
		{
			bool f = true;
			if (list == null)
			{
				return f;
			}

			foreach (IHashObject row in list)
			{
				if (row.GetValue<decimal>("lowerlimit", 0) != 0)
				{
					f = false;
				}
				if (row.GetValue<decimal>("highlimit", 0) != 0)
				{
					f = false;
				}
				if (row.GetValue<decimal>("profits", 0) != 0)
				{
					f = false;
				}
				if (!f)
				{
					break;
				}

			}
			return f;
		}

		internal void DoSelectionAfterChanged(object sender, EventArgs e)
		{

			XWGrid grid = (XWGrid)sender;
			try
			{
				if (grid.Name == "Grid")
				{
					//删除网格中的空数据
					int row = Form.Grid.SelectedRowIndex;

					// Row 0 has no previous row, and only a focused lowerlimit cell is filled, so
					// other selections leave the data unchanged.
					if (row == 0)
					{
						return;
					}
					if (Form.Grid.FocusedColumn == null)
					{
						return;
					}
					if (Form.Grid.FocusedColumn.DataField != "lowerlimit")
					{
						return;
					}
					//带入上一行的上限值作为当前行的下限值。
					IHashObject builddata = Form.Grid.GetRowData(row - 1);
					if (builddata == null)
					{
						builddata = new HashObject();
					}
					IHashObject data = Form.Grid.SelectedRowData;
					if (data == null)
					{
						data = new HashObject();
					}
					// Copies the previous row's upper limit into this row's lower limit. For
					// example, a previous highlimit of 100 gives lowerlimit 100, which keeps the
					// tiers contiguous as CheckSave expects.
					data["lowerlimit"] = builddata.GetValue<decimal>("highlimit", 0);
					Form.Grid.ModifySelectedRowData(data);
					//解决回车数下限值带增文的bug
					Form.Grid.FocusSelectedRowColumn("lowerlimit");
				}
				else
				{
					if (grid.Name == "BtypeGrid")
					{
						#region 选择单位
						IHashObject data = Form.BtypeGrid.SelectedRowData;
						if (data == null || data.Count == 0)
						{
							return;
						}
						string busercode = data.GetValue<string>("busercode", string.Empty);
						string bfullname = data.GetValue<string>("bfullname", string.Empty);

						// In the unit and product grids, a selected row that has data but is
						// missing its code or its name is deleted.
						if (string.IsNullOrEmpty(busercode) || string.IsNullOrEmpty(bfullname))
						{
							Form.BtypeGrid.DeleteSelectedRow();
							return;
						}
						#endregion
					}
					else
					{
						#region 选择商品
						IHashObject data = Form.PtypeGrid.SelectedRowData;
						if (data == null || data.Count == 0)
						{
							return;
						}
						string pusercode = data.GetValue<string>("pusercode", string.Empty);
						string pfullname = data.GetValue<string>("pfullname", string.Empty);

						if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
						{
							Form.PtypeGrid.DeleteSelectedRow();
							return;
						}
						#endregion
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Records which column is being edited for comments_EnterPress.
		/// </summary>
		internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			string columns = e.Column.DataField;
			columnsName = columns;
		}

		internal void DoHelp(object sender, EventArgs e)
		{
			HelpOcx helpocx = new HelpOcx();
			// Opens the help topic that matches modetext.
			helpocx.UseHelpChm(modetext + "方案管理");
		}
		/// <summary>
		/// Deletes the selected row of the grid on the current tab: tab 0 is the tiers, tab 1 the
		/// units and tab 2 the products.
		/// </summary>
		internal void DoDeleteRoe(object sender, EventArgs e)
		{
			if (Form.PageControl.SelectedTabIndex == 0)
			{
				Form.Grid.DeleteSelectedRow();
			}
			if (Form.PageControl.SelectedTabIndex == 1)
			{
				Form.BtypeGrid.DeleteSelectedRow();
			}
			if (Form.PageControl.SelectedTabIndex == 2)
			{
				Form.PtypeGrid.DeleteSelectedRow();
			}
		}
	}
}
