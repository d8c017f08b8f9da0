/*
 * Prepares the goods-bill selector columns and loads the page. UpdateTcMode runs before a lookup
 * column opens its selector. It clears the filters left from the last call and reads ids from the
 * current row. Then, based on the voucher type and the field the column edits, it sets the mode's
 * KtypeId, its Param entries and its display Units. InitData and LoadBillDataBase set the page up
 * in a fixed order, and DisVoucherBtn shows or hides the Voucher button from the open state, the
 * voucher type and the draft flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using GraspControls;
using GraspControls.Tc;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
	public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
	{
		/// <summary>
		/// Fills column.Mode for one lookup. A row id is used only when the related field on the
		/// row is filled; otherwise the value comes from VchModel. Where several if-blocks match
		/// one voucher type, the last matching block's assignment stays.
		/// </summary>
		public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
		{
			// Blanks the filters written by earlier calls, so one column's ids do not carry into
			// another lookup. goodsorderid is removed rather than blanked because it is added back
			// only for stock-location columns.
			column.Mode.Param["sltypeid"] = "";
			column.Mode.Param["ptypeid"] = "";
			column.Mode.Param["kwtypeid"] = "";
			column.Mode.Param.Remove("goodsorderid");
			// The row can be null. Every id read below then falls back to an empty string, and
			// goodsorderid falls back to -1.
			IHashObject row = ClientBillUtils.GetRowFoTcMode(column);
			string sltypeid = "";
			string sltypeid2 = "";
			bool isSIsNull = false;
			bool isS2IsNull = false;
			string kwtypeid = "";
			bool isKwIsNull = false;
			string ptypeid = row == null ? String.Empty : row.GetValue<string>("ptypeid", String.Empty);
			string ktypeid = row == null ? String.Empty : row.GetValue<string>("ktypeid", String.Empty);
			string ktypeid2 = row == null ? String.Empty : row.GetValue<string>("ktypeid2", String.Empty);

			// kwtypeid is read only when TraDevVersion is 4. Otherwise it stays empty and
			// isKwIsNull stays false.
			if (SysData.TraDevVersion == 4)
			{
				kwtypeid = row == null ? String.Empty : row.GetValue<string>("kwtypeid", String.Empty);
				isKwIsNull = ClientBillUtils.GetRowIsNull(column, "kwfullname", "kwusercode");
			}
			// Location ids are read only when stock locations are on and the voucher type uses
			// them. Otherwise isSIsNull and isS2IsNull stay false, so later checks can write an
			// empty sltypeid, the same value set at the top.
			if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
			{
				sltypeid = row == null ? String.Empty : row.GetValue<string>("sltypeid", String.Empty);
				sltypeid2 = row == null ? String.Empty : row.GetValue<string>("sltypeid2", String.Empty);
				isSIsNull = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
				// Change bills and price-modify stock bills name the second location's cells
				// differently from other bills, so the null check looks at different fields.
				if (VchTypeHelper.BillChanges(VchModel.VchType) || VchModel.VchType == VchType.VCH_PhysicalStocksPriceModify)
					isS2IsNull = ClientBillUtils.GetRowIsNull(column, "sl2fullname", "sl2usercode");
				else
					isS2IsNull = ClientBillUtils.GetRowIsNull(column, "slfullname2", "slusercode2");
			}
			bool isPIsNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
			bool isKIsNull = ClientBillUtils.GetRowIsNull(column, "kfullname", "kusercode");

			// Same split as for the second location: the second k-field's cell names depend on the
			// voucher type.
			bool iskIsNull = false;
			if (VchTypeHelper.BillChanges(VchModel.VchType) || VchModel.VchType == VchType.VCH_PhysicalStocksPriceModify)
			{
				iskIsNull = ClientBillUtils.GetRowIsNull(column, "ktypeid2name", "ktypeid2usercode");
			}
			else
			{
				iskIsNull = ClientBillUtils.GetRowIsNull(column, "kfullname2", "kusercode2");
			}

			bool isAIsNull = ClientBillUtils.GetRowIsNull(column, "afullname", "ausercode");

			// Item bills use the row's ktypeid only if the product is filled, CheckMutiKtype() is
			// true and the k-field is filled. Example: with the product filled but the k-field
			// empty, the header's VchModel.KtypeID is used.
			if (VchTypeHelper.IsItemBill(VchModel.VchType))
			{
				if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
					column.Mode.KtypeId = ktypeid;
				else
					column.Mode.KtypeId = VchModel.KtypeID;
				if (!isPIsNull && !isSIsNull)
					column.Mode.Param["sltypeid"] = sltypeid;
			}
			// Product lookups by name, user code or bar code. The voucher-type blocks below are
			// separate ifs, not else-ifs, so a later block can overwrite KtypeId set by an earlier
			// one.
			if (column.DataField == "pfullname" || column.DataField == "pusercode" || column.DataField == "bcode")
			{
				// When the cell is being cleared, the grid Tag is set so the goods selector is
				// loaded again.
				if (ClientBillUtils.IsWillDelete(column))
				{//设置清空 重新加载货品选择器
					column.OwningGrid.Tag = "ModalFormShowed";
				}
				// SearchType starts at 0 and is changed only when isEnterPrice is true.
				column.SearchType = 0;
				// With no product on the row, the selector shows PQty2, Price and Amount. Once a
				// product is present, these three units are removed again.
				if (isPIsNull)
				{//总库存
					column.Mode.Units.Add(SelectorUnit.PQty2);
					column.Mode.Units.Add(SelectorUnit.Price);
					column.Mode.Units.Add(SelectorUnit.Amount);
				}
				else
				{
					column.Mode.Units.Remove(SelectorUnit.PQty2);
					column.Mode.Units.Remove(SelectorUnit.Price);
					column.Mode.Units.Remove(SelectorUnit.Amount);
				}
				// The OrderQty unit is added only when the matching buy or sale order option is on
				// for this voucher type; otherwise it is removed.
				if ((SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(VchModel.VchType) ||
					SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType)))
				{
					column.Mode.Units.Add(SelectorUnit.OrderQty);
				}
				else
				{
					column.Mode.Units.Remove(SelectorUnit.OrderQty);
				}
				// With isEnterPrice, code and bar-code columns search with type 10 and BaseUnit 2,
				// and the name column searches with type 20.
				if (isEnterPrice)
				{
					if (column.DataField == "pusercode" || column.DataField == "bcode")
					{
						column.SearchType = 10;
						column.BaseUnit = 2;
					}
					else
					{
						column.SearchType = 20;
					}
				}
				if (VchTypeHelper.BillBuys(VchModel.VchType) ||
					VchTypeHelper.BillApplys(VchModel.VchType) ||
					VchTypeHelper.BillOrders(VchModel.VchType))
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = VchModel.KtypeID;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}
				// For change bills, VCH_InnerIn reads the first-side ids. Every other change bill
				// reads ktypeid2 and sltypeid2 and falls back to VchModel.KtypeID2.
				if (VchTypeHelper.BillChanges(VchModel.VchType))
				{
					if (VchModel.VchType == VchType.VCH_InnerIn)
					{
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.KtypeId = ktypeid;
						else
							column.Mode.KtypeId = VchModel.KtypeID;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
					}
					else
					{
						if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
							column.Mode.KtypeId = ktypeid2;
						else
							column.Mode.KtypeId = VchModel.KtypeID2;
						if (!isPIsNull && !isS2IsNull)
							column.Mode.Param["sltypeid"] = sltypeid2;
					}
				}
				// The listed lend-type vouchers filter by VchModel.BtypeID instead of a k id. The
				// two process in-bills also set BtypeId from Form.Ztype.
				if (VchTypeHelper.BillLends(VchModel.VchType))
				{
					if (VchTypeHelper.CheckExists(VchModel.VchType,
						VchType.VCH_SaleRK, VchType.VCH_BuyLC, VchType.SALEBACK,
						VchType.VCH_ProduceInBill, VchType.VCH_ProcessLtInBill, VchType.VCH_ProcessRtInBill))
					{
						column.Mode.KtypeId = VchModel.BtypeID;
						if (VchModel.VchType == VchType.VCH_ProcessRtInBill || VchModel.VchType == VchType.VCH_ProcessLtInBill)
							column.Mode.BtypeId = FormatData.ObjToString(Form.Ztype.Value);
					}
					else
					if (VchTypeHelper.MutilStocksVchtypes(VchModel.VchType))
					{
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.KtypeId = ktypeid;
						else
							column.Mode.KtypeId = VchModel.KtypeID;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
					}
				}
				if (VchModel.VchType == VchType.VCH_ProcessOut)
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = VchModel.KtypeID;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}
				// The fallback depends on the grid. A column in Form.Grid gets KtypeID, and a
				// column in any other grid gets KtypeID2.
				if (VchTypeHelper.BillProduces(VchModel.VchType) || VchTypeHelper.BillSwitchs(VchModel.VchType))
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = column.OwningGrid.Name == Form.Grid.Name ? VchModel.KtypeID : VchModel.KtypeID2;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}

				// Same rule as the blocks above, but the fallback is always KtypeID2.
				if (VchTypeHelper.ProduceVchtype(VchModel.VchType))
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = VchModel.KtypeID2;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}
				// Sale-out, sale LC, retail and cash sale filter by BtypeID. The other sale bills
				// follow the usual row-or-header rule.
				if (VchTypeHelper.BillSales(VchModel.VchType))
				{
					if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.VCH_SaleOut, VchType.VCH_SaleLC, VchType.RETAIL, VchType.CASHSALE))
						column.Mode.KtypeId = VchModel.BtypeID;
					else
					{
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.KtypeId = ktypeid;
						else
							column.Mode.KtypeId = VchModel.KtypeID;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
					}
				}
				if (VchTypeHelper.BillComFins(VchModel.VchType) || VchTypeHelper.BillComOths(VchModel.VchType))
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = VchModel.KtypeID;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}
				// Price-modify stock bills use the second-side ids. Other physical stock bills use
				// the row's ktypeid but fall back to KtypeID2, not KtypeID.
				if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType))
				{
					if (VchModel.VchType == VchType.VCH_PhysicalStocksPriceModify)
					{
						if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
							column.Mode.KtypeId = ktypeid2;
						else
							column.Mode.KtypeId = VchModel.KtypeID2;
						if (!isPIsNull && !isS2IsNull)
							column.Mode.Param["sltypeid"] = sltypeid2;
					}
					else
					{
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.KtypeId = ktypeid;
						else
							column.Mode.KtypeId = VchModel.KtypeID2;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
					}
				}
				if (VchTypeHelper.FranchiserVchtypes(VchModel.VchType))
				{
					if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
						column.Mode.KtypeId = ktypeid;
					else
						column.Mode.KtypeId = VchModel.KtypeID;
					if (!isPIsNull && !isSIsNull)
						column.Mode.Param["sltypeid"] = sltypeid;
				}
			}
			// For k-field lookups, only VCH_InnerIn and VCH_ChangeOut add the KwCode unit.
			if (column.DataField == "kfullname" || column.DataField == "kusercode")
			{
				if (VchTypeHelper.BillChanges(VchModel.VchType))
				{
					if (VchModel.VchType == VchType.VCH_InnerIn ||
						VchModel.VchType == VchType.VCH_ChangeOut)
					{
						column.Mode.Units.Add(SelectorUnit.KwCode);
					}
				}
			}
			if (column.DataField == "afullname" || column.DataField == "ausercode")
			{
				if (VchTypeHelper.BillExpenses(VchModel.VchType) || VchTypeHelper.BillProdCost(VchModel.VchType))
				{
					// Contains is checked first so that HelpCode is not added twice.
					if (!column.Mode.Units.Contains(SelectorUnit.HelpCode))
						column.Mode.Units.Add(SelectorUnit.HelpCode);
				}
				// TreeItem is always removed first. It comes back only for BILL1053 when the
				// a-field is empty.
				column.Mode.Units.Remove(SelectorUnit.TreeItem);//暂时去掉
				if (VchModel.VchType == VchType.BILL1053)
				{
					if (isAIsNull)
						column.Mode.Units.Add(SelectorUnit.TreeItem);
					else
						column.Mode.Units.Remove(SelectorUnit.TreeItem);
				}
			}
			if (column.DataField == "bcode")
				column.Mode.Units.Add(SelectorUnit.DoubleCode);
			// For stock-location columns on out-type location vouchers, goodsorderid is passed,
			// with -1 when the row or its value is missing.
			if (column.DataField == "slusercode" || column.DataField == "slfullname")
			{
				if (CarpaClient.BillRunner.ShowBillHelper.IsOutSltype(VchModel.VchType, "sltypeid"))
				{
					var goodsorderid = row == null ? -1 : row.GetValue<int>("goodsorderid", -1);
					column.Mode.Param["goodsorderid"] = goodsorderid;
				}
				if (VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
				{
					column.Mode.Param["ptypeid"] = ptypeid;
					// Unlike the product branch, this check does not call CheckMutiKtype(). A
					// filled product and k-field are enough to use the row's ktypeid.
					if (!isPIsNull && !isKIsNull)
						column.Mode.KtypeId = ktypeid;
					else if (VchTypeHelper.BillProduces(VchModel.VchType) || VchTypeHelper.BillSwitchs(VchModel.VchType))
						column.Mode.KtypeId = column.OwningGrid.Name == Form.Grid.Name ? VchModel.KtypeID : VchModel.KtypeID2;
					else if (VchModel.VchType == VchType.VCH_ProcessInBill || VchModel.VchType == VchType.VCH_ProcessOutBill)
						column.Mode.KtypeId = VchModel.KtypeID2;
					else
						column.Mode.KtypeId = VchModel.KtypeID;
					// With TraDevVersion 4, smode is set to "KW", and kwtypeid is passed only when
					// the product and kw cells are filled.
					if (SysData.TraDevVersion == 4)
					{
						if (!isPIsNull && !isKwIsNull)
							column.Mode.Param["kwtypeid"] = kwtypeid;
						column.Mode.Param["smode"] = "KW";
					}
					// For physical stock bills, KtypeId is worked out again and replaces the value
					// set just above.
					if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType))
					{
						column.Mode.Param["ptypeid"] = ptypeid;
						if (VchModel.VchType == VchType.VCH_PhysicalStocksPriceModify)
						{
							if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
								column.Mode.KtypeId = ktypeid2;
							else
								column.Mode.KtypeId = VchModel.KtypeID2;
						}
						else
						{
							if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
								column.Mode.KtypeId = ktypeid;
							else
								column.Mode.KtypeId = VchModel.KtypeID2;
						}
						if (SysData.TraDevVersion == 4)
						{
							if (!isPIsNull && !isKwIsNull)
								column.Mode.Param["kwtypeid"] = kwtypeid;
							column.Mode.Param["smode"] = "KW";
						}
					}
				}
			}
			// Second stock-location columns always use the second-side ktypeid2, falling back to
			// VchModel.KtypeID2.
			if (column.DataField == "sl2usercode" || column.DataField == "sl2fullname")
			{
				if (VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
				{
					if (CarpaClient.BillRunner.ShowBillHelper.IsOutSltype(VchModel.VchType, "sltypeid2"))
					{
						var goodsorderid = row == null ? -1 : row.GetValue<int>("goodsorderid", -1);
						column.Mode.Param["goodsorderid"] = goodsorderid;
					}
					column.Mode.Param["ptypeid"] = ptypeid;
					if (!isPIsNull && !iskIsNull)
						column.Mode.KtypeId = ktypeid2;
					else
						column.Mode.KtypeId = VchModel.KtypeID2;
					if (SysData.TraDevVersion == 4)
					{
						if (!isPIsNull && !isKwIsNull)
							column.Mode.Param["kwtypeid"] = kwtypeid;
						column.Mode.Param["smode"] = "KW";
					}
				}
			}

			// Storage-slot lookups pass the k id through Param["ktypeid"], not Mode.KtypeId. smode
			// is assigned in steps and the last write wins. Example: a PandReg voucher that is
			// also in NoKwTypeVchtypes ends with "KWPI", not "KWO".
			if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
			{
				column.Mode.Param["ptypeid"] = ptypeid;
				column.Mode.Param["smode"] = "KW";
				if (VchTypeHelper.NoKwTypeVchtypes(VchModel.VchType))
				{
					column.Mode.Param["smode"] = "KWO";
				}
				if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType))
				{
					if(VchModel.VchType == VchType.PandReg)
					{
						column.Mode.Param["smode"] = "KWPI";
					}
					else
					{
						column.Mode.Param["smode"] = "KWP";//盘点检索零库存的货位
					}

					// Price-modify stock bills filter by the second-side k and location ids.
					if (VchModel.VchType == VchType.VCH_PhysicalStocksPriceModify)
					{
						if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
							column.Mode.Param["ktypeid"] = ktypeid2;
						else
							column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
						if (!isPIsNull && !isS2IsNull)
							column.Mode.Param["sltypeid"] = sltypeid2;
						
					}
					else
					{
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.Param["ktypeid"] = ktypeid;
						else
							column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
						
					}
				}
				else
				{
					// These voucher types only drop the KwQty unit and set no ktypeid or sltypeid
					// here.
					if (VchTypeHelper.NotDisKwQtyVchTypes(VchModel.VchType))
					{
						column.Mode.Units.Remove(SelectorUnit.KwQty);
					}
					else if (VchModel.VchType == VchType.VCH_OtherInErrQtyAdj || VchModel.VchType == VchType.VCH_OtherInLaybyAdj)
					{
						if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
							column.Mode.Param["ktypeid"] = ktypeid2;
						else
							column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
						if (!isPIsNull && !isS2IsNull)
							column.Mode.Param["sltypeid"] = sltypeid2;
					}
					else
					if (VchTypeHelper.BillChanges(VchModel.VchType))
					{
						if (VchModel.VchType == VchType.VCH_InnerIn)
						{
							if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
								column.Mode.Param["ktypeid"] = ktypeid;
							else
								column.Mode.Param["ktypeid"] = VchModel.KtypeID;
							if (!isPIsNull && !isSIsNull)
								column.Mode.Param["sltypeid"] = sltypeid;
						}
						else
						{
							if ((!isPIsNull && CheckMutiKtype() && !iskIsNull))
								column.Mode.Param["ktypeid"] = ktypeid2;
							else
								column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
							if (!isPIsNull && !isS2IsNull)
								column.Mode.Param["sltypeid"] = sltypeid2;
						}
					}
					else
					{
						// When the row gives no k id, OtherIn bills in the grid named "Grid2" fall
						// back to KtypeID2. All other cases use KtypeID.
						if ((!isPIsNull && CheckMutiKtype() && !isKIsNull))
							column.Mode.Param["ktypeid"] = ktypeid;
						else
							//外部入库 计划上架指定仓库为加工仓
							if (VchModel.VchType == VchType.OtherIn && column.OwningGrid.Name == "Grid2")
						{
							column.Mode.Param["ktypeid"] = VchModel.KtypeID2;
						}
						else
							column.Mode.Param["ktypeid"] = VchModel.KtypeID;
						if (!isPIsNull && !isSIsNull)
							column.Mode.Param["sltypeid"] = sltypeid;
					
					}
				}
			}
		}

		/// <summary>
		/// Sets the title first, then other settings, then the mode event handlers.
		/// </summary>
		protected virtual void InitData()
		{
			this.InitTitle();
			this.InitOther();
			this.RegisterModeEvent();
		}

		/// <summary>
		/// Virtual hook so derived pages can add steps around the base load.
		/// </summary>
		protected virtual void LoadBillData()
		{
			this.LoadBillDataBase();
		}

		protected virtual void LoadBillDataBase()
		{
			// The voucher mode is bound before anything reads VchModel below.
			this.BindVchMode();
			// Columns and custom headers are built only while the bill is not initialized. PRO,
			// MRP, MESReport and MESProWorkOrder skip the custom header.
			if (!this.GoodsBill.isInitialized)
			{
				BillColumn = new BillColumns(this);

				if (VchModel.VchType != VchType.PRO && VchModel.VchType != VchType.MRP && VchModel.VchType != VchType.MESReport && VchModel.VchType != VchType.MESProWorkOrder)
				{
					CarpaClient.Custom.CustomHelper.SetCustomHeader(
					Service.GetHeaderCustomList((int)VchModel.VchType),
					Service.GetBaseTypeList(),
					  (int)VchModel.VchType, Form, Data);

				}
			}
			// A vchcode of 0, or no vchcode in the page parameters, means a new bill.
			var vchcode = this.PageParams.GetValue<int>("vchcode", 0);
			// When the bill type cannot be chosen, the selector is forced to BillType.Normal.
			if (!this.GoodsBill.IsSelectBillType)
			{
				Form.BillType.SelectedIndex = Convert.ToInt32(BillType.Normal);
			}
			// For a new bill, the draft, save, retail and audit flags are reset to 0 and the
			// a-type info is loaded.
			if (vchcode == 0)
			{
				this.Form.Draft.Value = 0;
				this.Form.lsSave.Value = 0;
				this.Form.IsRetail.Value = 0;
				this.Form.HightAudit.Value = 0;
				this.LoadBillAtypeInfo();
			}
			// These run for both new and existing bills, after the flags above are set.
			this.InitSelectorFormAtypeModel();
			this.InitColumns();
			this.AddDcfColumn();
			// The business column setup is applied to both grids at once.
			CarpaClient.Common.ReportCommon.BusinessColumn(new XWGrid[] { Form.Grid, Form.Grid2 });

		}
		/// <summary>
		/// The checks run in order and the first match returns. Example: a sale order in edit mode
		/// with a VchCode of 0 is hidden, while a saved one is shown whatever ADraft is. For every
		/// other voucher type that passes the earlier checks, the button shows only when ADraft is
		/// 2.
		/// </summary>
		public void DisVoucherBtn(int ADraft)
		{
			if (this.GoodsBillState.BillOpenState == BillOpenState.NationSubsidyPrck)
			{
				Form.Voucher.IsVisible = false;
				return;
			}
			if (!CarpaClient.Utils.VoucherHelp.IsDisVoucher((int)this.VchModel.VchType))
			{
				Form.Voucher.IsVisible = false;
				return;
			}
			if (this.VchModel.VchType == VchType.VCH_SaleOrder || this.VchModel.VchType == VchType.VCH_BuyOrder || this.VchModel.VchType == VchType.BIZINQUIRY_LOCAL)
			{
				if (this.GoodsBillState.BillOpenState == BillOpenState.Browse)
				{
					Form.Voucher.IsVisible = false;
					return;
				}
				else if (this.VchModel.VchCode == 0)
				{
					Form.Voucher.IsVisible = false;
					return;
				}
				else
				{
					Form.Voucher.IsVisible = true;
					return;
				}
			}
			if (ADraft != 2)
			{
				Form.Voucher.IsVisible = false;
				return;
			}
			Form.Voucher.IsVisible = true;

		}
	}

}
