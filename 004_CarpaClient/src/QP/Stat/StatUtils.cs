/*
 * Holds helper routines shared by bill and statistics forms. Four of them open a query action for
 * the selected product row, after a guard that reports the "no product selected" message when the
 * row or its typeid is missing. Two normalize imported or picked bill rows and then run the
 * auxiliary unit runner on them. The rest build a pre-settlement bill from an order, clear stock
 * figures and warehouse fields on bill details, push the header warehouse into the grid rows, open
 * a bill's operation log, and show the shortcut key help text. The only state is the shared error
 * message, so the methods can be called independently and in any order.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class StatUtils
    {
        /// <summary>
        /// This is the shared text for the row guards in doShowVkInfo, doShowHisSaleInfo,
        /// doHistoryBj and doHistoryKcXj.
        /// </summary>
        private string msg = "没有选中商品！";

        /// <summary>
        /// 查看往来信息
        /// </summary>
        /// <param name="row">商品行信息</param>
        /// <param name="form">单据窗体对象</param>
        /// <param name="btypeid">往来单位ID</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="stypeid">仓库ID</param>
        /// <date>2013-9-30 16:16:14</date>
        public void doShowVkInfo(IHashObject row, Form form, string btypeid, string billtype, string stypeid)
        {
            // The guard fires on a null row, on a row without a typeid key, or on an empty typeid,
            // and reports the shared msg text.
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || row["typeid"].ToString() == "", msg);
            IHashObject param = new HashObject();
            param["ptypeid"] = row["typeid"].ToString();
            param["usercode"] = row["usercode"].ToString();
            param["fullname"] = row["fullname"].ToString();
            param["btypeid"] = btypeid;
            // The bill header is taken from the form's data source; when that is not an
            // IHashObject, bfullname falls back to an empty string.
            var bill = form.DataSource as IHashObject;
            param["bfullname"] = bill == null ? "" : bill.GetValue<string>("dealbname", string.Empty);//查出单位的名字
            param["billtype"] = billtype;
            param["stypeid"] = stypeid;
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(StatVkInfoAction)), param, form);
        }
        /// <summary>
        /// 导入单据数据赋值
        /// </summary>
        /// <param name="row">赠送商品行对象</param>
        /// <date>2014-9-28 9:45</date>
        public IHashObject doImportBillRowData(IHashObject row)
        {
            // Both auxiliary unit text fields are blanked before AssistantUnitRunner.Run is called
            // further down on the same row.
            row["assistantunit"] = "";
            row["assistantunit1"] = "";
            // unitrelation stays empty if unitone or unittwo is null or empty. Otherwise it joins
            // "1", unittwo, "=", unitrate1 formatted by NumberUtils.Format with 0 and 4, and
            // unitone; for example unittwo "box", unitrate1 12 and unitone "pc" give "1box=12pc"
            // when the format returns "12".
            row["unitrelation"] = row["unitone"] == null || string.IsNullOrEmpty(row["unitone"].ToString()) || row["unittwo"] == null || string.IsNullOrEmpty(row["unittwo"].ToString()) ? "" : string.Format("{0}{1}{2}{3}{4}",
                "1", row["unittwo"], "=", NumberUtils.Format(row["unitrate1"], 0, 4), row["unitone"]);//辅助单位关系
            // When the imported row carries a detail remark, that remark is copied into both
            // comment and base.
            if (row.ContainsKey("mxcomment"))
            {
                row["comment"] = row["mxcomment"];
                row["base"] = row["mxcomment"];
            }
            // Run is called after the unit fields are prepared, so it sees the cleared auxiliary
            // unit fields and the new unitrelation.
            CarpaClient.Vch.AssistantUnitRunner.Run(row);
            // unitrate is cleared only when both keys exist and nunit is null or empty, so a row
            // without a unit name does not carry a rate.
            if (row.ContainsKey("nunit") && row.ContainsKey("unitrate"))
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("nunit", "")))
                {
                    row["unitrate"] = null;
                }
            }
            // The same row instance is changed in place and then returned.
            return row;
        }
        /// <summary>
        /// 调出单据数据赋值
        /// </summary>
        /// <param name="row">赠送商品行对象</param>
        /// <date>2014-9-28 9:45</date>
        public IHashObject doPickBillRowData(IHashObject row)
        {
            // This uses the same unit handling as doImportBillRowData, but it clears customercode
            // and has no remark copy or unitrate step.
            row["assistantunit"] = "";
            row["assistantunit1"] = "";
            row["unitrelation"] = row["unitone"] == null || string.IsNullOrEmpty(row["unitone"].ToString()) || row["unittwo"] == null || string.IsNullOrEmpty(row["unittwo"].ToString()) ? "" : string.Format("{0}{1}{2}{3}{4}",
                "1", row["unittwo"], "=", NumberUtils.Format(row["unitrate1"], 0, 4), row["unitone"]);//辅助单位关系
            row["customercode"] = "";
            CarpaClient.Vch.AssistantUnitRunner.Run(row);
            return row;
        }
        /// <summary>
        /// 往来历史业务查看
        /// </summary>
        /// <param name="row">商品行信息</param>
        /// <param name="form">单据窗体对象</param>
        /// <param name="btypeid">往来单位ID</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="stypeid">仓库ID</param>
        /// <date>2013-9-30 16:16:14</date>
        public void doShowHisSaleInfo(IHashObject row, string btypeid, Form form, string stypeid, string billtype)
        {
            // The parameter order differs from doShowVkInfo, since btypeid comes before form here,
            // and no bfullname is sent.
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || row["typeid"].ToString() == "", msg);
            IHashObject param = new HashObject();
            param["ptypeid"] = row["typeid"].ToString();
            param["usercode"] = row["usercode"].ToString();
            param["fullname"] = row["fullname"].ToString();
            param["btypeid"] = btypeid;
            param["stypeid"] = stypeid;
            param["billtype"] = billtype;
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(StatHisSaleInfoAction)), param, form);
        }

        /// <summary>
        /// 查看往来具体业务往来查看
        /// </summary>
        /// <param name="row">商品行信息</param>
        /// <param name="billtype">单据类型</param>     
        /// <param name="stypeid">仓库ID</param>
        /// <date>2013-9-30 16:16:14</date>
        public void doHistoryBj(IHashObject row, string billtype, string stypeid)
        {
            // Unlike the earlier guards, this typeid test reads the value through GetValue with an
            // empty default.
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || row.GetValue<string>("typeid", "") == "", msg);
            var pform = ObjectFactory.Create<PageAction>(typeof(HistoryBjKcXjAction));
            // The two history methods differ only in this ntype value, "bj" here and "kcxj" in
            // doHistoryKcXj, and both pass it to the same action.
            pform.PageParams["ntype"] = "bj";
            // Raw row values are passed here, not the ToString results the param-based methods
            // use.
            pform.PageParams["ptypeid"] = row["typeid"];
            pform.PageParams["usercode"] = row["usercode"];
            pform.PageParams["fullname"] = row["fullname"];
            pform.PageParams["billtype"] = billtype;
            pform.PageParams["stypeid"] = stypeid;
            pform.ExecuteModal();
        }

        /// <summary>
        /// 查看往来具体业务往来查看
        /// </summary>
        /// <param name="row">商品行信息</param>
        /// <param name="billtype">单据类型</param>     
        /// <param name="stypeid">仓库ID</param>
        /// <date>2013-9-30 16:16:14</date>
        public void doHistoryKcXj(IHashObject row, string billtype, string stypeid)
        {
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || row.GetValue<string>("typeid", "") == "", msg);
            var pform = ObjectFactory.Create<PageAction>(typeof(HistoryBjKcXjAction));
            pform.PageParams["ntype"] = "kcxj";
            pform.PageParams["ptypeid"] = row["typeid"];
            pform.PageParams["usercode"] = row["usercode"];
            pform.PageParams["fullname"] = row["fullname"];
            pform.PageParams["billtype"] = billtype;
            pform.PageParams["stypeid"] = stypeid;
            pform.ExecuteModal();
        }

        /// <summary>
        /// Copies an order's header data into the page parameters of a pre-settlement bill and
        /// opens it. A billtype of "buy" switches to the pay variant of the action and to a
        /// purchase comment.
        /// </summary>
        public void PreSettle(IHashObject data, string billtype)
        {
            // The sales pre-settlement action is the default, and it is replaced below when
            // billtype is "buy".
            PageAction frm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PreSettleBillAction));
            var edata = new HashObject();
            if (billtype == "buy")
                frm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PreSettlePayBillAction));
            edata["etypeid"] = data.GetValue<string>("etypeid", "");
            edata["efullname"] = data.GetValue<string>("efullname", "");
            edata["dtypeid"] = data.GetValue<string>("dtypeid", "");
            edata["dfullname"] = data.GetValue<string>("dfullname", "");
            edata["cid"] = data.GetValue<string>("cid", "");
            edata["stypeid"] = data.GetValue<string>("stypeid", "");
            edata["sfullname"] = data.GetValue<string>("sfullname", "");
            edata["dealbtypeid"] = data.GetValue<string>("dealbtypeid", "");
            edata["dealbname"] = data.GetValue<string>("dealbname", "");
            edata["btypeid"] = data.GetValue<string>("btypeid", "");
            edata["bfullname"] = data.GetValue<string>("bfullname", "");
            edata["billdate"] = data.GetValue<string>("billdate", "");
            // The comment prefix follows a set precedence: the sales order text by default,
            // overwritten when the data's own billtype is 313, and overwritten again when the
            // billtype parameter is "buy". So "buy" wins even if the data's billtype is 313.
            edata["comment"] = "销售订单号：" + data.GetValue<string>("billcode", "");
            if (data.GetValue<int>("billtype").Equals(313))
                edata["comment"] = "组合品销售订单号：" + data.GetValue<string>("billcode", "");
            if (billtype == "buy")
                edata["comment"] = "采购订单号：" + data.GetValue<string>("billcode", "");
            // The order's billnumberid becomes frombillnumber, and the order's comment moves to
            // detailcomment because comment now holds the order number text.
            edata["frombillnumber"] = data.GetValue<string>("billnumberid", "");
            edata["detailcomment"] = data.GetValue<string>("comment", "");
            edata["nid"] = data.GetValue<string>("nid", "");
            edata["ausercode"] = data.GetValue<string>("ausercode", "");
            edata["afullname"] = data.GetValue<string>("afullname", "");
            // The remaining amount is the total minus money already received: ncustomertotal 500
            // and ntotalinmoney 200 give 300. The received amount defaults to 0, but a missing
            // total stays null, because subtracting from a null decimal? gives null.
            edata["ncustomertotal"] = data.GetValue<decimal?>("ncustomertotal") - data.GetValue<decimal>("ntotalinmoney", 0);
            edata["customertotal"] = data.GetValue<decimal?>("customertotal") - data.GetValue<decimal>("totalinmoney", 0);
            edata["isfromorder"] = true;
            // The whole parameter object is replaced, not merged into the action's existing
            // parameters.
            frm.PageParams = edata;
            // Unlike the other actions opened in this class, this one uses ExecuteMDI instead of
            // ExecuteModal.
            frm.ExecuteMDI();
        }

        /// <summary>
        /// 请空库存量
        /// </summary>
        /// <param name="billDetails"></param>
        /// <returns></returns>
        public IList ClearAccountQty(IList billDetails)
        {
            // Each detail row is changed in place and the same list is returned. virtualstockqty,
            // buyunitqty and saleunitqty are nulled only when present, while accountqty, ktypeid
            // and kfullname are set to null on every row.
            for (var i = 0; i < billDetails.Count; i++)
            {
                var bd = billDetails[i] as IHashObject;
                if (bd.ContainsKey("virtualstockqty"))
                    bd["virtualstockqty"] = null;
                bd["accountqty"] = null;
                if (bd.ContainsKey("buyunitqty"))
                    bd["buyunitqty"] = null;
                if (bd.ContainsKey("saleunitqty"))
                    bd["saleunitqty"] = null;
                bd["ktypeid"] = null;
                bd["kfullname"] = null;
            }
            return billDetails;
        }
        /// <summary>
        /// 仓库刷新明细中的ktypeid
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="grid"></param>
        public void RefreshGridKtype(XWSelectorEdit edit, XWGrid grid)
        {
            // Value and Text are read once before the loop, and edit.Value must be non-null
            // because ToString is called on it.
            var nktypeid = edit.Value.ToString();
            var nkfullname = edit.Text.ToString();
            for (var i = 0; i < grid.RecordCount; i++)
            {
                var row = grid.GetRowData(i);
                // Null rows are skipped, and rows with an empty typeid (blank grid lines) are left
                // untouched.
                if (row == null)
                    continue;
                if (!string.IsNullOrEmpty(row.GetValue<string>("typeid")))
                {
                    //如果是采购入库单 修改表头不修改表体
                    if (edit.Form is SelneFen.Vch.BuyOrderBillForm && !string.IsNullOrEmpty(row.GetValue<string>("ktypeid", string.Empty)))
                    {
                        // The values written back are the row's own, so in a BuyOrderBillForm only
                        // rows without a ktypeid take the header warehouse.
                        row["ktypeid"] = row.GetValue<string>("ktypeid", string.Empty);
                        row["kfullname"] = row.GetValue<string>("kfullname", string.Empty);
                    }
                    else
                    {
                        row["ktypeid"] = nktypeid;
                        row["kfullname"] = nkfullname;
                    }
                    grid.ModifyRowData(i, row, true);
                }
            }
        }

        /// <summary>
        /// 查看操作日志
        /// </summary>
        public void GetBillLog(string billnumberid, int billType)
        {
            // A new bill has no number yet (empty or "-1"), so its log cannot be opened.
            UIUtils.CheckError(string.IsNullOrEmpty(billnumberid) || billnumberid == "-1", "新开单据，不能查看操作日志！");
            var logform = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.BillOperaterLogAction));
            logform.PageParams["billnumberid"] = billnumberid;
            logform.PageParams["billtype"] = billType;
            logform.ExecuteModal();
        }

        /// <summary>
        /// Builds the shortcut help text piece by piece and shows it through CheckAlert. Some
        /// entries are added only when AppUtilsClient.produceName is in the list "A8,V3".
        /// </summary>
        public void doBtnExplain()
        {
            string blist = "单据快捷键说明:\n\n";
            blist += "--------------\n\n";
            blist += "产品中大部份快捷键必须要在任我行专用浏览器中才能正常使用，任我行专用浏览器的下载地址在登录首页！\n\n";
            blist += "F2：会员卡号录入        ";
            blist += "F3: 应收应付          ";
            blist += "F4：商品条码           ";
            blist += "F6：修改商品状态        ";
            blist += "F7：库存分布         ";
            blist += "F8：审核过账         ";
            blist += "F9：条码对货\n\n";
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                blist += "Ctrl+F1：发消息          ";
            }
            blist += "Ctrl+F2：实收金额        ";
            blist += "Ctrl+F3：扣率         ";
            blist += "Ctrl+F4：焦点置于商品表格         ";
            blist += "Ctrl+F5：调入草稿\n";
            blist += "Ctrl+F8：保存草稿       ";
            blist += "Ctrl+F9：打印\n\n";
            blist += "Alt+F3：修改单据       ";
            blist += "Alt+H：价格选择       ";
            blist += "Alt+F5：红字反冲       ";
            blist += "Alt+L：条码打印       ";
            blist += "Alt+F11：进价分析\n";
            blist += "Alt+0：生产模版         ";
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                blist += "Alt+5：录入赠送单      ";
                blist += "Alt+6：关联赠送单      ";
            }
            blist += "Alt+8：预收款单        ";
            blist += "Alt+9：预付款单\n\n";
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                // Shift+F12 appears in both branches, and only the listed products get the
                // Shift+F1 batch entry before it.
                blist += "Shift+F1：当前行的批次选择        ";
                blist += "Shift+F12：导入单据明细      ";
            }
            else
            {
                blist += "Shift+F12：导入单据明细      ";
            }
            // The serial panel entry needs both the product match and CheckCanSerial to pass.
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName) && AppUtilsClient.CheckCanSerial())
            {
                blist += "Shift+F4：序列号面板切换      ";
            }
            blist += "Ctrl+Shift+F7：销售单显示当前行成本\n\n";
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                blist += "Ctrl+Alt+F2：关联获赠单         ";
            }
            blist += "Ctrl+Alt+F3：出库商品详情     ";
            blist += "Ctrl+Alt+F4：销售出库单信息     \n";
            blist += "Ctrl+Alt+F5：采购入库单信息       ";
            blist += "Ctrl+Alt+F6：计算单价         ";
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                blist += "Ctrl+Alt+F8：录入获赠单       ";
            }
            // Because the condition passed is true, the help text is shown on every call.
            UIUtils.CheckAlert(true, blist);
        }
    }
}
