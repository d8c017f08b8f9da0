/*
 * Fills a grid with rows picked on a selector page, or from a server lookup on the typed text. The
 * page path appends each picked row, while the Enter path replaces the selected row. Both paths
 * copy "fullname" into "kfullname" first. Both skip a row whose "ktypeid" already appears in the
 * grid's saved data, showing an alert instead.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Selector
{
	public class KtypeInfoColumn :  BaseTypeSelector
	{
		public KtypeInfoColumn()
		{

		}

        /// <summary>
        /// Has an event-handler signature, but both callers here pass nulls; it reads only the
        /// owning edit.
        /// </summary>
        public void Init(object sender, EventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            XWGrid grid = OwningGrid;
            string str = string.Empty;
            //只有回车且文本改变时才带入过滤文本
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                str = edit.Text;
            }
            else
            {
                str = "";
            }
            edit.SelectorPageParams["FilterStr"] = str;
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// Virtual so a subclass can send the button and no-match paths to another page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Vch/ktypeForPriceSelector.gaml";
        }

        protected override void DoButtonClick()
        {
            Init(null, null);
        }

		protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			XWSelectorEdit edit = OwningEdit;
			// Kept in the inherited action field so later code can reach the page action.
			action = e.Form.Action ;

			IList addData = (action as CarpaClient.Vch.ktypeForPriceSelectorAction).selectedData;

			// Rows are appended in the page's order. A duplicate stops only its own call, so the
			// rest of the batch is still added.
			foreach (IHashObject data in addData)
			{
				gridModifySingleRowData(data);
			}
			return null;
		}

		/// <summary>
		/// 将选中的仓库追加到表格中，已存在则提示
		/// </summary>
		/// <param name="rowdata"></param>
        public void gridModifySingleRowData(IHashObject rowdata)
		{

			XWSelectorEdit edit = OwningEdit;
			IHashObject newdata = rowdata;

			// newdata and rowdata are the same object, so the row appended below also carries
			// kfullname.
			newdata["kfullname"] = newdata["fullname"];
			//判断行项目是否已经存在，如果重复则弹出框提示
			IList modifyrow = OwningGrid.SaveData();

            // IDs are compared as strings. The first match alerts and returns without appending.
            foreach (object o in modifyrow)
            {
                if ((o as IHashObject)["ktypeid"].ToString() == newdata["ktypeid"].ToString())
                {
                    UIUtils.CheckAlert(true, "该选项已经存在！");
                    return;
                }
            }
            try
            {
                // If the grid refuses another row, the exception is caught and this row is
                // silently skipped.
                this.OwningGrid.CheckCanAppend();
            }
            catch (Exception)
            {
                return;
            }            
			this.OwningGrid.AppendRowData(rowdata);
		}      

		protected override void DoEnterPress(EnterPressEventArgs e)
		{
			XWGrid grid = OwningGrid;
			XWSelectorEdit edit = OwningEdit;

			// Enter on unchanged, non-empty text is just consumed, so an already chosen value is
			// not looked up again.
			if (edit.Text != "" && !edit.IsTextChanged)
			{
				e.Cancel = true;
			}
			else
			{
				if (edit.Text != "")
				{
					//输入回车的时候判断是否包含在里面
                    IHashObject filter = new HashObject();
					filter["filter"] = edit.Text;
                    IHashObject rowdata = new ktypeForPriceSelectorServiceProxy().GetGridSourceLike(filter);
					// With no server match, the selector page is named for the user to choose from
					// instead.
					if (rowdata == null)
					{
						Init(null, null);
					}
					else
					{
                        rowdata["kfullname"] = rowdata["fullname"];

                        IList modifyrow = OwningGrid.SaveData();
                        foreach (object o in modifyrow)
                        {
                            if ((o as IHashObject)["ktypeid"].ToString() == rowdata["ktypeid"].ToString())
                            {
                                UIUtils.CheckAlert(true, "该选项已经存在！");
                                return;
                            }
                        }
                        // Unlike the page path, this overwrites the currently selected row, then
                        // moves focus to the next cell.
                        this.OwningGrid.ModifySelectedRowData(rowdata);
						e.Cancel = true;
						e.FocusNext = true;
					}
				}
				else
				{
					// For empty text, the handling is left to the mock args, and their Cancel and
					// FocusNext values are copied back to e.
					MockSelectorEnterPressEventArgs mock = new MockSelectorEnterPressEventArgs(e);
					mock.Edit = OwningEdit;
					e.Cancel = mock.Cancel;
					e.FocusNext = mock.FocusNext;
				}
			}
			
		}
	}
}
