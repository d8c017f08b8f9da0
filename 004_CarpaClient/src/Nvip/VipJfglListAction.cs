/*
 * Handles a paged member-card points list and the actions started from it, with export and print
 * allowed by two permission flags. Input and adjustment open modal pages and act when their Ok
 * event fires. Clearing zeroes points either for the grid's selected cards or, after confirmation,
 * for the card list the service returns for the current query. The detail view opens a new page
 * seeded with this page's parameters and the chosen row. Each action that changes data ends by
 * reloading the grid page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Args = System.ComponentModel.CancelEventArgs;

namespace CarpaClient.Nvip
{
    public class VipJfglListAction : ReportBasePager<VipJfglListForm, VipJfglListServiceProxy>
    {
        private string checkFlag = "0";

        private string preCheckFlag = "0";
        private string vipcodeList = "";

        public VipJfglListAction(VipJfglListForm form) : base(form)
        {
        }

        protected override VipJfglListForm CreateForm()
        {
            return GamlReader.LoadForm<VipJfglListForm>("Nvip/VipJfglList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public VipJfglListAction()
        {
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYJFTJ_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYJFTJ_QUERY_PRINT;
        }

        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof (VipJfglInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // On Ok the input page's saved values replace this page's query parameters, so later
            // refreshes and the detail view use the new filter; the grid is then reloaded with
            // them.
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      {
                                          var hashObject = action.Form.SaveData();
                                          hashObject.CopyTo(PageParams);
                                          GridPagerRefresh.doGridPagerRefresh(hashObject, "", "", Form.grid);
                                      }
                                  };
        }

        internal void doAdjust(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof (VipJftzBillAction));
            action.PageParams["nid"] = "0";
            action.PageParams["ntype"] = "2";
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
                                  {
                                      {
                                          var hashObject = action.Form.SaveData();
                                          // Convert.ToBoolean turns a missing issend value (null)
                                          // into false, so in that case the grid is only refreshed
                                          // and no follow-up page opens.
                                          if (Convert.ToBoolean(hashObject["issend"]))
                                          {
                                              object billcode = hashObject["billcode"];
                                              PageAction submitAction =
                                                  ObjectFactory.Create<PageAction>(typeof (GiveBillAction));
                                              // Adds an explanation built from a fixed label and
                                              // the new bill code, then passes all saved values to
                                              // the follow-up page, which opens as a document
                                              // window rather than a dialog.
                                              hashObject["explain"] = string.Concat("积分调整单", billcode);
                                              hashObject.CopyTo(submitAction.PageParams);
                                              submitAction.ExecuteMDI();
                                          }
                                          else
                                          {
                                              Form.grid.Pager.RefreshPage();
                                          }
                                      }
                                  };
        }

        internal void doClear(object sender, EventArgs e)
        {
            IList selectedRows = Form.grid.SelectedItems;
            // An empty selection must stop here, because Substring(1) below would throw on an
            // empty string.
            UIUtils.CheckError(selectedRows.Count <= 0, "请选择要积分清零的会员卡！");
            string vipCardNo = "";
            for (int i = 0; i < selectedRows.Count; i++)
            {
                // Each code gets a leading comma, which Substring(1) then drops: cards A and B
                // give ",A,B" and then "A,B".
                vipCardNo += "," + ((IHashObject) selectedRows[i])["vipcardcode"].ToString();
            }
            vipCardNo = vipCardNo.Substring(1);

            MessageBoxConfirm.ConfirmOk(
                "积分清零时，会把初始积分和当前积分余额都清为0，请确认是否继续？",
                () =>
                    {
                        decimal point = 0;
                        string username = string.Empty;
                        username = UserInfo.UserName;
                        // Clears to zero for the listed cards under the current user's name; the
                        // callback reports success or failure from the returned flag and reloads
                        // the page in both cases.
                        Service.ClearPoint(vipCardNo, username, point, v =>
                                                                           {
                                                                               Galbenia.Windows.Common.MessageBox.Show(v? "积分清零成功!" : "操作失败!");
                                                                               Form.grid.Pager.RefreshPage();
                                                                           });
                    });
        }

        internal void doDeatil(object sender, EventArgs e)
        {
            IHashObject hashObject = Form.grid.SelectedRowData;
            // No selected row means nothing to show, so the handler returns quietly.
            if (hashObject == null) return;
            IHashObject queryParams = new HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof (VipJfDetailAction));
            // The detail page gets this page's query parameters plus the row's values; the row's
            // beginmoney is passed on under the key inimoney.
            PageParams.CopyTo(queryParams);
            queryParams["inimoney"] = hashObject.GetValue<string>("beginmoney");
            queryParams["begincent"] = hashObject.GetValue<string>("begincent");
            queryParams["vipcardcode"] = hashObject.GetValue<string>("vipcardcode");
            queryParams["vipcardid"] = hashObject.GetValue<string>("vipcardid");
            action.PageParams = queryParams;
            action.ExecuteMDI();
        }

        internal void doAllClear(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk(
                "积分清零时，会把初始积分和当前积分余额都清为0，请确认是否继续？",
                () =>
                    {
                        // After confirmation the service resolves which cards match the current
                        // query, using a clone of the page parameters, and ecs does the clearing.
                        IHashObject param = PageParams.Clone();
                        Service.GetSelectionInfo(param, ecs);
                    });
        }

        private void ecr()
        {
            IHashObject param = PageParams.Clone();
            Service.GetSelectionInfo(param, ecs);
        }

        private void ecs(IHashObject result)
        {
            // The service must return a non-empty vList, which is passed unchanged to ClearPoint
            // as the card list; if it is empty, the user is told there is nothing to clear.
            UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("vList")), "没有需要清零的会员卡信息！");
            string vipCardNo = result.GetValue<string>("vList");
            decimal point = 0;
            string username = string.Empty;
            username = UserInfo.UserName;
            // The amount is always 0 and the current user name is recorded; the grid page reloads
            // whatever the result.
            Service.ClearPoint(vipCardNo, username, point, v =>
                                                               {
                                                                   Galbenia.Windows.Common.MessageBox.Show(v? "积分清零成功!" : "操作失败!");
                                                                   Form.grid.Pager.RefreshPage();
                                                               });
        }

        internal void doCheckChange(object sender, ColumnChangeEventArgs e)
        {
        }
    }
}
