/*
 * Fetches reference prices for the goods lines of a bill and writes the chosen price back into the
 * rows. doPmPriceInfo gathers rows from the combination grid or the normal grid and joins the
 * fields of rows that have a typeid into comma lists. It then opens a modal price dialog whose
 * page parameters come from Param_doPmPriceInfo. When the dialog's Ok fires, the selected price
 * caption is mapped to a data field through ReplaceCaption. Returned details are paired with the
 * filtered rows by position, converted by the currency rate, and written as a tax-inclusive or
 * plain price. Rows are recalculated through GridCalcRunnerNew, and the grid's data source is then
 * replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.AC;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{

    /// <summary>
    /// 税率调用价格号
    /// </summary>
	public class PmPriceInfoRunner
	{
		private GoodsBillUI Pack;
		public PmPriceInfoRunner(GoodsBillUI Pack)
		{
			this.Pack = Pack;
		}

		/// <summary>
		///  税率调用价格号
		/// </summary>
		public void doPmPriceInfo( object sender, EventArgs e )
		{
			BillType billType = this.Pack.BillType;

			// Bills using the combination layout read their rows from GridCombination instead of
			// Grid.
			IList list = this.Pack.UsedCombinationStyle()
				? this.Pack.GridCombination.SaveData()
				: this.Pack.Grid.SaveData();

			// A branch must be chosen when SysData.IfSType is set.
			UIUtils.CheckError( SysData.IfSType && ( Pack.Subsite.Value == null || Pack.Subsite.Value.ToString() == "" ), "请先选择分支机构！" );
			UIUtils.CheckError( list == null || list.Count <= 0, "没有商品!" );

			Param_doPmPriceInfo  param = new Param_doPmPriceInfo();
			param.billtype = Convert.ToInt32(billType);

			string ptypeid = string.Empty;
			string ktypeid = string.Empty;
			string munitid = string.Empty;
			string munit = string.Empty;
			// Rows without a typeid are skipped. The four lists grow together, so their nth
			// entries belong to the same row. For example, rows with typeid 5, none, and 8 give
			// ptypeid "5,8".
			foreach ( IHashObject itemdata in list )
			{
				if ( !string.IsNullOrEmpty( itemdata.GetValue<string>( "typeid" ) ) )
				{
					if ( string.IsNullOrEmpty( ptypeid ) )
					{
						ptypeid = itemdata.GetValue<string>( "typeid" );
						ktypeid = itemdata.GetValue<string>( "ktypeid" );
						munitid = itemdata.GetValue<string>( "munitid" );
						munit = itemdata.GetValue<string>( "munit" );
					}
					else
					{
						ptypeid = ptypeid + "," + itemdata.GetValue<string>( "typeid" );
						ktypeid = ktypeid + "," + itemdata.GetValue<string>( "ktypeid" );
						munitid = munitid + "," + itemdata.GetValue<string>( "munitid" );
						munit = munit + "," + itemdata.GetValue<string>( "munit" );
					}
				}
			}
			// This second check catches grids whose rows all lack a typeid.
			UIUtils.CheckError( string.IsNullOrEmpty( ptypeid ), "没有商品！" );
			param.ptypeid = ptypeid;
			param.ktypeid = ktypeid;
			param.munitid = munitid;
			param.munit = munit;

			// Without a denominated selector, an empty one is used, giving btypeid "" and
			// btypename "".
			var denominated = this.Pack.Denominated == null ? new XWSelectorEdit() : this.Pack.Denominated;
			param.btypeid = denominated.Value == null ? "" : denominated.Value.ToString();
			param.btypename = string.IsNullOrEmpty( denominated.Text ) ? "" : denominated.Text.ToString();
			param.stypeid = Pack.Subsite.Value == null ? "" : Pack.Subsite.Value.ToString();
			param.sfullname = Pack.Subsite.Text;
			param.costsale = Pack.costSaleCheck != null && Pack.costSaleCheck.IsChecked == true;
			param.cid = this.Pack.Currency.Value.ToString();
			param.cidname = this.Pack.Currency.Text.ToString();

			// The price list and the pack's audit flag are sent only when the price type control
			// is visible and editable. Otherwise _auditFlag is sent as true.
			if ( Pack.PriceType != null && Pack.PriceType.IsVisible && Pack.PriceType.IsReadOnly == false )
			{
				param.pricelist = Pack.PriceType.ListItems;
				param._auditFlag = Pack._auditFlag;
			}
			else
			{
				param._auditFlag = true;
			}

			var action = ObjectFactory.Create<PageAction>( typeof( ShowPmPriceInfoAction ) )
				;
			action.PageParams = param.ToHash();
			action.ExecuteModal();

			action.Form.Ok += ( obj, cancel ) =>
			{
				// The cost-price checkbox is looked up on the form again at Ok time, so its
				// current state decides.
				CheckBox costSaleCheck = Pack.Form.FindControl<CheckBox>( "costSaleCheck" );
				UIUtils.CheckError( costSaleCheck != null && costSaleCheck.IsChecked == true, "按成本价销售时不能更新表体价格！" );
				var h = action.Form.SaveData();
				string priceText = h[ "pricetext" ].ToString();

				string priceField = GetPriceDataField( priceText, action.Form.ServerContext[ "ReplaceCaption" ] as IList<object> );

				var returns = ( IList )h[ "details" ];
				var tmpList = new HashObjectList();
				// Filtering with the same typeid rule as before makes tmpList index i line up with
				// returned detail i. Rows without a typeid are not in tmpList and so drop out of
				// the new data source.
				int i = 0;
				int j = list.Count;
				for ( ; i < j; i++ )
				{
					if ( !string.IsNullOrEmpty( ( ( IHashObject )list[ i ] ).GetValue<string>( "typeid" ) ) )
					{
						tmpList.Add( ( IHashObject )list[ i ] );
					}
				}

				var group = new GridCalcRunnerNew( Pack );
				i = 0;
				j = tmpList.Count;
				for ( ; i < j; i++ )
				{
					var itemdata = ( IHashObject )tmpList[ i ];
					var returnitem = ( IHashObject )returns[ i ];


					// A row is updated only when its typeid equals the returned ptypeid at the
					// same position.
					if ( itemdata.GetValue<string>( "typeid" ) == returnitem.GetValue<string>( "ptypeid" ) )
					{
						// 回传价格为0则不改变该行
						if ( itemdata.GetValue<decimal>( "price" ) != returnitem.GetValue<decimal>( priceField ) && returnitem.GetValue<decimal>( priceField ) != 0 )
						{
							//参考线或者礼品行或者单据完结的行则不改变
							if ( itemdata.GetValue<string>( "isgift", "" ) == "1" || itemdata.GetValue<decimal>( "isref" ) > 0 || itemdata.GetValue<int>( "billover" ) == 1 )
							{
							}
							else
							{

								IHashObject menodata = ( IHashObject )Pack.Currency.SelectedItem;
								// With no currency selected, the whole Ok handler returns, and
								// neither grid's data source is reassigned.
								if ( menodata == null )
									return;

								decimal rate = menodata.GetValue<decimal>( "rate", 0 );

								// A basistype of 0 selects the multiply rule, and any other value
								// selects divide.
								var extRuleType = ( ( int )( ( int )( Pack.Form.FindControl<DropDownEdit>( "Currency" ).SelectedItem as IHashObject )[ "basistype" ] == 0 ? EXCHANGE_RATE_RULE.MULTIPLY : EXCHANGE_RATE_RULE.DIVIDE ) );

								// The returned price is converted with the currency rate and rule,
								// then rounded to price precision by ToPrice.
								decimal? price = new CurrencyRateUse().GetOriginalMoney( returnitem.GetValue<decimal>( priceField ), rate, ( EXCHANGE_RATE_RULE )extRuleType ).ToPrice();
								// With the tax-inclusive preset price setting on, the returned price
								// already includes tax and is written as is, like the price picker.
								decimal? mtaxprice = price;

								// Bill types in this list write the price as tax-inclusive when
								// the sale-price setting is on. The next list does the same with
								// the buy-price setting. Any other bill gets the ex-tax
								// curmsaleprice and CurmSalePriceChange.
								if ( AppUtils.CheckExists( ( ( int )this.Pack.BillType ).ToString(), "184,305,215,300,11,12,46,313,45,160,139,140,142,143,141" ) && UserConfig.PtypeTaxPreSalePrice )
								{
									itemdata[ "curmtaxprice" ] = mtaxprice;
									itemdata[ "pricesource" ] = priceText + "(含税)";
									itemdata[ "pricestyle" ] = 0;
									group.CurmTaxPriceChange( itemdata );
								}
								else if ( AppUtils.CheckExists( ( ( int )this.Pack.BillType ).ToString(), "204,185,301,34,6,161,126,144,146,147,145" ) && UserConfig.PtypeTaxPreBuyPrice )
								{
									itemdata[ "curmtaxprice" ] = mtaxprice;
									itemdata[ "pricesource" ] = priceText + "(含税)";
									itemdata[ "pricestyle" ] = 0;
									group.CurmTaxPriceChange( itemdata );
								}
								else
								{
									itemdata[ "curmsaleprice" ] = price;
									itemdata[ "pricesource" ] = priceText;
									itemdata[ "pricestyle" ] = 0;
									group.CurmSalePriceChange( itemdata );
								}
							}
						}
						tmpList[ i ] = itemdata;
					}
				}
				// In the combination layout, the shared calculator group is also used to recompute
				// tax totals after rebinding.
				if ( Pack.UsedCombinationStyle() )
				{
					Pack.GridCombination.DataSource = tmpList;
					new CombinationPtypePriceCalRunner( Pack, group ).CombinationTaxTotalChange();
				}
				else
				{
					Pack.Grid.DataSource = tmpList;
				}
			};
		}

		/// <summary>
		/// Field values are turned into the dialog's page parameters by ToHash.
		/// </summary>
		public class Param_doPmPriceInfo : ObjectHashMapper
		{
			public string ptypeid;
			public string ktypeid;
			public string btypeid;
			public string btypename;
			public string ptypename;
			public string ptypecode;
			public string kfullname;
			public string stypeid;
			public string sfullname;
			public string munitid;
			public string munit;
			public Int32 billtype;
			public bool costsale;
			public string pricelist;
			public bool _auditFlag;
			public string cid;
			public string cidname;
		}

		/// <summary>
		/// Matching is trimmed and case-insensitive, and the first match wins. For example, "Retail
		/// Price " matches SetName "retail price". The result is the lowercased FiledName, or ""
		/// when nothing matches.
		/// </summary>
		private string GetPriceDataField( string priceText, IList<object> list )
		{
			string field = string.Empty;
			foreach ( object o in list )
			{
				IHashObject replaceItem = o as IHashObject;
				if ( priceText.ToLower().Trim() == replaceItem[ "SetName" ].ToString().ToLower().Trim() )
				{
					field = replaceItem[ "FiledName" ].ToString().ToLower();
					break;
				}
			}
			return field;
		}

		/// <summary>
		/// Static entry point that builds a runner for the given pack and runs the price lookup
		/// once.
		/// </summary>
		public static void Run( GoodsBillUI Pack, object sender, EventArgs e )
		{
			new PmPriceInfoRunner( Pack ).doPmPriceInfo( sender, e );
		}
	}
}
