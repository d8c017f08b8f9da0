/*
 * Query page for shop goods that opens one of two follow-up pages, chosen by FormTag: 1 for the
 * query list, or 2, the default, for stock entry. Changing the shop asks the service for seller
 * records, keeps them in SellerHashList and lists their names in the seller combo, so the combo's
 * selected index also indexes that list. OnQuery merges the chosen seller into the saved form
 * data, passes it as page parameters to the next action, then closes this form.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.ShopExchange;
using CarpaServer.ShopExchange.Proxy;
using CommonAttribute;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.ShopExchange
{
	[ExtendMap]
	public class EshopGoodsBaseInfoAction : PageAction<EshopGoodsBaseInfoForm, EshopGoodsBaseInfoServiceProxy>
	{
		/// <summary>
		/// 表示来之哪个页面 1：查询列表页面 2:录入列表页面（仓位价格录入）
		/// </summary>
		public int FormTag = 2;
		/// <summary>
		/// 存储返回的卖家店铺
		/// </summary>
		public ArrayList SellerHashList;
		/// <summary>
		/// 初始化界面细节
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// FormTag must be set before Initialize runs, because it decides here both the title
			// and which of the two extra controls is shown.
			if (FormTag == 2)
			{
				this.Form.Title = "店账通-更新商品数量";
				this.Form.ktypeSelector.IsVisible = true;
			}
			else
			{
				this.Form.cbrelation.IsVisible = true;
			}
		}
		/// <summary>
		/// 当Eshop修改式获取卖家店铺信息
		/// </summary>
		public void OnShopNameChange(object sender, EventArgs e)
		{
			Service.GetSaleType(Form.SaveData(true), result =>
			{
				//判断是否有该卖家的设置，保存该卖家信息并将其种类展示
				Form.SelleName.DataSource = null;
				SellerHashList = null;
				// The seller list is cleared first, so an empty result leaves it empty and
				// SellerHashList holds no earlier list.
				if (result.Count > 0)
				{
					SellerHashList = (ArrayList)result;
					System.Text.StringBuilder messageType = new System.Text.StringBuilder();
					for (int i = 0; i < result.Count; i++)
					{
						var hash = (HashObject)result[i];
						// Items are written as index=name pairs joined by commas; for two sellers
						// A and B the string is "0=A,1=B", so a combo index equals the list
						// position.
						messageType.Append(i.ToString()+"=" + hash.GetValue<string>("sellercname"));
						if (i+1 != result.Count)
							messageType.Append(",");
              		}
					Form.SelleName.ListItems = messageType.ToString();
				}
			}
			);
		}
		/// <summary>
		/// 点击查询
		/// </summary>
		public void OnQuery(object sender, EventArgs e)
		{
			//获取所有数据
			var data = Form.SaveData();
			// Seller data is merged only when a seller list exists and the combo index falls
			// inside it; otherwise the saved data goes on unchanged.
			if (SellerHashList != null && Form.SelleName.SelectedIndex >= 0 && Form.SelleName.SelectedIndex < SellerHashList.Count)
			{
				var selleInfo = (HashObject)SellerHashList[Form.SelleName.SelectedIndex];
				// Each of the four keys is removed before being added, so Add never meets a key
				// already present.
				if (data.ContainsKey("sellercid"))
					data.Remove("sellercid");
				if(data.ContainsKey("sellercname"))
					data.Remove("sellercname");
				if(data.ContainsKey("eshopname"))
					data.Remove("eshopname");
				if(data.ContainsKey("state"))
					data.Remove("state");
				data.Add("sellercid", selleInfo.GetValue<string>("sellercid"));
				// The three names come from the combos' displayed texts, while the seller id comes
				// from the stored seller record.
				data.Add("sellercname", Form.SelleName.SelectedText);
				data.Add("eshopname", Form.Eshop.SelectedText);
				data.Add("state", Form.Status.SelectedText);
			}
			//跳转页面
			if (FormTag == 1)
			{
				var action = ObjectFactory.Create<PageAction>(typeof(EshopGoodsBaseInfoDetailAction));
				action.PageParams = data;
				action.ExecuteMDI();
				Form.Close();
			}
			else if (FormTag == 2)
			{
				// For the A8 product, the service first checks the chosen warehouse: result 2
				// opens the stock update page, 1 and 3 show messages, and any other result does
				// nothing.
				if (AppUtilsClient.produceName.Equals("A8"))
				{
					var ktypeid = Form.ktypeSelector.Value;
					Service.VerifyStock(ktypeid.ToString(), result =>
					{
						if (result == 1)	
							MessageBox.Show("请在配置中选择分支机构与店账通对应!");
						else if (result == 2)
						{
							var action = ObjectFactory.Create<PageAction>(typeof(EshopGoodsStockUpdateAction));
							action.PageParams = data;
							action.ExecuteMDI();
							Form.Close();
						}
						else if (result == 3)
						{
							MessageBox.Show("所选择的仓库不都隶属于配置中的分支机构，请重新选择!");
						}
					}
					);
				}
				else
				{
					var action = ObjectFactory.Create<PageAction>(typeof(EshopGoodsStockUpdateAction));
					action.PageParams = data;
					action.ExecuteMDI();
					Form.Close();
				}                  
			}
		}    	
		
		
		public EshopGoodsBaseInfoAction(EshopGoodsBaseInfoForm form) : base(form) { }
		
		public EshopGoodsBaseInfoAction() { }

		protected override EshopGoodsBaseInfoForm CreateForm()
		{
			return GamlReader.LoadForm<EshopGoodsBaseInfoForm>("ShopExchange/EshopGoodsBaseInfo.gaml");
		}	

	}
}
