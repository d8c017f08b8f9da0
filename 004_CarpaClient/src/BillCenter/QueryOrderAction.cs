/*
 * Drives the order query page. It loads the form from a GAML layout and narrows its voucher-type
 * and branch selectors. It checks two date ranges before reloading the paged grid. It also runs
 * order operations on the selected row or the checked rows: edit, view, delete, change type, copy,
 * force-complete and merge. Most operations call the service proxy asynchronously and turn its
 * numeric result code into a message, and several reload the grid pager on success. Merge compares
 * header fields across the checked orders, opens a header dialog, and only on that dialog's Ok
 * requests a new number and then the merge itself. Before binding, purchase-order amounts are
 * masked according to a server flag.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.BillCenter;
using CarpaServer.BillCenter.Proxy;
using System;
using System.Collections;

namespace CarpaClient.BillCenter
{
    /// <summary>
    /// Form and Service, used throughout, come from the PageAction base and are typed here as
    /// QueryOrderForm and QueryOrderServiceProxy.
    /// </summary>
    public class QueryOrderAction : PageAction<QueryOrderForm, QueryOrderServiceProxy>
    {
        /// <summary>
        /// Hands an already built form to the base action.
        /// </summary>
        public QueryOrderAction(QueryOrderForm form)
            : base(form)
        {
        }

        public QueryOrderAction()
        {
        }

        protected override QueryOrderForm CreateForm()
        {
            // Builds the form from its GAML layout file rather than in code.
            return GamlReader.LoadForm<QueryOrderForm>("BillCenter/QueryOrder.gaml");
        }

        /// <summary>
        /// 控制显示订单单据
        /// </summary>
        public override void Initialize()
        {
            // Makes the voucher-type selector show a plain list.
            SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
            // The fragment begins with "and", so it is appended to the selector's existing where
            // clause. When the server flag IsJmOperator is true, only types 8, 221 and 223 are
            // offered; otherwise 7 and 211 are offered as well.
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype,
                ServerContext.GetValue<bool>("IsJmOperator") ?
                "and vchtype IN (8,221,223)" : "and vchtype IN (7,8,211,221,223)");
            // Hides branches whose SelfHelp column is non-zero from the branch selector.
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and SelfHelp = 0");
            // The selector restrictions are set before the base initialisation runs, so they are
            // already in place when it executes.
            base.Initialize();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            // The checks run in sequence and stop at the first failure, so at most one message
            // appears and the grid is not reloaded. Both the order date pair and the delivery date
            // pair must be set, with start not after end. The comparison is strict, so equal start
            // and end dates pass, while a start one day after the end is rejected.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Form.Jstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (Form.Jenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.Jstartdate.Value) > Convert.ToDateTime(Form.Jenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else
            {
                // A clone of the form's saved field values is handed to the pager as the query
                // parameters for the reload.
                IHashObject ldata = Form.SaveData().Clone();
                Form.grid.Pager.Refresh(ldata);
            }
        }

        /// <summary>
        /// 新建单据
        /// </summary>
        internal void NewOrder(object sender, EventArgs e)
        {
            // Opens the voucher-type picker modally in "New" mode; this page does not refresh the
            // grid afterwards.
            PageAction page = new SelectVchTypeAction();
            page.PageParams.Add("Mode", "New");
            page.ExecuteModal();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        internal void EditOrder(object sender, EventArgs e)
        {
            // Works on the single highlighted row, not on the checked items; with no selection
            // nothing happens.
            IHashObject Row = Form.grid.SelectedRowData;
            if (Row == null) return;

            // The type is kept as a string because ShowBill takes a string, and it is converted to
            // int only for EditBill. The unboxing cast to int requires vchcode to be stored as an
            // int.
            string VchType = Row["vchtype"].ToString();
            int VchCode = (int)Row["vchcode"];
            // The server answers asynchronously with a status code. -100 only reports the
            // deletion. -101 to -104 explain why editing is refused and open the read-only view
            // once the message closes. Codes not listed here do nothing.
            Service.CheckBillStatus(VchCode, revalue =>
            {
                switch (revalue)
                {
                    case -100:
                        MessageBox.Show("订单已经被删除！");
                        break;
                    case -101:
                        MessageBox.Show("订单已经被单据调用过，不能修改只能查看！", () =>
                        {
                            VchUtils_OperateBill.ShowBill(VchType, VchCode);
                        });
                        break;
                    case -102:
                        MessageBox.Show("该订单已经完成，不能修改只能查看！", () =>
                        {
                            VchUtils_OperateBill.ShowBill(VchType, VchCode);
                        });
                        break;
                    case -103:
                        MessageBox.Show("您没有修改他人订单的权限，不能修改只能查看！", () =>
                        {
                            VchUtils_OperateBill.ShowBill(VchType, VchCode);
                        });
                        break;
                    case -104:
                        MessageBox.Show("订单已经被单据调用过，不能修改只能查看！", () =>
                        {
                            VchUtils_OperateBill.ShowBill(VchType, VchCode);
                        });
                        break;
                    // 0 means the server allows editing, but the row's sumtoqty is still checked
                    // locally. For example, a row with sumtoqty 5 opens read-only, while a row
                    // with 0 opens for editing.
                    case 0:
                        if (Convert.ToDecimal(Row["sumtoqty"]) != 0)
                        {
                            MessageBox.Show("订单已经被单据调用过，不能修改只能查看！", () =>
                            {
                                VchUtils_OperateBill.ShowBill(VchType, VchCode);
                            });
                        }
                        else
                        {
                            // The callback reloads the grid when the edit page reports back.
                            VchUtils_OperateBill.EditBill(Convert.ToInt32(VchType), VchCode,
                                rdata => Form.grid.Pager.Refresh());
                        }
                        break;
                    case -601:
                        MessageBox.Show("复制失败！\n生成订单时，系统不允许可用库存为负！！");
                        break;
                    case -602:
                        MessageBox.Show("复制失败！\n生成草稿时，系统不允许可用库存为负！！");
                        break;
                }
            });
        }

        /// <summary>
        /// 删除选中单据
        /// </summary>
        internal void DeleteOrder(object sender, EventArgs e)
        {
            // An empty grid returns silently, without the "select first" message below.
            if (Form.grid.RecordCount == 0)
                return;

            // Deletion uses the checked items, unlike edit and view, which use the highlighted
            // row.
            IList SelectedItems = Form.grid.SelectedItems;
            if (SelectedItems.Count < 1)
            {
                MessageBox.Show("请先勾选需要删除的单据！");
                return;
            }

            // Builds a preview for the confirmation showing "type name:number" per order. It lists
            // at most ten, and reaching an eleventh item appends an ellipsis and stops. With 12
            // checked items there are ten lines plus the ellipsis; with exactly 10 there is no
            // ellipsis.
            string msg = "";
            int count = 0;
            foreach (IHashObject i in SelectedItems)
            {
                if (count == 10)
                {
                    msg += "······";
                    break;
                }
                msg += i.GetValue<string>("vchtype_vfullname") + ":" + i.GetValue<string>("number") + "\n";
                count++;
            }

            MessageBox.Confirm("您确定要删除以下订单吗：\n" + msg, value =>
            {
                if (value)
                {
                    // The last checked item's vchcode marks the point where the collected messages
                    // are shown and the grid reloads. Failures accumulate in msg1 across the loop
                    // so they appear together in one message.
                    int LastVchCode = (SelectedItems[SelectedItems.Count - 1] as IHashObject).GetValue<int>("vchcode");
                    string msg1 = "";
                    foreach (IHashObject idata in SelectedItems)
                    {
                        // Orders flagged posupload 1 are reported and never sent to the service; a
                        // missing flag defaults to 0, which allows deletion.
                        if (idata.GetValue<int>("posupload", 0) == 1)
                        {
                            msg1 += string.Format("【{0}】【{1}】是前台POS上传订单,不能删除！\n",
                                  idata.GetValue<string>("vchtype_vfullname", ""),
                                  idata.GetValue<string>("number", ""));
                        }
                        else
                        {
                            // DeleteBill returns its result directly. Besides the result code, it
                            // returns the type name and number used in the messages.
                            IHashObject rdata = Service.DeleteBill(idata);
                            string VchTypeName = rdata["VchTypeName"].ToString();
                            string BillNumber = rdata["BillNumber"].ToString();

                            // Only the listed failure codes add text. Any other code, success
                            // included, adds nothing.
                            switch ((int)rdata["result"])
                            {
                                case -100:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】已经被删除!\n";
                                    break;
                                case -101:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】已经被调用过，不能删除！\n";
                                    break;
                                case -102:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】已完成，不能删除！\n";
                                    break;
                                case -103:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】是他人做的订单，您没有删除的权限！\n";
                                    break;
                                case -104:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】已经被调用过，不能删除！\n";
                                    break;
                                case -3:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】是异地做的订单不能删除！\n";
                                    break;
                                case -2:
                                    msg1 += "【" + VchTypeName + "】【" + BillNumber + "】已经被调用过，不能删除！\n";
                                    break;
                                default:
                                    break;
                            }
                        }
                        //最后一个单据 删除完后 进行单据提示和列表刷新
                        if (idata.GetValue<int>("vchcode") == LastVchCode)
                        {
                            if (!string.IsNullOrEmpty(msg1))
                                MessageBox.Show(msg1);
                            Form.grid.Pager.Refresh();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 改单(业务类型)
        /// </summary>
        internal void BillChange(object sender, EventArgs e)
        {
            // Reads the highlighted row's identity and passes it to the voucher-type picker in
            // "Change" mode.
            IHashObject Row = Form.grid.SelectedRowData;
            if (Row == null) return;

            string VchTypeName = Row["vchtype_vfullname"].ToString();
            string BillNumber = Row["number"].ToString();
            int VchType = (int)Row["vchtype"];
            int VchCode = (int)Row["vchcode"];

            PageAction page = new SelectVchTypeAction();
            page.PageParams.Add("Mode", "Change");
            page.PageParams.Add("VchTypeName", VchTypeName);
            page.PageParams.Add("BillNumber", BillNumber);
            page.PageParams.Add("VchType", VchType);
            page.PageParams.Add("VchCode", VchCode);
            page.ExecuteModal();

            // The Ok handler is attached after ExecuteModal is called; it reloads the grid
            // whenever the picker's form raises Ok.
            page.Form.Ok += (senderpop, epop) => Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// 复制单据
        /// </summary>
        internal void CopyBill(object sender, EventArgs e)
        {
            IHashObject Row = Form.grid.SelectedRowData;
            if (Row == null) return;

            string VchTypeName = Row["vchtype_vfullname"].ToString();
            string BillNumber = Row["number"].ToString();
            int VchType = (int)Row["vchtype"];
            int VchCode = (int)Row["vchcode"];

            // Confirm copies only the unfinished quantities, and Cancel copies the whole order. An
            // empty order number switches to wording that refers to the cursor row instead.
            string msg = "所选订单号为【" + BillNumber + "】，是否仅复制该订单的未完成商品数量？[确认]则仅复制未完成数量，[取消]则完全复制";
            if (BillNumber == "")
            {
                msg = "所选订单号为当前光标所在行订单，是否仅复制该订单的未完成商品数量？[确认]则仅复制未完成数量，[取消]则完全复制";
            }

            MessageBox.Confirm(msg, value =>
            {
                // The user's answer becomes the 1/0 flag sent to the service.
                int OnlyUndone = value ? 1 : 0;
                // A completed order (isover 1) cannot be copied undone-only, so the request stops
                // before reaching the service. Choosing Cancel still copies it in full.
                if (value && (int)Row["isover"] == 1)
                {
                    MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已经完成，只能进行完全复制！");
                    return;
                }

                // The result arrives asynchronously. Only 0 reports success and reloads the grid;
                // codes not listed here show nothing.
                Service.CopyBill(VchCode, VchType, OnlyUndone, intresult =>
                {
                    switch (intresult)
                    {
                        case -1:
                            MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】复制时发生错误，请稍候再试！");
                            break;
                        case -2:
                            MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】复制时操作员不是制单人，不允许复制。");
                            break;
                        case -22:
                            MessageBox.Show("试用版已到期，请换正版！");
                            break;
                        case -33:
                            MessageBox.Show("版本错误！");
                            break;
                        case -206:
                            MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】原订单已经被删除，不允许被复制！");
                            break;
                        case -207:
                            MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】没有未完成商品！");
                            break;
                        case -601:
                            MessageBox.Show("复制失败！\n生成订单时，系统不允许可用库存为负！！");
                            break;
                        case -602:
                            MessageBox.Show("复制失败！\n生成草稿时，系统不允许可用库存为负！！");
                            break;
                        case 0:
                            MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已复制成功！");
                            Form.grid.Pager.Refresh();
                            break;
                    }
                });
            });
        }

        /// <summary>
        /// 强制完成
        /// </summary>
        internal void CompleteBill(object sender, EventArgs e)
        {
            IHashObject Row = Form.grid.SelectedRowData;
            if (Row == null) return;

            // The audit status is compared as display text. Orders that are awaiting audit,
            // rejected, or qualified but not yet submitted cannot be force-completed.
            if (Row["ifaudit"].ToString() == "待审核" || Row["ifaudit"].ToString() == "审核未通过" || Row["ifaudit"].ToString() == "满足审核未提交")
            {
                MessageBox.Show(Row["ifaudit"].ToString() + "的订单不能强制完成！");
                return;
            }
            MessageBox.Confirm("订单强制完成后不能恢复，确定要强制完成此订单吗？", value =>
            {
                if (value)
                {
                    // Row values are read only after the user confirms, from the row captured
                    // before the dialog opened.
                    string VchTypeName = Row["vchtype_vfullname"].ToString();
                    string BillNumber = Row["number"].ToString();
                    int VchType = (int)Row["vchtype"];
                    int VchCode = (int)Row["vchcode"];

                    Service.CompleteBill(VchType, VchCode, result =>
                    {
                        switch (result)
                        {
                            case -100:
                                MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已经被删除!");
                                break;
                            // -101 shows no message and leaves the grid as it is.
                            case -101:
                                break;
                            case -102:
                                MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已完成，不能强制完成！");
                                break;
                            case -1:
                                MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】强制完成失败！");
                                break;
                            case 0:
                                MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已成功强制完成！");
                                // Only a successful completion reloads the grid.
                                Form.grid.Pager.Refresh();
                                break;
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 在线应用表格-查看单据
        /// </summary>
        internal void ShowBill(object sender, EventArgs e)
        {
            // Opens the highlighted order read-only, without any server status check.
            IHashObject Row = Form.grid.SelectedRowData;
            if (Row == null) return;

            string VchType = Row["vchtype"].ToString();
            int VchCode = (int)Row["vchcode"];
            VchUtils_OperateBill.ShowBill(VchType, VchCode);
        }

        /// <summary>
        /// 订单单据合并
        /// </summary>
        internal void MergeBill(object sender, EventArgs e)
        {
            // Merging needs at least two checked orders. Each one must pass every check below, and
            // the first failure shows its message and abandons the whole merge.
            if (Form.grid.RecordCount == 0)
                return;

            IList SelectedItems = Form.grid.SelectedItems;
            int count = SelectedItems.Count;
            if (count < 2)
            {
                // No checked orders and a single checked order get different messages.
                MessageBox.Show(count == 0 ? "请勾选需要合并的订单!" : "至少勾选两张同类型订单！");
                return;
            }
            // Empty string and "-1" mark "not yet set"; the first checked order fills them in as
            // the reference values.
            string strvchtype = "";
            string strphid = "-1";
            foreach (IHashObject idata in SelectedItems)
            {
                if (idata.GetValue<int>("posupload", 0) == 1)
                {
                    MessageBox.Show("已选合并订单中包含前台POS上传订单，请重新选择！");
                    return;
                }
                // Only orders whose audit text reads approved or no audit needed may be merged.
                if (idata["ifaudit"].ToString() != "审核通过" && idata["ifaudit"].ToString() != "无需审核")
                {
                    MessageBox.Show("只能合并审核状态为[审核通过]及[无需审核]的订单！");
                    return;
                }
                // The first order's vchtype becomes the reference, and any later order of a
                // different type aborts the merge.
                strvchtype = string.IsNullOrEmpty(strvchtype) ? idata["vchtype"].ToString() : strvchtype;
                if (strvchtype != idata["vchtype"].ToString())
                {
                    MessageBox.Show("不同类型的订单不允许合并，请重新选择！");
                    return;
                }
                // phid is taken from the first order. It must match across all orders only when
                // the type is 211.
                strphid = strphid == "-1" ? idata["phid"].ToString() : strphid;
                if (strvchtype == "211" && strphid != idata["phid"].ToString())
                {
                    MessageBox.Show("已选配货申请单的业务类型不一致，不允许合并，请重新选择！");
                    return;
                }
                // Unless the server flag XGTRDD is true, every order must have been entered by the
                // current user, checked by comparing inputno with AppUtils.UserID.
                if ((!(bool)ServerContext.GetValue("XGTRDD")) && AppUtils.UserID != idata["inputno"].ToString())
                {
                    string VchTypeName = idata["vchtype_vfullname"].ToString();
                    string BillNumber = idata["number"].ToString();
                    MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】是其他人做的单据，不允许合并，请重新选择！");
                    return;
                }
                if ((int)idata["isover"] == 1)
                {
                    string VchTypeName = idata["vchtype_vfullname"].ToString();
                    string BillNumber = idata["number"].ToString();
                    MessageBox.Show("【" + VchTypeName + "】【" + BillNumber + "】已经完成，不允许合并，请重新选择！");
                    return;
                }
            }
            //检查合并单据的单据信息是否相同
            string oldvchcodes = "";
            // Each header field starts as the sentinel "null". The first order sets it, and any
            // later mismatch clears it to an empty string, which stays empty for the rest of the
            // loop. For example, branch values A, A, B give "A", "A", then "".
            string branchid = "null";//发货门店
            string btypeid = "null";//往来单位
            string etypeid = "null";//经营类型
            string ktypeid = "null";//提货仓库
            string branchid2 = "null";//收货门店
            string ktypeid2 = "null";//收货仓库
            string branchid3 = "null";//出货门店
            IHashObject Param = new HashObject();
            foreach (IHashObject idata in SelectedItems)
            {
                // Collects the source vchcodes as a comma-separated list, such as "12,15,20".
                oldvchcodes = string.IsNullOrEmpty(oldvchcodes) ? idata["vchcode"].ToString() : (oldvchcodes + "," + idata["vchcode"].ToString());
                branchid = branchid == "null" ? idata["branchid"].ToString() : branchid;
                if (branchid != idata["branchid"].ToString())
                {
                    branchid = "";
                }
                btypeid = btypeid == "null" ? idata["btypeid"].ToString() : btypeid;
                if (btypeid != idata["btypeid"].ToString())
                {
                    btypeid = "";
                }
                etypeid = etypeid == "null" ? idata["etypeid"].ToString() : etypeid;
                if (etypeid != idata["etypeid"].ToString())
                {
                    etypeid = "";
                }
                ktypeid = ktypeid == "null" ? idata["ktypeid"].ToString() : ktypeid;
                if (ktypeid != idata["ktypeid"].ToString())
                {
                    ktypeid = "";
                }
                branchid2 = branchid2 == "null" ? idata["branchid2"].ToString() : branchid2;
                if (branchid2 != idata["branchid2"].ToString())
                {
                    branchid2 = "";
                }
                ktypeid2 = ktypeid2 == "null" ? idata["ktypeid2"].ToString() : ktypeid2;
                if (ktypeid2 != idata["ktypeid2"].ToString())
                {
                    ktypeid2 = "";
                }
                branchid3 = branchid3 == "null" ? idata["branchid3"].ToString() : branchid3;
                if (branchid3 != idata["branchid3"].ToString())
                {
                    branchid3 = "";
                }
            }
            PageAction SetPage = new SetBillHeadInfoAction();
            // Mode carries the voucher type, and the dialog is prefilled with the values shared by
            // all orders. The branch fields go in under ctypeid names, and an etypeid of "00000"
            // is shown blank.
            SetPage.PageParams["Mode"] = strvchtype;
            SetPage.PageParams["btypeid"] = btypeid;
            SetPage.PageParams["etypeid"] = etypeid == "00000" ? "" : etypeid;
            SetPage.PageParams["ctypeid"] = branchid;
            SetPage.PageParams["ktypeid"] = ktypeid;
            SetPage.PageParams["ctypeid2"] = branchid2;
            SetPage.PageParams["ktypeid2"] = ktypeid2;
            SetPage.PageParams["ctypeid3"] = branchid3;
            SetPage.ExecuteModal();
            // Nothing is merged unless the header dialog raises Ok. Param is filled only inside
            // this handler.
            SetPage.Form.Ok += (sender1, e1) =>
            {
                IHashObject header = SetPage.Form.SaveData().Clone();
                Param["branchid"] = header["ctypeid"].ToString();
                Param["ktypeid"] = header["ktypeid"].ToString();
                // These four keys are optional in the dialog's data, so a missing or null value
                // becomes an empty string. ctypeid, ktypeid and etypeid are read directly.
                Param["branchid2"] = header.Keys.Contains("ctypeid2") && header["ctypeid2"] != null ? header["ctypeid2"].ToString() : "";
                Param["ktypeid2"] = header.Keys.Contains("ktypeid2") && header["ktypeid2"] != null ? header["ktypeid2"].ToString() : "";
                Param["btypeid"] = header.Keys.Contains("btypeid") && header["btypeid"] != null ? header["btypeid"].ToString() : "";
                Param["etypeid"] = header["etypeid"].ToString();
                Param["oldvchcodes"] = oldvchcodes;
                Param["vchtype"] = Convert.ToInt32(strvchtype);
                // The merged order is dated today, formatted as yyyy-MM-dd.
                Param["date"] = DateTime.Now.Date.ToString("yyyy-MM-dd");
                // bctypeid keeps the branch shared by the source orders, which is empty when they
                // differed. branchid holds the branch the user chose in the dialog.
                Param["bctypeid"] = branchid;
                Param["phid"] = strphid;
                Param["branchid3"] = header.Keys.Contains("ctypeid3") && header["ctypeid3"] != null ? header["ctypeid3"].ToString() : "";
                Param["ismustnosame"] = 1;
                // A second confirmation is needed because the merge deletes the source orders.
                MessageBox.Confirm("订单合并后将删除被合并订单，此过程不可逆，确定要合并已选订单吗？", value =>
                {
                    if (value)
                    {
                        // A new order number is requested first, and an empty reply stops the
                        // merge. The number is stored in Param before the merge call.
                        Service.GetVchNumber(Param, revchnumber =>
                        {
                            if (revchnumber == "")
                            {
                                MessageBox.Show("合并订单时生成新的订单编号失败，请稍后再试！");
                                return;
                            }
                            Param["number"] = revchnumber;
                            Service.UniteOrderBill(Param, returnint =>
                            {
                                // A return of 0 means failure; any other value is treated as
                                // success and reloads the grid.
                                if (returnint == 0)
                                {
                                    MessageBox.Show("合并订单失败，请稍后再试！");
                                    return;
                                }
                                else
                                {
                                    MessageBox.Show("合并订单成功！");
                                    Form.grid.Pager.Refresh();
                                }
                            });
                        });
                    }
                });
            };
        }

        /// <summary>
        /// 查看明细
        /// </summary>
        internal void ShowDetail(object sender, EventArgs e)
        {
            // Opens the detail page as an MDI child. The form's saved values are passed as its
            // parameters without the Clone used in ShowData.
            PageAction page = new QueryOrderDetailAction();
            IHashObject rdata = Form.SaveData();
            page.PageParams = rdata;
            page.ExecuteMDI();
        }

        /// <summary>
        /// 在DataBind之前(按系统参数屏蔽采购订单金额)
        /// </summary>
        internal void OnBeforeDataBind(object sender, EventArgs e)
        {
            // With no data source there is nothing to mask.
            IList rdatas = Form.grid.DataSource;
            if (rdatas == null) return;
            string vchtype = "";
            string strbl = "****";
            foreach (IHashObject rdata in rdatas)
            {
                vchtype = rdata["vchtype"].ToString();
                //当系统参数"传递采购单到采购出库单"的属性为否时，采购订单金额显示为****，否则订单金额显示正常
                if (!(bool)ServerContext.GetValue("CGDD_CBCK") && vchtype == "7")
                {
                    rdata["ordtotal"] = strbl;
                    rdata["comptotal"] = strbl;//已完成订单金额
                    rdata["ucomptotal"] = strbl;//未完成订单金额
                }
            }
        }
    }
}
