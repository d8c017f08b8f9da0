/*
 * Lets the user pick a warehouse from a tree page: the next button drills down a level, and a
 * choice is returned through Form.DataSource and DoOk. When durl names StockCheckHz.gaml, a choice
 * also opens StockCheckHzAction in an MDI window with typeid, fullname and ifwx. Enter reuses the
 * double-click path, doSelAll returns an all-warehouses entry, and doFilter reloads the grid from
 * the filter text.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
	public class StockTreeSingleAllAction : PageAction<StockTreeSingleAllForm, StockTreeSingleAllServiceProxy>
	{
        #region Load事件

		public override void Initialize()
		{
			base.Initialize();
		}
        #endregion

        #region 自定义事件
        public void doRowDbClick(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;

			if(row == null)
				return;

			// A nonzero sonnum marks a node with children, so the next button goes down a level
			// instead of selecting it.
			if(Convert.ToInt32(row["sonnum"]) != 0)
			{
				Form.btnNext.DoClick();
			}
			else
			{
                if (Form.durl.Value.ToString() == "StockCheckHz.gaml")
                {
                    IHashObject obj = new HashObject();
                    obj["typeid"] = row["typeid"];
                    obj["fullname"] = row["fullname"];
                    // ifwx is "0" when rad0 is checked and "1" otherwise.
                    obj["ifwx"] = Form.rad0.IsChecked ? "0" : "1";

                    PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(StockCheckHzAction));
                    obj.CopyTo(jumpPageAction.PageParams);

                    jumpPageAction.ExecuteMDI();

                    Form.DataSource = obj;
                    Form.DoOk();
                }
                else
                {
                    Form.DataSource = row;
                    Form.DoOk();
                }
			   
			}
		}
		public void doSelAll(object sender, EventArgs e)
		{
			IHashObject row = new HashObject();

			// This entry is built by hand, with an empty typeid and the all-warehouses name,
			// instead of coming from a grid row.
			row["typeid"] = "";
			row["fullname"] = "全部仓库";
            row["ifwx"] = Form.rad0.IsChecked ? "0" : "1";

            if (Form.durl.Value.ToString() == "StockCheckHz.gaml")
            {
                PageAction jumpPageAction = ObjectFactory.Create<PageAction>(typeof(StockCheckHzAction));
                row.CopyTo(jumpPageAction.PageParams);

                jumpPageAction.ExecuteMDI();

                Form.DataSource = row;

                Form.DoOk();
            }
            else
            {
                Form.DataSource = row;
                Form.DoOk();
            }


            
		}
		public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the event stops the key's default handling, so Enter acts like a
			// double-click.
			e.Cancel = true;
            doRowDbClick(sender, e);
		}

		public void doFilter(object sender, EventArgs e)
		{
			string filter=Convert.ToString(Form.filter.Value);

			// The navigation and select-all buttons are shown only while the filter is empty.
			Form.btnPre.IsVisible = Form.btnNext.IsVisible = Form.btnSelAll.IsVisible = String.IsNullOrEmpty(filter);

			IHashObject parameter=new HashObject();

			parameter["strbaseid"]=string.Empty;
			parameter["filterstr"]=filter;
			Form.grid.Pager.Refresh(parameter);
		}
		#endregion
		public StockTreeSingleAllAction(StockTreeSingleAllForm form) : base(form)
		{}
		public StockTreeSingleAllAction()
		{}

		protected override StockTreeSingleAllForm CreateForm()
		{
			return GamlReader.LoadForm<StockTreeSingleAllForm>("Stock/StockTreeSingleAll.gaml");
		}
	}
}
