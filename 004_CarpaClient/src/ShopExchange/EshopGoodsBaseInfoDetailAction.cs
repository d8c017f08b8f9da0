/*
 * Edits a grid that matches goods records to an outer code called outerid. The selector,
 * column-change and clear handlers rewrite a row's outerid, itemid or itemname. The selector and
 * column-change handlers also set ischange=1, and DoUpdate sends only rows with that mark.
 * DoUpdate first checks the free-item value on every row, then calls the service. It then shows a
 * success message, a plain message or an error-list page, and refreshes the form. outerid takes
 * the form usercode_itemid_customitemfrom when a free item applies; otherwise it is just the code.
 * PageNum tracks the current page for DoPager. CustomItemsReadOnly blocks editing of itemid cells
 * on rows that carry no free-item information.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.ShopExchange.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 开单档案匹配表控制器
    /// </summary>
    public class EshopGoodsBaseInfoDetailAction : Galbenia.Windows.Controls.PageAction<EshopGoodsBaseInfoDetailForm, EshopGoodsBaseInfoDetailServiceProxy>
    {
        /// <summary>
        /// Created empty in Initialize. DoPager asks for confirmation before paging when it is not
        /// empty.
        /// </summary>
        public HashObject SelectHash;
        public HashObject InitDataHash;
        /// <summary>
        /// Current page number, starting at 1. DoPager changes it and writes it to the pageno page
        /// parameter.
        /// </summary>
        private int PageNum = 1;
        public override void Initialize()
        {
            base.Initialize();
            SelectHash = new HashObject();
        }
        /// <summary>
        /// 查询选择框新建事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoQuery(object sender, EventArgs e)
        {
            // Opens the goods base info page modally with FormTag 1. No result is read back here.
            EshopGoodsBaseInfoAction action = ObjectFactory.Create<EshopGoodsBaseInfoAction>(typeof(EshopGoodsBaseInfoAction));
            action.FormTag = 1;
            action.ExecuteModal();
        }
        /// <summary>
        ///选择后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // Rebuilds outerid for the selected row once a selector value is chosen.
            IHashObject dataHash = this.Form.grid.SelectedRowData;
            string usercode = dataHash.GetValue<string>("usercode", string.Empty);
            string itemid = dataHash.GetValue<string>("itemid", string.Empty);//商品自由项值
            string customitemfrom = dataHash.GetValue<string>("customitemfrom", string.Empty);//自由项分类
            // The row is copied into a new HashObject, and the copy is written back through
            // ModifySelectedRowData.
            HashObject reHash = new HashObject();
            dataHash.CopyTo(reHash);
            // Both parts must be non-empty to build the long form. For example, usercode "A01",
            // itemid "5" and customitemfrom "2" give "A01_5_2". With an empty itemid the result is
            // just "A01".
            if (itemid != null && itemid != "" && customitemfrom != null && customitemfrom != "")
                reHash["outerid"] = usercode +"_"+ itemid + "_"+customitemfrom;
            else               
                reHash["outerid"] = usercode;
           
            // Marks the row so that DoUpdate includes it in the save.
            reHash["ischange"] = 1;
            this.Form.grid.ModifySelectedRowData(reHash);
        }


        /// <summary>
        /// 修改保存开单档案匹配表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpdate(object sender, EventArgs e)
        {
            #region 更新自由项
            IHashObjectList reSaveList = new HashObjectList();
            // i counts the rows so the alert can give a row number starting at 1.
            IList selections = this.Form.grid.SaveData();
            int i = 0;
            foreach (object obj in selections)
            {
                IHashObject hashObject = (IHashObject)obj;
                // If CheckAlert returns true, the whole update stops and no row is sent. Here that
                // happens when itemid is empty or "0" while customitemid has text. A problem on
                // the third row reports row 3.
                if (UIUtils.CheckAlert((hashObject.GetValue<string>("itemid", "") == "" || hashObject.GetValue<string>("itemid", "") == null || hashObject.GetValue<string>("itemid", "") == "0") && (hashObject.GetValue<string>("usercode", "") != null && hashObject.GetValue<string>("customitemid", "") != null) && hashObject.GetValue<string>("customitemid", "").Length > 0, string.Format("第{0}行数据的自由项不能为空！", i + 1)))
                {
                    return;
                }
                // Rows are cast to the concrete HashObject type so they can go into reSaveList.
                HashObject hash = (HashObject)obj;
                if (hash.GetValue<int>("ischange") == 1)
                {
                    reSaveList.Add(hash);
                }
                i++;
            }
            // With no changed rows, neither the service call nor the refresh happens.
            if (reSaveList.Count == 0) return;
            Service.DoUpdateService((IList)reSaveList, delegate(IHashObject ret)
            {
                // When issuccess is false, the result gives either a plain msg or an errorlist to
                // show in its own page.
                if (ret.GetValue<bool>("issuccess"))
                {
                    MessageBox.Show("更新成功！");
                }
                else
                {
                    if (ret.GetValue<ArrayList>("errorlist", null) == null)
                    {
                        MessageBox.Show(ret.GetValue<string>("msg"));
                    }
                    else
                    {
                        ArrayList hashObjectList = ret.GetValue<ArrayList>("errorlist");
                        // The error list reaches GoodsBaseInfoErrorListAction through its
                        // errorlist page parameter.
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(GoodsBaseInfoErrorListAction));
                        action.PageParams["errorlist"] = hashObjectList;
                        action.ExecuteModal();

                    }
                }
                // The refresh runs after both success and failure.
                this.Form.Refresh();
            });
            #endregion
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoPager(object sender, EventArgs e)
        {
            Button button;
            bool tag = true;
            if (SelectHash.Count != 0)
            {
                MessageBox.Confirm("提示：分页前尚有已设置数据，继续将丢失已设置数据！", delegate(bool re)
                {
                    tag = false;
                });
            }
            if (tag)
            {
                button = sender as Button;
                // The button's text decides the direction: "上一页" goes back one page and any other
                // button goes forward. For example, PageNum 3 going back sets pageno to "2". Going
                // back on page 1 does nothing.
                if (button.Text == "上一页")
                {
                    if (PageNum == 1) return;//首页      
                    this.Form.PageParams["pageno"] = (--PageNum).ToString();

                }
                else
                {
                    // Moving forward only increments PageNum. No upper bound is checked here.
                    this.Form.PageParams["pageno"] = (++PageNum).ToString();
                }

                // The pager reloads with the form's PageParams, which now hold the new pageno.
                Form.grid.Pager.Refresh(this.Form.PageParams);
            }
        }

        /// <summary>
        /// 开始编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCellBeginEdit(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)sender;
            // Editing rules depend on the row data and the column of the cell being edited.
            CustomItemsReadOnly(e, grid);
        }

        /// <summary>
        /// 自由项只读属性
        /// </summary>
        /// <param name="e"></param>
        /// <param name="grid"></param>
        private void CustomItemsReadOnly(Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e, Galbenia.Windows.Controls.DataGrid grid)
        {
            IHashObject hashObject2 = e.RowData as IHashObject;
            if (hashObject2 == null)
            {
                hashObject2 = new HashObject();
            }
            if (hashObject2 == null)
            {
                return;
            }
            
            IHashObject hashObject = (IHashObject)e.RowData;
            if (hashObject == null) return;
            //判断该字段为自由项
            bool tag = AppUtils.CheckExists(e.Column.DataField, "itemid");
            if (!tag)
            {
                return;
            }
            if (hashObject == null)
            {
                return;
            }
            // Editing stays allowed if at least one of customitemid, customitemfrom or
            // customitemname has text.
            if (((hashObject.GetValue<string>("customitemid") != null && hashObject.GetValue<string>("customitemid") != "") || (hashObject.GetValue<string>("customitemfrom") != null && hashObject.GetValue<string>("customitemfrom") != "")) || (hashObject.GetValue<string>("customitemname") != null && hashObject.GetValue<string>("customitemname") != ""))
            {
                return;
            }

            // A row with none of the three free-item fields cannot have its itemid cell edited.
            e.Cancel = true;

        }
        /// <summary>
        /// 字段改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ChangeUserCode(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            IHashObject dataHash = (IHashObject)e.RowData;

            string userCustomItem = dataHash.GetValue<string>("outerid", string.Empty);//原外部编码
            // Only the part before the first "_" is kept as the base code, so an outerid "A01_5_2"
            // keeps "A01". An empty outerid gives an empty base code.
            string[] temp = userCustomItem.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);//判断编码中是否含有自由项
            // Split drops empty parts, so an empty outerid gives an empty array. The single empty
            // entry keeps temp[0] in range.
            if (temp.Length == 0) temp = new string[] { string.Empty };
            string itemid = dataHash.GetValue<string>("itemid", string.Empty);//商品自由项值
            string customitemfrom = dataHash.GetValue<string>("customitemfrom", string.Empty);//自由项分类

            // For example, outerid "A01_5_2" with the new itemid "7" and customitemfrom "2"
            // becomes "A01_7_2". If the new value is empty or null, outerid falls back to "A01".
            dataHash["outerid"] = temp[0] + "_" + itemid + "_" + customitemfrom;//更新开单档案匹配表中的外部编码
            if (e.Value == ""|| e.Value==null)
                dataHash["outerid"] = temp[0];//更新开单档案匹配表中的外部编码

            dataHash["ischange"] = 1;
            // The row is written back at SelectedRowIndex, so the edited row has to be the
            // selected one.
            this.Form.grid.ModifyRowData(this.Form.grid.SelectedRowIndex, dataHash, true);
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void rowdelete(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            IHashObject dataHash = this.Form.grid.SelectedRowData;
            // A row without customitemid has its itemid and itemname cleared.
            if (dataHash.GetValue<string>("customitemid", "") == ""||dataHash.GetValue<string>("customitemid","")==null)
            {
                dataHash["itemid"] = null;
                dataHash["itemname"] = null;
                this.Form.grid.ModifySelectedRowData(dataHash);
             }
            // A changed value also clears both fields. Both conditions can apply, and then the row
            // is written twice.
            if (e.OldValue != e.Value)
            {
                dataHash["itemid"] = null;
                dataHash["itemname"] = null;
                this.Form.grid.ModifySelectedRowData(dataHash);
            }
        }
        #region 构造
        public EshopGoodsBaseInfoDetailAction(EshopGoodsBaseInfoDetailForm form)
            :   base(form)
        {
        }

        public EshopGoodsBaseInfoDetailAction()
            : base()
        {
        }
        protected override EshopGoodsBaseInfoDetailForm CreateForm()
        {
            // The layout file supplies the grid and pager that the handlers above work on.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<EshopGoodsBaseInfoDetailForm>("ShopExchange/EshopGoodsBaseInfoDetail.gaml");
        }
        #endregion
    }
}
