using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Serial
{
    /// <summary>
    /// 序列号处理（SerialDealInputAction 的查询结果，库存状况等页面的序列号联查）：修改、跟踪、筛选、
    /// 删除序列号，并把结果中的序列号打成条码。
    /// </summary>
    public class SerialDealAction : ReportBasePager<SerialDealForm, SerialDealServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SERIAL_DEAL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SERIAL_DEAL_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("双击可修改或查看具体信息").SetTipCustomer(sender, e);
        }

        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // 状态列用服务器随行给出的颜色
            if (e.RowData != null && e.Column.DataField == "nstate")
                e.TextColor = ((IHashObject)e.RowData).GetValue<string>("color");
        }

        internal void doModify(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealModifyAction));
            row.CopyTo(action.PageParams);
            action.PageParams["inktypetime"] = action.PageParams["inktypetime"] == null ? "" : DateUtils.DateToStr(action.PageParams["inktypetime"]);
            action.PageParams["outktypetime"] = action.PageParams["outktypetime"] == null ? "" : DateUtils.DateToStr(action.PageParams["outktypetime"]);
            action.PageParams["durl"] = "~/Serial/SerialDeal.gaml";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => Form.grid.Pager.RefreshPage();
        }

        internal void doInput(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(SerialDealInputAction)).ExecuteModal();
        }

        internal void doTrace(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialGzAction));
            action.PageParams["serial"] = row["serial"].ToString();
            action.PageParams["querytype"] = "0";
            action.PageParams["pfullname"] = "商品【" + row["pfullname"].ToString() + "】";
            action.ExecuteMDI();
        }

        internal void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealFilterAction));
            action.PageParams["durl"] = "~/Serial/SerialDeal.gaml";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                data["state"] = data["tag"];
                // 用户输入的 % 按字符匹配
                data["serial"] = data["serial"].ToString().Replace("%", "[%]");
                Form.grid.Pager.Refresh(data);
            };
        }

        internal void doDelSerial(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string serial = row["serial"].ToString();
            MessageBoxConfirm.ConfirmOk("* 序列号删除后无法找回，是否要删除名为【" + serial + "】的序列号？ *\n\n * 序列号删除后，可能导致库存商品的数量与当前的序列号数量不符！* \n\n * 如要删除，请点击[确定] * \n\n * 如要放弃，请点击[取消] * \n\n 注意：如点确定,系统会让您再确认一次", () =>
            {
                MessageBoxConfirm.ConfirmOk("您确定要继续执行删除名为【" + serial + "】的序列号吗？\n\n * 如要删除，请点击[确定] * \n\n * 如要放弃，请点击[取消] *", () =>
                {
                    Service.ShowWaiting(Form, "请稍候...");
                    // 0 成功；-1、-2、-3 为不能删除的原因（服务器 Gp_DelCruSerial 的返回值）
                    string[] msg = new string[] { "删除序列号成功", "该状态的序列号不能删除，请确认", serial + "在当前序列号库中的数量 [小于或等于] 实际库中的商品数量，不能删除，请确认", serial + "在当前序列号库中的数量 [小于或等于] 维修库中的商品数量，不能删除，请确认" };
                    Service.DelSerial(serial, r =>
                    {
                        if (r == 0)
                            MessageBox.Show(msg[0], () => Form.grid.DeleteSelectedRow());
                        else
                            MessageBox.Show(msg[-r]);
                    });
                });
            });
        }

        /// <summary>
        /// 条码打印设置：先写入当前结果的标签，再打开打印设置。
        /// </summary>
        internal void doPrintSet(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.grid.RecordCount == 0, "页面没有信息，无法打印");
            WriteBarcodeData(Form.barcodePrint);
            Form.barcodePrint.Config();
        }

        /// <summary>
        /// 条码打印：当前结果中每个序列号一张标签。
        /// </summary>
        internal void doPrint(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.grid.RecordCount == 0, "页面没有信息，无法打印");
            BarcodePrint print = Form.barcodePrint;
            MessageBox.Confirm("点此按钮后，系统将默认打印当前查询结果集里的所有序列号，如果结果集很多，那么所需时间会比较长，请确认是否继续？", ok =>
            {
                if (!ok) return;
                WriteBarcodeData(print);
                print.Print();
            });
        }

        /// <summary>
        /// 每行一张标签：序列号的条码信息（GetSerialBarcodeInfo），其后是商品的自定义项（GetCustomInfoByPtype）；
        /// 字段取第一张标签的字段名。
        /// </summary>
        private void WriteBarcodeData(BarcodePrint print)
        {
            List<string> titles = null;
            List<string> data = new List<string>();
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject row = Form.grid.GetRowData(i);
                List<KeyValuePair<string, object>> label = new List<KeyValuePair<string, object>>(
                    Service.GetSerialBarcodeInfo(row.GetValue<string>("serial", string.Empty), row.GetValue<string>("stypeid", string.Empty)));
                label.AddRange(Service.GetCustomInfoByPtype(row.GetValue<string>("ptypeid", string.Empty)));
                if (titles == null) titles = label.Select(item => item.Key).ToList();
                data.AddRange(label.Select(item => item.Value == null ? string.Empty : item.Value.ToString()));
            }
            print.WriteData(titles.ToArray(), titles.Select(title => "255").ToArray(), data.ToArray());
        }

        public SerialDealAction(SerialDealForm form)
            : base(form)
        {
        }

        public SerialDealAction()
        {
        }

        protected override SerialDealForm CreateForm()
        {
            return GamlReader.LoadForm<SerialDealForm>("Serial/SerialDeal.gaml");
        }
    }
}
