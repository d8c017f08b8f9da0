/*
 * Builds a detail ledger report page whose columns, header labels, title and permission masking
 * all switch on the typeMode page parameter, with the atypeid and mode parameters choosing further
 * variants. InitPage runs first: it adds the named header labels and the buttons for the current
 * mode, then wires the grid and form events. AppendGridColumns supplies the grid columns and the
 * grid's ConfigID for the same mode. Before each data bind, DoBeforeDataBind masks restricted
 * columns, fills the header labels from base-info caches, and then works out the carried-forward
 * figures, either from the first row of page 0 or, for goods ledgers with no rows, from a service
 * call. The condition query and bill view handlers work from the current page parameters and the
 * current grid selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using Carpa.Collections;
using GraspControls.Tc;
using Carpa.Net;
using CarpaClient.Common;
using InputMode = CarpaClientScheme.Input.InputMode;
namespace CarpaClient.Report
{
	/// <summary>
	/// 此报表是以下对象的账本
	/// 1：往来单位
	/// 2：内部人员
	/// 5：部门
	/// 0：商品
	/// 15：商品＋仓库
	/// </summary>
	public class TfrmBookBasedetail : ReportPage<TfrmBookBasedetailServiceProxy>
	{
		
	     /// <summary>
	     /// Read from PageParams on every access rather than cached, so a later change to the
	     /// typeMode parameter changes which branch the methods below take.
	     /// </summary>
	     private TypeMode typeMode
		{
			get{return this.PageParams.GetValue<TypeMode>("typeMode");}
		}
		
		/// <summary>
		/// The mode parameter, empty when absent. Only the value KSL is tested, and it switches the
		/// goods ledgers to the storage-location variant: a location selector and label, no price
		/// or balance columns, and a hidden balance label.
		/// </summary>
		private string cMode
		{
			get{return this.PageParams.GetValue<string>("mode", "");}
		}
    
	    #region 方法
		
		/// <summary>
		/// Three modes map to fixed help names (purchase, sales and price-adjustment detail
		/// ledgers); every other mode falls back to the main form's title.
		/// </summary>
		public override string HelpFileName()
		{
			string rv = "";
			switch(this.typeMode)
			{
				case TypeMode.Purchase:
					rv = "进货明细账本";
	                break;
				case TypeMode.Check:
					rv = "销售明细账本";
	                break;
				case TypeMode.GoodsCostAdjust:
					rv = "调价单明细账本";
	                break;
				default:
					rv = MainForm.Title;
	                break;
			}
			return rv;
		}
		
		/// <summary>
		/// Returns 314 whatever the typeMode is.
		/// </summary>
		public override int Limit()
        {
            int rv = 314;
            return rv;
        }
		
#endregion
		
        #region 重写触发器
        /// <summary>
        /// Builds the grid columns for the current typeMode: five shared leading columns, then a
        /// mode-specific set, and it sets Grid.ConfigID for most modes as a side effect. Three
        /// kinds of mode return only the leading columns and leave ConfigID untouched: unlisted
        /// modes, Gathering and Payment without the nolb3 atypeid, and Contact with an atypeid that
        /// matches none of the tested values.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Forces a flat, non-tree grid for every mode before any columns are built.
            this.MainAction.isTree = false;
            IList<Column> columns = new List<Column>();
            // These columns are shared by every mode. vchcode and rowfontcolor get a false third
            // flag, the same flag given below to fields such as dlyorder, qty, cetotal and
            // jscztotal, whose captions are just their field names.
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
			columns.Add(HHColumn.IntColumn("vchcode","vchcode",false,true));
			columns.Add(HHColumn.DateColumn("日期", "date", true, true));
			columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left));
			columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true, System.Windows.HorizontalAlignment.Left));
			
			// Each case appends its columns in display order. Optional columns depend on
			// SysCon.UseStockLocation (stock location) and SysData.TraDevVersion: version 4 adds
			// kwtype, version 2 adds pgdetail fields, and version 1 passes true as the third flag
			// of the side-unit quantity columns.
			switch(this.typeMode)
			{
				case TypeMode.Gathering:
					// Only the nolb3 atypeid gets columns here; any other atypeid leaves the grid
					// with the shared leading columns alone.
					if(this.PageParams.GetValue<string>("atypeid")=="nolb3")
					{
						//按显示原则取消科目列
						this.MainForm.Grid.ConfigID = 450;
						columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
						columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "收款账户编号,收款账户全名", "atypeid", true, true));
						columns.Add(HHColumn.TotalColumn("收款金额", "total", true, true));
						columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
					}
					break;
				// Same columns as Gathering, including the receiving-account captions, but under
				// ConfigID 451.
				case TypeMode.Payment:
					if(this.PageParams.GetValue<string>("atypeid")=="nolb3")
					{
						this.MainForm.Grid.ConfigID = 451;
						columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
						columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "收款账户编号,收款账户全名", "atypeid", true, true));
						columns.Add(HHColumn.TotalColumn("收款金额", "total", true, true));
						columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
					}
					break;
    			case TypeMode.Contact:
					// Two atypeid values get the balance layout: 0000100005 gets receivable
					// captions and 0000200001 gets payable ones, the same split that InitPage and
					// the title use. Both add increase and reduce amounts and then running balance
					// columns.
					if(this.PageParams.GetValue<string>("atypeid")=="0000100005"||this.PageParams.GetValue<string>("atypeid")=="0000200001")
					{
						columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "交易单位编号,交易单位全名", "btypeid",SysCon.GatheringBtype, true, "*@#$%8", false));
						columns.Add(HHColumn.TotalColumn("增加金额", "increase", true, true));
						columns.Add(HHColumn.TotalColumn("减少金额", "reduce", true, true));
						
						// cetotal and jscztotal are added with a false third flag. GetLableValue
						// subtracts them from the first row's cetotal1 and jscztotal1 to get the
						// balances carried in before that row. For example, a first row with
						// cetotal1 500 and cetotal 120 gives a prior receivable of 380.
						if(this.PageParams.GetValue<string>("atypeid")=="0000100005")
						{
							this.MainForm.Grid.ConfigID = 347;
							
							columns.Add(HHColumn.TotalColumn("cetotal", "cetotal", false, true));
							columns.Add(HHColumn.TotalColumn("jscztotal", "jscztotal", false, true));
							
							// GetLableValue treats cetotal1 as the balance after its row, so the
							// value depends on row order; expressions, sorting and filtering are
							// turned off for it, and the same holds for the advance balance
							// jscztotal1 below.
							XWNumberColumn col_yingsjine = HHColumn.TotalColumn("应收金额", "cetotal1", true, true) as XWNumberColumn;
							col_yingsjine.AllowExpression = false;
							col_yingsjine.AllowSort = false;
							col_yingsjine.AllowFilter = false;
							columns.Add(col_yingsjine);
							
							
							columns.Add(HHColumn.TotalColumn("预付增加", "total3", true, true));
							columns.Add(HHColumn.TotalColumn("预付减少", "total4", true, true));
							
							XWNumberColumn col_yufuYE = HHColumn.TotalColumn("预付余额", "jscztotal1", true, true) as XWNumberColumn;
							col_yufuYE.AllowExpression = false;
							col_yufuYE.AllowSort = false;
							col_yufuYE.AllowFilter = false;
							columns.Add(col_yufuYE);
							
							columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
						}
						// Mirror of the block above for 0000200001, with payable and
						// advance-received captions and ConfigID 348. The two checks are separate
						// ifs, but an atypeid can match only one of them.
						if (this.PageParams.GetValue<string>("atypeid")=="0000200001")
						{
							this.MainForm.Grid.ConfigID = 348;
							
							columns.Add(HHColumn.TotalColumn("cetotal", "cetotal", false, true));
							columns.Add(HHColumn.TotalColumn("jscztotal", "jscztotal", false, true));
							
							XWNumberColumn col_yingfujine = HHColumn.TotalColumn("应付金额", "cetotal1", true, true) as XWNumberColumn;
							col_yingfujine.AllowExpression = false;
							col_yingfujine.AllowSort = false;
							col_yingfujine.AllowFilter = false;
							columns.Add(col_yingfujine);
							
							
							columns.Add(HHColumn.TotalColumn("预收增加", "total3", true, true));
							columns.Add(HHColumn.TotalColumn("预收减少", "total4", true, true));
							
							XWNumberColumn col_yushouYE = HHColumn.TotalColumn("预收余额", "jscztotal1", true, true) as XWNumberColumn;
							col_yushouYE.AllowExpression = false;
							col_yushouYE.AllowSort = false;
							col_yushouYE.AllowFilter = false;
							columns.Add(col_yushouYE);
							
							columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
						}
						
					}
					else
					{
						// Contact with nolb3 uses the same etype/account/amount/comment layout as
						// Gathering, under ConfigID 447; any other atypeid adds nothing.
						if(this.PageParams.GetValue<string>("atypeid")=="nolb3")
						{
							//按显示原则取消科目列
							this.MainForm.Grid.ConfigID = 447;
							columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
							columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "收款账户编号,收款账户全名", "atypeid", true, true));
							columns.Add(HHColumn.TotalColumn("收款金额", "total", true, true));
							columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
						}
					}
					break;
				// Staff has no atypeid test: it always sets ConfigID 449 and shows btype, account,
				// amount and comment.
				case TypeMode.Staff:
					this.MainForm.Grid.ConfigID = 449;
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "收款账户编号,收款账户全名", "atypeid", true, true));
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
					break;
			    // Both goods ledgers share one layout under ConfigID 420. Stock location appears
			    // only when UseStockLocation is on, and kwtype only under TraDevVersion 4.
			    case TypeMode.GoodsOnly:
			    case TypeMode.GoodsAndStock:
					this.MainForm.Grid.ConfigID = 420;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					// dlyorder, total and qty carry the false third flag; GetLableValue reads qty
					// and total from the first row alongside remain and balance.
					columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
					columns.Add(HHColumn.QtyColumn("入库数量", "instock", true, true));
					columns.Add(HHColumn.QtyColumn("入库副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.QtyColumn("出库数量", "outstock", true, true));
					columns.Add(HHColumn.QtyColumn("出库副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
					
					columns.Add(HHColumn.TotalColumn("total", "total", false, true));
					columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
					
					// remain is the quantity left after the row. GetLableValue computes the
					// quantity carried in as remain minus qty, so remain 50 with qty 10 gives 40;
					// this column keeps row order, with expressions, sorting and filtering off.
					XWNumberColumn qty = HHColumn.QtyColumn("库存余量", "remain", true, true) as XWNumberColumn;
					qty.AllowExpression = false;
					qty.AllowSort = false;
					qty.AllowFilter = false;
					columns.Add(qty);
					
					if(SysData.TraDevVersion == 1)
					{
						XWNumberColumn sideqty = HHColumn.QtyColumn("副单位库存余量", "sideqty1", true, true) as XWNumberColumn;
						sideqty.AllowExpression = false;
						sideqty.AllowSort = false;
						sideqty.AllowFilter = false;
						columns.Add(sideqty);
					}
					
					if(SysData.TraDevVersion == 2)
					{
						columns.Add(HHColumn.ReportPGManCodeColumn("明细码","pgdetail",true,true));
					}
					// The KSL location ledger drops cost price and running balance. InitPage also
					// hides the Blance label for KSL, so no balance figure is shown even though
					// GetLableValue still computes one.
					if(cMode!="KSL")
					{
						columns.Add(HHColumn.PriceColumn("成本单价", "price", true, true));
						// balance is the running amount after the row; GetLableValue subtracts the
						// row's total from it to get the carried-in amount, for example 800 - 160
						// = 640.
						XWNumberColumn balance = HHColumn.TotalColumn("当前余额", "balance", true, true) as XWNumberColumn;
						balance.AllowExpression = false;
						balance.AllowSort = false;
						balance.AllowFilter = false;
						columns.Add(balance);
					}
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
					
					
					// Only the two goods modes pass their columns through these helpers, and
					// DoLoaded later calls the matching ReportVisble helpers for the same two
					// modes.
					ReportCommon.ReportIniGridVsfData(columns, false);
					ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, columns, false);
	                break;
			    // GoodsLoss and GoodsReport share one layout under different ConfigIDs. CheckLimit
			    // masks their total column when LimitUtils.Limit(403, Browse) is false.
			    case TypeMode.GoodsLoss:				
					this.MainForm.Grid.ConfigID = 425;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
					columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				case TypeMode.GoodsReport:					
					this.MainForm.Grid.ConfigID = 426;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
					columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// GoodsAssembly and GoodsDisassembly extend the loss layout with btype and an
				// account column; InitPage titles them as other-outbound and other-inbound
				// ledgers.
				case TypeMode.GoodsAssembly:					
					this.MainForm.Grid.ConfigID = 427;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "会计科目编号,会计科目全名", "atypeid", true, true));
					columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
					columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				case TypeMode.GoodsDisassembly:					
					this.MainForm.Grid.ConfigID = 428;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "会计科目编号,会计科目全名", "atypeid", true, true));
					columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
					columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// GoodsBuild shows warehouses and locations as plain text, inbound first (kname,
				// slname) and then outbound (kname2, slname2). It has quantities for both
				// directions but only the outbound amount totalout, which is the field CheckLimit
				// masks for this mode.
				case TypeMode.GoodsBuild:					
					this.MainForm.Grid.ConfigID = 429;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					columns.Add(HHColumn.TextColumn("入库仓库", "kname", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("入库货位", "slname", true, true, System.Windows.HorizontalAlignment.Left));
					}
					columns.Add(HHColumn.TextColumn("出库仓库", "kname2", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("出库货位", "slname2", true, true, System.Windows.HorizontalAlignment.Left));
					}
					
					columns.Add(HHColumn.QtyColumn("数量", "qtyin", true, true));
					columns.Add(HHColumn.QtyColumn("入库副单位数量", "sideqtyin", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.QtyColumn("出库数量", "qtyout", true, true));
					columns.Add(HHColumn.QtyColumn("出库副单位数量", "sideqtyout", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("出库金额", "totalout", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// GoodsTransferWithPrice lists only the inbound side (qtyin, sideqtyin, totalin);
				// CheckLimit masks totalin.
				case TypeMode.GoodsTransferWithPrice:					
					this.MainForm.Grid.ConfigID = 430;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					columns.Add(HHColumn.TextColumn("入库仓库", "kname", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("入库货位", "slname", true, true, System.Windows.HorizontalAlignment.Left));
					}
					columns.Add(HHColumn.TextColumn("出库仓库", "kname2", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("出库货位", "slname2", true, true, System.Windows.HorizontalAlignment.Left));
					}
					
					columns.Add(HHColumn.QtyColumn("数量", "qtyin", true, true));
					columns.Add(HHColumn.QtyColumn("副单位数量", "sideqtyin", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("金额", "totalin", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// GoodsTransferWithoutPrice lists inbound and outbound quantities and amounts;
				// CheckLimit masks both totalin and totalout.
				case TypeMode.GoodsTransferWithoutPrice:					
					this.MainForm.Grid.ConfigID = 431;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					columns.Add(HHColumn.TextColumn("入库仓库", "kname", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("入库货位", "slname", true, true, System.Windows.HorizontalAlignment.Left));
					}
					columns.Add(HHColumn.TextColumn("出库仓库", "kname2", true, true, System.Windows.HorizontalAlignment.Left));
					
					if(SysCon.UseStockLocation)
					{
					    columns.Add(HHColumn.TextColumn("出库货位", "slname2", true, true, System.Windows.HorizontalAlignment.Left));
					}
					
					columns.Add(HHColumn.QtyColumn("入库数量", "qtyin", true, true));
					columns.Add(HHColumn.QtyColumn("入库副单位数量", "sideqtyin", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("入库金额", "totalin", true, true));
					columns.Add(HHColumn.QtyColumn("出库数量", "qtyout", true, true));
					columns.Add(HHColumn.QtyColumn("出库副单位数量", "sideqtyout", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.TotalColumn("出库金额", "totalout", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// Cost adjustment binds the old and new unit price to the totalout and totalin
				// fields, so the totalin/totalout masking in CheckLimit hides these two prices.
				case TypeMode.GoodsCostAdjust:
					this.MainForm.Grid.ConfigID = 432;
					this.MainForm.PrintReport.ReportName = "调价单明细账本";
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.TextColumn("仓库全名", "kname", true, true, System.Windows.HorizontalAlignment.Left));
					columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
					columns.Add(HHColumn.PriceColumn("原单价", "totalout", true, true));
					columns.Add(HHColumn.PriceColumn("新单价", "totalin", true, true));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
				    break;
				// Purchase sets both ConfigID and the print report name. Purchased quantities map
				// to instock and returned quantities to outstock.
				case TypeMode.Purchase:					
					this.MainForm.Grid.ConfigID = 421;
					this.MainForm.PrintReport.ReportName = "进货明细账本";
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.QtyColumn("进货量", "instock", true, true));
					columns.Add(HHColumn.QtyColumn("进货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.QtyColumn("退货量", "outstock", true, true));
					columns.Add(HHColumn.QtyColumn("退货副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
					if(SysData.TraDevVersion == 2)
					{
						ReportCommon.AddpgDetailField(columns, "", false, false);
					}
					
					columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
					// The grid computes the price columns from the expressions total/qty and
					// intotal/qty, so total 1200 over qty 40 gives 30. CheckLimit masks price and
					// distinctprice by field name, along with total and intotal.
					columns.Add(HHColumn.ExpressionNumberColumn("单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
					columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
					columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "distinctprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				// In the sales ledger, outbound quantities go to outstock and returns to instock,
				// the reverse of the purchase layout.
				case TypeMode.Check:
					
					this.MainForm.Grid.ConfigID = 423;
					this.MainForm.PrintReport.ReportName = "销售明细账本";
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
					if(SysData.TraDevVersion == 4)
					{
						columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
					
					if(SysCon.UseStockLocation)
					{
						columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
					}
					
					columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
					columns.Add(HHColumn.QtyColumn("销售出库数量", "outstock", true, true));
					columns.Add(HHColumn.QtyColumn("销售出库副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
					columns.Add(HHColumn.QtyColumn("销售退货数量", "instock", true, true));
					columns.Add(HHColumn.QtyColumn("销售退货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
					if(SysData.TraDevVersion == 2)
					{
						ReportCommon.AddpgDetailField(columns, "", false, false);
					}
					
					// total1 is total with its sign flipped (-1*total), so a stored total of -500
					// displays as 500. When the 846 browse right is missing, CheckLimit masks
					// total1 and price.
					columns.Add(HHColumn.ExpressionNumberColumn("金额", "total1", "-1*total", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
					columns.Add(HHColumn.ExpressionNumberColumn("单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
					columns.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left));
	                break;
				default:
					break;
			}
			return columns;
        }
		
		/// <summary>
		/// Opens the voucher behind the selected row in normal state; with no selection (index -1)
		/// it does nothing. The BillView button and row double-click both use it.
		/// </summary>
		internal void DoBillView(object sender, System.EventArgs e)
		{
			if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.Normal, null);
		}
		
		/// <summary>
		/// Opens a modal condition dialog. When the dialog is confirmed, it merges the result into
		/// this page's parameters and reloads the current page in place. Only the goods ledgers
		/// make the button that calls this visible.
		/// </summary>
		internal void DoConditionQuery(object sender, System.EventArgs e)
		{
			InputBasePageAction conditionFind = new InputBasePageAction();
			// The product selector is looked up by its type and mode name and gets the NoBatch
			// unit before the dialog opens.
			conditionFind.Form.Ptype.Mode  = GraspSelectorManager.FindSelector(conditionFind.Form.Ptype.TypeName, conditionFind.Form.Ptype.ModeName);
            conditionFind.Form.Ptype.Mode.Units.Add(SelectorUnit.NoBatch);
			
			// In KSL mode the location selector switches to the sltype mode, is scoped to this
			// page's ktypeid (00000 when absent), and loses SelectFirst.
			if(this.cMode == "KSL")
			{
				conditionFind.Form.SLtype.ModeName = "sltype";
				conditionFind.Form.SLtype.Mode = GraspSelectorManager.FindSelector(conditionFind.Form.SLtype.TypeName, conditionFind.Form.SLtype.ModeName);
                conditionFind.Form.SLtype.Mode.KtypeId = this.PageParams.GetValue<string>("ktypeid", "00000");
                conditionFind.Form.SLtype.Mode.Units.Remove(SelectorUnit.SelectFirst);
			}
			
			// ImportState is added as both a unit and a label. In KSL mode OnlyViewSLType is added
			// only as a unit; otherwise OnlyViewStype gets both.
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Condition;
			mode.Units.Add(InputUnit.ImportState);
			mode.Lable.Add(InputUnit.ImportState);
			
			if(this.cMode == "KSL")
			{
				mode.Units.Add(InputUnit.OnlyViewSLType);
			}
			else
			{
				mode.Units.Add(InputUnit.OnlyViewStype);
				mode.Lable.Add(InputUnit.OnlyViewStype);
			}
			
            // The input mode goes into the dialog's own parameters, not into this page's.
            conditionFind.PageParams["mode"] = mode;
			
			conditionFind.Form.Ok += delegate(object sender1, CancelEventArgs e1) 
			{
				// Keys in the dialog's result overwrite same-named parameters of this page before
				// the refresh.
				IHashObject aobj = conditionFind.result;
				aobj.CopyTo(this.PageParams);
				
				// The selected row and page index are captured before the refresh, so the same
				// page reloads with the new parameters and the callback can reselect the earlier
				// row.
				int rowindex = this.MainForm.Grid.SelectedRowIndex;
				int pageindex = this.MainForm.Grid.Pager.PageIndex;
				
				//先改变值会overflow
				this.MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
					Common.ReportCommon.SelectOldIndex(this.MainForm.Grid,rowindex);
                });
			};
			
			// ExecuteModal shows the dialog; the Ok handler above runs on confirmation.
			conditionFind.ExecuteModal();
		}
		
		
		/// <summary>
		/// Double-clicking a row behaves exactly like the BillView button.
		/// </summary>
		internal void DoGridDoubleClick(object sender, System.EventArgs e)
		{
			this.DoBillView(sender,e);
		}
		
		/// <summary>
		/// InitPage turns AllowDistributing off and subscribes this handler to Loaded, which turns
		/// it back on.
		/// </summary>
		internal void DoLoaded(object sender, System.EventArgs e)
		{
			this.MainForm.Grid.AllowDistributing = true;//自动分布
			if(typeMode == TypeMode.GoodsAndStock || typeMode == TypeMode.GoodsOnly)
			{
				// Pairs with the ReportIniGrid helpers that AppendGridColumns uses for the same
				// two modes.
				ReportCommon.ReportVisbleVsfData(this.MainForm.Grid,true);
				ReportCommon.ReportVisbleDsfData(this.MainForm.Grid,true);
			}
		}
		
		/// <summary>
		/// Runs before every data bind: permission masking first, then the header labels, then the
		/// carried-forward figures. Each FindControl lookup expects a label with that name to exist
		/// for the current mode.
		/// </summary>
		internal void DoBeforeDataBind(object sender, System.EventArgs e)
		{
			// CheckLimit comes first and writes *** into Blance; GetLableValue applies the same
			// permission test when it rewrites that label.
			CheckLimit();
			
			switch(typeMode)
			{
				// Contact and Staff show the full name for btypeid. The +"" turns a null cache
				// value into an empty string and any other value into its string form.
				case TypeMode.Contact:
					(this.MainForm.FindControl<TextLabel>("BLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", 
                                                                        this.PageParams.GetValue<string>("btypeid", "00000"), 
                                                                        "bfullname")+"";
					break;
					
				// The date label joins begindate and enddate with 至; each date is empty when
				// absent.
				case TypeMode.GoodsAndStock:
				case TypeMode.GoodsOnly:
					(this.MainForm.FindControl<TextLabel>("DataLable")).Text = 
					String.Format("{0} 至 {1}",this.PageParams.GetValue<string>("begindate", string.Empty),this.PageParams.GetValue<string>("enddate", string.Empty));
					
					(this.MainForm.FindControl<TextLabel>("PLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", 
                                                                        this.PageParams.GetValue<string>("ptypeid", "00000"), 
                                                                        "pfullname")+"";
					(this.MainForm.FindControl<TextLabel>("KLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", 
                                                                        this.PageParams.GetValue<string>("ktypeid", "00000"), 
                                                                        "kfullname")+"";
					// An sltypeid that is present but empty shows 全部货位 (all locations). The 00000
					// default applies only when the key is absent, and then the cache lookup runs
					// with 00000.
					if(cMode == "KSL")
					{
                        (this.MainForm.FindControl<TextLabel>("SLLable")).Text = (string.IsNullOrEmpty(this.PageParams.GetValue<string>("sltypeid", "00000")) ? "全部货位" :
                        	AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", this.PageParams.GetValue<string>("sltypeid", "00000"), "slfullname"))+"";
					}
					break;
				case TypeMode.GoodsLoss:
				case TypeMode.GoodsReport:
				case TypeMode.GoodsAssembly:
				case TypeMode.GoodsDisassembly:
				case TypeMode.GoodsBuild:
				case TypeMode.GoodsTransferWithoutPrice:
				case TypeMode.GoodsTransferWithPrice:
					(this.MainForm.FindControl<TextLabel>("PLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", 
                                                                        this.PageParams.GetValue<string>("ptypeid", "00000"), 
                                                                        "pfullname")+"";
					(this.MainForm.FindControl<TextLabel>("KLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", 
                                                                        this.PageParams.GetValue<string>("ktypeid", "00000"), 
                                                                        "kfullname")+"";
	                break;
				case TypeMode.GoodsCostAdjust:
					(this.MainForm.FindControl<TextLabel>("KLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", 
                                                                        this.PageParams.GetValue<string>("ktypeid", "00000"), 
                                                                        "kfullname")+"";
				    break;
				case TypeMode.Staff:
					(this.MainForm.FindControl<TextLabel>("BLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", 
                                                                        this.PageParams.GetValue<string>("btypeid", "00000"), 
                                                                        "bfullname")+"";
					(this.MainForm.FindControl<TextLabel>("ELable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", 
                                                                        this.PageParams.GetValue<string>("etypeid", "00000"), 
                                                                        "efullname")+"";
					break;
			    case TypeMode.Purchase:
				case TypeMode.Check:
					// GetValue is called without a default here, and only an empty ptypeid is
					// replaced with 00000 before the lookup.
					String ptypeid = PageParams.GetValue<string>("ptypeid");
					ptypeid = ptypeid == "" ? "00000" : ptypeid;
					(this.MainForm.FindControl<TextLabel>("PLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, 
                                                                        "pfullname")+"";
					break;
				default:
					break;
			}
			
			//在这里获取上期结余
			GetLableValue();
		}
		#endregion
		
		#region 函数
		
		/// <summary>
		/// Fills the carried-forward labels, but only on page 0, because the figures come from the
		/// first row of the first page; on later pages the labels keep their earlier text.
		/// </summary>
		private void GetLableValue()
		{
			if(this.MainForm.Grid.Pager.PageIndex != 0)
				return;
			
			// rowdata is null when the grid has no rows. In that case the goods branch asks the
			// server instead, and the Contact balance branch shows zeros.
			IHashObject rowdata = this.MainForm.Grid.FindRowData(0);
			
			if((this.typeMode == TypeMode.GoodsAndStock || typeMode == TypeMode.GoodsOnly))
			{
				if(rowdata == null)
				{
					// With no rows, the current parameters are copied, tagged with select = ptype
					// and sent to GetCurrenTotal, and the labels are filled in the callback from
					// @dqty and @dtotal. The return stops the row-based path below from running.
					IHashObject obj = new HashObject();
					PageParams.CopyTo(obj);
					obj["select"] = "ptype";
					
					this.Service.GetCurrenTotal(obj,(result) => {
						// The server's figures go through the same FormatQty and FormatTotal as
						// the row-based figures below.
						decimal qty = FormatData.FormatQty(result.GetValue<decimal>("@dqty"));
						decimal balance = FormatData.FormatTotal(result.GetValue<decimal>("@dtotal"));
						
						(MainForm.FindControl<TextLabel>("Allowance")).Text = qty.ToString();
						(MainForm.FindControl<TextLabel>("Blance")).Text =  typeMode==TypeMode.GoodsAndStock || typeMode==TypeMode.GoodsOnly ? (!LimitUtils.Limit(403,OperatorLimit.Browse) ? "***" : balance.ToString()) : balance.ToString();
						
					});
					return;
				}
				
				// Quantity carried in = remain - qty of the first row, and amount carried in =
				// balance - total. For example, remain 50, qty 10, balance 800 and total 160 give
				// 40 and 640. Blance shows *** without the 403 browse right.
				var qty = FormatData.FormatQty(rowdata.GetValue<decimal>("remain")-rowdata.GetValue<decimal>("qty"));
				var balance = FormatData.FormatTotal(rowdata.GetValue<decimal>("balance")-rowdata.GetValue<decimal>("total"));
				
				(MainForm.FindControl<TextLabel>("Allowance")).Text = qty.ToString();
				(MainForm.FindControl<TextLabel>("Blance")).Text =  typeMode==TypeMode.GoodsAndStock || typeMode==TypeMode.GoodsOnly ? (!LimitUtils.Limit(403,OperatorLimit.Browse) ? "***" : balance.ToString()) : balance.ToString();
			}
			else if (this.typeMode==TypeMode.Contact)
			{
				// Only the two balance-layout atypeids fill GetTotal and PayTotal here; with no
				// rows both labels show 0.
				if(this.PageParams.GetValue<string>("atypeid")=="0000100005"||this.PageParams.GetValue<string>("atypeid")=="0000200001")
				{
					if(rowdata == null)
                    {
                    	(MainForm.FindControl<TextLabel>("GetTotal")).Text = "0";
						(MainForm.FindControl<TextLabel>("PayTotal")).Text = "0";
                        return;
                    }
					
					// Prior receivable or payable = cetotal1 - cetotal, and prior advance balance
					// = jscztotal1 - jscztotal. A missing cetotal or jscztotal is read as 0, so
					// cetotal1 300 with no cetotal gives 300.
					var total = FormatData.FormatTotal(rowdata.GetValue<decimal>("cetotal1") - rowdata.GetValue<decimal>("cetotal",0));
					var paytotal = FormatData.FormatTotal(rowdata.GetValue<decimal>("jscztotal1") - rowdata.GetValue<decimal>("jscztotal",0));
					
					(MainForm.FindControl<TextLabel>("GetTotal")).Text = total.ToString();
					(MainForm.FindControl<TextLabel>("PayTotal")).Text = paytotal.ToString();
				}
			}
		}
		
		//核对权限
		private void CheckLimit()
		{
			// Without browse right 403, cost and amount fields are masked by field name for each
			// goods, transfer, cost-adjust and purchase mode. Contact, Gathering, Payment, Staff
			// and Check are not touched by this check.
			if(!LimitUtils.Limit(403,OperatorLimit.Browse))
            {
				switch (typeMode)
                {
					case TypeMode.GoodsOnly:
					case TypeMode.GoodsAndStock:
									
						// Also sets Blance to *** directly; GetLableValue repeats the same test,
						// so the mask survives when it rewrites the label.
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"price","balance"});
						(MainForm.FindControl<TextLabel>("Blance")).Text = "***";
						break;
						
					case TypeMode.GoodsLoss:
					case TypeMode.GoodsReport:
					case TypeMode.GoodsAssembly:
					case TypeMode.GoodsDisassembly:
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"total"});
	                	break;
					case TypeMode.GoodsTransferWithoutPrice:
					case TypeMode.GoodsCostAdjust:
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"totalin","totalout"});
						break;
					case TypeMode.GoodsTransferWithPrice:
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"totalin"});
						break;
					case TypeMode.GoodsBuild:
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"totalout"});
						break;
					case TypeMode.Purchase:
						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"total","intotal","price","distinctprice"});
		                break;
					default:
	                    break;
                }
			}
			//销售毛利的权限
			if(!LimitUtils.Limit(846,OperatorLimit.Browse))
            {
				switch (typeMode)
                {
                    case TypeMode.Check:

						ReportCommon.ReplaceToMack(this.MainForm.Grid,new string[]{"total1","price"});
						break;
					default:
	                    break;
				}
			}
		}
		
		#endregion
		
		/// <summary>
		/// Builds the header strip for the current typeMode. Each label is added both to Controls
		/// and to ThirdLeft, with 10-wide HPanels as spacers, and each label's Name is what
		/// DoBeforeDataBind and GetLableValue look up later. It then sets the title, filter,
		/// buttons, grid flags and event handlers.
		/// </summary>
		protected override void InitPage()
		{
			switch (typeMode)
            {
				case TypeMode.Contact:
                    var tfrmLable = new TextLabel()
                    {
                        Name = "BLable",
                        Label = "往来单位:",
                        Width = 150
                    };
                    
                    this.MainForm.Controls.Add(tfrmLable);
                    this.MainForm.ThirdLeft.Items.Add(tfrmLable);
                    
                    //业务往来账本局部优化
                    if(this.PageParams.GetValue<string>("atypeid")!="nolb3"){
                    	
                    	bool bl = this.PageParams.GetValue<string>("atypeid")=="0000100005";
	                    var hp = new HPanel{Width = 10};                    
	                    this.MainForm.Controls.Add(hp);
	                    this.MainForm.ThirdLeft.Items.Add(hp);
	                    
	                    var tfrmGetTotal = new TextLabel()
	                    {
	                        Name = "GetTotal",
	                        Label = bl ? "此前应收余额:" : "此前应付余额:",
	                        Width = 150
	                    };
	                    this.MainForm.Controls.Add(tfrmGetTotal);
	                    this.MainForm.ThirdLeft.Items.Add(tfrmGetTotal);
	
	                    var hp1 = new HPanel { Width = 10 };
	                    this.MainForm.Controls.Add(hp1);
	                    this.MainForm.ThirdLeft.Items.Add(hp1);
	                    
	                    var tfrmPayTotal = new TextLabel()
	                    {
	                        Name = "PayTotal",
	                        Label = bl ? "此前预付余额:" : "此前预收余额:",
	                        Width = 150
	                    };
	                    this.MainForm.Controls.Add(tfrmPayTotal);
	                    this.MainForm.ThirdLeft.Items.Add(tfrmPayTotal);
                    }
					break;
				case TypeMode.GoodsAndStock:
				case TypeMode.GoodsOnly:
					var tpfrmCheckLable = new TextLabel()
                    {
                        Name = "PLable",
                        Label = "商    品:",
                        Text = "",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tpfrmCheckLable);
                    this.MainForm.ThirdLeft.Items.Add(tpfrmCheckLable);
                    
                    var cp1 = new HPanel { Width = 10 };
                    this.MainForm.Controls.Add(cp1);
                    this.MainForm.ThirdLeft.Items.Add(cp1);
                    
                    var tkfrmCheckLable = new TextLabel()
                    {
                        Name = "KLable",
                        Label = "仓    库:",
                        Text = "",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tkfrmCheckLable);
                    this.MainForm.ThirdLeft.Items.Add(tkfrmCheckLable);
                    
                    if(cMode == "KSL")
                    {
						var slfrmCheckLable = new TextLabel()
                        {
                            Name = "SLLable",
                            Label = "货    位:",
                            Text = "",
                            Width = 150
                        };
                        this.MainForm.Controls.Add(slfrmCheckLable);
                        this.MainForm.ThirdLeft.Items.Add(slfrmCheckLable);
                    }
                    
                    var cp2 = new HPanel { Width = 10 };
                    this.MainForm.Controls.Add(cp2);
                    this.MainForm.ThirdLeft.Items.Add(cp2);
                    
                    var tcfrmAllowanceLable = new TextLabel()
                    {
                        Name = "Allowance",
                        Label = "此前余量:",
                        Text = "",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tcfrmAllowanceLable);
                    this.MainForm.ThirdLeft.Items.Add(tcfrmAllowanceLable);
					
					var cp3 = new HPanel { Width = 10 };
                    this.MainForm.Controls.Add(cp3);
                    this.MainForm.ThirdLeft.Items.Add(cp3);
					
					var tfrmBlanceLable = new TextLabel()
                    {
                        Name = "Blance",
                        Label = "此前余额:",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tfrmBlanceLable);
                    this.MainForm.ThirdLeft.Items.Add(tfrmBlanceLable);
                    
                    // Blance is hidden when a kwtypeid or sltypeid filter is set, or in KSL mode;
                    // GetLableValue still writes its text.
                    if(!string.IsNullOrEmpty(PageParams.GetValue<string>("kwtypeid",string.Empty)))
					{
						tfrmBlanceLable.IsVisible = false;
					}
                    
                    if(!string.IsNullOrEmpty(PageParams.GetValue<string>("sltypeid",string.Empty))||this.cMode=="KSL")
					{
						tfrmBlanceLable.IsVisible = false;
					}
					break;
				case TypeMode.GoodsLoss:
				case TypeMode.GoodsReport:
				case TypeMode.GoodsAssembly:
				case TypeMode.GoodsDisassembly:
				case TypeMode.GoodsBuild:
				case TypeMode.GoodsTransferWithoutPrice:
				case TypeMode.GoodsTransferWithPrice:
					var tpfrmLable = new TextLabel()
                    {
                        Name = "PLable",
                        Label = "商    品:",
                        Width = 150,
                        Text = ""
                    };
                    
                    this.MainForm.Controls.Add(tpfrmLable);
                    this.MainForm.ThirdLeft.Items.Add(tpfrmLable);
                    
                    var tpfrmPLable = new HPanel { Width = 10 };
                    this.MainForm.Controls.Add(tpfrmPLable);
                    this.MainForm.ThirdLeft.Items.Add(tpfrmPLable);
                    
                    var tkfrmLable = new TextLabel()
                    {
                        Name = "KLable",
                        Label = "仓    库:",
                        Text = "",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tkfrmLable);
                    this.MainForm.ThirdLeft.Items.Add(tkfrmLable);
                    break;
				case TypeMode.GoodsCostAdjust:
					var tpfrmCostAdjustLable = new TextLabel()
                    {
                        Name = "KLable",
                        Label = "仓    库:",
                        Text = "",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tpfrmCostAdjustLable);
                    this.MainForm.ThirdLeft.Items.Add(tpfrmCostAdjustLable);
				    break;
				case TypeMode.Staff:
					var tfrmStaLable = new TextLabel()
                    {
                        Name = "BLable",
                        Label = "往来单位:",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tfrmStaLable);
                    this.MainForm.ThirdLeft.Items.Add(tfrmStaLable);
                    
                    var hpfrmSta = new HPanel { Width = 10 };
                    this.MainForm.Controls.Add(hpfrmSta);
                    this.MainForm.ThirdLeft.Items.Add(hpfrmSta);

                    var tfrmSta = new TextLabel()
                    {
                        Name = "ELable",
                        Label = "内部职员:",
                        Width = 150
                    };
                    this.MainForm.Controls.Add(tfrmSta);
                    this.MainForm.ThirdLeft.Items.Add(tfrmSta);
					break;
			    case TypeMode.Purchase:
				case TypeMode.Check:
					var tpfrmPurchaseLable = new TextLabel()
                    {
                        Name = "PLable",
                        Label = "商    品:",
                        Width = 150,
                        Text = ""
                    };
                    this.MainForm.Controls.Add(tpfrmPurchaseLable);
                    this.MainForm.ThirdLeft.Items.Add(tpfrmPurchaseLable);
					break;
                default:
                    break;
            }
			
			// The title is chosen per mode; modes without a case, and Gathering or Payment without
			// nolb3, end with an empty title.
			string title = string.Empty;
			
			switch (this.typeMode)
            {
				case TypeMode.Contact:
                    // Nested choice: 0000100005 gives the receivable ledger, or its
                    // monthly-analysis variant when modeflag is non-empty; 0000200001 gives the
                    // payable ledger; any other atypeid gives the collection ledger.
                    title = this.PageParams.GetValue<string>("atypeid") == "0000100005" ? string.IsNullOrEmpty(PageParams.GetValue<string>("modeflag","")) ? "单位应收明细账本":"单位应收月分析明细账本" : 
                    ( this.PageParams.GetValue<string>("atypeid")=="0000200001" ? "单位应付明细账本" : "单位回款明细账本");
                    break;
				case TypeMode.GoodsAndStock:
				case TypeMode.GoodsOnly:
					title = cMode == "KSL" ? "商品货位明细账本" : "商品明细账本";
                    break;
				case TypeMode.Gathering:
					if(this.PageParams.GetValue<string>("atypeid")=="nolb3")
					{
                    	title = "部门回款明细账本";
					}
                    break;
				case TypeMode.Payment:
					if(this.PageParams.GetValue<string>("atypeid")=="nolb3")
					{
                    	title = "地区回款明细账本";
					}
                    break;
				case TypeMode.GoodsLoss:
                    title = "报损单明细账本";
                    break;
				case TypeMode.GoodsReport:
                    title = "报溢单明细账本";
                    break;
				case TypeMode.GoodsAssembly:
                    title = "其它出库单明细账本";
                    break;
				case TypeMode.GoodsDisassembly:
                    title = "其它入库单明细账本";
                    break;
				case TypeMode.GoodsBuild:
                    title = "变价调拨单明细账本";
                    break;
				case TypeMode.GoodsTransferWithPrice:
                    title = "同价调拨单明细账本";
                    break;
				case TypeMode.GoodsTransferWithoutPrice:
                    title = "商品拆装单明细账本";
	                break;
				case TypeMode.GoodsCostAdjust:
					title = "成本调价单明细账本";
                    break;
				case TypeMode.Staff:
					title = "职员明细账本";
                    break;
			    case TypeMode.Purchase:
					title = "进货明细";
                    break;
				case TypeMode.Check:
					title = "销售明细";
                    break;
				default:
                    break;
            }
			
			// The same title goes to both Form.Title and PageTitle, and the base-info tree and its
			// spacer are hidden for every mode.
			Form.Title = title;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.PageTitle.Text = title;
            Common.ReportCommon.ReadFilter(MainForm, "");
            // Indexes the first Filter entry, so the dropdown must already hold at least one item
            // when this runs after ReadFilter.
            this.MainForm.FindControl<DropDownEdit>("Filter").Items[0].Text = "全部显示";
            #region 按钮
            	// The condition button is created for every mode but made visible only for
            	// GoodsOnly and GoodsAndStock.
            	var buttonCondition = new GraspButton { Text = "查询条件",Name = "ConditionQuery"};
				buttonCondition.Click += DoConditionQuery;
				buttonCondition.IsVisible = false;
				this.MainForm.Controls.Add(buttonCondition);
            	this.MainForm.BottomLeft.Items.Add(buttonCondition);
            	
            	if(typeMode == TypeMode.GoodsOnly||typeMode == TypeMode.GoodsAndStock)
            	{
	            	buttonCondition.IsVisible = true;
            	}
            	
	            // BillView is visible for every mode and shares DoBillView with row double-click.
	            var button = new GraspButton { Text = "查看单据",Name = "BillView"};
				button.Click += DoBillView;
				this.MainForm.Controls.Add(button);
            	this.MainForm.BottomLeft.Items.Add(button);
			#endregion
            
			#region 表格设置
            	// Distributing, grouping and collapsing start off; DoLoaded turns distributing
            	// back on once the form has loaded.
            	this.MainForm.Grid.AllowDistributing = false;
				this.MainForm.Grid.AllowGrouping = false;
            	this.MainForm.Grid.AllowCollapse = false;
				
				// Because DoBeforeDataBind is wired to BeforeDataBind, masking and the label
				// refresh run on every bind, not just the first.
				this.MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
				this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
				this.MainForm.Loaded += DoLoaded;
			#endregion	
		}
	}
}
