using System;
using SelneFen.Vch;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Carpa.Collections;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using System.Windows;
using CarpaServer.Print.Proxy;
using System.Linq.Expressions;
using CheckBox = Galbenia.Windows.Controls.CheckBox;

// Moved unchanged out of GoodsBillAction.TotalCalculation.cs: GetSelectPurchaseOrSalePtypeData, which nothing calls,
// is written against another framework that stands nowhere (see left-out.props).

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据类
    /// </summary>
    /// <typeparam name="TForm"></typeparam>
    /// <typeparam name="TService"></typeparam>
    /// <remarks>可以处理一个表头，一个表体的单据类</remarks>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Opens the order-goods selector for the chosen date range. The supplier or customer ID is
        /// read from the header when the query runs, not when the selector opens.
        /// </summary>
        protected void GetSelectPurchaseOrSalePtypeData(string _startdate, string _enddate)
        {
            PtypePurchaseOrSaleSelectorAction.DataGridPtypeAndOrder svc;

            // Only purchase order and sale order bills have an order source. Every other bill type
            // gets a message and stops before the selector opens.
            if (pack.BillType == BillType.BillTypePurchaseOrder)
            {
                svc = (IHashObject data) =>
                {
                    // This calls ToString on SupID.Value, so a supplier must be chosen before the
                    // selector queries, or it throws.
                    String supid = pack.SupID.Value.ToString();
                    data.Add("SupID", supid);
                    return service.GetSelectPurchaseOrSalePtypeData(data);
                };
            }
            else if (pack.BillType == BillType.BillTypeSaleOrder)//销售
            {
                svc = (IHashObject data) =>
                {
                    String cusid = pack.CusID.Value.ToString();
                    data.Add("CusID", cusid);
                    return service.GetSelectPurchaseOrSalePtypeData(data);
                };
            }
            else
            {
                MessageBox.Show(DataDictUtils.Lang("IncorrectBillType"));//单据类型不正确
                return;
            }
            IHashObject argFilter = new HashObject();
            argFilter.Add("StartDate", _startdate);
            argFilter.Add("EndDate", _enddate);
            var form = new CarpaClient.Common.PtypePurchaseOrSaleSelectorAction(pack.BillType, svc, argFilter);

            form.OpenInFrame(get选单窗口ID(), act =>
            {
                act.Form.Closing += (o, a) =>
                {
                    // The first grid that exists receives the picks. Bills with in and out grids
                    // fall back in that order.
                    DataGrid grid = pack.Grid ?? pack.GridIn ?? pack.GridOut;

                    // The selected goods are copied into the grid on Closing, so a selector closed
                    // without picks still passes through this step.
                    form.doMultSelectPtype(grid);
                    currentGrid = grid;
                };
                act.Form.ShowInTaskBar = false;
            });
        }

    }
}
