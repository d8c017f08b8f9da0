/*
 * Builds the serial-number tracking query report: it defines the grid columns, adds header labels
 * and action buttons to the page, and handles those buttons. The query button opens a condition
 * dialog whose result is copied into PageParams before the grid reloads, and before each bind the
 * header labels are refilled from the same PageParams. The delete button sends a filter built from
 * PageParams to the service's DelSnTrace. View-bill, from the button or a row double-click, opens
 * the selected row's document for viewing. PageParams is the shared state that joins the query,
 * header and delete steps.
 */
using System;

using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

using Carpa.Net;

using CarpaServer.Proxy;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using System.Windows.Browser;
using System.Collections.Generic;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
	{
		public class SNTrackQueryUnit : ReportPage<SNTrackQueryUnitServiceProxy>
		{
			public override void Initialize()
			{
				base.Initialize();             
			}
			public override int Limit()
			{
				return 468;
			}

			protected override IList<Column> AppendGridColumns()
			{
				MainForm.Grid.PagerShowAll = true;
				MainForm.Grid.ConfigID = 693;
				
				IList<Column> list = new List<Column>();

                list.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));  
                list.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
                list.Add(HHColumn.IntColumn("dlyorder", "dlyorder", false, true));
                
               
                list.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));

                 // The stock-location column is added only when SysCon.UseStockLocation is on;
                 // when present it sits between the ktypeid and btypeid columns, and otherwise the
                 // grid has one column fewer.
                 if ( SysCon.UseStockLocation )
                 {
                     list.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
                 }
                list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                list.Add(HHColumn.TextColumn("序列号", "snno", true, true));
                list.Add(HHColumn.TextColumn("序列号备注", "memo", true, true));
                list.Add(HHColumn.PriceColumn("单价", "price", true, true));
                list.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
                list.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));                
                list.Add(HHColumn.TextColumn("批号", "jobnumber", true, true));           
                list.Add(HHColumn.TextColumn("状态", "statename", true, true));
                list.Add(HHColumn.DateColumn("日期", "date", true, true));
      
                
                list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true));

               
                // The cost-price column is always added, but its values are shown as "***" when
                // LimitUtils.Limit(403, OperatorLimit.Print, 0) returns false. The cast throws if
                // PriceColumn returns anything other than an XWNumberColumn.
                XWNumberColumn costPriceColumn = (XWNumberColumn)CarpaClient.Common.HHColumn.PriceColumn("成本单价", "costprice", true, true);
                if ( !LimitUtils.Limit(403, OperatorLimit.Print, 0))
                    costPriceColumn.ReplaceText = "***";
                list.Add(costPriceColumn);   
        
				return list;
			}

            internal void DoQuery(object sender, EventArgs e)
            {
                SNTrackConditionAction action = new SNTrackConditionAction();
                // The Ok handler copies the dialog's result into PageParams before refreshing, so
                // the pager, DoBeforeBind and DoDel all see the new conditions. No shown code
                // copies anything when the dialog is not confirmed.
                action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
                {
                    action.result.CopyTo(this.PageParams);                  
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams);
                };
                // The dialog runs modally, and the grid refresh happens inside the Ok handler
                // rather than after this call.
                action.ExecuteModal(); 
            }

            internal void DoDel(object sender, EventArgs e)
            {
                // Nothing is asked or deleted unless AppUtilsClient.CheckGridRow accepts the grid;
                // only then does the confirmation appear.
                if (!CarpaClient.AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
                    return;
                GraspMessageBox.ConfirmOk("此操作将删除列表中单据不存在的序列号跟踪记录，\r\n是否确定？",
                delegate
                {                   
                    int state = 0;
                    int lmode = PageParams.GetValue<int>("lmode");
                    // The query mode lmode is translated into the state value sent to the server:
                    // 1 gives 1, 2 gives -1, 3 gives 2, and any other value gives 0. For example,
                    // lmode 2 sends mode 2 with state -1.
                    switch (lmode)
                    {
                        case 1:
                            {
                                state = 1;
                            }
                            break;
                        case 2:
                            {
                                state = -1;
                            }
                            break;
                        case 3:
               
                            {
                                state = 2;
                            }
                            break;
                        default:
                            {
                                state = 0;
                            }
                            break;
                    }
                    IHashObject result = new HashObject();
                    // Each id equal to "00000" is sent as an empty string, and any other value
                    // read from PageParams passes through unchanged.
                    result["btypeid"] = (this.PageParams.GetValue<string>("btypeid") == "00000" ? "" : this.PageParams.GetValue<string>("btypeid"));                     
                    result["ktypeid"] = (this.PageParams.GetValue<string>("ktypeid") == "00000" ? "" : this.PageParams.GetValue<string>("ktypeid")); 
                    result["etypeid"] = (this.PageParams.GetValue<string>("etypeid") == "00000" ? "" : this.PageParams.GetValue<string>("etypeid"));
                    result["ptypeid"] = (this.PageParams.GetValue<string>("ptypeid") == "00000" ? "" : this.PageParams.GetValue<string>("ptypeid"));
                    // The serial number and date range are sent exactly as stored in PageParams,
                    // together with both the raw mode and the derived state.
                    result["snno"] = this.PageParams.GetValue<string>("snno");
                    result["startdate"] = this.PageParams.GetValue<string>("startdate");
                    result["enddate"] = this.PageParams.GetValue<string>("enddate");
                    result["mode"] = lmode;
                    result["state"] = state;

                    this.Service.DelSnTrace(result, new WebServiceSucceedEventHandler<int>(
                    delegate(int count)
                    {
                        // The callback receives the number of deleted records: 0 shows a no-match
                        // message, and otherwise a count such as 3 is shown as 3 records deleted.
                        GraspMessageBox.Show(count == 0 ? "没有符合条件的记录。" : string.Format("{0}条记录被删除！", count));
                    }));
                });
            }

            internal void DoViewBill(object sender, EventArgs e)
            {
                // With no selected row the handler returns quietly; otherwise the whole row hash
                // is passed to ShowBillHelper with BillOpenState.Look.
                IHashObject SelectRow = this.MainForm.Grid.SelectedRowData;
                if (SelectRow == null)
                    return;  
                CarpaClient.BillRunner.ShowBillHelper.ShowBill(SelectRow, BillOpenState.Look);

            }
       
            internal void DoBeforeBind(object sender, EventArgs e)
            {
                // Runs before every bind, so the header always reflects the current query's
                // PageParams; the price column is handed to ReportCommon.ReplaceToHide first. The
                // labels are found by the names set in InitPage, so renaming one there breaks the
                // lookup and text assignment here.
                ReportCommon.ReplaceToHide(this.MainForm.Grid, "price");
                ((TextLabel)this.MainForm.FindControl<TextLabel>("DataLable")).Text = this.PageParams.GetValue<string>("startdate") + " 至 " + this.PageParams.GetValue<string>("enddate");
                ((TextLabel)this.MainForm.FindControl<TextLabel>("Btype")).Text = this.PageParams.GetValue<string>("bfullname");
                ((TextLabel)this.MainForm.FindControl<TextLabel>("Ktype")).Text = this.PageParams.GetValue<string>("kfullname");
                ((TextLabel)this.MainForm.FindControl<TextLabel>("Etype")).Text = this.PageParams.GetValue<string>("efullname");
                ((TextLabel)this.MainForm.FindControl<TextLabel>("Ptype")).Text = this.PageParams.GetValue<string>("pfullname");
            }
			/// <summary>
			/// 初始化报表页面（子类应当重载此方法以实现报表初始化代码）
			/// </summary>
			protected override void InitPage()
			{
				#region 初始化报表页面

				// The header and button rows are built in code, and the title is reused for both
				// the page heading and the print report name.
				Form.Title = "序列号跟踪查询";                
				
				MainForm.PageTitle.Text = Form.Title;
				MainForm.PrintReport.ReportName = Form.Title;
	
                
                // The date-range label is added to Form.Controls, while the other labels go to
                // MainForm.Controls; every label is named so DoBeforeBind can find it.
                TextLabel DataLable = new TextLabel();
                DataLable.Label = "查询时间:";
                DataLable.Name = "DataLable";
                DataLable.Width = 300;

                
				Form.Controls.Add(DataLable);

                //页面第二行初始化 主要功能区，在此区域定义的tabIndex在本报表中最小
                MainForm.SecondLeft.Items.Add(DataLable);

                //页面第三行初始化 网格定义区域
                TextLabel Btype = new TextLabel();
                Btype.Name = "Btype";
                Btype.Width = 150;
                Btype.Label = "往来单位:";                
                MainForm.Controls.Add(Btype);
                MainForm.ThirdLeft.Items.Add(Btype);

                // HPanel spacers of width 5 separate the four labels on the third row.
                HPanel wid1 = new HPanel();
                wid1.Width = 5;
                MainForm.Controls.Add(wid1);
                MainForm.ThirdLeft.Items.Add(wid1);
               

                TextLabel Ktype = new TextLabel();
                Ktype.Name = "Ktype";
                Ktype.Width = 150;
                Ktype.Label = "仓    库:";                
                MainForm.Controls.Add(Ktype);
                MainForm.ThirdLeft.Items.Add(Ktype);

                HPanel wid2 = new HPanel();
                wid2.Width = 5;
                MainForm.Controls.Add(wid2);
                MainForm.ThirdLeft.Items.Add(wid2);


                TextLabel Etype = new TextLabel();
                Etype.Name = "Etype";
                Etype.Width = 150;
                Etype.Label = "内部职员:";                
                MainForm.Controls.Add(Etype);
                MainForm.ThirdLeft.Items.Add(Etype);

                HPanel wid3 = new HPanel();
                wid3.Width = 5;
                MainForm.Controls.Add(wid3);
                MainForm.ThirdLeft.Items.Add(wid3);


                TextLabel Ptype = new TextLabel();
                Ptype.Name = "Ptype";
                Ptype.Width = 150;
                Ptype.Label = "商    品:";                
                MainForm.Controls.Add(Ptype);
                MainForm.ThirdLeft.Items.Add(Ptype);


                GraspButton Query = new GraspButton();
                Query.Text = "查询条件";
                Query.Name = "Query";
                // Each button is wired to its handler and placed in the bottom-left area, in the
                // order query, delete, view bill.
                Query.Click += new EventHandler(DoQuery);
	                            
                MainForm.Controls.Add(Query);
                //页面第四行初始化 保存提交区
                MainForm.BottomLeft.Items.Add(Query);

                //删除
                GraspButton DelBill = new GraspButton();
                DelBill.Text = "删除";
                DelBill.Name = "Del"; 
                DelBill.Click += new EventHandler(DoDel);

                MainForm.Controls.Add(DelBill);
                //页面第四行初始化 保存提交区
                MainForm.BottomLeft.Items.Add(DelBill);
                //查看单据
                GraspButton Viewbill = new GraspButton();
                Viewbill.Text = "查看单据";
                Viewbill.Name = "Viewbill";
                Viewbill.Click += new EventHandler(DoViewBill);
                MainForm.Controls.Add(Viewbill);
                MainForm.BottomLeft.Items.Add(Viewbill);

                //绑定前
                MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
                //双击单据
                MainForm.Grid.RowDoubleClick += new EventHandler(DoViewBill);
                // The footer row is turned off, and row double-click, wired just above, shares
                // DoViewBill with the view-bill button.
                MainForm.Grid.ShowFooter = false;
				#endregion
			}
		}
	}
