/*
 * Lists goods for online-shop synchronization in a paged grid and acts on the rows the user has
 * ticked. Sync and delete collect the ticked rows' typeid values into a comma list, call the
 * service and refresh the page on success. Ticking one row copies its goodscheck value to the
 * other rows with the same typeid, so a product's rows are selected together. The all/shop toggle,
 * the shop-only view and the import dialog each refresh the pager with a parameter object, and
 * rows flagged deleted are drawn in the stop color.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;
using CarpaClient.Base;
using CarpaClient.Plug;
//@Component
namespace CarpaClient.WdShop
{
    public class PMessSyncAction : PageAction<PMessSyncForm, PMessSyncServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// This flag is static, so its state is shared by every instance of this action.
        /// DisplayAllGoods flips it before each refresh.
        /// </summary>
        public static Boolean displayAll = true;
        private string _indexs = string.Empty;//记录选中的行号
        /// <summary>
        /// 商品同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSync(object sender, EventArgs e)
        {
            //获取选中记录
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList list = grid.SelectedItems;
            // CheckError receives the empty-selection condition together with a prompt to tick
            // goods.
            UIUtils.CheckError(list.Count == 0, "请勾选需要同步的商品！");
            string typeID = string.Empty;
            foreach (HashObject row in list)
            {
                // Each id is followed by a comma, so ids A and B give 'A,B,', and that trailing
                // comma reaches DoSyncService unchanged.
                typeID += string.Format("{0},", row.GetValue<string>("typeid"));
            }
            var indexs = _indexs.Split(',');
            var indexsSort = bubbleSort(indexs);

            // The callback receives the service's success flag, and only success refreshes the
            // current page.
            Service.DoSyncService(typeID, success =>
            {
                if (success)
                {
                    MessageBox.Show("商品信息同步成功！");
                    Form.grid.Pager.RefreshPage();

                }
                else
                {
                    MessageBox.Show("商品信息同步失败！");
                }

            });

            
        }


        /// <summary>
        /// 勾选同一商品的所有行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject goods = Form.grid.SelectedRowData;
            string typeid = goods.GetValue<string>("typeid", string.Empty);
            if (typeid == string.Empty)
                return;
            // i fixes the row count before the loop runs. For example, with typeids A, B, A and
            // row 0 ticked, row 2 receives a copy with goodscheck true and row 1 is untouched.
            for (int i = Form.grid.DataSource.Count,j = 0; j < i; j++)
            {
                var row = Form.grid.GetRowData(j);
                if (typeid == row.GetValue<string>("typeid")&&Form.grid.SelectedRowIndex!= j)
                {
                    HashObject dataobject = new HashObject();
                    row.CopyTo(dataobject);
                    dataobject["goodscheck"] = goods.GetValue<Boolean>("goodscheck") ;
                    Form.grid.ModifyRowData(j, dataobject, true);
                }

            }
        }

        /// <summary>
        /// Orders the strings by integer value in place, swapping each later smaller entry into
        /// position i, and returns the same array. For '3','1','2' the first pass gives '1','3','2'
        /// and the second gives '1','2','3'.
        /// </summary>
        private string[] bubbleSort(string[] arrSort)
        {
            string tmp;
            for (int i = 0; i < arrSort.Length; i++)
            {
                for (int j = i + 1; j < arrSort.Length; j++)
                {
                    if (Convert.ToInt32(arrSort[j]) < Convert.ToInt32(arrSort[i]))
                    {
                        tmp = arrSort[j];
                        arrSort[j] = arrSort[i];
                        arrSort[i] = tmp;
                    }
                }
            }
            return arrSort;
        }


        /// <summary>
        /// 同步条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSyncBarCode(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelete(object sender, EventArgs e)
        {
            //获取选中记录
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList list = grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请勾选需要删除的商品！");
            string typeID = string.Empty;
            foreach (HashObject row in list)
            {
               typeID += string.Format("{0},", row.GetValue<string>("typeid"));
            }
            string[] arrTemp = _indexs.Split(',');
            string[] indexsSort = bubbleSort(arrTemp);//排序   
            // Unlike doSync, the trailing comma is trimmed here, so ids A and B are sent as 'A,B'.
            // A false result is reported as some goods missing or still in use on the shop
            // platform.
            Service.DoDeleteService(typeID.Trim(','),result =>
            {
                if(result)
                {
                    MessageBox.Show("商品信息删除成功！");
                    Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("商品信息删除失败,部分商品不存在或正在电商平台使用中！");   
                }

            });
        }

        /// <summary>
        /// 显示所有商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DisplayAllGoods(object sender, EventArgs e)
        {
            HashObject data = new HashObject(); //穿给服务的参数
            // The flag flips first, so the button then names the other view: true shows '显示网店商品'
            // and false shows '显示全部商品'. The new value goes to the pager as displayAll.
            displayAll = !displayAll;
            if (displayAll)
                Form.btnDisplayAllGoods.Text = "显示网店商品";
            else
                Form.btnDisplayAllGoods.Text = "显示全部商品";
            data["displayAll"] = displayAll;
           
            Form.grid.Pager.RefreshPage(data);//刷新网格   
        }
        internal void doRefresh(object sender, EventArgs e)
        {
          
        }
        internal void showblue(object sender, DataGridRowRenderingEventArgs e)
        {
            var data = e.RowData as IHashObject;
            // Only rows whose deleted field is 1 get the stop color for their text.
            if (data.GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }     
        }
        //导入商品窗口
        internal void doLoadQueryCond(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportDataAction));//商品导入说明     
            action.ExecuteModal();
            // Whatever the import dialog saves becomes the parameter set for Pager.Refresh.
            action.Form.Ok += (s1, e1) =>
            {
                IHashObject selRow = action.Form.SaveData();
                Form.grid.Pager.Refresh(selRow);//刷新网格
  
            };

        }
        /// <summary>
        /// 显示网店商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DisplayNotWdGoods(object sender, EventArgs e)
        {
            HashObject data = new HashObject(); //穿给服务的参数
            // Sends the integer 2 as displayAll, a third value beside the true and false that
            // DisplayAllGoods sends, and leaves the static flag and the button text unchanged.
            data["displayAll"] = 2;
            Form.grid.Pager.RefreshPage(data);//刷新网格
        }
        #region 构造函数

        public PMessSyncAction(PMessSyncForm form)
            : base(form)
        {

        }

        public PMessSyncAction()
        {

        }

        #endregion

         protected override PMessSyncForm CreateForm()
         {
             return GamlReader.LoadForm<PMessSyncForm>("WdShop/PMessSync.gaml");
         }

        
    }
}
