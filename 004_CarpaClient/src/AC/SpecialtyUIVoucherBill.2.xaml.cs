/*
 * Binds a list of voucher line hashes onto a grid of per-row controls: a summary selector, an
 * account selector, and paired debit and credit amount inputs, each with a display label or view.
 * GridDataMap adds extra UI rows if needed, gives defaults to lines without mcid, fills each row's
 * controls and the BL balance panel for the remembered row, then recomputes totals once. ClearGrid
 * and ClearFooter reset the data slots, the controls and the footer fields. CreateColumnControl
 * builds one row's bordered cells and hooks their events to shared handlers. GridDataList and
 * GridControls are read by the same index, and accountLimitFlag, set during mapping, is consumed
 * by the summary selector's selection handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Net;
using CarpaServer.AC.Proxy;
using CommonAttribute;
using System.Linq;
using System.Windows.Browser;
using Carpa;
using Label = Galbenia.Windows.Controls.Label;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AC
{
	//所有的菜单界面都应该继承Form
	public partial class SpecialtyUIVoucherBill : Form
    {
        #region 主界面数据对象映射
        /// <summary>
        /// 主界面功能：FGridDataList 添加到m_GridDataList，界面控件数据初始化和反转
        /// </summary>
        /// <param name="FGridDataList"></param>
		public void GridDataMap(IList FGridDataList)
		{
            // Grows the grid before binding when the incoming list is at least DetailRowCount
            // long. The loop runs Count − DetailRowCount + 1 times, so 10 lines against
            // DetailRowCount 8 create 3 UI rows, and equal counts still create one.
            if (FGridDataList.Count >= DetailRowCount)//如果数据比界面要多
            {
                //在第一行前插入若干行
                for (int I = 0;
                    I <= FGridDataList.Count - DetailRowCount;
                    I++)
                {
                    // Every extra row is created with the same argument, -999, not with a
                    // per-iteration index.
                    CreateUIRow(-999);
                }
            }

            //全场合计
            int SELECTED_ROW = 0;
            // BL.Tag holds a one-based row number, and subtracting one gives the GridDataList
            // index whose balance and currency BL shows. For example, Tag 3 selects index 2.
            if (BL.Visibility == Visibility.Visible)
            {
                SELECTED_ROW = Convert.ToInt32(BL.Tag) - 1;
            }

            for (int I = 0; I < FGridDataList.Count; I++) //遍历原始数据
            {
                // Lines without an mcid key get defaults: mcid and cid 0, rate 1, moneytype 1. The
                // keys are added to the caller's own objects, so FGridDataList carries the
                // defaults afterwards too.
                if (!(FGridDataList[I] as HashObject).ContainsKey("mcid"))
                {
                    IHashObject Item = FGridDataList[I] as HashObject;
                    Item["mcid"] = 0;
                    Item["cid"] = 0;
                    Item["rate"] = 1;
                    Item["moneytype"] = 1;

                    FGridDataList[I] = Item;
                }
                //修改的数据
                GridDataList[I] = FGridDataList[I]; //设置数据对应的界面控件
                // GridDataList and GridControls are read by the same index, so Data and UIItem
                // below belong to the same visual row.
                IHashObject Data = GridDataList[I] as HashObject;

                //界面控件
                IHashObject UIItem = GridControls[I] as HashObject;


                // Each text cell's HPanel holds the editor at Items[0] and the label at Items[1],
                // the order CreateColumnControl adds them in. The amount cells hold the
                // BLTotalControl at 0 and its BLTotalView at 1.
                Label comment_Label = ((((UIItem["comment"] as Border).Child as HPanel).Items[1] as Label));
                XWSelectorEdit comment_SELECTOR = ((((UIItem["comment"] as Border).Child as HPanel).Items[0] as XWSelectorEdit));

                Label usercode_Name_Label = ((((UIItem["usercode_name"] as Border).Child as HPanel).Items[1] as Label));
                XWSelectorEdit usercode_Name_SELECTOR = ((((UIItem["usercode_name"] as Border).Child as HPanel).Items[0] as XWSelectorEdit));

                BLTotalControl BLTotalControl1_CONTROL = ((((UIItem["bt1"] as Border).Child as HPanel).Items[0] as BLTotalControl));
                BLTotalView BLTotalControl1_VIEW = ((((UIItem["bt1"] as Border).Child as HPanel).Items[1] as BLTotalView));

                BLTotalControl BLTotalControl2_CONTROL = ((((UIItem["bt2"] as Border).Child as HPanel).Items[0] as BLTotalControl));
                BLTotalView BLTotalControl2_VIEW = ((((UIItem["bt2"] as Border).Child as HPanel).Items[1] as BLTotalView));


                if (BL.Visibility == Visibility.Visible)
                {
                    // If the remembered row lies beyond the new data, BL is hidden, and later
                    // iterations then skip this whole block.
                    if (SELECTED_ROW >= FGridDataList.Count)
                    {
                        BL.Visibility = Visibility.Collapsed;
                    }
                    else if (SELECTED_ROW == I)
                    {
                        // Only the remembered row feeds BL: its balance price here, and its
                        // currency choice below.
                        BL.Value = Data.GetValue<string>("balanceprice");

                        // The currency list is filled only when empty, from BL.ratelist sorted by
                        // cid. Position i therefore matches cid i+1 when the cids run
                        // consecutively from 1.
                        if (BL.Ratename == null || BL.Ratename.Items.Count <= 0) //得到汇率
                        {
                            if (BL.ratelist != null)
                            {
                                BL.Ratename.Items.Clear();
                                foreach (var j in BL.ratelist.OrderBy(i => (int)(i as IHashObject)["cid"]))
                                {
                                    IHashObject o = j as IHashObject;
                                    BL.Ratename.Items.Add(o.GetValue<string>("fullname"));
                                }
                            }
                        }
                        // cid is one-based against the list, so cid 2 selects index 1. A cid
                        // beyond the list leaves the selection alone, while cid 0, the default
                        // given above, yields index -1.
                        if (BL.Ratename.Items.Count > Data.GetValue<int>("cid") - 1)
                        {
                            BL.Ratename.SelectedIndex = Data.GetValue<int>("cid") - 1;
                        }
                        // Runs the remembered row through SelectedRowDataChanges, the same handler
                        // the row's edit events call.
                        SelectedRowDataChanges(Data);
                    }
                }
                //所有界面数据绑定

                comment_Label.Text = Data.GetValue<string>("explain");//摘要
                // The Hint and a wrapped 15-point tooltip repeat the summary, so text longer than
                // the 180-wide cell can still be read.
                comment_Label.Hint = comment_Label.Text;
                comment_SELECTOR.Value = Data.GetValue<string>("explain");
                comment_SELECTOR.Text = Data.GetValue<string>("explain");
                ToolTip tooltip = new ToolTip();
                tooltip.Content = new TextBlock
                {
                    FontSize = 15,
                    Text = comment_Label.Text,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(comment_Label, tooltip);

                //科目编码//名称
                if (Data.GetValue<int>("islimit_ac", 1).Equals(0))
                {
                    // islimit_ac counts as 1 when absent, so only an explicit 0 masks the account
                    // with asterisks. It also raises accountLimitFlag, which the summary
                    // selector's SelectorSelected handler turns into an alert and a full
                    // ClearGrid.
                    usercode_Name_Label.Text = "******";
                    usercode_Name_Label.Hint = usercode_Name_Label.Text;
                    usercode_Name_SELECTOR.Value = "******";
                    usercode_Name_SELECTOR.Text = "******";
                    accountLimitFlag = true;
                }
                else
                {
                    // The visible account text is the user code and full name joined by three
                    // spaces.
                    usercode_Name_Label.Text = Data.GetValue<string>("usercode") + "   " + Data.GetValue<string>("fullname");
                    usercode_Name_Label.Hint = usercode_Name_Label.Text;
                    usercode_Name_SELECTOR.Value = Data.GetValue<string>("usercode") + "   " + Data.GetValue<string>("fullname");
                    usercode_Name_SELECTOR.Text = Data.GetValue<string>("usercode") + "   " + Data.GetValue<string>("fullname");
                }

                //借方金额数值
                BLTotalControl1_VIEW.Value =
                BLTotalControl1_CONTROL.Value = Data.GetValue<decimal?>("lendprice") == 0 ? null : Data.GetValue<decimal?>("lendprice");

                //贷方金额数值
                BLTotalControl2_VIEW.Value =
                BLTotalControl2_CONTROL.Value = Data.GetValue<decimal?>("loanprice") == 0 ? null : Data.GetValue<decimal?>("loanprice");




                //焦点可用性管理
                if (Data.GetValue<decimal?>("lendprice") == null) //默认贷方可用
                {
                    // Exactly one amount side is enabled per row. The test is against null only: a
                    // debit stored as 0 shows blank above, yet it still enables the debit side
                    // here.
                    IsEndabledBLContrl(BLTotalControl1_CONTROL, false);
                    IsEndabledBLContrl(BLTotalControl2_CONTROL, true);
                }
                else
                {
                    IsEndabledBLContrl(BLTotalControl1_CONTROL, true);
                    IsEndabledBLContrl(BLTotalControl2_CONTROL, false);
                }

            } //所有行数据绑定

            // Totals are recomputed once after every row is bound, not after each row.
            RefreshSum();
        }
        #endregion

        #region 清空列表
        public void ClearGrid()//清空
        {
            // The loop runs over GridDataList, not GridControls. Every data slot is reset to an
            // empty HashObject, while control clearing is skipped for indexes past the last
            // existing UI row.
            for (int I = 0; I < GridDataList.Count; I++)
            {
                GridDataList[I] = new HashObject();//将原数据清空

                if (I > GridControls.Count - 1)
                {
                    continue;
                }

                //获取界面控件
                IHashObject Item = GridControls[I];

                // Reaches the controls through the same Border → HPanel layout that GridDataMap
                // uses.
                Label comment_Label = ((((Item["comment"] as Border).Child as HPanel).Items[1] as Label));
                XWSelectorEdit comment_SELECTOR = ((((Item["comment"] as Border).Child as HPanel).Items[0] as XWSelectorEdit));

                Label usercode_Name_Label = ((((Item["usercode_name"] as Border).Child as HPanel).Items[1] as Label));
                XWSelectorEdit usercode_Name_SELECTOR = ((((Item["usercode_name"] as Border).Child as HPanel).Items[0] as XWSelectorEdit));

                BLTotalControl BLTotalControl1_CONTROL = ((((Item["bt1"] as Border).Child as HPanel).Items[0] as BLTotalControl));
                BLTotalView BLTotalControl1_VIEW = ((((Item["bt1"] as Border).Child as HPanel).Items[1] as BLTotalView));

                BLTotalControl BLTotalControl2_CONTROL = ((((Item["bt2"] as Border).Child as HPanel).Items[0] as BLTotalControl));
                BLTotalView BLTotalControl2_VIEW = ((((Item["bt2"] as Border).Child as HPanel).Items[1] as BLTotalView));


                //清空界面数据

                comment_Label.Text = string.Empty;
                comment_SELECTOR.Value = string.Empty;
                comment_SELECTOR.Text = string.Empty;


                //科目编码//名称
                usercode_Name_Label.Text = string.Empty;
                usercode_Name_SELECTOR.Value = string.Empty;
                usercode_Name_SELECTOR.Text = string.Empty;


                //借方金额数值
                BLTotalControl1_VIEW.Value =
                BLTotalControl1_CONTROL.Value = null;

                //贷方金额数值
                BLTotalControl2_VIEW.Value =
                BLTotalControl2_CONTROL.Value = null;

                //焦点可用性管理
                IsEndabledBLContrl(BLTotalControl1_CONTROL, false);
                // Both amount inputs end disabled, whereas GridDataMap always leaves one side
                // enabled.
                IsEndabledBLContrl(BLTotalControl2_CONTROL, false);
            }

            //界面数据除了标题栏外清空
            ClearFooter();
        }

        /// <summary>
        /// Resets only the footer fields and leaves the grid alone. assistbtype receives a single
        /// space while the others receive empty strings. ClearGrid calls this last.
        /// </summary>
        public void ClearFooter()//只清空表尾
        {
            assistbtype.Text = " ";
            assiststype.Text = "";

            this.assistdptype.Text = "";
            this.assistetype.Text = "";
            balancetype.Text = "";
            this.shuliang.Text = "";
            balancetime.Text = "";
            balancenum.Text = "";

        }

        #endregion

        #region UI创建
		//创建列
		private IHashObject CreateColumnControl(int DetailRowIndex)
		{
			//第1列
			XWSelectorEdit comment = new XWSelectorEdit();
			// A new Guid suffix keeps control names distinct across rows, since every row builds
			// its own set with the same prefixes.
			comment.Name = "comment_" + Guid.NewGuid().ToString();
			comment.TypeName = "accomment";
			comment.HorizontalAlignment = HorizontalAlignment.Stretch;
			comment.DataField = "comment";
			comment.Width = 180;
			comment.MaxLength = 255;
			comment.AllowHandInput = true;
			// Tag carries the row index. The change handlers below read Tag when the event fires
			// to find this row's GridDataList entry, and the focus handlers read it to pass the
			// row to loseFocusTrafficControl.
			comment.Tag = DetailRowIndex;
			comment.FilterChars = "'";
			Border commentDetailGridBorder = new Border();
			// Only row 0 draws a top edge, and only this first column draws a left edge. Later
			// rows and columns rely on the neighbour's bottom or right edge, so each shared line
			// is drawn once.
			commentDetailGridBorder.BorderThickness =
				DetailRowIndex == 0 ?
				new Thickness(1, 1, 1, 1) : new Thickness(1, 0, 1, 1);
			commentDetailGridBorder.BorderBrush = new SolidColorBrush(Colors.Black);
			commentDetailGridBorder.SetValue(Grid.ColumnProperty,
				(int)(EDetailGridColumns.Comment));
			commentDetailGridBorder.SetValue(Grid.RowProperty,
				DetailRowIndex);
			commentDetailGridBorder.Tag = DetailRowIndex;
			Label comment_label = new Label();  //空白lable替换文本框
			comment_label.Width = 180;
			// The label starts as blank padding. At creation it is visible while the selector is
			// collapsed, as set further below.
			comment_label.Text = "               ";

            HPanel HPusercode = new HPanel();
			HPusercode.VerticalAlignment = VerticalAlignment.Stretch;
			HPusercode.Items.Add(comment);
			HPusercode.Items.Add(comment_label);
			commentDetailGridBorder.Child = HPusercode;


			//第2列
			XWSelectorEdit usercode_name = new XWSelectorEdit();
			usercode_name.Name = "usercode_name_" + Guid.NewGuid().ToString();
			usercode_name.TypeName = "ACSelectorColumn";
			usercode_name.HorizontalAlignment = HorizontalAlignment.Stretch;
			usercode_name.DataField = "usercode_name";
			usercode_name.Width = 250;
			// The account selector routes a choice to UserCodeNameSelectorSelected and Enter to
			// UserCodeNameEnterPress.
			usercode_name.SelectorSelected += UserCodeNameSelectorSelected;
			usercode_name.EnterPress += UserCodeNameEnterPress;
			usercode_name.Tag = DetailRowIndex;
			Border usercode_nameDetailGridBorder = new Border();
			usercode_nameDetailGridBorder.BorderThickness =
				DetailRowIndex == 0 ?
				new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1);
			usercode_nameDetailGridBorder.BorderBrush = new SolidColorBrush(Colors.Black);
			usercode_nameDetailGridBorder.SetValue(Grid.ColumnProperty,
				(int)(EDetailGridColumns.Usercode_Name));
			usercode_nameDetailGridBorder.SetValue(Grid.RowProperty,
				DetailRowIndex);
			usercode_nameDetailGridBorder.Tag = DetailRowIndex;
			Label usercode_name_label = new Label(); //空白lable
			usercode_name_label.Width = 250;
			usercode_name_label.Text = "                    ";
			HPanel HPuserrowsdepartment = new HPanel();
			HPuserrowsdepartment.VerticalAlignment = VerticalAlignment.Stretch;
			HPuserrowsdepartment.Items.Add(usercode_name);
			HPuserrowsdepartment.Items.Add(usercode_name_label);
			usercode_nameDetailGridBorder.Child = HPuserrowsdepartment;



            //第3列、第4列，借方/贷方金额输入
			BLTotalControl BLTotalControl1_CONTROL = new BLTotalControl();
			BLTotalControl1_CONTROL.Height = RowHeight;
			// OwnLendOrLoanType marks this control as the debit side; the second control below is
			// marked Loan.
			BLTotalControl1_CONTROL.OwnLendOrLoanType = ELendOrLoan.Lend;
			BLTotalView BLTotalControl1_VIEW= new BLTotalView();
			BLTotalControl1_VIEW.Height = RowHeight;
			BLTotalControl1_CONTROL.Name = "bt1_" + Guid.NewGuid().ToString();
			Border BLTotalControl1Border = new Border();
			BLTotalControl1Border.BorderThickness =
				DetailRowIndex == 0 ?
				new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1);
			BLTotalControl1Border.BorderBrush = new SolidColorBrush(Colors.Black);
			BLTotalControl1Border.SetValue(Grid.ColumnProperty,
				(int)(EDetailGridColumns.BL_LEND));
			BLTotalControl1Border.SetValue(Grid.RowProperty,
				DetailRowIndex);
			HPanel HpBL1 = new HPanel();
			HpBL1.VerticalAlignment = VerticalAlignment.Stretch;
			HpBL1.Items.Add(BLTotalControl1_CONTROL);
			HpBL1.Items.Add(BLTotalControl1_VIEW);            
			BLTotalControl1Border.Child = HpBL1;
			BLTotalControl1Border.Tag = DetailRowIndex;
			BLTotalControl1_CONTROL.Tag = DetailRowIndex;
			// The divider sits in its own grid column between debit and credit, carries only
			// border lines and has no child.
			Border DividerBorder = new Border();   //两个bt中间的小分割线
			DividerBorder.Name = "span_" + System.Guid.NewGuid().ToString();
			DividerBorder.BorderThickness =
				DetailRowIndex == 0 ?
				new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1);
			DividerBorder.BorderBrush = new SolidColorBrush(Colors.Black);
			DividerBorder.SetValue(Grid.ColumnProperty,
				(int)(EDetailGridColumns.Divider));
			DividerBorder.SetValue(Grid.RowProperty,
				DetailRowIndex);
			BLTotalControl BLTotalControl2_CONTROL = new BLTotalControl();
			BLTotalControl2_CONTROL.Height = RowHeight;
			BLTotalControl2_CONTROL.Name = "bt2_" + Guid.NewGuid().ToString();
			BLTotalControl2_CONTROL.OwnLendOrLoanType = ELendOrLoan.Loan;
			BLTotalView BLTotalControl2_VIEW = new BLTotalView();
			BLTotalControl2_VIEW.Height = RowHeight;
			Border BLTotalControl2Border = new Border();
			BLTotalControl2Border.BorderThickness =
				DetailRowIndex == 0 ?
				new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1);
			BLTotalControl2Border.BorderBrush = new SolidColorBrush(Colors.Black);
			BLTotalControl2Border.SetValue(Grid.ColumnProperty,
				(int)(EDetailGridColumns.BL_LOAN));
			BLTotalControl2Border.SetValue(Grid.RowProperty,
				DetailRowIndex);
			HPanel HPBL2 = new HPanel();
			HPBL2.VerticalAlignment = VerticalAlignment.Stretch;
			HPBL2.Items.Add(BLTotalControl2_CONTROL);
			HPBL2.Items.Add(BLTotalControl2_VIEW);
			BLTotalControl2Border.Child = HPBL2;
			BLTotalControl2Border.Tag = DetailRowIndex;
			BLTotalControl2_CONTROL.Tag = DetailRowIndex;

			//界面行数据对象ADO数据
			HashObject Hash = new HashObject();
			// Keys ending in border, plus span, hold the grid cells. The bare keys hold the
			// controls, tb1 and tb2 the labels, and bv1 and bv2 the amount views.
			Hash.Add("commentborder", commentDetailGridBorder);
			Hash.Add("usercode_nameborder", usercode_nameDetailGridBorder);
			Hash.Add("bt1border", BLTotalControl1Border);
			Hash.Add("span", DividerBorder);
            Hash.Add("bt2border", BLTotalControl2Border);
			Hash.Add("usercode_name", usercode_name);
			Hash.Add("comment", comment);
			Hash.Add("bt1", BLTotalControl1_CONTROL);
            Hash.Add("bt2", BLTotalControl2_CONTROL);
            Hash.Add("tb1", comment_label);
            Hash.Add("tb2", usercode_name_label);
            Hash.Add("bv1", BLTotalControl1_VIEW);
            Hash.Add("bv2", BLTotalControl2_VIEW);

			//界面初始化
			usercode_name_label.Visibility = Visibility.Visible;
			comment_label.Visibility = Visibility.Visible;
			comment.Visibility = Visibility.Collapsed;
			usercode_name.Visibility = Visibility.Collapsed;
			IsEndabledBLContrl(BLTotalControl1_CONTROL, false);
			IsEndabledBLContrl(BLTotalControl2_CONTROL, false);
			//金额文本框
			BLTotalControl1_VIEW.Visibility = Visibility.Collapsed;
			BLTotalControl2_VIEW.Visibility = Visibility.Collapsed;

            //行相关事件绑定：traffic----------------

            //切换行列
			BLTotalControl1Border.MouseLeftButtonDown +=
				delegate (object sender, MouseButtonEventArgs e)
			{
				// Clicking the debit cell's border passes Comment to SetEditControlVisibility, and
				// clicking the credit cell's border passes Usercode_Name.
				SetEditControlVisibility(EDetailGridColumns.Comment);
			};
			BLTotalControl1_CONTROL.OnSelected +=
				delegate (object sender, string value, string username, decimal lendprice, decimal loanprice,decimal? balanceprice, int rate)
				{
					// On a debit selection, the debit control records Loan as its other side. It
					// then hands its lend price and its view's value to the credit control. The
					// credit handler mirrors this with the roles swapped.
					BLTotalControl1_CONTROL.blOtherControl = ELendOrLoan.Loan;  //某一类绑按钮只能更新另一类按钮
					BLTotalControl2_CONTROL.LendOrLoanValueChange(lendprice, BLTotalControl1_VIEW.Value, 1, ELendOrLoan.Loan);

				};
			BLTotalControl2Border.MouseLeftButtonDown +=
				delegate (object sender, MouseButtonEventArgs e)
			{
				SetEditControlVisibility(EDetailGridColumns.Usercode_Name);
			};
			BLTotalControl2_CONTROL.OnSelected +=
				delegate (object sender, string value, string username, decimal lendprice, decimal loanprice,decimal? balanceprice, int rate)
				{
					BLTotalControl2_CONTROL.blOtherControl = ELendOrLoan.Lend;
					BLTotalControl1_CONTROL.LendOrLoanValueChange(loanprice, BLTotalControl2_VIEW.Value, 1, ELendOrLoan.Lend);

				};

			//回车事件
			BLTotalControl1_CONTROL.EnterPress +=
				delegate (int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice,decimal? balanceprice, int rate)
				{
					// Enter and double-click from both amount controls go to the same two
					// handlers. The firing control is passed through as sender.
					DoEnterPress(control_type, sender, value, username, lendprice, loanprice,balanceprice, rate);
				};
			BLTotalControl1_CONTROL.TextDoubleClick +=
				delegate (int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate)
				{
					DoTextDoubleClick(control_type, sender, value, username, lendprice, loanprice, balanceprice, rate);
				};
			BLTotalControl2_CONTROL.EnterPress +=
				delegate (int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice,decimal? balanceprice, int rate)
				{
					DoEnterPress(control_type, sender, value, username, lendprice, loanprice,balanceprice, rate);
				};
			BLTotalControl2_CONTROL.TextDoubleClick +=
				delegate (int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate)
				{
					DoTextDoubleClick(control_type, sender, value, username, lendprice, loanprice, balanceprice, rate);
				};

			//内容改变触发计算
			comment.TextChanged +=
				delegate
				{
					// An edit in any of the four inputs re-runs SelectedRowDataChanges for this
					// row's GridDataList entry.
					SelectedRowDataChanges(
						GridDataList[(int)comment.Tag] as HashObject);
				};
			usercode_name.TextChanged +=
				delegate
				{
					SelectedRowDataChanges(
						GridDataList[(int)usercode_name.Tag] as HashObject);
				};

			BLTotalControl1_CONTROL.OnTextChanged +=
				delegate
				{
					SelectedRowDataChanges(
						GridDataList[
						(int)BLTotalControl1_CONTROL.Tag] as HashObject);
				};
			BLTotalControl2_CONTROL.OnTextChanged +=
				delegate
				{
					SelectedRowDataChanges(
						GridDataList[
						(int)BLTotalControl2_CONTROL.Tag] as HashObject);
				};

            //loseFocusTrafficControl 失去焦点
			commentDetailGridBorder.MouseLeftButtonDown +=
				delegate (object sender, MouseButtonEventArgs e)
				{
					// lnk_cleeck suppresses exactly one click. When set, the click only clears it
					// and loseFocusTrafficControl is not told.
					if (lnk_cleeck)
					{
						lnk_cleeck = false;
					}
					else
					{
						loseFocusTrafficControl.
								LoseFocus_MouseLeftButtonDown(comment.Tag as int?);
					}
				};
			comment.SelectorSelected +=
				delegate (object sender, SelectorSelectedEventArgs e)
				{
					loseFocusTrafficControl.LoseFocus_Selected(comment.Tag as int?);
                    // After the focus controller is told, a raised accountLimitFlag triggers an
                    // alert, with an extra sentence when g_isoldyear is "1". The whole grid and
                    // footer are then cleared and the flag is lowered, so the alert fires once per
                    // masked mapping.
                    if (accountLimitFlag)
                    {
                        if(g_isoldyear.Equals("1"))
                            MessageBox.Alert("科目已被限制！这是前一年度的单据，不能修改！");
                        else
                            MessageBox.Alert("科目已被限制！");
                        ClearGrid();
                        accountLimitFlag = false;
                    }
				};
			comment.GotFocus +=
				delegate
				{
					loseFocusTrafficControl.LoseFocus_GotFocus(comment.Tag as int?);
				};
			commentDetailGridBorder.LostFocus +=
				delegate
				{
					// Focus events forward the row index as int? to the shared
					// loseFocusTrafficControl.
					loseFocusTrafficControl.LoseFocus_LostFocus(comment.Tag as int?);
				};
			comment.EnterPress +=
				delegate
				{
					loseFocusTrafficControl.LoseFocus_EnterPress();
				};
			usercode_nameDetailGridBorder.MouseLeftButtonDown +=
				delegate (object sender, MouseButtonEventArgs e)
				{
					if(lnk_cleeck)
					{
						lnk_cleeck = false;
					}
					else
					{
						loseFocusTrafficControl.
								LoseFocus_MouseLeftButtonDown(usercode_name.Tag as int?);                    
					}

				};
			usercode_name.SelectorSelected +=
				delegate (object sender, SelectorSelectedEventArgs e)
				{
					loseFocusTrafficControl.LoseFocus_Selected(usercode_name.Tag as int?);
				};
			usercode_name.GotFocus +=
				delegate
				{
					loseFocusTrafficControl.LoseFocus_GotFocus(usercode_name.Tag as int?);
				};
			usercode_nameDetailGridBorder.LostFocus +=
				delegate
				{
					loseFocusTrafficControl.LoseFocus_LostFocus(usercode_name.Tag as int?);
					// When the account cell loses focus, the focus controller is told first and
					// SetControlTotalValueVisibility runs second.
					SetControlTotalValueVisibility();//判断是否为空，显示空白界面或添加行界面
                    
				};

            

			// The returned hash is the only handle to this row's controls; nothing here adds the
			// cells to LayoutRoot.
			return Hash;
		}

        /// <summary>
        /// 创建新的Defin定义
        /// </summary>
        /// <param name="RowIndex"></param>
		private void CreateGridNewRowdefine(int RowIndex)
		{
			// Rows use the fixed RowHeight also given to the amount controls. Insert puts the
			// definition at RowIndex and moves existing definitions at and after it down one
			// place.
			RowDefinition row = new RowDefinition();
			row.Height = new GridLength(RowHeight);
			LayoutRoot.RowDefinitions.Insert(RowIndex, row);
		}
        #endregion
    }



}
