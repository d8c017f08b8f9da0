/*
 * Shows an employee grid whose columns are subjects and turns the focused cell into a drill-down.
 * GetBasicInfoDataField maps the focused column either to name (the whole employee) or to a
 * subject key. doShowDetail uses that key, after a confirmation and a date-range dialog, to open
 * EmpIncQueryDetailBaseAction filtered by employee and subject. Ordering goes through
 * OrderByAction and a server lookup that prefixes the column name. Bill settings and paging
 * rewrite the pager's query params, with bpageno as the page key for the multi-header pager.
 */
namespace CarpaClient.Account
{
    using System;
    using System.ComponentModel;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Gaml;
    public class EmpIncQueryLineBaseAction : ReportBasePager<EmpIncQueryLineBaseForm, EmpIncQueryLineBaseServiceProxy>
    { 
        #region 加载初始化
        public override void Initialize()
        {
            base.Initialize();           
        }
        #endregion

        #region 加载权限
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPINC_QUERY_EXPORT;
        }

        /// <summary>
        ///打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPINC_QUERY_PRINT;
        }
        #endregion

        #region  自定义事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            // The date-range page is created before the row check, and its form is captured so the
            // nested Ok handler can read the dates.
            var action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            var currForm = action.Form;
            var data = Form.grid.SelectedRowData;
            var column = ((DataGrid)Form.grid).FocusedColumn;
            string showText="";
            string atype = "";
            // Does nothing when no row is selected.
            if (data == null) return;            
            if (GetBasicInfoDataField() == "name")
            {
                showText="将会显示职员【"+data["name"].ToString()+"】所有科目的明细单据\n\n是否确定继续 ？";                
            }
            else
            {
                atype = column.Caption;
                // The profit column, like the name column, asks about all subjects; any other
                // caption is named as the subject in the prompt.
                if (atype == "利润")
                {
                    showText = "将会显示职员【" + data["name"].ToString() + "】所有科目的明细单据\n\n是否确定继续 ？"; 
                }
                else
                {
                    showText = "将会显示职员【" + data["name"].ToString() + "】在科目【" + atype + "】中的明细单据\n\n是否确定继续 ？";        
                } 
            }

            // Everything after the prompt is deferred: the date dialog opens only if the user
            // accepts, and the detail page opens only after that dialog's Ok.
            MessageBoxConfirm.ConfirmOk(showText, delegate()
            {
                action.ExecuteModal();
                currForm.Ok += new EventHandler<CancelEventArgs>(
                        delegate(object send, CancelEventArgs eOk)
                        {
                            var queryParams = Form.grid.Pager.QueryParams;
                            // The pager's current query is cloned, so the detail page inherits the
                            // report's params while its own etypeid, atypeid, dates, condition and
                            // order are set on the copy.
                            var hashQueryParams = queryParams.Clone();
                            hashQueryParams["etypeid"] = data["etypeid"];                            
                            if (GetBasicInfoDataField() == "name")
                            {
                                hashQueryParams["atypeid"] = "";
                            }
                            else
                            {
                                // Columns are matched by caption: the income subtotal maps to
                                // 00003, the expense subtotal to 00004, and profit to an empty
                                // atypeid, like the name column. Any other column uses the key
                                // from GetBasicInfoDataField.
                                if (atype == "收入类小计")
                                {
                                    hashQueryParams["atypeid"] = "00003";
                                }
                                else if (atype == "费用类小计")
                                {
                                    hashQueryParams["atypeid"] = "00004";
                                }
                                else if (atype == "利润" )
                                {
                                    hashQueryParams["atypeid"] = "";
                                }
                                else
                                {
                                    hashQueryParams["atypeid"] = GetBasicInfoDataField();
                                }
                            } 
                            var dataDate = currForm.SaveData();
                            hashQueryParams["startdate"] = dataDate["startdate"];
                            hashQueryParams["enddate"] = dataDate["enddate"];
                            // condition and order are cleared so the report's filter text and sort
                            // do not carry into the detail query.
                            hashQueryParams["condition"] = "";
                            hashQueryParams["order"] = "";

                            ActionFormEvent actionForm = new ActionFormEvent();
                            var action2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(EmpIncQueryDetailBaseAction));
                            actionForm.doExecuteMDI(action2, hashQueryParams, (Form)Form);
                         });
            });
        }

        /// <summary>
        /// 获得排序字段
        /// </summary>
        /// <returns></returns>
        public string GetBasicInfoDataField() 
        {
            // Reads the grid's focused column, so the result depends on which cell the user last
            // focused.
            Column column=((DataGrid)Form.grid).FocusedColumn;
            var dataField = column.DataField;
            // Matching is case-insensitive and by substring. A field containing etypeid_ yields
            // name. A field without payed is passed to AppUtils.Right with Length - 1, so a
            // 6-character field requests 5. A field containing payed is returned unchanged.
            if (column.DataField.ToLower().IndexOf("etypeid_") >= 0)
            {
                dataField = "name";
            }
            else if (column.DataField.ToLower().IndexOf("payed") < 0)
            {
                dataField = AppUtils.Right(dataField, dataField.Length - 1);
            }
            return dataField;          
        }
        public void doQueryCond(object sender, EventArgs e)
        {
            new FilterTraveler("employee").PtypeNoEntryCodeFilter(Form.grid);           
        }

        public void doOrder(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(OrderByAction));
            var orderForm = action.Form;


            // The dialog is seeded with the current sort column and direction held in hidden form
            // fields.
            var hashParams = new HashObject();
            hashParams["orderCol"] = Form.orderCol.Value;
            hashParams["orderType"] = Form.orderType.Value;
            action.PageParams = hashParams;
            action.ExecuteModal();
            var hashOkParams = new HashObject();

            orderForm.Ok += new EventHandler<CancelEventArgs>(
                         delegate(object send, CancelEventArgs eOk)
                         {
                             var orderCol = orderForm.PageParams.GetValue<string>("orderCol", string.Empty);
                             var orderType = orderForm.PageParams.GetValue<string>("orderType", string.Empty);
                             if (orderCol == "name")
                             {
                                 hashOkParams["order"] = " order by  ";
                             }
                             else
                             {
                                 hashOkParams["order"] = " order by  ";
                             }
                            
                             // The server returns a prefix for the chosen column. With prefix P,
                             // column C and direction D, the clause becomes " order by   [PC]  D",
                             // and PC is stored back in orderCol.
                             Service.GetTypeName(orderCol, str =>
                             {
                                 orderCol = str + orderCol;
                                 hashOkParams["order"] = hashOkParams["order"] + " [" + orderCol + "]  " + orderType;
                                 Form.orderCol.Value = orderCol;
                                 Form.orderType.Value = orderType;
                                 // The refresh is sent only the order entry.
                                 Form.grid.Pager.Refresh(hashOkParams);
                             });

                         });
        }
        public void doBillSet(object sender, EventArgs e)
        {
            // The bill-settings dialog is modal; its Ok runs fax, which reloads the grid from its
            // first page.
            var action = ObjectFactory.Create<PageAction>(typeof(BillSetBaseAction));
            

            action.ExecuteModal();
            action.Form.Ok+=new EventHandler<CancelEventArgs>(fax);
        }

        private void fax(object senderRefresh, CancelEventArgs eRefresh)
        {
            // Clears the sort and resets both page counters to 1 with a zero total before
            // reloading, so the grid restarts from the first page under the new bill settings.
            Form.grid.Pager.QueryParams["order"] = "";
            Form.grid.Pager.QueryParams["hpage"] = 1;
            Form.grid.Pager.QueryParams["bpageno"] = 1;
            Form.grid.Pager.QueryParams["htotalpage"] = 0;
            Form.grid.Pager.RefreshPage();
        }
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // bpageno is the query key passed to MultiHeadPagerEvent when the page index changes.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "bpageno", Form.grid);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Hands the loaded grid and the pgCustomer pager to MultiHeadPagerEvent.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        #region 重载构造函数
        public EmpIncQueryLineBaseAction(EmpIncQueryLineBaseForm form)
            : base(form)
        {
        }

        public EmpIncQueryLineBaseAction()
        {
        }
        #endregion

       /// <summary>
       /// 加载表单
       /// </summary>
       /// <returns></returns>
        protected override EmpIncQueryLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<EmpIncQueryLineBaseForm>("Account/EmpIncQueryLineBase.gaml");
        }
    }
}
