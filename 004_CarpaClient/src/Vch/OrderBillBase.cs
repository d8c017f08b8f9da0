/*
 * Specializes the goods bill for orders: it hides settlement controls, decides how editable a
 * loaded order is from its audit state and permissions, and reacts to save and audit results
 * returned by the bill service. SavedResult dispatches on the result's type string. On success,
 * and in AuditConfirm after the audit call, the bill is either closed when opened for editing or
 * reloaded from the returned bill and passed back through SetBillState.
 */
using System;
using SelneFen.vch;
using System.Collections;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Controls;
using CarpaClient.Stock;
using Galbenia.Windows.Gaml;
namespace CarpaClient.vch
{
	/// <summary>
	/// 订单处理基类。
	/// </summary>
	public class OrderBillBase : GoodsBillBase
	{
        public OrderBillBase(GoodsBillForm InBillForm, CarpaServer.vch.Proxy.GoodsBillServiceProxy InBillService)
            : base(InBillForm, InBillService)
        {
            // 订单不需要结算账户
            _BillForm.btnAccountSubject.IsVisible = false;

            // 订单不需要结算信息，金额
            _BillForm.GridEx.Columns["petypename"].IsVisible = false;
            _BillForm.GridEx.Columns["pdate"].IsVisible = false;
        }

        /// <summary>
        /// 设置单据状态（新增，编辑，只读）
        /// </summary>
        /// <param name="Bill"></param>
        public override void SetBillState(IHashObject Bill)
        {
            // A positive vchcode with null or empty details means the bill can no longer be opened
            // this way; when CheckAlert returns true the form is closed later through the
            // dispatcher rather than inside this call.
            int vchcode = Bill.GetValue<int>("vchcode", 0);
            IList details = Bill.GetValue<IList>("details", null);
            if (UIUtils.CheckAlert(vchcode > 0 && (details == null || details.Count == 0),
                "当前单据已不存在，或单据状态已改变不能使用当前打开方式！"))
            {
                _BillModified = false;//避免出错消息框显示时form.closing事件触发保存询问提示信息
                _BillForm.Dispatcher.BeginInvoke(delegate()
                {
                    _BillForm.Close();
                });
                return;
            }

            string strState = "";
            //非空时为审核状态
            int iAuditState = Bill.GetValue<int>("auditstate", -2);
            switch (iAuditState)
            {
                case -2:
                    break;
                case -1:
                    strState += "-审核不通过";
                    break;
                case 0:
                    strState += "-待审核";
                    break;
                case 1:
                    strState += "-审核通过";
                    break;
                case 2:
                    strState += "-不需审核";
                    break;
                default:
                    break;
            }

            _BillForm.labBillState.Text = strState;

            // Later checks overwrite earlier ones, so read-only (-2) wins over the audit lock
            // (-4), which wins over no edit right (-3), which wins over a nonzero preferential
            // (-1). A bill with preferential 5, CanEdit false and auditstate 1 ends at -4, or -2
            // if the form is read-only.
            int iFunState = 0;//0-新增，-1-编辑，1-查看
            if (Bill.GetValue<decimal>("preferential") != 0)
                iFunState = -1;
            if (!Convert.ToBoolean(_BillForm.ServerContext["CanEdit"]))
                iFunState = -3;
            // Audit states 0 and 1 always lock the bill; state 2 locks it only when toqty is above
            // zero.
            if (iAuditState == 0 //待审核
                || iAuditState == 1 //审核通过
                || (iAuditState == 2 && Bill.GetValue<decimal>("toqty") > 0))//订单已生成配货缺货
                iFunState = -4;
            if (_BillReadOnly)
                iFunState = -2;

            // States -3 and -1 leave the button visible; only the voucher-type setting, -2 and -4
            // hide it.
            if (!VchUtils_VchSet.CheckVch_IsRefreshPrice(_VchType)//不用刷新价格
                || iFunState == -2//只读
                || iFunState == -4//订单审核状态等无法修改
                )//查看状态
                _BillForm.btnRefreshPrice.IsVisible = false;
            else
            {
                _BillForm.btnRefreshPrice.IsVisible = true;
                // VariableExists is tested first so the bool cast runs only when CanRefreshPrice
                // is present; without that right the button stays visible but disabled.
                _BillForm.btnRefreshPrice.IsEnabled = _BillForm.ServerContext.VariableExists("CanRefreshPrice")
                    && (bool)_BillForm.ServerContext["CanRefreshPrice"];//刷新价格权限
            }

            SetBillEditState(iFunState);
        }

        /// <summary>
        /// 保存结果
        /// </summary>
        /// <param name="objResult"></param>
        public override void SavedResult(IHashObject objResult)
        {
            string strMessage = "";
            string strSaveTag = "";

            // The result type selects the path; a type not listed here does nothing.
            if (objResult["type"].ToString() == "ok")
            {
                strSaveTag = objResult["savetag"].ToString();
                strMessage = "订单保存成功！";
                // UpdateVirtualGoods of -1 appends a virtual-stock failure line; a missing key
                // counts as 0.
                if (objResult.GetValue<int>("UpdateVirtualGoods", 0) == -1)
                {
                    strMessage += "\n虚拟库存更新失败！";
                }
                Galbenia.Windows.Common.MessageBox.Show(strMessage, delegate()
                {
                    // Runs after the message box is dismissed: an existing bill opened for editing
                    // closes; otherwise the form is rebound to the bill returned by the server.
                    if (this._VchOpenType == VchUtils_OperateBill.VchOpenType.Edit && _BillData.GetValue<int>("vchcode") > 0)
                    {
                        _BillModified = false;//避免closing事件触发保存询问提示信息
                        _BillForm.Close();
                        return;
                    }

                    // The data source is detached first and reattached only after the returned
                    // bill has its default opid and has been through LoadBill_SetBillIndex.
                    _BillForm.DataSource = null;
                    _BillData = (IHashObject)objResult["bill"];
                    if (!_BillData.ContainsKey("opid"))
                    {
                        // 页面控件在加载数据的时候有一些控件需要一些特殊值
                        // 一旦需要这些控件在加壳里的家在数据，统统转移这里处理
                        if (!string.IsNullOrEmpty(_opTypeDefault))
                            _BillData["opid"] = _opTypeDefault;
                    }
                    //加载单据
                    LoadBill_SetBillIndex(_BillData, true, false);
                    _BillForm.DataSource = _BillData;

                    // State is recomputed so buttons and edit mode match the saved bill's audit
                    // state.
                    SetBillState(_BillData);

                    _BillModified = false;//避免closing事件触发保存询问提示信息
                });


            }
            else if (objResult["type"].ToString() == "error"
                || objResult["type"].ToString() == "hint")
            {
                UIUtils.CheckAlert(true, objResult["message"].ToString());
                return;
            }
            else if (objResult["type"].ToString() == "billconfirm")
            {
                //单据校验错误或警告：
                //如果不是审核操作，则显示错误信息，无法保存
                //如果是审核操作，显示是否通过审核
                BillConfirm(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "recode")
            {
                Recode(objResult);
            }
            else if (objResult["type"].ToString() == "rearap")
            {
                ReArap(objResult);
            }
            else if (objResult["type"].ToString() == "inputcostprice")
            {
                //录入成本价
                doGridCostPriceInput(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "auditingconfirm")
            {
                //审核确认
                AuditConfirm(_BillData, objResult);
            }
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void AuditConfirm(IHashObject data, IHashObject result)
        {
            // The user's answer is passed to BillAuditing as its confirm flag and also chooses the
            // final message.
            bool confirmResult = UIUtils.Confirm(result.GetValue<string>("message"));
            data["pageparams"] = _BillForm.PageParams;

            _BillService.BillAuditing(data, confirmResult, result.GetValue<int>("billindextype"),
                Convert.ToInt32(result.GetValue<int>("vchcode")),
                Convert.ToInt32(result.GetValue<int>("oldvchcode")),
                Convert.ToInt32(result.GetValue<int>("savetag")), delegate()
                {
                    string strMessage = "";
                    if (confirmResult)
                        strMessage = "订单已经提交审核！    \n";
                    else
                        strMessage = "订单保存成功！    \n";

                    UIUtils.CheckAlert(true, strMessage);

                    // Unlike SavedResult, edit mode closes here without checking vchcode.
                    if (this._VchOpenType == VchUtils_OperateBill.VchOpenType.Edit)
                    {
                        _BillModified = false;//避免closing事件触发保存询问提示信息
                        _BillForm.Close();
                    }
                    else
                    {
                        _BillForm.DataSource = null;
                        _BillData = (IHashObject)result["bill"];
                        if (!_BillData.ContainsKey("opid"))
                        {
                            // 页面控件在加载数据的时候有一些控件需要一些特殊值
                            // 一旦需要这些控件在加壳里的家在数据，统统转移这里处理
                            if (!string.IsNullOrEmpty(_opTypeDefault))
                                _BillData["opid"] = _opTypeDefault;
                        }
                        //加载单据
                        LoadBill_SetBillIndex(_BillData, true, false);

                        _BillForm.DataSource = _BillData;

                        SetBillState(_BillData);

                        _BillModified = false;//避免closing事件触发保存询问提示信息
                    }
                });

        }

        /// <summary>
        /// 从单据的新增切换到编辑时 数据刷新
        /// </summary>
        public override void OnTabPageClick(object sender, EventArgs e)
        {
            // The refresh happens only on tabs other than the first and only for a bill with a
            // non-empty vchcode; a busy service shows a retry alert instead.
            if (_BillForm.pgBody.SelectedTabIndex == 0)
                return;

            if (!_BillData.ContainsKey("vchcode"))
                return;
            if (string.IsNullOrEmpty(_BillData.GetValue<string>("vchcode")))
                return;
            if (UIUtils.CheckAlert(_BillService.IsBusy, "系统繁忙，请重试！"))
                return;
            // The returned rows replace the GridEx data source directly, leaving _BillData
            // unchanged.
            _BillService.GetBillInfoEx(_BillData.GetValue<int>("vchcode"), true, delegate(IList objResult)
            {               
                _BillForm.GridEx.DataSource = objResult;            
            });
        }
    }
}
