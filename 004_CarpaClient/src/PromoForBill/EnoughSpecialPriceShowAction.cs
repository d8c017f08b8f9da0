/*
 * Shows a promotion's special-price items in a grid and hands the confirmed selection back to the
 * caller through SelectedRowData. The form comes from its gaml file in CreateForm. Pressing Enter
 * on a row goes through doRowEnterPress into doOk, the same path as the OK action. doOk builds the
 * result from the form's data, adds a message built from the FullName text box, copies the page
 * parameters in, and then confirms the form.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.PromoForBill;
using CarpaServer.PromoForBill.Proxy;
using System.ComponentModel;
using CarpaClient.Utils;
using System.Linq;
using Carpa.Silverlight.Framework;
using System.Windows.Controls;
using CarpaClient.Common;
using SelneFen.PromoForBill;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 返回客户端的信息体,不要随意更改为指定类,可以增加英方法
    /// </summary>
    public class EnoughSpecialPriceShowAction : PageAction<EnoughSpecialPriceShowForm, EnoughSpecialPriceShowServiceProxy>, IPromoReturn<IHashObject>
    {
        /// <summary>
        /// Starts as an empty HashObject so SelectedRowData is not null before doOk runs, unless a
        /// caller sets it to null.
        /// </summary>
        IHashObject selectedRowData = new HashObject();
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 接口 IPromoReturn成员
        /// 返回页面中被选择的数据,具体格式定义为IHashObject
        /// </summary>
        public IHashObject SelectedRowData
        {
            get
            {
                return selectedRowData;
            }

            set
            {
                selectedRowData = value;
            }
        }

        /// <summary>
        /// 返回选择的结果信息体
        /// 连接配合事件
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // An empty grid ends the method here, so nothing is returned and the form is not
            // confirmed.
            if (base.Form.grid.SaveData().Count < 1)
                return;
            //组织返回信息体内容
            selectedRowData = base.Form.SaveData();
            selectedRowData["promotionmsg"] =string.Format ( "参与促销活动{0}，部分商品特价",  base.Form.FullName.Text);
            // Page parameters are copied into the result after the message is set, so the caller
            // gets its own inputs back together with the selection.
            base.PageParams.CopyTo(selectedRowData);
            base.Form.DoOk();
        }

        /// <summary>
        /// 连接配合事件
        /// </summary>
        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // doOk does not use its arguments, so passing nulls is enough.
            doOk(null, null);
        }
        public EnoughSpecialPriceShowAction(EnoughSpecialPriceShowForm form)
            : base(form)
        {

        }

        public EnoughSpecialPriceShowAction()
        {
        }
        protected override EnoughSpecialPriceShowForm CreateForm()
        {
            return GamlReader.LoadForm<EnoughSpecialPriceShowForm>("PromoForBill/EnoughSpecialPriceShow.gaml");
        }
    }
}
