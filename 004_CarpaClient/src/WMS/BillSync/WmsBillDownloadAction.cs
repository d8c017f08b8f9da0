/*
 * Drives a page that lists WMS bills downloaded into a local draft grid and turns them into ERP
 * bills. doQuery builds a filter from the date, time, bill code and three dropdowns, refreshes the
 * grid pager, and then sets column captions and visibility for the chosen bill type. Download,
 * delete and create-ERP each gather input, show a waiting indicator and call one method on the
 * service proxy; the callback reports the outcome and reloads the grid. Delete and create-ERP go
 * ahead only when every selected row's "createnew" value is "未生成". doSelectChange keeps the "chk"
 * box in step across rows that share a bill number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.WMS.BillSync.Proxy;
using CarpaClient.Plug;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WMS.BillSync
{
    public class WmsBillDownloadAction : PageAction<WmsBillDownloadForm, WmsBillDownloadServiceProxy>
    {
        public WmsBillDownloadAction(WmsBillDownloadForm form)
            : base(form)
        {
        }

        public WmsBillDownloadAction()
        {
        }

        protected override WmsBillDownloadForm CreateForm()
        {
			return GamlReader.LoadForm<WmsBillDownloadForm>(@"WMS/BillSync/WmsBillDownload.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            // The default range covers the whole current day, from 00:00:00 on the start date to
            // 23:59:59 on the end date.
            Form.startdate.Value = AppUtilsClient.GetCruDate();
            Form.starttime.Value = "00:00:00";
            Form.enddate.Value = AppUtilsClient.GetCruDate();
            Form.endtime.Value = "23:59:59";
        }
        #region 云WMS订单
        /// <summary>
        /// 查询订单
        /// </summary>
        internal void doQuery(object sender, EventArgs e)
        {
            IHashObject parm = Form.SaveData(false, true);
            IHashObject welist = new HashObject();
            // Each bound is the date text, a space, and the time text, all taken as the controls
            // display them.
            welist["startdate"] = Form.startdate.Text + " " + Form.starttime.Text;
            welist["enddate"] = Form.enddate.Text + " " + Form.endtime.Text;
            welist["billcode"] = Form.wmsbillcode.Text;
            // The same bill type value drives both the filter sent to the pager and the column
            // layout set below.
            int billtype = (int)Form.ddlBillType.Value;
            welist["billtype"] = billtype;
            welist["createnew"] = Form.ddlCreatenewBill.Value;
            welist["billstate"] = Form.ddlBillState.Value;
            welist["init"] = 0;
            Form.grid.Pager.Refresh(welist);
            // The product name is upper-cased before the comparison, so "a8" also counts as A8.
            if (AppUtilsClient.produceName.ToUpper() == "A8")
            {
                // Under A8, bill types other than 11, 45, 36 and 4 leave SType visibility as it
                // already was.
                if (billtype == 11 || billtype == 45)
                {
                    Form.SType.IsVisible = false;
                }
                if (billtype == 36 || billtype == 4)
                {
                    Form.SType.IsVisible = true;
                }
            }
            else
            {
                Form.SType.IsVisible = false;
            }
            // Types 36 and 4 switch the grid to the "项目" captions and hide the warehouse, price,
            // quantity and item-name columns.
            if (billtype == 36 || billtype == 4)//订货单或采购退货时修改标题
            {
                Form.grid.FindColumn("usercode").Caption = "网店项目编码";
                Form.grid.FindColumn("fullname").Caption = "网店项目名称";
                Form.grid.FindColumn("erpusercode").Caption = "本地项目编号";
                Form.grid.FindColumn("erpfullname").Caption = "本地项目名称";
                // Type 4 gets the "网店付款单位" caption and type 36 gets "网店收费单位".
                Form.grid.FindColumn("bfullname").Caption = billtype == 4 ? "网店付款单位" : "网店收费单位";
                Form.grid.FindColumn("kfullname").IsVisible = false;
                Form.grid.FindColumn("price").IsVisible = false;
                Form.grid.FindColumn("qty").IsVisible = false;
                Form.grid.FindColumn("itemname").IsVisible = false;
            }
            else
            {
                // Every caption and column is set back explicitly, so choosing another type after
                // 36 or 4 restores the full layout.
                Form.grid.FindColumn("usercode").Caption = "网店商品编码";
                Form.grid.FindColumn("fullname").Caption = "网店商品名称";
                Form.grid.FindColumn("erpusercode").Caption = "本地商品编号";
                Form.grid.FindColumn("erpfullname").Caption = "本地商品名称";
                Form.grid.FindColumn("bfullname").Caption = "网店往来单位";
                Form.grid.FindColumn("price").IsVisible = true;
                Form.grid.FindColumn("qty").IsVisible = true;
                Form.grid.FindColumn("itemname").IsVisible = true;
                Form.grid.FindColumn("kfullname").IsVisible = true;
            }
        }

        internal void doDownInfo(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDownloadBill(object sender, EventArgs e)
        {
            //弹出确认框，是否导入当前日期后订单
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DateFilterAction));
            action.ExecuteModal();
            // The Ok handler is attached to the date-filter dialog created above, and the download
            // starts only when that dialog reports OK.
            action.Form.Ok += (sender1, e1) =>
            {
                // The saved data of the date-filter form is passed to the service unchanged as the
                // download parameters.
                IHashObject parm = action.Form.SaveData(false, true);
                Service.ShowWaiting(Form, "正在下载云WMS订单！");
                Service.doDownLoadBill(parm, (result) =>
                {
                    // Any count missing from the result is shown as 0.
                    string msg = string.Format("网店订单共计{0}条，已成功下载{1}条！失败{2}条！",
                     result.GetValue<int>("sumcount", 0), result.GetValue<int>("suscount", 0), result.GetValue<int>("errorcount", 0));
                    // The failed order numbers are appended only when "errormsg" is non-empty.
                    if (!string.IsNullOrEmpty(result.GetValue<string>("errormsg", string.Empty)))
                    {
                        msg += "\n下载失败订单号：" + result.GetValue<string>("errormsg", string.Empty);
                    }
                    MessageBox.Show(msg);
                    Form.grid.Pager.RefreshPage();
                });
            };
        }


        internal void DeleteBill(object sender, EventArgs e)
        {
            IList items = Form.grid.SelectedItems;
            if (items == null) return;
            StringBuilder bills = new StringBuilder();
            // The first row whose "createnew" value is not "未生成" stops the whole delete, and
            // nothing is sent to the service.
            foreach (IHashObject item in items)
            {
                if (item.GetValue<string>("createnew", "") != "未生成")
                {
                    MessageBox.Show("删除订单中不能有已经生成ERP单据的草稿，请确认！");
                    return;
                }
                // Each id is followed by ';'. Example: three rows give "B1;B2;B3;".
                bills.Append(item.GetValue<string>("billnumberid") + ";");
            }
            IHashObject parm = new HashObject();
            parm["bills"] = bills.ToString();
            parm["billtype"] = Form.ddlBillType.Value;
            Service.ShowWaiting(Form, "请稍候...");
            Service.doDeleteDrafBill(parm, result =>
            {
                switch (result["type"].ToString())
                {
                    case "ok": //后台存在输出信息
                        // The trailing ';' is trimmed so that Split returns no empty last entry
                        // for the failed ids.
                        string metext = result.GetValue<string>("message", "") == "" ? "" : result.GetValue<string>("message", "").TrimEnd(';');
                        string[] fail = metext == "" ? new string[0] : metext.Split(';');//失败订单号
                        string[] billsArr = bills.ToString().Split(';');
                        int failCount = fail.Length;
                        // The built id list always ends with ';', so Split yields one extra empty
                        // entry, which the -1 removes. Example: "B1;B2;B3;" splits into 4 entries,
                        // and a message of "B2;" gives 1 failure, so 4 - 1 - 1 = 2 are reported as
                        // deleted.
                        int scuCount = billsArr.Length - 1 - failCount;
                        string modelTmp = string.Format("批量删除成功{0}条！{1}"
                            , scuCount, metext == "" ? "" : string.Format("失败{0}条，{1}已经生成ERP单据！", failCount, metext));
                        // The grid reload is passed to the message box as its callback.
                        MessageBox.Show(modelTmp, () =>
                        {
                            Form.grid.Pager.Refresh();
                        });
                        break;
                    case "error": //服务器错误，后台报错
                        MessageBox.Show(result["message"].ToString());
                        break;
                    // A result type other than "ok" or "error" shows nothing and leaves the grid
                    // as it is.
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// 查看订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doViewBillBaseInfo(object sender, EventArgs e)
        {
            // The bill number and bill type of the selected row identify which bill the view
            // dialog loads.
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowBillBaseInfoAction));
            action.PageParams["billnumberid"] = item["billnumberid"];
            action.PageParams["billtype"] = item["billtype"];
            // The dialog's size is set before ExecuteModal, so it opens at 800 by 600.
            action.Form.Width = 800;
            action.Form.Height = 600;
            action.ExecuteModal();
        }
        /// <summary>
        /// 生成到ERP
        /// </summary>
        internal void doCreateErpBill(object sender, EventArgs e)
        {
            IList items = Form.grid.SelectedItems;
            if (items == null) return;
            StringBuilder bills = new StringBuilder();
            foreach (IHashObject item in items)
            {
                // The check is the same as in DeleteBill: one already-generated draft cancels the
                // whole request.
                if (item.GetValue<string>("createnew", "") != "未生成")
                {
                    MessageBox.Show("选择单据中不能有已经生成ERP单据的草稿，请确认！");
                    return;
                }
                bills.Append(item.GetValue<string>("billnumberid") + ";");
            }
            IHashObject parm = new HashObject();
            string billtype = Form.ddlBillType.Value.ToString();
            // A branch (SType) is required only for bill types 36 and 4. A null value converts to
            // "" and is caught here.
            if ((billtype == "36" || billtype == "4") && Convert.ToString(Form.SType.Value) == "")
            {
                MessageBox.Show("默认分支机构不能为空！");
                Form.SType.Focus();
                return;
            }
            // A handler that is not chosen at all converts to an empty string and is caught by the
            // check below.
            string Defualtetypeid = Convert.ToString(Form.DefualtEtype.Value);
            if (string.IsNullOrEmpty(Defualtetypeid))
            {
                MessageBox.Show("默认经手人不能为空，如果WMS经手人为空时此值用于生成ERP单据默认经手人！");
                Form.DefualtEtype.Focus();
                return;
            }
            parm["bills"] = bills.ToString();
            parm["billtype"] = billtype;
            parm["stypeid"] = Form.SType.Value;
            parm["defualtetypeid"] = Form.DefualtEtype.Value;
            // The current user's id goes with the request as "operatorid".
            parm["operatorid"] = UserInfo.UserID;
            Service.ShowWaiting(Form, "请稍候...");
            Service.doCreateErpDetailsBill(parm, (result) =>
            {
                // The raw service result is handed to the result dialog, and the grid reloads when
                // that dialog closes.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CreateErpBillResultAction));
                action.PageParams["result"] = result;
                action.ExecuteModal();
                action.Form.Closed += (sender1, e1) =>
                {
                    Form.grid.Pager.Refresh();
                };
            });
        }
        /// <summary>
        /// 订单行单选框的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSelectChange(object sender, ColumnChangeEventArgs e)
        {
            // The selected row is taken to be the row whose check box changed, and a row without a
            // bill number is ignored.
            IHashObject record = Form.grid.SelectedRowData;
            string billnumberid = record.GetValue<string>("billnumberid", string.Empty);
            if (billnumberid == string.Empty) return;
            // DataSource is cast to ICollection to get the row count, so it must implement that
            // interface.
            int count = ((ICollection)Form.grid.DataSource).Count;
            for (int i = 0; i < count; i++)
            {
                IHashObject tmp = Form.grid.GetRowData(i);
                // The edited row itself (e.RowIndex) is skipped, and every other row with the same
                // bill number receives its "chk" value, so all lines of one bill are selected or
                // cleared together.
                if (billnumberid == tmp.GetValue<string>("billnumberid") && i != e.RowIndex)
                {
                    tmp["chk"] = record.GetValue<bool>("chk");
                    Form.grid.ModifyRowData(i, tmp, true);
                }
            }
        }
        #endregion
    }
}
