/*
 * Drives a page for updating the stock of online-shop goods. The page form is loaded from a GAML
 * layout, and the user can query goods, page through the grid, pick a seller for the chosen shop
 * and send rows to the service to update stock. OnQuery builds a filter from the form and
 * refreshes the grid pager with it. When produceName is "A8", the chosen warehouses are verified
 * on the service first. OnShopNameChange fills SellerHashList, and OnQuery reads it to turn the
 * chosen seller index back into a row, so a shop must be chosen before a seller filter can apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.ShopExchange.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.ShopExchange
{
	public class EshopGoodsStockUpdateAction : PageAction<EshopGoodsStockUpdateForm, EshopGoodsStockUpdateServiceProxy>
	{
		/// <summary>
		/// Client-side page counter. Only DoPager changes it, so a refresh from OnQuery or DoUpdate
		/// does not reset it to 1.
		/// </summary>
		private int PageNum = 1;
        /// <summary>
        /// Rows returned by GetSaleType. Each row's position equals the key written into
        /// SelleName's list items, so SelleName.SelectedIndex indexes straight into this list.
        /// </summary>
        public ArrayList SellerHashList;

		public EshopGoodsStockUpdateAction(EshopGoodsStockUpdateForm form) : base(form)
		{

		}
		
		public EshopGoodsStockUpdateAction()
		{
		}
		
		protected override EshopGoodsStockUpdateForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<EshopGoodsStockUpdateForm>("ShopExchange/EshopGoodsStockUpdate.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
            // The back button is shown only when the navigation flag is present and true;
            // otherwise it keeps its visibility from the layout.
            if (this.PageParams.ContainsKey("isnavigation") && this.PageParams.GetValue<bool>("isnavigation"))
            {
                Form.btnpre.IsVisible = true;
            }
		}
		
		public void DoQuery(object sender, EventArgs e)
		{
			EshopGoodsBaseInfoAction action = ObjectFactory.Create<EshopGoodsBaseInfoAction>(typeof(EshopGoodsBaseInfoAction));
			// The goods base-info page gets FormTag 2 before it is shown modally.
			action.FormTag = 2;
			action.ExecuteModal();
		}

        public void DoPager(object sender, EventArgs e)
        {
            // A row counts as selected only when its "selected" value is true; a missing value
            // defaults to false.
            IList list = this.Form.grid.SaveData();

            IHashObjectList currentChangeData = new HashObjectList();

            foreach (object item in list)
            {
                HashObject data = item as HashObject;
                bool selected = data.GetValue<bool>("selected", false);
                if (selected)
                    currentChangeData.Add(data);

            }
           
            // Paging runs at once when no rows are selected, and otherwise only after the
            // user confirms that the selected data may be dropped.
            Action doPage = delegate()
            {
                Button btn = sender as Button;
                if (btn.Text == "上一页")
                {
                    // Previous-page does nothing on page 1, so PageNum never drops below 1.
                    // Next-page has no upper bound here.
                    if (PageNum == 1)
                        return;
                   
                    // Pre-decrement writes the new number, so from page 3 the parameter becomes
                    // "2".
                    this.Form.PageParams["pageno"] = (--PageNum).ToString();
                    this.Form.grid.Pager.Refresh(this.Form.PageParams);
                }
                else
                {
                    this.Form.PageParams["pageno"] = (++PageNum).ToString();
                    this.Form.grid.Pager.Refresh(this.Form.PageParams);
                }

            };
            if (currentChangeData.Count != 0)
            {
                MessageBox.Confirm("提示：分页前尚有已设置数据，继续将丢失已设置数据！", delegate(bool re)
                {
                    if (re)
                        doPage();
                });
            }
            else
                doPage();
           
        }
        

        /// <summary>
        /// 商品库存更新
        /// </summary>
        public void DoUpdate(object sender, EventArgs e)
        {
            // The selected rows are gathered only to check that at least one is chosen; the
            // service receives the full saved list together with the form conditions.
            IList list = this.Form.grid.SaveData();

            IHashObjectList currentChangeData = new HashObjectList();

            foreach (object item in list)
            {
                HashObject data = item as HashObject;
                bool selected = data.GetValue<bool>("selected", false);
                if (selected)
                    currentChangeData.Add(data);
               
            }
            
            IHashObject cond = this.Form.SaveData();

            if (currentChangeData.Count == 0)
            {
                MessageBox.Show("请选择要更新的商品");
            }
            else
                this.Service.DoUpdateService(list, cond, delegate(bool ret)
                {

                    if (ret)
                    {
                        MessageBox.Show("更新成功！");//设置成功
                        // After a successful update the grid reloads with the form's page
                        // parameters, which still hold the pageno set by DoPager.
                        this.Form.grid.Pager.Refresh(this.Form.PageParams);
                    }
                    else
                        MessageBox.Show("更新失败！");//设置失败
                });
            
        }

       
        public void doChangeNumber(object sender, EventArgs e)
        {
            DropDownEdit drp = (DropDownEdit)sender;
            // Index 2 makes count a two-decimal number with no bounds. Index 3 makes it an integer
            // from 1 to 9999 starting at 1. Any other index resets it to an integer 0 with a
            // maximum of 9999, and MinValue is left as the earlier choice set it.
            if (drp.SelectedIndex == 2)//固定值
            {
                this.Form.count.Text = "1";
                this.Form.count.NumberType = NumberType.DecimalNumber;
                this.Form.count.MinValue =null;
                this.Form.count.MaxValue = null;
                this.Form.count.DecimalScale= 2 ;
            }
            else if (drp.SelectedIndex == 3)//随机值
            {
                this.Form.count.Text = "1";
                this.Form.count.NumberType = NumberType.IntegerNumber;
                this.Form.count.MinValue = 1;
                this.Form.count.MaxValue = 9999;
            }
            else
            {
                this.Form.count.Text = "0";
                this.Form.count.NumberType = NumberType.IntegerNumber;
                this.Form.count.MaxValue = 9999;
            }

        }
        /// <summary>
        /// 选择店铺时，动态赋值卖家昵称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnShopNameChange(object sender, EventArgs e)
        {
            this.Service.GetSaleType(this.Form.SaveData(true), (result) =>
            {

                // The data source is cleared first. If the result is empty, the list items are not
                // rewritten and SellerHashList keeps its earlier rows.
                this.Form.SelleName.DataSource = null;
                if (result.Count > 0)
                {
                    this.SellerHashList = (ArrayList)result;
                    StringBuilder builder = new StringBuilder();
                    for (int k = 0; k < result.Count; k++)
                    {

                        HashObject row = (HashObject)result[k];
                        // Builds "index=name" pairs; two sellers named a and b give "0=a,1=b".
                        builder.Append(k + "=" + row.GetValue<string>("sellercname"));
                        if (k + 1 != result.Count)
                            builder.Append(",");
                    }
                    this.Form.SelleName.ListItems = builder.ToString();
                }
            });
           
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void OnQuery(object sender, EventArgs e)
        {
            IHashObject dat = Form.SaveData(false);
            // Both keys are filled with empty strings when the form left them out, so the filter
            // always carries them.
            if (!dat.ContainsKey("outerid"))
                dat["outerid"] = "";
            if (!dat.ContainsKey("ktypeid"))
                dat["ktypeid"] = "";
            HashObject data = new HashObject();
            data["eshopid"] = dat["eshopid"];//店铺
            data["status"] = dat["status"];
            data["ptypename"] = dat["ptypename"];//商品名称
            data["outerid"] = dat["outerid"];//商家编码
            data["ktypeid"] = dat["ktypeid"];//仓库
            // Seller fields are added only when the selected index falls inside SellerHashList.
            // They carry the seller id from that row plus the shown texts of seller, shop and
            // status.
            if (SellerHashList != null && Form.SelleName.SelectedIndex >= 0 && Form.SelleName.SelectedIndex < SellerHashList.Count)
            {
                HashObject row = (HashObject)SellerHashList[Form.SelleName.SelectedIndex];
                if (data.ContainsKey("sellercid")) data.Remove("sellercid");
                if (data.ContainsKey("sellercname")) data.Remove("sellercname");
                if (data.ContainsKey("eshopname")) data.Remove("eshopname");
                if (data.ContainsKey("state")) data.Remove("state");
                data.Add("sellercid", row.GetValue<string>("sellercid"));
                data.Add("sellercname", this.Form.SelleName.SelectedText);
                data.Add("eshopname", this.Form.Eshop.SelectedText);
                data.Add("state", this.Form.Status.SelectedText);
            }
            if (AppUtilsClient.produceName.Equals("A8"))
            {
                // The warehouse selector value is checked by the service. Result 2 refreshes the
                // grid with the filter. Result 1 asks the user to map a branch in the
                // configuration, result 3 says the warehouses do not all belong to the configured
                // branch, and any other result does nothing.
                var sdf = this.Form.ktypeSelector.Value.ToString();
                Service.VerifyStock(sdf, result =>
                {
                    if (result == 1)
                    {
                        MessageBox.Show("请在配置中选择分支机构与店账通对应!");
                    }
                    if (result == 2)
                        this.Form.grid.Pager.Refresh(data);
                    if (result == 3)
                    {
                        MessageBox.Show("所选择的仓库不都隶属于配置中的分支机构，请重新选择!");
                    }
                });

            }
            else
            {
                this.Form.grid.Pager.Refresh(data);
            }
        }

        internal void doOtherConfig(object sender, EventArgs e)
        {
            // Opens the other-configuration page modally; nothing on this page changes afterwards.
            EshopOtherConfigureAction config = ObjFty.NewT<EshopOtherConfigureAction>();
            
            config.ExecuteModal();
        }

        internal void doPre(object sender, EventArgs e)
        {
            // Only a parent whose action is an EshopNavigationAction is moved to step 3; under any
            // other parent the button does nothing.
            EshopNavigationAction navaction = this.Form.ParentForm.Action as EshopNavigationAction;
            if (navaction != null)
            {
                navaction.NextStep(3);
            }
        }
	}
}
