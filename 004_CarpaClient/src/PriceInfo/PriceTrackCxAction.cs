/*
 * Drives a paged price-tracking report: it seeds the store-type box, gates the print, export and
 * copy features on user limits, and opens modal dialogs to filter, add, edit, import, copy and
 * delete records. Each dialog is fed from the grid's current query parameters and, often, the
 * selected row. Results come back either as a new set of query parameters passed to the grid's
 * pager, or through helpers that refresh the grid when the dialog finishes. The "lx" value, taken
 * from the page parameters or the server context, selects the kind of price tracking throughout.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;

using CarpaServer.PriceInfo.Proxy;
using CarpaClient.ImportOCX;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaClient.Auditing;

namespace CarpaClient.PriceInfo
{
    public class PriceTrackCxAction : ReportBasePager<PriceTrackCxForm, PriceTrackCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty "stypeid" page parameter falls back to "00001". For example, "" shows
            // "00001", while "00003" is shown unchanged.
            this.Form.STypeID.Text = this.PageParams["stypeid"].ToString() == "" ? "00001" : this.PageParams["stypeid"].ToString();

            // The copy button is visible only when the user holds the copy-price-track limit.
            Form.pricetrackcopy.IsVisible = Limit.LIMIT_SALEOT_COPYPRICETRACK;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICE_TRACK_PRINT;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICE_TRACK_EXPORT;
        }

        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTrackInputAction));
            action.ExecuteModal();
        }

        public void doFilterPtype(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            action.PageParams["dbname"] = "ptype";
            //过滤参数
            action.PageParams["lx"] = this.ServerContext["lx"];
            action.ExecuteModal();
            // The handler is attached once ExecuteModal has returned. It turns the dialog's saved
            // fields into the grid's new query.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(Object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject queryparams = action.Form.SaveData();
                    // The product code and name are copied into the p-prefixed keys. The original
                    // "usercode" and "fullname" entries stay in the query as well.
                    queryparams["pusercode"] = queryparams["usercode"];
                    queryparams["pfullname"] = queryparams["fullname"];

                    this.Form.grid.Pager.Refresh(queryparams);
                }
            );
        }
        public void doFilterBtype(object sender, EventArgs e)
        {
            // The same range-filter dialog is reused for units. Setting "dbname" to "jsbtype" and
            // "fromPage" to "priceTrack" makes it work on units instead of products.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            action.PageParams["dbname"] = "jsbtype";
            action.PageParams["fromPage"] = "priceTrack";

            //过滤参数
            action.PageParams["lx"] = this.ServerContext["lx"];
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(Object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject queryparams = action.Form.SaveData();
                    // This mirrors the product filter, but writes the b-prefixed keys so the query
                    // filters on the unit.
                    queryparams["busercode"] = queryparams["usercode"];
                    queryparams["bfullname"] = queryparams["fullname"];

                    this.Form.grid.Pager.Refresh(queryparams);
                }
            );
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTrackEditAction));
            // The current query conditions are passed along so the edit dialog starts with the
            // same context as the grid.
            this.Form.grid.Pager.QueryParams.CopyTo(action.PageParams);

            action.PageParams["mode"] = "a";
            action.ExecuteModal();
            // Both the OK path and the Closed path are wired to refresh the grid.
            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }


        public void doImportData(object sender, EventArgs e)
        {
            IHashObject configData = new HashObject();
            configData.Add(ConfigKeyData.UserID, UserInfo.UserID);
            configData.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            // Besides the user and unit settings, the import receives the price rounding digits
            // and the tracking kind, stored under "PriceTrackType".
            configData.Add(ConfigKeyData.PriceRound, DigitConfig.GetRountDigit(DigitType.Price));
            configData.Add(ConfigKeyData.BtypeAll, UserConfig.BtypeAll);
            configData.Add("PriceTrackType", this.ServerContext["lx"]);

            ImportUtils.SendConfigData("价格跟踪导入模板.xml", ImportUtils.Add(configData));
            // The grid is refreshed as soon as the config data has been sent, which is right after
            // the import starts.
            this.Form.grid.Pager.Refresh();
        }
        public void doModify(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTrackEditAction));
            // Query parameters are copied first and the row second, so row fields overwrite query
            // keys that share a name.
            this.Form.grid.Pager.QueryParams.CopyTo(action.PageParams);
            row.CopyTo(action.PageParams);
            action.PageParams["mode"] = "m";
            action.PageParams["replacetext"] = this.ServerContext["showcostrpice"];
            // Tracking kinds "0", "1", "4" and "6" clear "replacetext". Any other kind keeps the
            // server's "showcostrpice" value. For example, lx "4" gives "", while lx "2" keeps the
            // server value.
            if (this.PageParams["lx"].ToString() == "0" || this.PageParams["lx"].ToString() == "1" || this.PageParams["lx"].ToString() == "4" || this.PageParams["lx"].ToString() == "6")
                action.PageParams["replacetext"] = "";
            // The row's display names are copied into the keys the edit dialog reads, "bfullname"
            // and "pfullname".
            action.PageParams["bfullname"] = row["btypeid_fullname"];
            action.PageParams["pfullname"] = row["ptypeid_fullname"];

            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doBatchModify(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // A selected row is required, yet only the query parameters are passed on. The batch
            // edit therefore works on the current query, not on the row.
            if (row == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTrackBatchEditAction));
            this.Form.grid.Pager.QueryParams.CopyTo(action.PageParams);

            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }
        public void doDel(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;
            if (row == null) return;

            // The selected row's data is tagged with the tracking kind before being sent, so the
            // server knows which kind of record to delete.
            row["lx"] = this.PageParams["lx"];

            MessageBoxConfirm.ConfirmOk("是否要删除该条价格信息？", new MessageBoxConfirm.MessageBoxConfirmOkHandler(
                delegate
                {
                    this.Service.ShowWaiting(this.Form, "请稍候...");                    
                    this.Service.DelRecord(row, delegate(int r)
                    {
                        if (r != 0)
                        {
                            // When "showzero" is "1" the whole page is reloaded. Otherwise only
                            // the selected row is removed from the grid.
                            if (this.Form.PageParams["showzero"].ToString() == "1")
                                new ShowAlertMessage(0, "0", "删除数据成功！").doShowMessageRefreshPage(
                                    0,
                                    this.Form.grid);
                            else
                                new ShowAlertMessage(0, "0", "删除数据成功！").doShowMessageDelSelectedRow(
                                    0,
                                    this.Form.grid);
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("删除数据失败！");
                        }
                    });

                })
            );
        }

        internal void doBatchDel(object sender, EventArgs e)
        {
            // Nothing happens while a page is loading, or when no row is selected.
            if (this.Form.grid.Pager.IsLoading) return;
            if (this.Form.grid.SelectedRowData == null) return;


            MessageBoxConfirm.ConfirmOk("注意：本操作会删除当前查询结果的所有价格跟踪信息，请确认是否继续？", new MessageBoxConfirm.MessageBoxConfirmOkHandler(
                delegate()
                {
                    Service.ShowWaiting(this.Form, "请稍候...");
                    // The delete scope is the pager's current query, so every record matching the
                    // last query is removed, not just the selected row.
                    Service.BatchDel(this.Form.grid.Pager.QueryParams, delegate(int r)
                    {
                        // On success the whole page reloads, since every row of the query was deleted.
                        if (r != 0)
                        {
                            new ShowAlertMessage(0, "0", "删除数据成功！").doShowMessageRefreshPage(
                                0,
                                this.Form.grid);
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("删除数据失败！");
                        }
                    });
                })
            );

        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            // The grid's column configuration is chosen by the tracking kind.
            this.Form.grid.ConfigID = base.PageParams.GetValue<int>("lx");
            (this.Form.grid.FindColumn("btypeid") as XWBaseInfoColumn).TypeName = UserConfig.PriceTrackType == 1 ? "allsettlement" : "btype";
        }


        internal void doPriceTrackCopy(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;
            // With no row selected, an empty hash is used, so the copy dialog still opens with
            // only the query conditions and the store type.
            if (row == null)
                row = new HashObject();
            row["stypeid"] = this.Form.STypeID.Text;

            var setpara = ObjFty.New<PriceTrackCopyAction>();
            this.Form.grid.Pager.QueryParams.CopyTo(setpara.PageParams);  //租户日期等查询条件
            // The row is copied after the query conditions, so its fields take precedence over
            // query keys of the same name.
            row.CopyTo(setpara.PageParams);
            setpara.ExecuteModal();
            // The grid is refreshed whenever the copy dialog closes, whether or not anything was
            // copied.
            setpara.Form.Closed += (sender1, e1) =>
            {
                this.Form.grid.Pager.Refresh();
            };
        }

        public PriceTrackCxAction(PriceTrackCxForm form) : base(form) { }
        public PriceTrackCxAction() { }

        protected override PriceTrackCxForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTrackCxForm>("PriceInfo/PriceTrackCx.gaml");
        }

    }
}
