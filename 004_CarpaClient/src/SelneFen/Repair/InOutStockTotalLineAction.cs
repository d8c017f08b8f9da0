/*
 * Paged in/out stock total report. Users can narrow it to a product range (doFilter), re-enter the
 * whole query in a modal input page (doGridPagerRefresh), or change display settings (doConfig);
 * depending on the input, results either reload the grid in place or reopen the list page. The
 * footer total row follows the form's showsumInfo value, applied at Initialize and again after
 * each configuration, and rows drill into InOutStockTotalDetailAction.
 */
using CarpaClient.Common;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using CarpaClient.Plug;
using SelneFen.Utils;
using CarpaServer.Repair.Proxy;
using CarpaClient.Repair;

namespace SelneFen.Repair
{
    public class InOutStockTotalLineAction : ReportBasePager<InOutStockTotalLineForm, InOutStockTotalLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            DisplayGridShowFoot();
        }

        /// <summary>
        /// Export and print rights come from static Limit flags; nothing on the page affects them.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_PRINT;
        }

        public void doShowDetail(object sender, System.EventArgs e)
        {
            // DetailTwoTraveler is given the key names ptypeid and typeid and opens
            // InOutStockTotalDetailAction without a date range.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(InOutStockTotalDetailAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }


        public void doFilter(object sender, System.EventArgs e)
        {
            // The callback receives the picked code, name and entry code range and reruns the
            // current query with it.
            CommonHelper.GetBaseFilterRange("ptype", (usercode, fullname, entrycode) =>
                                                         {
                                                            // Cloning keeps the rest of the current query, such
                                                            // as the dates and warehouse; ptypeid and pfullname
                                                            // are blanked so a single product chosen earlier
                                                            // does not stay in force alongside the range.
                                                            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                                                             queryParams["ptypeid"] = "";
                                                             queryParams["pfullname"] = "";
                                                             queryParams["usercode"] = usercode;
                                                             queryParams["fullname"] = fullname;
                                                             queryParams["entrycode"] = entrycode;
                                                             Form.grid.Pager.Refresh(queryParams);
                                                             // The page parameter and header label are reset too,
                                                             // so later queries built from PageParams and the
                                                             // caption 库存商品 (stock goods) match the range filter
                                                             // rather than the old product.
                                                             Form.PageParams["ptypeid"] = "";
                                                             Form.selectPtype.Text = "库存商品";
                                                         });
        }

        public void doConfig(object sender, System.EventArgs e)
        {

            // Configuration is refused while the grid is grouped or merged, meaning any
            // XWGridState other than Normal, with a message saying so.
            if (Form.grid.XWGridState != XWGridState.Normal)
            {
                MessageBox.Show("分组与合并状态下，不能进行表格配置！");
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalConfigAction));
                action.PageParams["nFlag"] = "A";
                action.ExecuteModal();
                // After the config page confirms, the current filter codes are copied from the
                // pager's query into PageParams before Form.Refresh, then the chosen showsumkey is
                // applied to showsumInfo and the footer is updated; typeid is visible only while
                // this runs.
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                                      {

                                          Form.grid.Columns["typeid"].IsVisible = true;
                                          Form.PageParams["usercode"] = Form.grid.Pager.QueryParams["usercode"];
                                          Form.PageParams["fullname"] = Form.grid.Pager.QueryParams["fullname"];
                                          Form.PageParams["entrycode"] = Form.grid.Pager.QueryParams["entrycode"];
                                          Form.Refresh();
                                          Form.showsumInfo.Value = action.Form.PageParams["showsumkey"];
                                          DisplayGridShowFoot();
                                          Form.grid.Columns["typeid"].IsVisible = false;
                                      };
            }
        }

        /// <summary>
        /// The footer with the caption 合计 (total) is shown only when showsumInfo holds "1"; any
        /// other value, such as "0", hides it.
        /// </summary>
        private void DisplayGridShowFoot()
        {
            if (Form.showsumInfo.Value.ToString() == "1")
            {
                Form.grid.ShowFooter = true;
                Form.grid.SummaryText = "合计";
            }
            else
                Form.grid.ShowFooter = false;
        }

        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            queryParams["notre"] = 1;
            PageAction action;
            action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalInputAction));
            action.PageParams = queryParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                                  {
                                      // On confirmation the entered conditions are read back into
                                      // the header labels; a blank warehouse, product or handler
                                      // name shows 全部仓库 (all warehouses), 库存商品 (stock goods) or
                                      // 全部经手人 (all handlers) instead.
                                      IHashObject tempquery = action.Form.SaveData();

                                      Form.startdate.Text = tempquery["startdate"].ToString();
                                      Form.enddate.Text = tempquery["enddate"].ToString();

                                      if (string.IsNullOrEmpty(tempquery.GetValue<string>("kfullname")))
                                      {
                                          Form.kfullname.Text = "全部仓库";
                                      }
                                      else
                                      {
                                          Form.kfullname.Text = tempquery["kfullname"].ToString();
                                      }

                                      if (string.IsNullOrEmpty(tempquery.GetValue<string>("pfullname")))
                                      {
                                          Form.selectPtype.Text = "库存商品";
                                      }
                                      else
                                      {
                                          Form.selectPtype.Text = tempquery["pfullname"].ToString();
                                      }

                                      if (string.IsNullOrEmpty(tempquery.GetValue<string>("efullname")))
                                      {
                                          Form.efullname.Text = "全部经手人";
                                      }
                                      else
                                      {
                                          Form.efullname.Text = tempquery["efullname"].ToString();
                                      }

                                      PageParams["ptypeid"] = tempquery.GetValue<string>("ptypeid");

                                      // Copying the new input into PageParams and then PageParams
                                      // back into tempquery leaves both holding the page's earlier
                                      // parameters together with the new input, so keys the input
                                      // page did not return still reach the next query.
                                      tempquery.CopyTo(PageParams);
                                      PageParams.CopyTo(tempquery);

                                      // When jt is false this page is closed and
                                      // InOutStockTotalListAction opens with the merged query;
                                      // otherwise the grid is reloaded in place.
                                      if (!tempquery.GetValue<bool>("jt"))
                                      {
                                          new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InOutStockTotalListAction)), tempquery, Form);
                                      }
                                      else
                                      {
                                          // The two name lists line up by position, ten names
                                          // each, e.g. ptypeid with szPtypeId and nflag with
                                          // szPTypeKind, so they must change together.
                                          GridPagerRefresh.doGridPagerRefresh(tempquery,
                                              "startdate,enddate,stypeid,ptypeid,ktypeid,etypeid,nflag,usercode,fullname,entrycode",
                                              "startdate,enddate,stypeid,szPtypeId,szKtypeId,szEtypeId,szPTypeKind,UserCode,FullName,szPEntryCode",
                                              Form.grid
                                              );
                                      }
                                  };

        }

        public InOutStockTotalLineAction(InOutStockTotalLineForm form)
            : base(form)
        {}

        public InOutStockTotalLineAction()
        {
        }

        protected override InOutStockTotalLineForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalLineForm>("Repair/InOutStockTotalLine.gaml");
        }
    }
}
