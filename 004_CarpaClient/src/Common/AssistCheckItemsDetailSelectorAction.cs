/*
 * Selects auxiliary accounting detail items from a tree-like grid. Rows with children (sonnum
 * non-zero) are drilled into, and leaf rows are confirmed. Page parameter type 1 returns a single
 * row. Any other type merges all selected rows into one record with comma-separated typeid and
 * semicolon-separated fullname. Enter and double-click share the drill-or-confirm rule, and a
 * layer change is refused for a parent row already marked selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using CarpaClient.Plug;
using Carpa.Collections;
using System.Windows.Controls.Primitives; 
using CarpaClient;
using CarpaServer.Common.Proxy;
using ZalmeZa.Common.Proxy;

namespace CarpaClient.Common
{
	public class AssistCheckItemsDetailSelectorAction:PageAction<AssistCheckItemsDetailSelectorForm,AssistCheckItemsDetailSelectorServiceProxy>
	{
		public IHashObject ReturnData { get; private set; }

		
        public override void Initialize()
        {
            base.Initialize();
        }

		internal 
		void doFilter(object sender, EventArgs e)
		{
		    // The query is stored in the page's own parameters, so it stays in effect for later
		    // page refreshes.
		    this.PageParams["query"] = Form.txtQuery.Text;
		    Form.grid.Pager.RefreshPage(PageParams);
		}

		internal 
		void doConfirm(object sender, EventArgs e)
		{
		    if (PageParams.GetValue<int>("type") == 1)
		    {
		            
		        var item = Form.grid.SelectedRowData;
		        UIUtils.CheckError(item == null, "请选择辅助核算明细！");
                this.ReturnData = item; 
		    }
		    else {
		        HashObject item;

		        StringBuilder code = new StringBuilder();
		        StringBuilder text = new StringBuilder();

		        IList list = Form.grid.SelectedItems;

		        for (int i = 0; i < list.Count; i++)
		        {
                    item = list[i] as HashObject;
                    // For typeids 3 and 7, the string "3,7," is built here and is trimmed to "3,7"
                    // below.
                    code.AppendFormat("{0},", item["typeid"]);
                    text.AppendFormat("{0};", item["fullname"]);
               }

                var codeData = code.ToString();
                var textData = text.ToString();
                UIUtils.CheckError(codeData == null || codeData == "", "请选择辅助核算明细！"); 
                // Only a trailing comma triggers the trim, and the name string loses its trailing
                // semicolon at the same time.
                if (codeData != "" && codeData.Substring(codeData.Length - 1, 1) == ",")
                {
                    codeData=codeData.ToString().Substring(0, codeData.Length - 1);
                    textData = textData.Substring(0, textData.Length - 1);

                }

                var hash=new HashObject();
                hash["typeid"]=codeData;
                hash["fullname"]=textData;
                
                this.ReturnData = hash; 
            }
	 		Form.DoOk();
		}

		
		public void doEnterPress(object sender,CancelEventArgs e)
		{
		    var seleRow = Form.grid.SelectedRowData;
            if (seleRow == null) return;
            // A row with children drills down through the Next button, exactly as a click on it
            // would. A leaf row cancels the default Enter handling and confirms at once.
            if (seleRow.GetValue<int>("sonnum")!=0) 
            {
                Form.btnNext.DoClick();
            }
            else
            {
                e.Cancel = true;
                doConfirm(sender, e);
            }
		}

		
		public void DoLayerChanging(object sender,XWGridLayerChangingEventArgs e)					
		{
		    //准备深入
		    if (e.IsNext) {
		        var seleRow = Form.grid.SelectedRowData;
                // Rows without children, and a null selection, leave the event's Cancel flag as it
                // was.
                if (seleRow == null || seleRow.GetValue<int>("sonnum") == 0) return; 
		        // Moving into a parent that is already marked selected is refused with a message,
		        // so a parent and its own children cannot both be chosen.
		        if (!seleRow.GetValue<bool>("selected"))
		        {
		            e.Cancel = false;
		        }else{
		           UIUtils.CheckError(true,"父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
		    }
		}

		internal 
		void doRowDbClick(object sender, EventArgs e)							
		{
		    var seleRow = Form.grid.SelectedRowData;
		    if (seleRow == null) return;
		    // A double-click follows the same rule as Enter, except that there is no key event to
		    // cancel.
		    if (seleRow.GetValue<int>("sonnum") != 0)
		    {
		        Form.btnNext.DoClick();
            }
            else
            {
                doConfirm(sender, e); 
            }
		}

		public AssistCheckItemsDetailSelectorAction(AssistCheckItemsDetailSelectorForm form)						
			:base(form)
		{
		}

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public AssistCheckItemsDetailSelectorAction()
		{
			
		}
		protected override AssistCheckItemsDetailSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<AssistCheckItemsDetailSelectorForm>("Common/AssistCheckItemsDetailSelector.gaml");
		}
	}
}
