/*
 * Collects a sort choice on the order-by form and hands it back through the form's data source.
 * doConfirm reads the form's controls, packs a column code and a direction flag into a hash
 * object, assigns it as the form's DataSource and then calls DoOk. CreateForm loads the layout
 * from Stat/OrderBy.gaml.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using CarpaClient.Common;


namespace CarpaClient.Stat
{
    public class OrderByAction : PageAction<OrderByForm, OrderByServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        public void doConfirm(object sender, EventArgs e)
        {
            string orderCol=string.Empty;
            // Direction defaults to "0" and becomes "1" only when the orderType box is checked.
            string orderType = "0";

            if (base.Form.orderType.IsChecked)
            {
                orderType = "1";            
            }
            // The checks run in sequence and each match overwrites orderCol, so the last one that
            // matches wins: with saleQty checked and costTotal holding a value, the result is
            // "CB". If nothing matches, orderCol stays an empty string.
            if (base.Form.saleQty.IsChecked)
            {
                orderCol = "SL";
            }
            if (base.Form.taxTotal.Value != null)
            {
                orderCol = "HJ";
            }
            if (base.Form.saleTotal.Value != null)
            {
                orderCol = "JE";
            }
            if (base.Form.maoLi.Value != null)
            {
                orderCol = "ML";
            }
            if (base.Form.maoLilu.Value != null)
            {
                orderCol = "MLL";
            }
            if (base.Form.costTotal.Value != null)
            {
                orderCol = "CB";
            }
            // Results go out as the form's DataSource before DoOk, so anything reacting to Ok
            // reads these two keys.
            IHashObject data = new HashObject();
            data["orderCol"] = orderCol;
            data["orderType"] = orderType;
            base.Form.DataSource = data;
            base.Form.DoOk();
        }
        #region Constructors

        /// <summary>
        /// 初始化 <see cref="OrderByAction"/> 类的新实例。
        /// </summary>
        /// <param name="form">将此行为绑定到指定窗体。</param>					
        public OrderByAction(OrderByForm form)
            : base(form)
        {
        }

        public OrderByAction()
            : base()
        {
        }

        #endregion

        #region Create Form

        protected override OrderByForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OrderByForm>("Stat/OrderBy.gaml");
        }

        #endregion

    }
}
