/*
 * Drives the web-shop order download page: it checks a date range, asks the service to download
 * orders or freight settlements, and writes the result counts into the MeditDownInfo text box. If
 * the download service answers with code 10, the page switches from panel Vp1 to panel Vp2, where
 * a grid lists items that still need a local product and barcode. Picking a product with doSelect
 * fills in the selected row, and ptypeChange clears it again. btnSaveDown_Click saves the finished
 * mapping through UpdateCode and then downloads again. FormOnLoaded can open the page straight on
 * the mapping panel when the page parameters carry hidtype 1, and it stores "1" in hidType so that
 * the later save downloads the current month instead of the form's dates.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.WebShop.Proxy;
using Carpa.Net;
using System.Collections;

namespace CarpaClient.WebShop
{
    /// <summary>
    ///This class is intended to contain the implementation logic about the form UpdateWebBillForm.
    ///在这里实现表单 UpdateWebBillForm 的逻辑。
    /// </summary>
    public partial class UpdateWebBillAction : PageAction<UpdateWebBillForm, UpdateWebBillServiceProxy>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateWebBillAction"/> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public UpdateWebBillAction(UpdateWebBillForm form)
            : base(form)
        {
        }

        public UpdateWebBillAction()
            : base()
        {
        }

        /// <summary>
        /// Creates the form.
        /// </summary>
        /// <returns>UpdateWebBillForm.</returns>
        protected override UpdateWebBillForm CreateForm()
        {
            // The form layout comes from the GAML resource at this path rather than from code.
            return GamlReader.LoadForm<UpdateWebBillForm>("WebShop/UpdateWebBill.gaml");
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region Handles
        /// <summary>
        /// Delegates to DownLoad so that btnSaveDown_Click can rerun the same checked download
        /// after a mapping is saved.
        /// </summary>
        internal void btnDownLoad_Click(object sender, EventArgs e)
        {
            DownLoad();
        }

        private void DownLoad()
        { 
            // Both dates are kept as the raw text from the date controls and passed to the service
            // in that form; they are parsed only for the range check.
            string datetimes = Form.datetime_s.Text;
            string datetimee = Form.datetime_e.Text;
            if (string.IsNullOrEmpty(datetimes))
            {
                MessageBox.Show("请选择开始日期");
                return;
            }
            if (string.IsNullOrEmpty(datetimee))
            {
                MessageBox.Show("请选择结束日期");
                return;
            }

            // DateTime.Parse throws if the text is not a readable date; no catch surrounds these
            // calls.
            DateTime dts = DateTime.Parse(datetimes);
            DateTime dte = DateTime.Parse(datetimee);
            // The range is rejected only when the end date falls strictly after the start date
            // plus three calendar months; for a start on the 15th, an end on the 15th three months
            // later gives zero and passes, while one day later is refused.
            if ((dte - dts.AddMonths(3)).TotalMilliseconds > 0)
            {
                MessageBox.Show("时间段不能超过三个月");
                return;
            }

            Form.MeditDownInfo.Text = "正在下载数据：";
            Service.DownLoad(datetimes, datetimee, delegate(IHashObject result)
            {
                if (result != null)
                {
                    if (result.GetValue<int>("code", 0) == 0)
                    {
                        // Assigning instead of appending replaces the "downloading" line, and the
                        // count lines that follow are appended below it.
                        Form.MeditDownInfo.Text = "\n下载完成！";
                        Form.MeditDownInfo.Text += "\n已成功生成单据：";
                        Form.MeditDownInfo.Text += "\n零售单：" + result.GetValue<int>("NumDataLsd", 0) + "张";
                        Form.MeditDownInfo.Text += "\n其他收入单：" + result.GetValue<int>("NumDataQtsr", 0) + "张";
                        Form.MeditDownInfo.Text += "\n一般费用单：" + result.GetValue<int>("NumDataYbfy", 0) + "张";
                        Form.MeditDownInfo.Text += "\n会计凭证：" + result.GetValue<int>("NumDataKjpz", 0) + "张";
                        Form.MeditDownInfo.Text += "\n报损单：" + result.GetValue<int>("NumDataBs", 0) + "张";
                    }
                    else if (result.GetValue<int>("code", 0) == 9)
                    {
                        // Code 9 shows a message box, and the service's msg is used when present;
                        // the text box is left at its progress line.
                        MessageBox.Show("下载失败：" + result.GetValue<string>("msg", "数据量太大，建议缩小时间段下载！"));
                        return;
                    }
                    else if (result.GetValue<int>("code", 0) == 10)
                    {
                        // Code 10 means some downloaded items have no local product mapping, so
                        // the page swaps to the mapping panel and loads the returned list into the
                        // grid.
                        Form.Vp1.IsVisible = false;
                        Form.Vp2.IsVisible = true;
                        Form.Title = "订单下载-设置商品对应关系";
                        Form.grid.PagerDataSource = result.GetValue<Object>("list");
                        return;
                    }
                    else
                    {
                        Form.MeditDownInfo.Text += "\n下载出错：" + result.GetValue<string>("msg", "");
                        return;
                    }

                }
                else
                {
                    // On a null result, the "no data" line is written only when the text box is
                    // empty.
                    if (string.IsNullOrEmpty(Form.MeditDownInfo.Text))
                    {
                        Form.MeditDownInfo.Text += "\n无数据！";
                    }
                }
            });
        }


        internal void doSelect(object sender, SelectorButtonClickEventArgs e)
        {
            // The selector is a separate page run modally, and the Ok handler below copies its
            // choice into the grid row that is selected at the time Ok fires.
            PageAction action = new PtypeBarCodeSelectorAction();
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                IHashObject rowdata = Form.grid.SelectedRowData;
                // An empty selection from the selector changes nothing.
                if (data.Count > 0)
                {
                    // With no selected row, a new HashObject is filled and passed to
                    // ModifySelectedRowData.
                    if (rowdata == null) rowdata = new HashObject();
                    // The row is updated only when the chosen item has a barcode.
                    if (!string.IsNullOrEmpty(data.GetValue<string>("sbarcode", "")))
                    {
                        rowdata["pfullname"] = data.GetValue<string>("pname", "");
                        rowdata["cfullname"] = data.GetValue<string>("cname", "");
                        rowdata["sfullname"] = data.GetValue<string>("sname", "");
                        rowdata["barcode"] = data.GetValue<string>("sbarcode", "");
                        // The chosen barcode is written to both barcode and skus_outerid.
                        rowdata["skus_outerid"] = data.GetValue<string>("sbarcode", "");

                        Form.grid.ModifySelectedRowData(rowdata);
                    }
                }
            };
        }

        internal void btnSaveDown_Click(object sender, EventArgs e)
        {
            IList list = Form.grid.PagerDataSource as IList;
            // Stops at the first row that has no barcode, so UpdateCode runs only when every row
            // in the grid has been mapped.
            foreach (IHashObject item in list)
            {
                if (string.IsNullOrEmpty(item.GetValue<string>("barcode", "")))
                {
                    MessageBox.Show("还有商品没有设置本地对应的商品"); return;
                }
            }
            Service.UpdateCode(list,delegate(IHashObject ret){
            
                if (ret.GetValue<int>("code", 0) == 0)
            {
                Form.Vp2.IsVisible = false;
                Form.Vp1.IsVisible = true;
                Form.Title = "订单下载";

                // hidType "1" marks a page opened through page parameters or a repeated month
                // download; that path downloads the current month instead of the form's dates.
                if (Form.hidType.Value != null && Form.hidType.Value.Equals("1"))
                {
                    
                    // AddDays(1 - Day) gives the first day of the current month; on the 17th, for
                    // example, it moves back 16 days to the 1st, so the range covers the 1st
                    // through today as yyyy-MM-dd text.
                    Service.DownLoad(DateTime.Now.AddDays(-DateTime.Now.Day + 1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), delegate(IHashObject relist)
                       {
                           // If more items are still unmapped, the page returns to the mapping
                           // panel and keeps hidType at "1" so the next save takes this path
                           // again.
                           if (relist.GetValue<int>("code", 0) == 10)
                           {
                               Form.Vp1.IsVisible = false;
                               Form.Vp2.IsVisible = true;
                               Form.Title = "订单下载-设置商品对应关系";
                               Form.grid.PagerDataSource = relist.GetValue<Object>("list");
                               Form.hidType.Value = "1";
                               return;
                           }
                           else
                           {
                               // Any code other than 10 closes the form, with no count summary
                               // shown.
                               Form.Close();
                               return;
                           }
                       });
                }
                else
                {
                    // Reruns the download with the dates still in the form's date controls.
                    DownLoad();
                }

            }
            else
            {
                MessageBox.Show("操作失败！" + ret.GetValue<string>("msg", ""));
            }
            });
        }

        internal void btnClose_Click(object sender, EventArgs e)
        {
            // The form closes only if the user confirms the prompt.
            MessageBox.ConfirmOk("退出后将终止订单下载，确认要退出吗？", delegate () { Form.Close(); });
        }

        internal void ptypeChange(object sender, ColumnChangeEventArgs e)
        {
            // Changing the product column removes the four mapping fields, so the row fails the
            // barcode check in btnSaveDown_Click until a product is picked again.
            IHashObject d = Form.grid.SelectedRowData;
            d.Remove("pfullname");
            d.Remove("cfullname");
            d.Remove("sfullname");
            d.Remove("barcode");
            Form.grid.ModifySelectedRowData(d);
        }
        #endregion


        internal void FormOnLoaded(object sender, System.EventArgs e)
        {
            // The hidtype page parameter defaults to 0, so the page opens on the download panel
            // unless the caller passes 1.
            if (this.PageParams.GetValue("hidtype", 0) == 1)
            {
                Form.Vp1.IsVisible = false;
                Form.Vp2.IsVisible = true;
                Form.Title = "订单下载-设置商品对应关系";
                Form.hidType.Value = "1";
                // The row list sits under a "list" key inside the "list" page parameter.
                Form.grid.PagerDataSource = PageParams.GetValue<IHashObject>("list").GetValue<Object>("list");
            }
        }

        /// <summary>
        /// Runs the same date checks as DownLoad but calls DownLoadFreight, which has no mapping
        /// step.
        /// </summary>
        internal void btnDownLoadFreight_Click(object sender, System.EventArgs e)
        {
            string datetimes = Form.datetime_s.Text;
            string datetimee = Form.datetime_e.Text;
            if (string.IsNullOrEmpty(datetimes))
            {
                MessageBox.Show("请选择开始日期");
                return;
            }
            if (string.IsNullOrEmpty(datetimee))
            {
                MessageBox.Show("请选择结束日期");
                return;
            }

            DateTime dts = DateTime.Parse(datetimes);
            DateTime dte = DateTime.Parse(datetimee);
            if ((dte - dts.AddMonths(3)).TotalMilliseconds > 0)
            {
                MessageBox.Show("时间段不能超过三个月");
                return;
            }

            Form.MeditDownInfo.Text = "正在下载数据：";
            Service.DownLoadFreight(datetimes, datetimee, delegate(IHashObject result)
            {
                if (result != null)
                {
                    if (result.GetValue<int>("code", 0) == 0)
                    {
                        // Unlike DownLoad, the summary is appended after the "downloading" line
                        // instead of replacing it.
                        Form.MeditDownInfo.Text += "\n总共" + result.GetValue("NumTotal", 0) + "条运费结算数据;";
                        Form.MeditDownInfo.Text += "\n已成功生成单据：";
                        Form.MeditDownInfo.Text += "\n一般费用单：" + result.GetValue<int>("NumDataYbfy", 0) + "张";
                    }
                    else
                    {
                        Form.MeditDownInfo.Text += "\n下载出错：" + result.GetValue<string>("msg", "");
                        return;
                    }

                }
                else
                {
                    if (string.IsNullOrEmpty(Form.MeditDownInfo.Text))
                    {
                        Form.MeditDownInfo.Text += "\n无数据！";
                    }
                }
            });
        }

       
    }
}
