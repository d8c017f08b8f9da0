/*
 * Runs a download dialog in one of two modes. A "Mode" page parameter of "D" downloads online-shop
 * orders, and any other value downloads freight settlement bills. Initialize sets the range to
 * today from 00:00:00 to 23:59:59, preselects warehouses from the server context and sets the
 * quantity-update checkboxes from system data. OnUpdataChange and OnChoseStockChange keep the
 * enabled state of the dependent controls in step. DoDownload validates the inputs; in order mode
 * it stores the update settings through the service before calling DownLoadOrder, otherwise it
 * calls DownLoadYUNF. The Download button is disabled while a download runs and is enabled again
 * in the completion callbacks.
 */
using CarpaServer.Other.EShop.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System;
using System.Collections.Generic;
using CarpaClient;
using Carpa.Collections;
using System.Collections;
namespace CarpaClient.Other.EShop
{
    public class EShopOrderDownloadAction : PageAction<EShopOrderDownloadForm, EShopOrderDownloadServiceProxy>
    {
        /// <summary>
        /// The comparison ignores case after ToUpper, so "d" also selects order mode. A missing
        /// parameter gives an empty string, which means freight mode.
        /// </summary>
        private bool IsOrder
        {
            get
            {
                return PageParams.GetValue<string>("Mode", string.Empty).ToUpper() == "D";
            }
        }
        public override void Initialize()
        {
            base.Initialize();
            Form.Title = IsOrder ? "下载订单" : "下载运费结算单";
            Form.Order.IsVisible = IsOrder;
            Form.StartDate.Text = DateTime.Now.ToShortDateString();
            Form.EndDate.Text = DateTime.Now.ToShortDateString();
            Form.StartTime.Text = "00:00:00";
            Form.EndTime.Text = "23:59:59";

            // The loop needs the context entry to be an IList; each item's "strktypeid" becomes a
            // selected value of KtypeData.
            IList lsMultiSelectKtypeData = this.ServerContext["MultiSelectKtypeData"] as IList;
            IList ls = new ArrayList();
            foreach (IHashObject item in lsMultiSelectKtypeData)
            {
                ls.Add(item.GetValue<string>("strktypeid", string.Empty));
            }
            Form.KtypeData.SelectedItems = ls;

            // Each checkbox is checked only when its setting's text is "1". For "dztupdatemode",
            // "1" checks ALLStock, "2" checks ChoseStock, and any other value checks neither.
            Form.Updata.IsChecked = SysData.GetSysData("dztupdateqty").ToString() == "1";
            Form.UpDataZero.IsChecked = SysData.GetSysData("dztqtyiso").ToString() == "1";
            Form.ALLStock.IsChecked = SysData.GetSysData("dztupdatemode").ToString() == "1";
            Form.ChoseStock.IsChecked = SysData.GetSysData("dztupdatemode").ToString() == "2";
            // The sub-options can be used only while Updata is checked, and the warehouse list
            // also requires ChoseStock. OnUpdataChange repeats this rule when the box changes.
            if (Form.Updata.IsChecked)
            {
                Form.UpDataZero.IsEnabled = true;
                Form.ALLStock.IsEnabled = true;
                Form.ChoseStock.IsEnabled = true;
                Form.KtypeData.IsEnabled = Form.ChoseStock.IsChecked;
            }
            else
            {
                Form.UpDataZero.IsEnabled = false;
                Form.ALLStock.IsEnabled = false;
                Form.ChoseStock.IsEnabled = false;
                Form.KtypeData.IsEnabled = false;
            }
        }
        internal void OnUpdataChange(object sender, EventArgs e)
        {
            if (Form.Updata.IsChecked)
            {
                Form.UpDataZero.IsEnabled = true;
                Form.ALLStock.IsEnabled = true;
                Form.ChoseStock.IsEnabled = true;
                Form.KtypeData.IsEnabled = Form.ChoseStock.IsChecked;
            }
            else
            {
                // Turning updating off also clears the sub-options and marks every warehouse item
                // as selected.
                Form.UpDataZero.IsChecked = false;
                Form.ALLStock.IsChecked = false;
                Form.ChoseStock.IsChecked = false;
                Form.UpDataZero.IsEnabled = false;
                Form.ALLStock.IsEnabled = false;
                Form.ChoseStock.IsEnabled = false;
                Form.KtypeData.IsEnabled = false;
                foreach (ListItem item in Form.KtypeData.Items)
                {
                    item.IsSelected = true;
                }
            }
        }
        internal void OnChoseStockChange(object sender, EventArgs e)
        {
            Form.KtypeData.IsEnabled = Form.ChoseStock.IsChecked;
        }
        internal void DoDownload(object sender, EventArgs e)
        {
            int UpdateQty = 0;
            int IsQtyIsO = 0;
            int UpdateMode = 0;
            // Each value is the date text, a space and the time text, and Convert.ToDateTime
            // parses it with the current culture. A start equal to the end is rejected along with
            // an earlier end.
            string StartDate = Form.StartDate.Text + " " + Form.StartTime.Text;
            string EndDate = Form.EndDate.Text + " " + Form.EndTime.Text;

            if (Convert.ToDateTime(StartDate) >= Convert.ToDateTime(EndDate))
            {
                UIUtils.CheckError(Convert.ToDateTime(StartDate) >= Convert.ToDateTime(EndDate), "开始时间不能大于等于结束时间!");
            }
            if (IsOrder)
            {
                // In order mode, updating quantities requires choosing either ALLStock or
                // ChoseStock.
                UIUtils.CheckError((Form.Updata.IsChecked) && (!Form.ALLStock.IsChecked) && (!Form.ChoseStock.IsChecked), "请选择更新网店商品数量的方式!");

                if (Form.ChoseStock.IsChecked)
                {
                    // IsTrue stays true only when no warehouse item is selected, and in that case
                    // CheckError stops the download.
                    bool IsTrue = true;
                    foreach (var item in Form.KtypeData.Items)
                    {
                        if (item.IsSelected)
                        {
                            IsTrue = false;
                            break;
                        }
                    }
                    UIUtils.CheckError(IsTrue, "选择多仓库更新数量时，必须选择仓库!");
                }

                // The settings are encoded as integers. For example, Updata checked, UpDataZero
                // unchecked and ChoseStock checked give 1, 0 and 2, while Updata unchecked gives
                // 0, 0 and 0.
                if (Form.Updata.IsChecked)
                {
                    UpdateQty = 1;
                    IsQtyIsO = (Form.UpDataZero.IsChecked) ? 1 : 0;
                    if (Form.ALLStock.IsChecked)
                    {
                        UpdateMode = 1;
                    }
                    else if (Form.ChoseStock.IsChecked)
                    {
                        UpdateMode = 2;
                    }
                }
                else
                {
                    UpdateQty = 0;
                    IsQtyIsO = 0;
                    UpdateMode = 0;
                }
                // The first SetUpdateQty call carries the settings with empty warehouse fields.
                IHashObject iSetUpdateQty = new HashObject();
                iSetUpdateQty["isUpdateQty"] = UpdateQty;
                iSetUpdateQty["IsQtyIsO"] = IsQtyIsO;
                iSetUpdateQty["UpdateMode"] = UpdateMode;
                iSetUpdateQty["KtypeID"] = string.Empty;
                iSetUpdateQty["KtypeName"] = string.Empty;
                iSetUpdateQty["PuserCode"] = string.Empty;
                Service.SetUpdateQty(iSetUpdateQty);

                // The stored warehouse list is truncated first. Then, if KtypeData is enabled, one
                // SetUpdateQty call is sent per selected warehouse, reusing the same hash object
                // with its settings fields overwritten by empty strings and its warehouse fields
                // set from the item's "ktypeid" and "kfullname".
                Service.TruncateMultiSelectKtype();
                if (Form.KtypeData.IsEnabled)
                {
                    foreach (ListItem items in Form.KtypeData.Items)
                    {
                        if (items.IsSelected)
                        {
                            IHashObject imiSetUpdateQty = new HashObject();
                            iSetUpdateQty["isUpdateQty"] = string.Empty;
                            iSetUpdateQty["IsQtyIsO"] = string.Empty;
                            iSetUpdateQty["UpdateMode"] = string.Empty;
                            iSetUpdateQty["KtypeID"] = (items.Data as IHashObject).GetValue<String>("ktypeid", string.Empty); 
                            iSetUpdateQty["KtypeName"] = (items.Data as IHashObject).GetValue<String>("kfullname", string.Empty); 
                            iSetUpdateQty["PuserCode"] = string.Empty;
                            Service.SetUpdateQty(iSetUpdateQty);
                        }
                    }
                }
                // The button is disabled before the server call. The callbacks in DownLoadOrder
                // enable it again.
                Form.Download.IsEnabled = false;
                DownLoadOrder(StartDate, EndDate, false);
            }
            else
            {
                Form.Download.IsEnabled = false;
                DownLoadYUNF(StartDate, EndDate);
            }
        }
        /// <summary>
        /// The server check returns a Code. -1 enables the button again and raises the returned
        /// "msg" as an error. 1 opens EShopConfigPtypeLoadAction and downloads only if its result
        /// is true. 0 downloads directly. Any other code takes neither branch.
        /// </summary>
        private void DownLoadOrder(string StartDate, string EndDate, bool IsTrue)
        {
            IHashObject hash = Service.CheckDownLoadOrderData(StartDate, EndDate);
            int Code = FormatData.GetHashObject<int>(hash, "Code", 0);
            if (Code == -1)
            {
                Form.Download.IsEnabled = true;
            }
            UIUtils.CheckError(Code == -1, hash.GetValue<string>("msg", string.Empty));
            // The order lists, start date, current time and KtypeID from the check response are
            // passed unchanged to DownLoadOrderData.
            IList OrderDownLoadeshoporders = hash.GetValue<IList>("OrderDownLoadeshoporders", new ArrayList());
            IList GoodsRetrunBilleshoporders = hash.GetValue<IList>("GoodsRetrunBilleshoporders", new ArrayList());
            string startdate = hash.GetValue<string>("startdate", string.Empty);
            string nowdatetime = hash.GetValue<string>("nowdatetime", string.Empty);
            string KtypeID = hash.GetValue<string>("KtypeID", string.Empty);
            if (Code == 1)
            {
                EShopConfigPtypeLoadAction action = new EShopConfigPtypeLoadAction();
                action.ExecuteModal();
                // When the configuration dialog closes with a false result, nothing is downloaded
                // and the button is only enabled again.
                action.Form.Closed += (sender1, e1) =>
                {
                    if (action.result)
                    {
                        // A non-empty msg is shown first, followed by the completion message. Only
                        // after that is the button enabled again and the form closed.
                        Service.DownLoadOrderData(OrderDownLoadeshoporders, GoodsRetrunBilleshoporders, IsTrue, KtypeID, startdate, nowdatetime, (msg) =>
                        {
                            if (!string.IsNullOrEmpty(msg))
                            {
                                GraspMessageBox.Show(msg, () =>
                                {
                                    GraspMessageBox.Show("下载业务订单完成！", () =>
                                    {
                                        Form.Download.IsEnabled = true;
                                        Form.Close(true);
                                    }
                                    );
                                }
                                );
                            }
                            else
                            {
                                GraspMessageBox.Show("下载业务订单完成！", () =>
                                {
                                    Form.Download.IsEnabled = true;
                                    Form.Close(true);
                                }
                                );
                            }
                        });
                    }
                    else
                    {
                        Form.Download.IsEnabled = true;
                    }
                };
            }
            else if (Code == 0)
            {
                // This branch uses the same completion sequence as the Code 1 path, without the
                // configuration dialog.
                Service.DownLoadOrderData(OrderDownLoadeshoporders, GoodsRetrunBilleshoporders, IsTrue, KtypeID, startdate, nowdatetime, (msg) =>
                    {
                        if (!string.IsNullOrEmpty(msg))
                        {
                            GraspMessageBox.Show(msg, () =>
                            {
                                GraspMessageBox.Show("下载业务订单完成！", () =>
                                {
                                    Form.Download.IsEnabled = true;
                                    Form.Close(true);
                                }
                                );
                            }
                            );
                        }
                        else
                        {
                            GraspMessageBox.Show("下载业务订单完成！", () =>
                            {
                                Form.Download.IsEnabled = true;
                                Form.Close(true);
                            }
                            );
                        }
                    });
            }
        }
        /// <summary>
        /// The "DownloadPressed" page parameter stops a second request while one is running. Every
        /// completion path sets it back to false.
        /// </summary>
        private void DownLoadYUNF(string StartDate, string EndDate)
        {
            if (PageParams.GetValue<bool>("DownloadPressed", false))
            {
                return;
            }

            PageParams["DownloadPressed"] = true;
            Service.DownLoadYUNF(StartDate, EndDate, (msg) =>
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    GraspMessageBox.Show(msg, () =>
                    {
                        // This message means no freight bills exist in the range. The form then
                        // closes without the completion message.
                        if (msg == "该时段内无运费单据！")
                        {
                            PageParams["DownloadPressed"] = false;
                            Form.Download.IsEnabled = true;
                            Form.Close(true);
                        }
                        else
                        {
                            GraspMessageBox.Show("下载运费结算单据完成！", () =>
                            {
                                PageParams["DownloadPressed"] = false;
                                Form.Download.IsEnabled = true;
                                Form.Close(true);
                            }
                            );
                        }
                    }
                    );
                }
                else
                {
                    GraspMessageBox.Show("下载运费结算单据完成！", () =>
                    {
                        PageParams["DownloadPressed"] = false;
                        Form.Download.IsEnabled = true;
                        Form.Close(true);
                    }
                    );
                }
            });
        }
        public EShopOrderDownloadAction(EShopOrderDownloadForm form)
            : base(form)
        {
        }
        public EShopOrderDownloadAction()
        {
        }

        /// <summary>
        /// The form layout is loaded from the GAML file at this path.
        /// </summary>
        protected override EShopOrderDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<EShopOrderDownloadForm>("Other/EShop/EShopOrderDownload.gaml");
        }
    }
}
