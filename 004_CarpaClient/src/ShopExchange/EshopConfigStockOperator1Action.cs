/*
 * Tracks the typeids of checked grid rows as one comma-separated string and sends that string to
 * the service on upload. Each selection change reads the row's "selected" value and either appends
 * its typeid or rebuilds the list without it. The upload callback is empty, so nothing on the page
 * changes when the service replies.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.ShopExchange.Proxy;

using Carpa.Collections;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 门店库存下单
    /// </summary>
    public class EshopConfigStockOperator1Action : PageAction<EshopConfigStockOperator1Form, EshopConfigStockOperator1ServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doUpload(object sender, EventArgs e)
        {
            // When no row is checked, the string sent is empty.
            Service.DoUpdateService(typeids, delegate
            {
            });
        }

        /// <summary>
        /// 选择发生变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            // The "selected" value is read from the row data after the change has been applied to
            // it.
            SetMulcols(rowData.GetValue<bool>("selected"), rowData);
        }

        /// <summary>
        /// Comma-joined typeids with no surrounding spaces, for example "A,B,C"; the field starts
        /// empty.
        /// </summary>
        private string typeids = string.Empty;

        /// <summary>
        /// 记录选择的行
        /// </summary>
        /// <param name="rowSelected"></param>
        /// <param name="rowData"></param>
        private void SetMulcols(bool rowSelected, IHashObject rowData)
        {
            // Example: with "A,B", checking a row with typeid C gives "A,B,C". A typeid that
            // ListContains already reports as present is not appended again. A row whose typeid is
            // null is never added.
            if (rowSelected)
            {
                //选中

                if (rowData["typeid"] != null && !AppUtilsClient.ListContains(typeids, rowData["typeid"].ToString()))
                    typeids = String.IsNullOrEmpty(typeids) ? rowData["typeid"].ToString() : typeids + "," + rowData["typeid"].ToString();
            }
            else
            {
                //取消选中
                string str = string.Empty;

                // An empty list splits into one empty entry, which the loop below rebuilds to an
                // empty string again.
                string[] chars = typeids.Split(',');

                for (int i = 0; i < chars.Length; i++)
                {
                    // Example: unchecking B in "A,B,C" keeps A and C and rebuilds the list as
                    // "A,C". Every entry equal to B is dropped, not just the first one.
                    if (rowData["typeid"] != null && chars[i].ToString() != rowData["typeid"].ToString())
                        str = String.IsNullOrEmpty(str) ? chars[i].ToString() : str + "," + chars[i].ToString();
                }

                typeids = str;
            }
        }

        #region === 构造函数 ===
        /// <summary>
        /// 构造函数
        /// </summary>
        public EshopConfigStockOperator1Action(EshopConfigStockOperator1Form form)
            : base(form)
        { }

        public EshopConfigStockOperator1Action() { }

        #region === 创建界面 ===
        /// <summary>
        /// 创建界面
        /// </summary>
        protected override EshopConfigStockOperator1Form CreateForm()
        {
            return GamlReader.LoadForm<EshopConfigStockOperator1Form>("ShopExchange/EshopConfigStockOperator1.gaml");
        }
        #endregion
        #endregion
    }
}
