/*
 * Pushes local stock quantities to an online shop. The grid lists shop items, and SynQtyForEShop
 * turns the selected rows into quantity updates, sends them through the service and then reloads
 * the grid. shopChange keeps the category list in step with the chosen shop, and remembers the
 * last shop in shopid so the list reloads only when the shop really changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WebShop.Proxy;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.WebShop
{
	//同步网店商品数量 Action
	public class SyncWebShopQtyAction : PageAction<SyncWebShopQtyForm, SyncWebShopQtyServiceProxy>
	{
        private string shopid = "";
		//初始化
		public override void Initialize()
		{
			base.Initialize();
		}
		//设置行样式
		internal void doRowRendering (object sender, DataGridRowRenderingEventArgs e)
		{
            // Rows with no data skip the shared renderer.
            if ((IHashObject)e.RowData != null)
                (new ShowRowRenderingTraveler()).ShowRowRendering(sender, e);
		}
		//查询
		internal void SerchButtonClick (object sender, EventArgs e)
		{
			IHashObject data=Form.SaveData();
			Form.Grid.Pager.Refresh(data);
		}
		//同步数量
		internal void SynQtyForEShop (object sender, EventArgs e)
		{
			System.Collections.IList selectRow = Form.Grid.SelectedItems;
			System.Collections.IList reList = new List<IHashObject>();
			string temp = string.Empty;
			//check
			if (selectRow.Count == 0)
			{
				MessageBox.Show("未勾选任何需要同步的数据");
				return;
			}
			// One bad row, with a negative localqty or status 异常, stops the whole batch before
			// anything is sent.
			foreach (IHashObject hs in selectRow)
			{
				if (hs.GetValue<int>("localqty") < 0 || hs.GetValue<string>("status") == "异常")
				{
					MessageBox.Show("请检查状态或者本地数量是否小于0");
					return;
				}
				// With issynzero checked, rows whose new quantity would be zero are left out; for
				// example, localqty 2 with addqty -2 is skipped.
				if (Form.issynzero.IsChecked && (hs.GetValue<int>("localqty", 0) + Convert.ToInt32(Form.addqty.Value)) == 0)
				{
					continue;
				}
				// The quantity sent is localqty plus addqty when addqty has text. For example,
				// localqty 5 with addqty 3 gives 8, and if skus_qty is already 8 the row is
				// skipped as unchanged.
				temp = hs.GetValue<string>("localqty");
				if (!string.IsNullOrEmpty(Form.addqty.Text))
				{
					temp = (Convert.ToInt32(temp) + Convert.ToInt32(Form.addqty.Value)).ToString();
				}
				//check quantily
				if (temp == hs.GetValue<string>("skus_qty", "0"))
				{
					continue;
				}
				IHashObject temHash = new HashObject();
				temHash.Add(new string[]{"eshopid","numiid","skuid","qty"}, new object[]{hs.GetValue<string>("eshopid"), hs.GetValue<string>("num_iid"), hs.GetValue<string>("skus_skuid"), temp});
				reList.Add(temHash);
			}
			//是否重复同步
			if (reList.Count == 0)
			{
				// When every selected row was skipped, success is reported without calling the
				// service.
				MessageBox.Show("同步本地商品数量到网店成功");
				return;
			}
			IHashObject result = Service.SynQtyForEShop(reList);
			// Code 0 means success: the grid is reloaded, and the message shows once the refresh
			// completes. Any other code shows the service's msg.
			if (result.GetValue<int>("code", 0) == 0)
			{
				IHashObject pageT = Form.SaveData();
				Form.Grid.Pager.Refresh(pageT, delegate
				{
					MessageBox.Show("同步本地商品数量到网店成功");
				});
			}
			else
			{
				MessageBox.Show("同步本地商品数量到网店失败: " + result.GetValue<string>("msg", ""));
			}
		}
		internal void shopChange (object sender, EventArgs e)
		{
		    // Categories reload only for a non-empty shop that differs from the last one, and the
		    // first category is then selected.
		    if(Form.WebShop.Value!=null&&!string.IsNullOrEmpty(Form.WebShop.Value.ToString())&&!Form.WebShop.Value.ToString().Equals(shopid)){
                Form.SalerCategory.DataSource = Service.PtypeCategory(Form.WebShop.Value.ToString());
                Form.SalerCategory.SelectedIndex = 0;
            }
            shopid = Form.WebShop.Value==null?"":Form.WebShop.Value.ToString();
		}
        internal void SelectedRowDeleted(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every attempt to delete the selected grid rows is cancelled.
            e.Cancel = true;
        }
		public SyncWebShopQtyAction (SyncWebShopQtyForm form) : base(form)
		{ 
		}

		public SyncWebShopQtyAction ()
		{
		}

		//加载Form用的gaml文件
		protected override SyncWebShopQtyForm CreateForm ()
		{
			return GamlReader.LoadForm<SyncWebShopQtyForm> ("WebShop/SyncWebShopQty.gaml");
		}
	}
}
