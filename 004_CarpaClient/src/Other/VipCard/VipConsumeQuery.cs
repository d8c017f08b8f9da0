/*
 * Report page that lists member card records in a grid and drives three dialogs from it. InitPage
 * builds filter labels from PageParams and adds the bottom buttons. The query-conditions button
 * copies the dialog result back into PageParams, refreshes the grid pager with it and rewrites the
 * labels. The two detail buttons take the selected row and check an operator limit. They then ask
 * for a date range in a modal input page and open a detail page in MDI with the row values plus
 * the dates.
 */
using CarpaServer.Other.VipCard.Proxy;
namespace CarpaClient.Other.VipCard
{
using System;
using System.Json;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using GraspControls;
using CarpaClient.Other;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Input;

public class VipConsumeQuery : ReportPage<VipConsumeQueryServiceProxy>
{
	public override string HelpFileName() 
	{
		return "会员卡消费查询";
	}

	public override int Limit() 
	{
		return 380;
	}

	public override OperatorLimit LimitType() 
	{
		return OperatorLimit.Report;
	}
	
	public override void Initialize() 
	{
		base.Initialize();
		MainForm.Grid.ConfigID = 475;
	}
	
	#region InitDataGrid
	protected override IList<Column> AppendGridColumns()
	{
		// The field names here (cardid, cardno, cardstatename, holdername, holdertel) are the keys
		// the detail buttons read from the selected row, so renaming one changes what gets passed
		// on.
		var columns = new List<Column>
				            {
									 HHColumn.TextColumn("CardID", "cardid", false, true),
									 HHColumn.TextColumn("会员卡号", "cardno", true, true),
									 HHColumn.TextColumn("会员卡类型", "cardtypename", true, true),
									 HHColumn.TextColumn("卡状态", "cardstatename", true, true),
									 HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "btup.BFullName", false),
									 HHColumn.TextColumn("持卡人", "holdername", true, true),
									 HHColumn.TextColumn("证件号码", "holderid", true, true),
									 HHColumn.DateColumn("出生日期", "holderbirthday", true, true),
									 HHColumn.TextColumn("联系人电话", "holdertel", true, true),
									 HHColumn.TextColumn("联系人地址", "holderadd", true, true),
									 HHColumn.DateColumn("会员卡签发日期", "handoutdate", true, true),
									 HHColumn.DateColumn("会员卡有效止期", "validdate", true, true),
									 HHColumn.IntColumn("累积积分", "nowintegralqty", true, true),
									 HHColumn.TotalColumn("储值余额", "cursave", true, true),
									 HHColumn.DateColumn("上次消费时间", "lastdate", true, true),
									 HHColumn.TotalColumn("上次消费金额", "lasttotal", true, true),
									 HHColumn.CenDiscountColumn("上次折扣率(%)", "lastrate", true, true),
									 HHColumn.TotalColumn("上次折扣优惠金额", "lastdiscounttotal", true, true),
									 HHColumn.TotalColumn("累积消费金额", "nowtotal", true, true),
									 HHColumn.CenDiscountColumn("下次折扣率(%)", "nowrate", true, true),
									 HHColumn.TotalColumn("累积折扣优惠金额", "nowdiscounttotal", true, true),
				            };
       
		return columns;		
	}
	#endregion InitDataGrid
	
	#region Init
	protected override void InitPage()
	{
		MainForm.Title = "会员卡消费查询";
		MainForm.PageTitle.Text = "会员卡消费查询";
		MainForm.BaseInfoTreeView.IsVisible = false;

		#region 二级菜单
		// Each label's Name must match the name UpdateLable looks up with FindControl. Its first
		// text comes from PageParams, so a page opened with parameters shows them at once.
		var cardNoText = new TextLabel();
		{
			cardNoText.Label = "会员卡卡号:";
			cardNoText.Width = 200d;
			cardNoText.Name = "cardNo";
			cardNoText.Text = PageParams.GetValue<string>("cardno");
			MainForm.Controls.Add(cardNoText);
			MainForm.SecondLeft.Items.Add(cardNoText);
		}

		var holderNameText = new TextLabel();
		{
			holderNameText.Label = "持卡人:";
			holderNameText.Width = 200d;
			holderNameText.Name = "holderName";
			holderNameText.Text = PageParams.GetValue<string>("holdername");
			MainForm.Controls.Add(holderNameText);
			MainForm.SecondLeft.Items.Add(holderNameText);
		}

		var phoneText = new TextLabel();
		{
			phoneText.Label = "电话:";
			phoneText.Width = 200d;
			phoneText.Name = "phone";
			phoneText.Text = PageParams.GetValue<string>("phone");
			MainForm.Controls.Add(phoneText);
			MainForm.SecondLeft.Items.Add(phoneText);
		}
		
		var cardTypeIdText = new TextLabel();
		{
			cardTypeIdText.Label = "会员卡类型:";
			cardTypeIdText.Width = 200d;
			cardTypeIdText.Name = "cardTypeID";
			cardTypeIdText.Text = PageParams.GetValue<string>("cardtypeid");
			MainForm.Controls.Add(cardTypeIdText);
			MainForm.SecondLeft.Items.Add(cardTypeIdText);
		}
		#endregion

		#region 底部按钮
		var condButton = new GraspButton();
		{
			condButton.Text = "查询条件";
			condButton.Name = "condButton";
			condButton.Click += CondButtonClick;
			MainForm.Controls.Add(condButton);
			MainForm.BottomLeft.Items.Add(condButton);
		}
		
		var addButton = new GraspButton();
		{
			addButton.Text = "消费明细";
			addButton.Name = "addButton";
			addButton.Click += ConsumeButtonClick;
			MainForm.Controls.Add(addButton);
			MainForm.BottomLeft.Items.Add(addButton);
		}
		
		var ptypeButton = new GraspButton();
		{
			ptypeButton.Text = "商品明细";
			ptypeButton.Name = "ptypeButton";
			ptypeButton.Click += PtypeButtonClick;
			MainForm.Controls.Add(ptypeButton);
			MainForm.BottomLeft.Items.Add(ptypeButton);
		}
		
		#endregion

		// Grid options are set in DoLoaded, which runs when the grid raises Loaded.
		MainForm.Grid.Loaded += DoLoaded;
	}
	#endregion Init
	
	#region Do
	public void DoLoaded(object sender, EventArgs e)
	{
		MainForm.Grid.AllowDistributing = true;
		MainForm.Grid.AllowGrouping = true;
		MainForm.Grid.AllowCollapse = true;
	}
	#endregion Do
	
	#region PtypeButtonClick
	/// <summary>
	/// Opens the product detail page for the selected row. With no row selected, or when the
	/// operator limit check fails, it returns without opening anything.
	/// </summary>
	internal void PtypeButtonClick(object sender, EventArgs e)
	{
		var dr = MainForm.Grid.SelectedRowData;
		if (dr == null) return;									

		if (!LimitUtils.Limit(314, OperatorLimit.Base, 1))
		{
			return;
		}
		
		// Row values are copied at click time, and the closure below adds the date range. A key
		// missing from the row is stored as an empty string.
		var objProc = new HashObject();
		objProc["cardid"] = dr.GetValue<string>("cardid", "");
		objProc["cardno"] = dr.GetValue<string>("cardno", "");
		objProc["cardstatename"] = dr.GetValue<string>("cardstatename", "");
		objProc["holdername"] = dr.GetValue<string>("holdername", "");
		objProc["ptypeid"] = dr.GetValue<string>("ptypeid", "");
		
		var act = new InputBasePageAction();
		var input = new InputMode();
		input.DataMode = InputDataMode.QueryCond;

		act.PageParams["mode"] = input;
		act.ExecuteModal();

		act.Form.Ok += (sender1, e1) =>
		{
			objProc["begindate"] = act.result["begindate"];
			objProc["enddate"] = act.result["enddate"];
			// QueryDataFlag = 1 is passed only to the product detail page; ConsumeButtonClick sets
			// no such key.
			objProc["QueryDataFlag"] = 1;
			
			new VipConsumeDetailPtype() {PageParams = objProc}.ExecuteMDI();
		};
	}
	#endregion PtypeButtonClick
	
	#region CondButtonClick
	/// <summary>
	/// Opens the query-conditions dialog with CondType 11. The Ok handler is attached before
	/// ExecuteModal, so it is in place while the dialog runs.
	/// </summary>
	internal void CondButtonClick(object sender, EventArgs e)
	{
		var act = new VipQueryCond_WithVIPTypeAction();

		act.PageParams["CondType"] = 11;
		act.Form.Ok += (sender1, e1) =>
		{
			// Dialog values are merged into this page's PageParams, which then feed both the pager
			// refresh and the label text.
			act.result.CopyTo(base.PageParams);

			this.MainForm.Grid.Pager.Refresh(this.PageParams);
			
			UpdateLable();
		};

		act.ExecuteModal();
	}
	
	/// <summary>
	/// Rewrites the four filter labels from PageParams and falls back to a default text when a key
	/// is absent. For example, with no cardtypeid key the type label shows 全部卡类型, and with no phone
	/// key the phone label is emptied.
	/// </summary>
	private void UpdateLable()
	{
		MainForm.FindControl<TextLabel>("cardNo").Text = this.PageParams.GetValue<string>("cardno", "全部会员卡");
		MainForm.FindControl<TextLabel>("holderName").Text = this.PageParams.GetValue<string>("holdername", "全部会员");
		MainForm.FindControl<TextLabel>("phone").Text = this.PageParams.GetValue<string>("phone", "");
		MainForm.FindControl<TextLabel>("cardTypeID").Text = this.PageParams.GetValue<string>("cardtypeid", "全部卡类型");
	}
	#endregion CondButtonClick
	
	#region ConsumeButtonClick
	/// <summary>
	/// Same flow as PtypeButtonClick, but it also passes holdertel, sets no QueryDataFlag and opens
	/// VipConsumeDetail.
	/// </summary>
	internal void ConsumeButtonClick(object sender, EventArgs e)
	{
		var dr = MainForm.Grid.SelectedRowData;
		if (dr == null) return;									

		if (!LimitUtils.Limit(314, OperatorLimit.Base, 1))
		{
			return;
		}
		
		var objProc = new HashObject();
		objProc["cardid"] = dr.GetValue<string>("cardid", "");
		objProc["cardno"] = dr.GetValue<string>("cardno", "");
		objProc["cardstatename"] = dr.GetValue<string>("cardstatename", "");
		objProc["holdername"] = dr.GetValue<string>("holdername", "");
		objProc["ptypeid"] = dr.GetValue<string>("ptypeid", "");
		objProc["holdertel"] = dr.GetValue<string>("holdertel", "");
		
		var act = new InputBasePageAction();
		var input = new InputMode();
		input.DataMode = InputDataMode.QueryCond;

		act.PageParams["mode"] = input;
				
		act.ExecuteModal();

		// Dates come from the input page's result when Ok fires, and the captured objProc then
		// becomes the new page's PageParams.
		act.Form.Ok += (sender1, e1) =>
		{
			objProc["begindate"] = act.result["begindate"];
			objProc["enddate"] = act.result["enddate"];
			
			new VipConsumeDetail() {PageParams = objProc}.ExecuteMDI();
		};
	}
	#endregion ConsumeButtonClick
}
}
