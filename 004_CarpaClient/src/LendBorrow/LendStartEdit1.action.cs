/*
 * Drives a lending and borrowing edit page that has a borrow grid (`grid`) and a lend grid
 * (`LendGrid`), each with its own serial-number panel. Initialization asks the service whether the
 * product uses free items and goods numbers, shows or hides those columns, and allows editing only
 * when ServerContext "account" is true. On OK it checks the branch through Service.Account,
 * validates the rows of one or both grids, writes qty and nqty into each row, and sends everything
 * to Service.Add. Float quantities are recalculated from a per-product rate when a quantity column
 * changes. Serial load and add requests go to the borrow or lend panel depending on which grid
 * raised them.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections;
using CarpaClient.Utils;
using System.Windows.Controls;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using Carpa.Net;
using CarpaServer.LendBorrow.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.LendBorrow
{
	public partial class LendStartEdit1Action : PageAction<LendStartEdit1Form, LendStartEdit1ServiceProxy>
	{
		public LendStartEdit1Action(LendStartEdit1Form form) : base(form)
		{ }

		public LendStartEdit1Action()
		{ }

		protected override LendStartEdit1Form CreateForm()
		{
			return GamlReader.LoadForm<LendStartEdit1Form>("LendBorrow/LendStartEdit1.gaml");
		}

		public override void Initialize()
		{
			// Base initialization runs first because InitParams and FormEnable read columns and
			// controls from Form.
			base.Initialize();
			InitParams();
			FormEnable();

			// Each grid's itemid selector gets a reference to its own grid. This requires that
			// column to be an XWSelectorColumn whose Selector is an ItemSelectorInit.
			RegisterCustomSelectorEvent(Form.grid);
			RegisterCustomSelectorEvent(Form.LendGrid);
			Form.BorrowSerialPanel.IsExpanded = false;
            Form.LendSerialPanel.IsExpanded = false;
		}

		//序列号加载数据
		internal void DoLoadSerial(object sender, EventArgs e)
		{
			HashObject hoArgs = new HashObject();
			HashObject bill = ServerContext["bill"] as HashObject;
			// The borrow grid maps to serialtype 1 and the borrow panel. Any other sender maps to
			// serialtype 2 and the lend panel.
			bool ifBorrowPanel = sender == Form.grid;

			// With no bill in ServerContext, nothing is loaded.
			if (bill == null)
				return;

			hoArgs["ptypeid"] = bill["ptypeid"];
			hoArgs["ktypeid"] = bill["ktypeid"];
			hoArgs["btypeid"] = bill["btypeid"];
			hoArgs["serialtype"] = ifBorrowPanel ? 1 : 2;

			Run run = ifBorrowPanel ? Form.BorrowSerialPanelRunner : Form.LendSerialPanelRunner;
			IniSerialPanelAction action = run.ChildForm.Action as IniSerialPanelAction;

			// A child form whose action is not an IniSerialPanelAction is skipped without any
			// message.
			if (action == null)
				return;

			action.OnLoadSerial(sender, hoArgs);
		}

		//目标：将表格关联到存货编码的自由项选择器
		private void RegisterCustomSelectorEvent(DataGrid grid)
		{
			XWSelectorColumn itemidColumn = grid.Columns["itemid"] as XWSelectorColumn;
			(itemidColumn.Selector as ItemSelectorInit).grid = grid;
		}

		public void btnOkClick(object sender, EventArgs e)
		{
			// The branch account is checked before any grid data is collected.
			UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid")),"对应分支机构已经开账");

			IHashObject data = Form.SaveData();
			// The cast to ArrayList matters because ValiateData passes the list on to DelNullRow
			// as an ArrayList.
			ArrayList detail = (Form.grid as DataGrid).SaveData() as ArrayList;

			// The lend grid is validated only when serialRelation is on, and before the borrow
			// grid. details2 is added to the data only in that case.
			if (UserConfig.serialRelation)
			{
				IList detail2 = (Form.LendGrid as DataGrid).SaveData();

				ValiateData(detail2, false, data.GetValue<bool>("ifserial", false));
				data["details2"] = detail2;
			}

			// Validation also writes qty and nqty into each row, so the rows sent to Add carry
			// both values.
			ValiateData(detail,true, data.GetValue<bool>("ifserial", false));

			data["details"] = detail;
			// When ret is 0, DoOk runs from the success message's callback. Any other value shows
			// the server's msg.
			Service.Add(data, v =>
			{
				if(v.GetValue<int>("ret") == 0)
					MessageBox.Show("保存成功", () => 
					{
						Form.DoOk();
					});
				else
					MessageBox.Show(v["msg"].ToString());
			});
		}

		/// <summary>
		/// Each CheckError pairs a failing condition with its message. Rows that pass get qty and
		/// nqty filled in at the end.
		/// </summary>
		private void ValiateData(IList listDetail, bool ifBorrow, bool ifserial)
		{
			//根据参数“存货编码是否参与业务”判断“自由项”和"批号"是否被使用
			bool itemViable = SysData.IsFreeItem && itemProductEnable;
			bool goodsnumViable = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;

			// An empty list returns before anything runs, including the qty calculation.
			if (listDetail.Count == 0) return;

            // These are the fields handed to DelNullRow. borrow and lend are always included;
            // itemid and goodsnumber are added only when their columns are in use.
            var ls = new List<string> { "borrow", "lend" };
            if (itemViable)
                ls.Add("itemid");
            if (goodsnumViable)
                ls.Add("goodsnumber");

			CommonUtils.DelNullRow(listDetail as ArrayList, ls);

			string strMsg = "第【{0}】行没有填写";

            foreach (HashObject item in listDetail)
            {
                // __rowIndex is zero-based, so row 0 is reported as 【1】.
                int rowIndex = item.GetValue<int>("__rowIndex")+1;

                UIUtils.CheckError(itemViable && string.IsNullOrEmpty(item.GetValue<string>("itemid")), string.Format(strMsg + "自由项", rowIndex));
                UIUtils.CheckError(goodsnumViable && string.IsNullOrEmpty(item.GetValue<string>("goodsnumber")), string.Format(strMsg + "批号", rowIndex));

                // A row passes this check when either borrow or lend is filled in.
                UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("borrow")) && string.IsNullOrEmpty(item.GetValue<string>("lend")), string.Format(strMsg + "借进数量", rowIndex));
                UIUtils.CheckError(Convert.ToBoolean(this.ServerContext["floatnum"]) && string.IsNullOrEmpty(item.GetValue<string>("borrownqty")) && string.IsNullOrEmpty(item.GetValue<string>("lendnqty")), string.Format(strMsg + "借进浮动数量", rowIndex));

                UIUtils.CheckError(item.GetValue<decimal>("borrow",0) < 0, "借进数量不能为负数");
                UIUtils.CheckError(item.GetValue<decimal>("lend", 0) < 0, "借出数量不能为负数");
                UIUtils.CheckError(Convert.ToBoolean(this.ServerContext["floatnum"]) && item.GetValue<decimal>("borrownqty") < 0, string.Format("第【{0}】行，借进浮动数量不能为负", rowIndex));
                UIUtils.CheckError(Convert.ToBoolean(this.ServerContext["floatnum"]) && item.GetValue<decimal>("lendnqty") < 0, string.Format("第【{0}】行，借出浮动数量不能为负", rowIndex));

                if (Convert.ToBoolean(this.ServerContext["floatnum"]))
                {
                    // For example, borrow 0 with borrownqty 2 fails. A missing borrow counts as 0
                    // through the default value.
                    UIUtils.CheckError(item.GetValue<decimal>("borrow", 0) == 0 && item.GetValue<decimal>("borrownqty", 0) > 0, "借进数量为零但借进浮动数量不为零");
                    UIUtils.CheckError(item.GetValue<decimal>("lend", 0) == 0 && item.GetValue<decimal>("lendnqty", 0) > 0, "借出数量为零但借出浮动数量不为零");
                }

				// Serial counts are checked only when serialRelation is on and the form's ifserial
				// is true.
				if (UserConfig.serialRelation && ifserial)
				{
					ValidateSerialCount(item, ifBorrow);
				}

                // Every row is compared with every other row, and item.Equals skips the row
                // itself. With free items in use, two rows clash when both itemid and goodsnumber
                // match. For example, rows 1 and 3 with the same itemid and empty goodsnumber are
                // reported as 【1】 and 【3】.
                foreach (HashObject other in listDetail)
                {
                    UIUtils.CheckError(!item.Equals(other) && itemViable && item.GetValue<string>("itemid", string.Empty) == other.GetValue<string>("itemid", string.Empty) && item.GetValue<string>("goodsnumber", string.Empty) == other.GetValue<string>("goodsnumber", string.Empty), string.Format("第【{0}】行与【{1}】行存在相同的 {2} {3} 的数据！", rowIndex, other.GetValue<int>("__rowIndex") + 1, itemViable ? "自由项" : "", goodsnumViable ? "批号" : ""));
                }
            }

            foreach (HashObject item in listDetail)
            {
                item["qty"] = Convert.ToDouble(item.GetValue<string>("borrow")) - Convert.ToDouble(item.GetValue<string>("lend"));
                item["nqty"] = item.GetValue<double>("borrownqty") - item.GetValue<double>("lendnqty");
            }
		}

		//序列号参与业务的情况下，序列号个数与数量必须相等
		private void ValidateSerialCount(IHashObject data, bool ifBorrow)
		{
			// A null row is skipped.
			if (data == null)
				return;

			// The flag is stored under both key spellings.
			data["ifBorrow"] = ifBorrow ? 1 : 0;
			data["ifborrow"] = data["ifBorrow"];
			// The serial text is split on its separator, and empty pieces are not counted. So a
			// trailing separator after two serials still counts as 2.
			String[] s = data.GetValue<string>("serial", String.Empty).Split('я');

			int serialCount = s.Count(item => !string.IsNullOrEmpty(item));

			if (ifBorrow)
			{
				// The count must match exactly. For example, borrow 3 with two serials fails.
				int borrow = Convert.ToInt32(data["borrow"]);
				UIUtils.CheckError(borrow != serialCount, String.Format("借进序列号第【{0}】行序列号个数不正确", data.GetValue<int>("__rowIndex") + 1));
			}
			else
			{
				int lend = Convert.ToInt32(data["lend"]);
				UIUtils.CheckError(lend != serialCount, String.Format("借出序列号第【{0}】行序列号个数不正确", data.GetValue<int>("__rowIndex") + 1));
			}
		}

		/// <summary>
		/// Both flags stay false until InitParams fills them from the service. ValiateData reads
		/// them.
		/// </summary>
		private bool itemProductEnable = false;
		private bool goodsNumProductEnable = false;

		public void InitParams()
		{
			XWSelectorColumn item = (Form.grid as DataGrid).Columns["itemid"] as XWSelectorColumn;
            XWSelectorColumn lendItem = (Form.LendGrid as DataGrid).Columns["itemid"] as XWSelectorColumn;
			TextColumn goodsNumColumnLend = (Form.LendGrid as DataGrid).Columns["goodsnumber"] as TextColumn;
			TextColumn goodsNumColumn = (Form.grid as DataGrid).Columns["goodsnumber"] as TextColumn;

			string ptypeid = PageParams.GetValue<string>("ptypeid");
			// Both flags come from blocking service calls keyed by the page's ptypeid.
			goodsNumProductEnable = Service.GoodsNumProduct(ptypeid);
			itemProductEnable = Service.ItemProduct(ptypeid);

			// The borrow and lend grids always get the same column visibility.
			lendItem.IsVisible = item.IsVisible = SysData.IsFreeItem && itemProductEnable;
			goodsNumColumn.IsVisible = goodsNumColumnLend.IsVisible = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;

            // The widths of hidden columns are read from the borrow grid and added up.
            double noneExistedWidth = 0;

            if (!item.IsVisible)
            {
                noneExistedWidth += item.Width.Value;
            }

            if (!goodsNumColumn.IsVisible)
            {
                noneExistedWidth += goodsNumColumn.Width.Value;
            }

            // ifDo hands the freed width to one column only: itemid if it is visible, otherwise
            // goodsnumber. For example, with itemid hidden at width 80 and goodsnumber at 100,
            // goodsnumber becomes 180 in both grids. If both are hidden, nothing is widened.
            bool ifDo = true;

            if (ifDo && item.IsVisible)
            {
                item.Width = lendItem.Width = new DataGridLength(item.Width.Value + noneExistedWidth);
                ifDo = false;
            }

            if (ifDo && goodsNumColumn.IsVisible)
            {
                goodsNumColumn.Width = goodsNumColumnLend.Width = new DataGridLength(goodsNumColumn.Width.Value + noneExistedWidth);

            }
			//存货编码的自由项与本地自由项进行关联
			Service.GetItemInfo(ptypeid,v =>
			{
                if (itemProductEnable)
                {
                    (item.Selector as ItemSelectorInit).CustomItemId = v.GetValue<string>("customitemid");
                    (item.Selector as ItemSelectorInit).CustomItemName = v.GetValue<string>("customitemname");
                    (item.Selector as ItemSelectorInit).CustomItemFrom = v.GetValue<string>("customitemfrom");

                    (lendItem.Selector as ItemSelectorInit).CustomItemId = v.GetValue<string>("customitemid");
                    (lendItem.Selector as ItemSelectorInit).CustomItemName = v.GetValue<string>("customitemname");
                    (lendItem.Selector as ItemSelectorInit).CustomItemFrom = v.GetValue<string>("customitemfrom");
                }
			});
		}

		private void FormEnable()
		{
			// The same account flag enables both grids and the OK button.
			bool flag = Convert.ToBoolean(ServerContext["account"]);
			Form.grid.IsEnabled = Form.LendGrid.IsEnabled = flag;
			Form.btnOk.IsEnabled = flag;
		}

        //借进浮动数量和借出浮动数量的自动计算
        public void CalcNqty(object sender, EventArgs e)
        {
            // The row index and row data are captured before the asynchronous rate call. Because
            // of that, the result is written to the row that was edited, even if the selection
            // changes meanwhile.
            if (Convert.ToBoolean(ServerContext["floatnum"]))
            {
                var ifborrow = (sender as XWNumberColumn).OwningGrid == Form.grid;
                var row = ifborrow ? Form.grid.SelectedRowIndex : Form.LendGrid.SelectedRowIndex;
                var ho = ifborrow ? Form.grid.GetRowData(row) : Form.LendGrid.GetRowData(row);
                Service.NqtyRate(PageParams.GetValue<string>("ptypeid"), v =>
                {
                    // nqty is the quantity times the rate, rounded through ToQty. For example,
                    // borrow 4 with rate 0.5 gives 2. An empty quantity clears nqty.
                    if ((sender as XWNumberColumn).DataField == "borrow")
                        if (string.IsNullOrEmpty(ho.GetValue<string>("borrow")))
                            ho["borrownqty"] = null;
                        else
                            ho["borrownqty"] = (Convert.ToDecimal(ho["borrow"]) * v).ToQty();
                    else
                        if (string.IsNullOrEmpty(ho.GetValue<string>("lend")))
                            ho["lendnqty"] = null;
                        else
                            ho["lendnqty"] = (Convert.ToDecimal(ho["lend"]) * v).ToQty();

                    // The row is written back to the grid it came from.
                    if (ifborrow)
                    {
                        Form.grid.ModifyRowData(row, ho, true);
                    }
                    else
                    {
                        Form.LendGrid.ModifyRowData(row, ho, true);
                    }
                });
            }
        }
   
		//序列号列显示内容
		internal void OnGetDisplayText(object sender, ColumnGetDisplayTextEventArgs args)
		{
			IHashObject data = args.RowData as IHashObject;

			if (data == null)
				return;

			// Rows without serial text keep their default display. Rows with serial text show a
			// check mark.
			if (string.IsNullOrEmpty(data.GetValue<string>("serial")))
				return;

			args.Text = "√";
		}

		//目标： 当在存货编码选择器中按回车键，自动添加一行序列号
		internal void OnEnterPress(object sender, SelectorEnterPressEventArgs args)
		{
            // The owning grid decides which serial panel receives the editor's text as a new
            // serial.
            Run run = (sender as SelectorColumn).OwningGrid == Form.grid ? Form.BorrowSerialPanelRunner : Form.LendSerialPanelRunner;
            IniSerialPanelAction action = run.ChildForm.Action as IniSerialPanelAction;

			if (action == null)
				return;

			action.AddNewSerial((args.Edit as EditBase).Text);
		}
	}
}
