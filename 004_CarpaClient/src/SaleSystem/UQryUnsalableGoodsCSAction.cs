/*
 * Runs a report page whose one handler, doStat, checks the date range and then refreshes the grid
 * pager with the form data.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UQryUnsalableGoodsCSAction : PageAction<UQryUnsalableGoodsCSForm, UQryUnsalableGoodsCSServiceProxy>
    {
        #region 重载方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        /// <summary>
        /// Stops at the first failure: start date missing, end date missing, or start later than
        /// end. Equal dates pass. Unlike the branch pages, the pager gets the SaveData result
        /// directly rather than a clone, and the grid is not cleared first.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (base.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (base.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(base.Form.startdate.Value) > Convert.ToDateTime(base.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                IHashObject pageData = base.Form.SaveData();
                base.Form.grid.Pager.Refresh(pageData);
            }
        }
        public UQryUnsalableGoodsCSAction(UQryUnsalableGoodsCSForm form)
            : base(form)
        { }

        public UQryUnsalableGoodsCSAction()
        { }

        #region 重载方法
        /// <summary>
        /// Supplies the page's form by loading the named gaml layout.
        /// </summary>
        protected override UQryUnsalableGoodsCSForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryUnsalableGoodsCSForm>("SaleSystem/UQryUnsalableGoodsCS.gaml");
        }
        #endregion
    }
}
