using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.ShopExchange;//调用ShopExchange模块服务
using CarpaServer.ShopExchange.Proxy;//ShopExchange模块服务代理
using CarpaClient.Base;//引用Base模块的公用方法
using Carpa.Net;
using CarpaClient.Plug;//插件类，可以在其他类中调用其他类
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 批量上传商品及图片到商城
    /// </summary>
    public class EshopGoodsUploadAction : PageAction<EshopGoodsUploadForm, EshopGoodsUploadServiceProxy>
    {
        public EshopGoodsUploadAction(EshopGoodsUploadForm form)
            : base(form)
        {

        }

        public EshopGoodsUploadAction()
        {
        }
        protected override EshopGoodsUploadForm CreateForm()
        {
            return GamlReader.LoadForm<EshopGoodsUploadForm>("ShopExchange/EshopGoodsUpload.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        //商品上传至商城
        private string typeids = string.Empty;
        /// <summary>
        /// 勾选时拼接typeid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = (IHashObject)e.RowData;
            SetMulcols(rowdata.GetValue<bool>("selected"), rowdata);
        }

        private void SetMulcols(bool rowSelected, IHashObject rowData)
        {
            if (rowSelected)
            {
                if (rowData["typeid"] != null && !AppUtilsClient.ListContains(typeids, rowData["typeid"].ToString()))
                    typeids = string.IsNullOrEmpty(typeids) ? rowData["typeid"].ToString() : typeids + "," + rowData["typeid"].ToString();
            }
            else
            {
                string typeidstemp = string.Empty;
                string[] typeidsArr = typeids.Split(',');
                for (int i = 0; i < typeidsArr.Length; i++)
                {
                    if (rowData["typeid"] != null && typeidsArr[i] != rowData["typeid"].ToString())
                        typeidstemp = string.IsNullOrEmpty(typeidstemp) ? typeidsArr[i] : typeidstemp + "," + typeidsArr[i];
                }
                typeids = typeidstemp;
            }
        }

        public void doUpload(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(typeids)) MessageBox.Show("请勾选要上传的商品！");
            else
            {
                this.Service.DoUpdateService(
                    typeids, delegate(bool result)
                {
                    if (result)
                        MessageBox.Show("上传成功!");
                    else
                        MessageBox.Show("上传失败！");
                });
            }
        }
        /// <summary>
        /// 发布失败的货品颜色显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void showblue(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        /// <summary>
        /// 调用选择器页面查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(EshopGoodsUploadSelectorAction));
            action.PageParams["notre"] = 1; //因为选择器不能多选，老是莫名其妙的被选中，故把复选框隐藏，不让选。
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                //模态的返回数据自己是行
                IHashObject row = action.Form.SaveData();
                typeids = string.Empty;
                this.Form.grid.Pager.Refresh(row);
            };
        }
    }
}
