/*
 * Drives a paged repair send-out report. Double-clicking opens either a detail page or a line page
 * for the selected product. doSerial opens the serial-number query with parameters built from the
 * grid's current query and the form's dates. doGridPagerRefresh shows a modal input dialog whose
 * entries are used to reload the grid.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using CarpaServer.Repair;
using CarpaServer.Repair.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Invoice.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Repair
{
    public class WxSxListBaseAction : ReportBasePager<WxSxListBaseForm, WxSxListBaseServiceProxy>
    {

        public override void Initialize()
    {
        base.Initialize();
    }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool ExportLimit()
    {
        return Limit.LIMIT_WX_SEND_QUERY_EXPORT;
    }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns>是否选择</returns>
    public override bool PrintLimit()
    {
        return Limit.LIMIT_WX_SEND_QUERY_PRINT;
    }
        /// <summary>
        /// 双击打开设备明细
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
    public void doShowDetail(object sender, EventArgs e)
    {
        // Each call creates a fresh target action, so no page state carries over between openings.
        new CarpaClient.DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(WxSxDetailBaseAction)));
    }
        /// <summary>
        /// 双击打开设备信息
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
    public void doShowLine(object sender, EventArgs e)
    {
        // Uses the same traveler pattern as the stock report, but passes an empty string where
        // that report passes "00000".
        new CarpaClient.LineTwoTraveler("ptype", "ptypeid", "typeid", "").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(WxSxLineBaseAction)));
    }

        /// <summary>
        /// 序列号查询
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
    public void doSerial(object sender, EventArgs e)
    {
        IHashObject data = Form.grid.SelectedRowData;
        // Nothing opens when no row is selected.
        if (data == null) return;
        // Working on a clone keeps the edits below out of the grid's own query parameters.
        IHashObject m_p1 = (IHashObject)Form.grid.Pager.QueryParams.Clone();
        m_p1["ptypeid"] = data["typeid"];

        m_p1["startdate"] = Form.startdate.Value;
        m_p1["enddate"] = Form.enddate1.Value;
        // A null ifall is treated as an empty string, which counts as not "1".
        string ifalldate = Form.ifall.Value == null ? "" : Form.ifall.Value.ToString();
        // Traces: an empty dealbtypeid with ifall "1" becomes "00000"; empty with ifall not "1"
        // stays ""; "00001" or "00002" with ifall not "1" becomes "00000"; any other value is kept
        // as is.
        if (m_p1["dealbtypeid"].ToString() == "")
        {
            m_p1["dealbtypeid"] = ifalldate == "1" ? "00000" : ""; //如果不选时，全部查询时显示全部数据
        }
        else
        {
            if (ifalldate != "1" && (m_p1["dealbtypeid"].ToString() == "00001" || m_p1["dealbtypeid"].ToString() == "00002"))//按日期查询时显示全部数据
            {
                m_p1["dealbtypeid"] = "00000";
            }
        }
        // The keys below are fixed values for the serial query and overwrite whatever the cloned
        // parameters held.
        m_p1["ntype"] = 1;


        m_p1["qc"] = 0;
        m_p1["searchmode"] = 0;
        m_p1["ismode"] = 0;
        m_p1["showalluser"] = 0;
        // Asks for bills in every state.
        m_p1["state"] = BillState.AllBillState;


        m_p1["ptypeinfo"] = 0;
        m_p1["showDate"] = "0";
        // Opens the serial deal page as an MDI child with the built parameters, passing this form
        // along.
        new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialDealAction)), m_p1, Form);
    }


    public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
    {
        new CarpaClient.SetTipListTraveler().Set(sender, e);
    }
        public void doGridPagerRefresh(object sender, EventArgs e)
        {

            IHashObject p1 = new HashObject();
            p1["notre"] = 1;   //显示未返厂的维修次数


            PageAction action = ObjectFactory.Create<PageAction>(typeof(WxsxInputAction));
            // PageParams is set before ExecuteModal, so notre reaches the dialog when it loads.
            action.PageParams = p1;
            action.ExecuteModal();
            // When the dialog is confirmed, the values entered in it are saved into p2.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                IHashObject p2 = action.Form.SaveData();

                // The dialog's page parameters, including notre, are copied into p2 so the refresh
                // query carries them too.
                action.PageParams.CopyTo(p2);
                // Reloads the grid with p2 as its query.
                GridPagerRefresh.doGridPagerRefresh(p2, null, null, Form.grid);   //回显数据

            };
     }
        public WxSxListBaseAction(WxSxListBaseForm form) : base(form) { }
        public WxSxListBaseAction() { }

        protected override WxSxListBaseForm CreateForm()
        {
            return (WxSxListBaseForm)GamlReader.LoadForm<WxSxListBaseForm>("Repair/WxSxListBase.gaml");
        }

    }
}
