/*
 * Drives the setup and checks of the POS gift-promotion bill page. DoFormLoading loads patterns,
 * bill data and grid columns, and Initialize loads saved detail rows and hooks grid events;
 * Form_Loaded then locks conditions and applies export rights. BaseBeforeSaveBill validates the
 * header through UIUtils.CheckError, and the unit-selection handlers rewrite unit, unit-name and
 * barcode fields on the selected row and set saveTag. The GridUp property switches between the two
 * upper grids, so every upper-grid handler is hooked on both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Input;
using GraspControls.Tc;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using CarpaClient.Other;
using CarpaServer;
using Carpa.Collections;
using CarpaServer.Bill.OtherBill.Proxy;
using PrintAndExportLimit = SelneFen.Utils.PrintAndExportLimit;

namespace CarpaClient.Bill.OtherBill
{
	public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
	{
		/// <summary>
		/// Reads as 0 whenever RbBind is checked, whatever was stored; the setter always stores the
		/// value.
		/// </summary>
		private int UpNumber
		{
			get
			{
				if (!Form.RbBind.IsChecked)
					return upnumber;
				else
					return 0;
			}
			set { upnumber = value; }
		}

		/// <summary>
		/// Checks run in a fixed order: role lists, use of promotion goods, name, number, dates,
		/// times and handler. Each failure focuses the offending control before raising its
		/// message.
		/// </summary>
		public void BaseBeforeSaveBill()
		{
			CheckRoleData();

			// A vchcode of 0 marks a bill not yet saved, so there is nothing to check for use in
			// bills.
			if (this.vchcode != 0)
			{
				// A saved bill (one with a vchcode) cannot be changed once its promotion goods are
				// used in a bill.
				UIUtils.CheckError(Service.IsExistPromoPtypeInBill(this.vchcode), "促销商品已被使用，不能修改该促销单！");
			}

			if (string.IsNullOrEmpty(Form.PromoName.Text.Trim()))
			{
				Form.PromoName.Focus(true);
				UIUtils.CheckError(true, "促销单名称不能为空，请修改！");
			}

			string number = Form.PromoNumber.Text.Trim();
			// The extra condition leaves out the bill's own record, so saving an existing bill
			// again does not match itself; for vchcode 15 the filter is "and vchcode <> 15".
			bool f = Service.IsRepeatRec("PromoNDX", "number", number, "c", string.Format("and vchcode <> {0}", this.vchcode.ToString()));
			if (f)
			{
				Form.PromoNumber.Focus(true);
				// Only one of these two checks can fire, because they test opposite conditions on
				// the number; the message depends on whether the number is empty.
				UIUtils.CheckError(string.IsNullOrEmpty(number), "促销单编号为空的单据已经存在，请修改！");
				UIUtils.CheckError(!string.IsNullOrEmpty(number), string.Format("促销单编号为【{0}】单据已经存在，请修改！", number));
			}

			//开始日期不能大于结束日期
			if (Form.StartDate.Date > Form.EndDate.Date)
			{
				Form.StartDate.Focus(true);
				UIUtils.CheckError(true, "开始日期不能大于结束日期");
			}

			//判断促销单结束日期和开始日期最长天数
			if ((Form.EndDate.Date - Form.StartDate.Date) > TimeSpan.FromDays(365))
			{
				// The test is strict, so a span of exactly 365 days passes and 366 days fails.
				Form.StartDate.Focus(true);
				UIUtils.CheckError(true, "促销单的结束日期和开始日期之差不能超过365天");
			}

			//开始时间和结束时间互相比较
			if (Convert.ToDateTime(Form.StartTime.Value) > Convert.ToDateTime(Form.EndTime.Value))
			{
				// Compares the two time values as full DateTime values after Convert.ToDateTime.
				Form.StartTime.Focus(true);
				UIUtils.CheckError(true, "开始时间不能大于结束时间");
			}

			//描述：代码实现经手人被分类时验证
			if (Form.Etype.Text != "" && GoodsService.Ischeckcalss("E", Form.Etype.Value.ToString()))
			{
				Form.Etype.Focus(true);
				UIUtils.CheckError(true, "经手人已经被分类，请重新选择！");
			}

			//描述：代码实现经手人被删除时验证
			if (Form.Etype.Text != "" && GoodsService.Ischeckdel("E", Form.Etype.Value.ToString()))
			{
				Form.Etype.Focus(true);
				UIUtils.CheckError(true, "经手人已经被删除，请重新选择！");
			}
		}

		/// <summary>
		/// Validates the customer-type and member-type lists only when their selector is at index
		/// 1. On an error it switches to that list's tab before raising the message.
		/// </summary>
		internal void CheckRoleData()
		{
			string msg = string.Empty;

			//对客类型
			if (Form.Ktype.SelectedIndex == 1)
			{
				msg = Common.SalesCommon.GetRoleErrMsg(Form.Grid_KT, Form.TabKT.Caption);
				if (!string.IsNullOrEmpty(msg))
				{
					Form.pageControl.SelectedTabIndex = 1;
					Form.Grid_KT.Focus();
					UIUtils.CheckError(true, msg);
				}
			}

			//会员类型
			if (Form.VType.SelectedIndex == 1)
			{
				msg = Common.SalesCommon.GetRoleErrMsg(Form.Grid_VT, Form.TabVT.Caption);
				if (!string.IsNullOrEmpty(msg))
				{
					// The member-type tab moves one place right when the customer-type tab is
					// present: index 2 with Ktype at index 1, otherwise index 1.
					Form.pageControl.SelectedTabIndex = (Form.Ktype.SelectedIndex == 1 ? 2 : 1);
					Form.Grid_VT.Focus();
					UIUtils.CheckError(true, msg);
				}
			}
		}
		protected void ReportPrintLimit()
		{
			// With the print right for PPROMO nothing changes; without it, the limiter is built
			// with print off and export on.
			bool print = LimitUtils.Limit(PPROMO, OperatorLimit.ReportPrint, 0);
			if (print)
				return;
			PrintAndExportLimit pLimit = new PrintAndExportLimit(this.Form);
			pLimit.IsExport = true;
			pLimit.IsPrint = print;
			pLimit.XWPrintAllow();
			pLimit.GridAllowExport();
			pLimit.VisiblePannel();
		}

		/// <summary>
		/// Opens the unit dialog for the selected upper-grid row, only for ptypetype 0 and never in
		/// query state. The Ok handler is attached after ExecuteModal returns.
		/// </summary>
		internal void DoUpUnameClick(object sender, EventArgs e)
		{
			IHashObject rowdata = GridUp.SelectedRowData;
			if (isNull(rowdata))
				return;
			if (billCurrentState == BillCurrentState.Query) return;

			IHashObject ptypeRet = GridUp.SelectedRowData;
			if (ptypeRet.GetValue<int>("ptypetype", 0) == 0)
			{
				BillPtypeUnitAction act = new BillPtypeUnitAction();
				act.PageParams["ptypeid"] = ptypeRet["ptypeid"];
				act.PageParams["pfullname"] = ptypeRet["pfullname"];
				act.ExecuteModal();
				act.Form.Ok += (sender1, e1) =>
					{
						IHashObject rows = act.Form.Grid.SelectedRowData;
						int ucode = rows.GetValue<int>("ucode", 0);
						ptypeRet["uname"] = rows["unit1"];
						ptypeRet["unit"] = ucode;
						// With a unit rate of 0 or less the alert returns before the row is
						// redrawn or saveTag is set.
						if (rows.GetValue<decimal>("urate", 0.0m) <= 0)
						{
							UIUtils.CheckAlert(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
							return;
						}
						//复制商品并修改辅助单位后计算曾经设置过的该商品的售价
						if (PromoPattern == 8)
						{
							// Only pattern 8 recomputes the retail price after the unit changes.
							SalesCommon.GetRetailPrice(ptypeRet);
						}
						GridUp.ModifySelectedRowData(ptypeRet);
						saveTag = true;
					};
			}
		}

		/// <summary>
		/// 描述：选择单位
		/// </summary>
		internal void DoUnameClick(object sender, EventArgs e)
		{
			// Works on the lower grid; rows without a pusercode are ignored. Non-zero ptypetype
			// rows skip the dialog and only call SaveToRecord.
			if (isNull(Grid.SelectedRowData))
				return;
			if (billCurrentState == BillCurrentState.Query) return;
			IHashObject rowdata = Grid.SelectedRowData;
			if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode")))
				return;
			if (rowdata.GetValue<int>("ptypetype", 0) == 0)
			{
				BillPtypeUnitAction act = new BillPtypeUnitAction();
				act.PageParams["ptypeid"] = rowdata["ptypeid"];
				act.PageParams["pfullname"] = rowdata["pfullname"];
				act.ExecuteModal();
				act.Form.Ok += (sender1, e1) =>
				{
					IHashObject ptypeRet = act.Form.Grid.SelectedRowData;
					// The rate is checked before any field is written, so a zero-rate choice
					// closes the dialog and leaves the row as it was.
					if (ptypeRet.GetValue<decimal>("urate", 0.0m) <= 0)
					{
						act.Form.Close();
						UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
						return;
					}
					int ucode = ptypeRet.GetValue<int>("ucode", 0);
					rowdata["uname"] = ptypeRet["unit1"];
					rowdata["ucode"] = ucode;
					rowdata["unit"] = ucode;
					// Unlike the upper-grid handler, this one also writes ucode and unitrate to
					// the row.
					rowdata["unitrate"] = ptypeRet["urate"];
					Grid.ModifySelectedRowData(rowdata);
					SaveToRecord();
					saveTag = true;
				};
				return;
			}
			else
				SaveToRecord();
		}

		private void DoGridKeyDown(object sender, KeyEventArgs e)
		{
			// Only the U key is passed on; DoKeyCtrlU itself checks that Control is held.
			if (e.Key == Key.U)
				DoKeyCtrlU(sender);
		}

		/// <summary>
		/// 描述：Ctrl+U
		/// </summary>
		internal void DoKeyCtrlU(object sender)
		{

			if (billCurrentState == BillCurrentState.Query) return;
			if (!KeyboardUtils.IsControlKeyDown) return;
			// The sender must be an XWGrid, because the key handler is attached to all three
			// grids.
			XWGrid grid = (XWGrid)sender;
			IHashObject rowdata = grid.SelectedRowData;
			if (isNull(rowdata)) return;
			// GetUnitInfo answers through the callback, so the row is updated only when it
			// returns, and an empty or null result changes nothing.
			BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty), rowdata.GetValue<string>("uname", string.Empty), "C", (IHashObject selectData) =>
			{
				if (selectData == null || selectData.Count == 0)
				{
					return;
				}
				int ucode = selectData.GetValue<int>("ucode", 0);
				rowdata["uname"] = selectData["uname"];
				rowdata["unit"] = ucode;
				// A ucode of 0 reads "basebarcode" from the ptype cache; any other ucode reads
				// "assbarcode" plus that code, e.g. ucode 2 gives "assbarcode2".
				string barcodekey = ucode == 0 ? "basebarcode" : "assbarcode";
				barcodekey = barcodekey == "assbarcode" ? barcodekey + ucode.ToString() : barcodekey;

				rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata.GetValue<string>("ptypeid", string.Empty), barcodekey);

				//复制商品并修改辅助单位后计算曾经设置过的该商品的售价
				if (grid == GridUp && PromoPattern == 8)
				{
					SalesCommon.GetRetailPrice(rowdata);
				}

				grid.ModifySelectedRowData(rowdata);

				saveTag = true;
			});
		}

		internal void DoWeekChange(object sender, EventArgs e)
		{
			saveTag = true;
		}

		internal void DoHelp(object sender, EventArgs e)
		{
			HelpOcx ocx = new HelpOcx();
			ocx.UseHelpChm("POS赠品促销");
		}

		/// <summary>
		/// Checks each listed goods item against the ptype cache and rejects the first one found
		/// that fails.
		/// </summary>
		private bool CheckPtypeType(IList list)
		{
			int i = 0;
			int tempInt;
			string ptypeid;
			IHashObject ptypeObj;
			foreach (IHashObject item in list)
			{
				// The counter rises before any skip, so null or uncached rows still count and the
				// message gives the row's 1-based place in the list.
				i++;
				tempInt = -1;
				if (isNull(item))
					continue;

				ptypeid = item.GetValue<string>("ptypeid", string.Empty);
				if (string.IsNullOrEmpty(ptypeid))
					continue;
				ptypeObj = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
				if (ptypeObj == null)
					continue;

				// Rejects a non-zero costmode, a non-zero pgmancode and an snmancode of 1. An
				// empty list returns true.
				tempInt = ptypeObj.GetValue<int>("costmode", 0);
				if (tempInt != 0)
				{
					Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是非移动加权平均成本算法的商品！不能保存！", i));
					return false;
				}

				tempInt = ptypeObj.GetValue<int>("pgmancode", 0);
				if (tempInt != 0)
				{
					Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是明细码商品！不能保存！", i));
					return false;
				}

				tempInt = ptypeObj.GetValue<int>("snmancode", 0);
				if (tempInt == 1)
				{
					Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是序列号商品！不能保存！", i));
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 初始化促销模式
		/// </summary>
		public void InitPromoPatterns()
		{
			// Type 2 leaves at once, so the list below is only rebuilt for other types.
			if (this.PromoType == 2) return;//特价促销不初始化

			bool isShow = false;
			int oldValue = 0;

			//原始值不为0时取原始值
			if (((DropDownEdit)Form.PromoPattern).Items.Count > 0 || this.PromoPatternInitValue != 0)
			{
				// PromoPatternInitValue is used once and then cleared, so later rebuilds keep the
				// value currently chosen in the dropdown.
				if (this.PromoPatternInitValue > 0)
				{
					oldValue = this.PromoPatternInitValue;
					this.PromoPatternInitValue = 0;
				}
				else
					int.TryParse(Form.PromoPattern.Value.ToString(), out oldValue);
			}
			((DropDownEdit)Form.PromoPattern).Items.Clear();
			foreach (int patternKey in PROMO_PATTERNS.Keys)
			{
				isShow = false;

                if (this.PromoType == 2)//满赠促销
                {
                    if (patternKey == 1 || patternKey == 2 || patternKey == 8)
                        isShow = true;
                }

				// For type 4: count 0 shows patterns 3 and 4; count 1 unbound shows 3 to 7; count
				// 1 bound shows 3 to 6.
				if (this.PromoType == 4)//买赠促销
				{
					if (this.PromoCount == 0)//单次赠品
					{
						if (patternKey == 3 || patternKey == 4)
							isShow = true;
					}

					if (this.PromoCount == 1 && !Form.RbBind.IsChecked)//赠品可选
					{
						if (patternKey == 3 || patternKey == 4 || patternKey == 5 || patternKey == 6 || patternKey == 7)
							isShow = true;
					}

					if (this.PromoCount == 1 && Form.RbBind.IsChecked)//赠品捆绑
					{
						if (patternKey == 3 || patternKey == 4 || patternKey == 5 || patternKey == 6)
							isShow = true;
					}
				}
				if (isShow)
				{
					ListItem item = new ListItem();
					item.Value = patternKey;
					item.Text = PROMO_PATTERNS[patternKey];
					((DropDownEdit)Form.PromoPattern).Items.Add(item);
				}
			}

			((DropDownEdit)Form.PromoPattern).SelectedIndex = 0;
			// Selects the first item, then goes back to the previous pattern if it is still
			// listed. For example, a 7 chosen before RbBind was checked is no longer listed, so
			// the first item stays.
			foreach (ListItem item in ((DropDownEdit)Form.PromoPattern).Items)
			{
				if ((int)item.Value == oldValue)
				{
					Form.PromoPattern.Value = (int)item.Value;
					break;
				}
			}
		}
		/// <summary>
		/// 获取促销模式对应的默认单位名称
		/// </summary>
		/// <returns></returns>
		public string GetPatternName()
		{
			// Patterns 1, 3 and 4 give amount, and 2, 5 and 6 give quantity; any other value,
			// including 7 and 8, gives an empty string.
			switch (PromoPattern)
			{
				case 1://买A金额以上送B
				case 3://买A金额以上送指定金额的B
				case 4://买A金额以上送指定数量的B
					return "金额";
				case 2://买A数量以上送B
				case 5://买A数量以上送指定金额的B
				case 6://买A数量以上送指定数量的B
					return "数量";
			}
			return "";
		}

        /// <summary>
        /// 描述：多个控件调用，商品均为GridUp，响应Form.Bill.Checked为false时前提事件，新增响应Form.Bill.Checked为false且PromoPattern为8时的GridUp2前提事件。
        /// </summary>
        public XWGrid GridUp
        {
            // Form.GridUp is returned only when Bill is checked and the pattern is not 8; every
            // other case uses GridUp2.
            get
            {
                if (!Form.Bill.IsChecked || PromoPattern == 8)
                    return Form.GridUp2;
                else
                    return Form.GridUp;
            }
        }
		
		public XWGrid Grid { get { return Form.Grid; } }
		#region Form事件
		internal void DoFormLoading(object sender, EventArgs e)
		{
			// Patterns are loaded before the bill data, and the bill data before the grid fields
			// are set up.
			this.LoadPromoPatterns();

			this.BeforeFormShow();
            this.LoadBillData();
			InitGridFields();

			//描述 初始化多选列表设定
			SalesCommon.DoInitMultiSelGrid(Form.Grid_KT);
			Form.Grid_KT.Change += DoPromoNameChange;
			//描述 初始化多选列表设定
			SalesCommon.DoInitMultiSelGrid(Form.Grid_VT);
			Form.Grid_VT.Change += DoPromoNameChange;
			// The member-type grid goes in the button's Tag before the shared delete handler is
			// attached.
			Form.DelVT.Tag = Form.Grid_VT;
			Form.DelVT.Click += CarpaClient.Common.SalesCommon.DeleteVipCardType;

			this.Form.PageTitle.Text = this.GetTitle();
			this.Form.IsAlone.IsVisible = false;
			this.Form.IsRepeatUse.IsVisible = false;
			Form.Radlow.IsChecked = true;
			Form.RadUp.IsChecked = false;

			//小数位及格式化
			((NumberColumn)this.Grid.Columns["addtotal"]).DecimalPrecision
				= 10 + DitDefInfo.DitTotal;
			((NumberColumn)this.Grid.Columns["addtotal"]).DecimalScale = DitDefInfo.DitTotal;

			((NumberColumn)this.Grid.Columns["giftqty"]).DecimalPrecision
				= 10 + DitDefInfo.DitQty;
			((NumberColumn)this.Grid.Columns["giftqty"]).DecimalScale = DitDefInfo.DitQty;
			this.Grid.Columns["giftqty"].TextAlign = HorizontalAlignment.Left;

			// Without query right 441, formula input is turned off on the lower grid and both
			// upper grids.
			if (!LimitUtils.Limit(441, OperatorLimit.Query, 0))//000046 操作：禁用公式
			{
				this.Form.Grid.AllowExpression = false;
                this.Form.GridUp.AllowExpression = false;
                this.Form.GridUp2.AllowExpression = false;
			}
		}

		public override void Initialize()
		{
			// The base class runs first, then the detail rows are loaded for a saved bill.
			base.Initialize();

			//查询或修改时初始化上下网格数据
			if (vchcode != 0)
			{
				LoadUpPromoDly();
				LoadDownPromoDly();
			}
			else
			{
				Form.Radlow.IsChecked = true;
				Form.RadUp.IsChecked = false;
			}

			//如果是草稿单据，清空编码，操作状态置为新增
			if (this.billOpenState == BillOpenState.Draft)
			{
				// With vchcode reset to 0, the draft goes through later checks as a new bill, so
				// the used-in-bill check in BaseBeforeSaveBill is skipped.
				vchcode = 0;
				saveTag = true;
			}

			//打印输出
			{
				ReportCommons.SetReportField(Form);
				// Precision is always the scale plus 10; with DitTotal 2 the total gets precision
				// 12 and scale 2.
				this.Form.Total.DecimalScale = DitDefInfo.DitTotal;
				this.Form.Total.DecimalPrecision
					= 10 + this.Form.Total.DecimalScale;
				this.Form.LBtnQty.DecimalScale = DitDefInfo.DitQty;
				this.Form.LBtnQty.DecimalPrecision
					= 10 + this.Form.LBtnQty.DecimalScale;
				this.Form.LBtnTotal.DecimalScale = DitDefInfo.DitTotal;
				this.Form.LBtnTotal.DecimalPrecision
					= 10 + this.Form.LBtnTotal.DecimalScale;
				Common.ReportCommon.GridRowDeleted(Form.Grid);
				Common.ReportCommon.GridRowDeleted(Form.GridUp);
				Common.ReportCommon.GridRowDeleted(Form.GridUp2);
				Common.ReportCommon.GridRowDeleted(Form.Grid_KT);
				Common.ReportCommon.GridRowDeleted(Form.Grid_VT);

			}
			//描述：按键快捷操作
			//描述：快捷键为Ctrl+U
			Form.GridUp.KeyDown += DoGridKeyDown;
			Form.GridUp.PopopMenuLoaded += this.GridUp_PopopMenuLoaded;
			Form.GridUp.SelectedRowDeleting += GridUp_SelectedRowDeleting;
			Form.GridUp.RowEnterPress += GridUp_RowEnterPress;
			Form.GridUp.RowDeleted += GridRowDeleted;
            // Both upper grids get the same handlers, because GridUp can return either one
            // depending on Bill and the pattern.
            this.Form.GridUp.CellClick += DoSelectionUpBeforeChanged;
            Form.GridUp.AfterReset += new EventHandler(DoAfterReset);
            Form.GridUp2.AfterReset += new EventHandler(DoAfterReset);
            Form.GridUp2.KeyDown += DoGridKeyDown;
            Form.GridUp2.PopopMenuLoaded += this.GridUp_PopopMenuLoaded;
            Form.GridUp2.SelectedRowDeleting += GridUp_SelectedRowDeleting;
            Form.GridUp2.RowEnterPress += GridUp_RowEnterPress;
            Form.GridUp2.RowDeleted += GridRowDeleted;
            this.Form.GridUp2.CellClick += DoSelectionUpBeforeChanged;
			Form.Grid.KeyDown += DoGridKeyDown;
			Form.Grid.PopopMenuLoaded += this.Grid_PopopMenuLoaded;
			Form.Grid.RowEnterPress += Grid_RowEnterPress;
			Form.Grid.RowDoubleClick += Grid_RowDoubleClick;
			Form.Grid.RowDeleted += GridRowDeleted;


			//报表
			Form.PrintReport.Grid = "Grid";
			// The report name uses the pattern text shown at this point, the title followed by the
			// pattern.
			Form.PrintReport.ReportName = this.GetTitle() + Form.PromoPattern.Text;
			Form.PrintReport.GetMasterData += DoPrintReportGetMasterData;
			Form.PrintReport.InitDetailList += doInitDetailList;

			//描述：光标放在促销单名称上
			this.Form.PromoName.Focus(true);
			this.Form.limit.Value = 702;
			this.Form.limittype.Value = OperatorLimit.DateLock;

			//页面加载结束后设置单选controlmode
			this.Form.Loaded += Form_Loaded;

			this.RegisterModeEvent();

			//人员帮助
			this.Form.Etype.Mode = GraspSelectorManager.FindSelector(Form.Etype.TypeName,
				Form.Etype.ModeName);
			// The code unit is removed from the handler selector.
			Form.Etype.Mode.Units.Remove(SelectorUnit.Code);

			//描述：设置列增加列，删除列功能为false
			this.Form.Grid.AllowAddColumn = false;
            
		}

		void Form_Loaded(object sender, EventArgs e)
		{
			// A grid that already has rows disables the condition controls.
			if (!GridIsEmpty())
			{
				SetCondEnabled(false);
			}
			// Called with throwaway arguments to apply the initial selection; isFirstLoad is
			// cleared only afterwards.
			rbAllClick(new object(), new EventArgs());
			isFirstLoad = false;

			// Without query right 426, export is turned off on all three grids.
			if (!LimitUtils.Limit(426, OperatorLimit.Query, 0))
            {
                Form.Grid.AllowExport = false;
                Form.GridUp.AllowExport = false;
                Form.GridUp2.AllowExport = false;
            }
		}

		#endregion
	}
}
