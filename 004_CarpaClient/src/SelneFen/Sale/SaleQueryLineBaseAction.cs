/*
 * Paged sales report whose mode comes from PageParams["saleflag"]: "1", "2" and "3" choose the
 * date caption and which Limit flags govern export and print. Users can filter by a product code
 * and name pattern, sort through a fixed menu of four orders, switch units, and open
 * SaleQueryDetailBaseAction for the selected row.
 */
using CarpaClient.Common;
using CarpaClient;
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;
using CarpaClient.Sale;

namespace SelneFen.Sale
{
    public class SaleQueryLineBaseAction : ReportBasePager<SaleQueryLineBaseForm, SaleQueryLineBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The caption shows only the start date for "1", start 至 end plus periodname for "2",
            // and start 至 end for "3"; any other saleflag leaves lbldata untouched.
            if (PageParams.GetValue<string>("saleflag", "") == "1")
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate") + ")";
            if (PageParams.GetValue<string>("saleflag", "") == "2")
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "")
                                    + "至" + PageParams.GetValue<string>("enddate", "")
                                    + PageParams.GetValue<string>("periodname", "") + ")";
            if (PageParams.GetValue<string>("saleflag", "") == "3")
                Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "")
                                    + "至" + PageParams.GetValue<string>("enddate", "") + ")";
        }

        public override bool ExportLimit()
        {
            Dictionary<string, bool> dicLimit = new Dictionary<string, bool>();
            dicLimit.Add("1", CarpaClient.Limit.LIMIT_SALE_DAY_EXPORT);
            dicLimit.Add("2", CarpaClient.Limit.LIMIT_SALE_MOTH_EXPORT);
            dicLimit.Add("3", CarpaClient.Limit.LIMIT_SALE_REPORT_EXPORT);
            bool limit;
            // Each saleflag maps to its own export right; a flag outside "1" to "3" allows export.
            if (dicLimit.TryGetValue(PageParams["saleflag"].ToString(), out limit))
            {
                return limit;
            }
            return true;
        }

        public override bool PrintLimit()
        {
            Dictionary<string, bool> prtLimit = new Dictionary<string, bool>();
            prtLimit.Add("1", CarpaClient.Limit.LIMIT_SALE_DAY_PRINT);
            prtLimit.Add("2", CarpaClient.Limit.LIMIT_SALE_MOTH_PRINT);
            prtLimit.Add("3", CarpaClient.Limit.LIMIT_SALE_REPORT_PRINT);
            bool limit;
            // Same lookup for printing; an unknown saleflag allows it.
            if (prtLimit.TryGetValue(PageParams["saleflag"].ToString(), out limit))
            {
                return limit;
            }
            return true;
        }
        public void doShowDetail(object sender, System.EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // With no selected row nothing opens; otherwise DetailTwoTraveler is given the key
            // names parid and ptypeid and this form's action.
            if (null == rowData) return;
            (new DetailTwoTraveler("parid", "ptypeid")).ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(SaleQueryDetailBaseAction)), Form.Action);
        }

        public void doQueryCond(object sender, System.EventArgs e)
        {
            CommonHelper.GetBasePtypeFilterRange("ptype", (usercode, fullname) =>
                                                              {
                                                                  // A fresh parameter set holding only userCode and
                                                                  // fullName is passed; a blank value becomes "%" and
                                                                  // any other gets "%" in front, so "A01" becomes
                                                                  // "%A01".
                                                                  IHashObject queryParams = new HashObject();
                                                                  queryParams["userCode"] = usercode == "" ? "%" : "%" + usercode;
                                                                  queryParams["fullName"] = fullname == "" ? "%" : "%" + fullname;
                                                                  Form.grid.Pager.Refresh(queryParams);
                                                              });
        }

        public void doOrder(object sender, System.EventArgs e)
        {
            // The four labels, four field names and four keys line up by position, so 按销售数量 (by
            // sales quantity) goes with field qty and key 2; defaultType is passed through as "1".
            string orderType = "按商品编号,按商品名称,按销售数量,按销售金额";
            string orderField = "usercode,fullname,qty,total";
            string firstKey = "0,1,2,3";
            string tip = "选中即按升序排列";
            string defaultType = "1";
            new SortNormalTraveler(orderType, orderField, firstKey, tip, defaultType).Sort(Form.grid);

        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void onChangeSelected(object sender, System.EventArgs e)
        {
            // The form's current conditions are sent again with the unit control's value added as
            // unitvalue.
            IHashObject queryParams = Form.SaveData();
            queryParams["unitvalue"] = Form.unit.Value;

            Form.grid.Pager.Refresh(queryParams);
        }

        public SaleQueryLineBaseAction(SaleQueryLineBaseForm form)
            : base(form)
        {}

        public SaleQueryLineBaseAction()
        {
        }

        protected override SaleQueryLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<SaleQueryLineBaseForm>("Sale/SaleQueryLineBase.gaml");
        }

    }
}
