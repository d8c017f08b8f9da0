/*
 * Backs a price type picker. Initialize seeds the search box from the "liketype" page parameter.
 * doSearch sends the box text to the service and refills the grid with the list the service hands
 * back. doOk calls Form.DoOk only once a row is selected; otherwise it shows a message and the
 * dialog stays as it is.
 */
using System;
using System.Windows.Browser;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class SelectSalePriceTypeAction : PageAction<SelectSalePriceTypeForm, CarpaServer.Base.Proxy.SelectSalePriceTypeServiceProxy>
    {
        #region Ovrrides ------------------------------------------
        public override void Initialize()
        {
            base.Initialize();
            // The "as string" cast yields null when the parameter is absent or is not a string, so
            // the box can start empty; doSearch's null check covers that case.
            Form.txtSearch.Text = PageParams["liketype"] as string;
            
        }
        #endregion

        #region Events 事件------------------------------------------
        internal void doSearch(object sender, EventArgs e)
        {
            // A null box text becomes "", so the service receives an empty pattern instead of
            // null.
            string sssname = Form.txtSearch.Text ?? "";
            Service.GetPriceTypeList(sssname, delegate(IList list)
            {
                // The grid is refreshed only when the service invokes this callback, replacing the
                // rows with the returned list.
                Form.grid.Refresh(list);
            });
        }
        internal void doOk(object sender, EventArgs e)
        {
            if (null == Form.grid.SelectedRowData)
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择一个预设价格，不修改请点击取消.");
                return;
            }

            Form.DoOk();

        }
        internal void doOnLoaded(object sender, EventArgs e)
        {
         
        }
        #endregion


        //构造函数
        public SelectSalePriceTypeAction(SelectSalePriceTypeForm form)
            : base(form)
        {

        }
        public SelectSalePriceTypeAction()
        {

        }
        #region 工厂方法 创建窗体 ------------------------------------------

        protected override SelectSalePriceTypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectSalePriceTypeForm>("Base/SelectSalePriceType.gaml");
        }
        #endregion
    }
}
