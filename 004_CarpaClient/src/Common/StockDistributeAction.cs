/*
 * Shows where a product's stock is held, filtered by an optional store. Initialize presets the
 * store selector from the page parameters and shows it only when stores are in use. doQuery copies
 * the form's product and store onto a clone of the pager's query parameters and refreshes the
 * grid. When a store is chosen it first requires a product and asks the server whether that
 * product is a service item, which has no stock to show. doChangeValue fetches the product's user
 * code asynchronously whenever the product changes.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using System.Windows;

namespace CarpaClient.Common
{
    public class StockDistributeAction : ReportBasePager<StockDistributeForm, StockDistributeServiceProxy>
    {
        public StockDistributeAction(StockDistributeForm form)
            : base(form)
        {
        }
        public StockDistributeAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // The store id and name are written both to the bound data and to the selector itself,
            // so that SaveData and the visible control start with the same values.
            Form.DataController.SetValue(Form.Subsite.DataField, PageParams.GetValue<string>("stypeid", ""));
            Form.DataController.SetValue(Form.Subsite.DisplayField, PageParams.GetValue<string>("sfullname", ""));
            Form.Subsite.Value = PageParams.GetValue<string>("stypeid", "");
            Form.Subsite.Text = PageParams.GetValue<string>("sfullname", "");

            Form.Subsite.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// The export and print permissions come straight from the two Limit flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT;
        }

        protected override StockDistributeForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributeForm>("Common/StockDistribute.gaml");
        }

        public void DoFormLoading(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 附加数据查询库存分布情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            // A clone is changed, so the pager's own QueryParams stay as they were until Refresh
            // receives the new set.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["ptypeid"] = param["ptypeid"];
            queryParams["stypeid"] = param["stypeid"];

            #region StypeEmpty
            // With no store selected the grid refreshes at once, skipping the product and
            // service-item checks.
            if (param.GetValue<string>("stypeid") == "" || param.GetValue<string>("stypeid") == null)
            {
                Form.grid.Pager.Refresh(queryParams);
            }
            #endregion StypeEmpty
            else
            {
                #region Ptypeid
                // CheckError stops the query here when no product is selected, before any server
                // call.
                UIUtils.CheckError(param.GetValue<string>("ptypeid","") == "" || param.GetValue<string>("ptypeid","")==null, "请选中商品名称！");
                #endregion Ptypeid

                #region Service
                // CheckIsService returns its answer directly; a value of "1" blocks the query with
                // the message that service items have no stock distribution.
                string Flag = Service.CheckIsService(Form.ptypeFullName.Value.ToString());
                UIUtils.CheckError(Flag == "1", "服务类商品不能查看库存分布！");
                #endregion Service

                Form.grid.Pager.Refresh(queryParams);
            }
        }

        /// <summary>
        /// 动态显示商品编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeValue(object sender, EventArgs e)
        {
            // A non-empty product starts an async lookup that fills pusercode when the callback
            // arrives; an empty product clears it at once.
            if (Form.ptypeFullName.Value.ToString() != "")
                Service.GetPUserCode(Form.ptypeFullName.Value.ToString(),
                    (returnvalue) =>
                    {
                        Form.pusercode.Text = returnvalue;
                    }
               );
            else
            {
                Form.pusercode.Text = "";
            }

        }

        internal void doStypeChange(object sender, EventArgs e)
        {
        }

    }
    
}
