/*
 * Handles a goods bill's detail grids: it resets allot codes on order lines being returned,
 * appends scanned unique codes, re-prices rows, imports goods from a file, serves the right-click
 * actions (send message, account subject, whole-bill preferential, VIP card), and loads bills from
 * the server. These methods share the form (_BillForm), the bill snapshot (_BillData), the
 * modified flag (_BillModified), the last applied preferential (_OldPreferential) and the cloned
 * order (_LoadOrder). An order or source-bill load runs LoadOrder/LoadSourceBill → LoadSelectBill
 * → the selection form's Ok handler → LoadSelectBillResult → RowData_ReturnLst. A button load runs
 * LoadBillFromBtn → the server → caching each row's colour and size lists → binding the form →
 * LoadBillFromBtn_OperationInfo → LoadOperationInfos.
 */
using System;
using SelneFen.vch;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    #region TVch1100 基类
    /// <summary>
    /// vch110X 进货单,vch12XX销售单,vch23xx仓库 逻辑处理基类
    /// 代码规范：
    /// 1、变量以_开头，_BillXX 表示单据中的变量, _GridXX 表示表体的变量,_varXX表示 临时变量
    /// </summary>
    public partial class GoodsBillBase : IGoodsBill
    {

        #region "表体业务逻辑"

        /// <summary>
        /// 订单明细追溯过程中右键删除明细时,需要检查配码是否已经操作需返回时的验证方法
        /// BL_180728_003,订单信息追溯退回的订单明细时需要检查配码情况
        /// </summary>
        private bool RowData_ReturnLstEx_CheckPackQty(DressGrid curGrid, IHashObject rowdata, string colorid)
        {
            IList lstAllot = curGrid.GetAllotCode(rowdata);
            if (lstAllot == null || lstAllot.Count == 0) return true;  //如果为空则没有配码不继续检查

            // In detail mode any allot code blocks the change. The method shows an alert and
            // returns false, so the caller must not go on with the deletion.
            if (curGrid.DisplayMode == DressDisplayMode.Detail)
            {
                UIUtils.CheckAlert(true, "明细格式下存在配码不能修改数量！");
                return false;
            }
            else
            {
                // The replacement list keeps the original count and order. In standard mode every
                // entry without a packqty becomes a blank entry. In colour mode this happens only
                // to entries that also match colorid. In any other mode every entry is kept as is.
                // Example: in standard mode, entries with packqty "2" and "" give the first
                // unchanged and the second blanked.
                IList newAllotCodeList = new HashObjectList();
                foreach (IHashObject allot in lstAllot)
                {
                    if ((curGrid.DisplayMode == DressDisplayMode.Standard 
                        && string.IsNullOrEmpty(allot.GetValue<string>("packqty")))
                        || (curGrid.DisplayMode == DressDisplayMode.Coloran 
                           && allot.GetValue<string>("colorid") == colorid
                           && string.IsNullOrEmpty(allot.GetValue<string>("packqty"))))
                    {
                        IHashObject newAllot = new HashObject();
                        newAllot[DressClientSettings.AllotCodeIdField] = "";
                        newAllot[DressClientSettings.AllotCodeField] = "";
                        newAllot[DressClientSettings.AllotCodeNameField] = "";
                        newAllot[DressClientSettings.AllotCodeQtyField] = null;
                        newAllotCodeList.Add(newAllot);
                    }
                    else
                    {
                        newAllotCodeList.Add(allot);
                    }
                }
                // The rebuilt list is written back onto the row, and the check passes.
                curGrid.SetAllotCode(rowdata, newAllotCodeList);
                return true;
            }
        }




        //从唯一码录入界面读取唯一码临时参数并按款色尺写入表格单元格和表格行数据属性对应的字段中
        private void AppendUniqueCode(DressGrid curGrid, IHashObject rowdata, IHashObject curPtypeUniqueMark)
        {
            // This does anything only when the grid uses unique codes and the temporary parameters
            // still hold values from the unique-code input form.
            if (curGrid.UseUniqueCode
                && _tempUniqueCodeParams != null
                && _tempUniqueCodeParams.Count > 0)
            {
                curGrid.AppendUniqueCode(rowdata,
                                     _tempUniqueCodeParams.GetValue<string>("typeid"),
                                     _tempUniqueCodeParams.GetValue<int>("colorid"),
                                     _tempUniqueCodeParams.GetValue<int>("sizeid"),
                                     _tempUniqueCodeParams.GetValue<string>("uniquecode"));

                // Each type id is recorded in curPtypeUniqueMark at most once, however many codes
                // are appended for it.
                if (!curPtypeUniqueMark.ContainsKey(_tempUniqueCodeParams.GetValue<string>("typeid")))
                {
                    curPtypeUniqueMark.Add(_tempUniqueCodeParams.GetValue<string>("typeid"), true);
                }
                // Clearing consumes the parameters, so a second call does nothing until the input
                // form fills them again.
                _tempUniqueCodeParams.Clear();
            }
        }




        /// <summary>
        /// 重新拿价格
        /// </summary>
        /// <param name="mode">大于1表示操作_Grid2,否则操作_Grid</param>
        public virtual void RowData_ReGetPrice(int mode)
        {
            DressGrid curGrid;
            // Any mode above 1 (e.g. 2) re-prices Grid2. Every other value, including 0 or a
            // negative, re-prices Grid.
            if (mode > 1)
                curGrid = _BillForm.Grid2;
            else
                curGrid = _BillForm.Grid;

            if (curGrid.RecordCount == 0) return;
            IHashObject param = new HashObject();
            param["gridmode"] = curGrid.DisplayMode;
            param["griddatafield"] = curGrid.DataField;
            // GridSelector_SetParams can veto the whole operation. When it returns false, no row
            // is re-priced.
            if (!GridSelector_SetParams(param)) return;
            //非必须
            param["vipid"] = _BillForm.hpVip.IsVisible ? _BillForm.VipCardId.Value.ToString() : "0";
            param["searchtype"] = "";
            param["filter"] = "";
            // One param object is reused for every row. ptypeid and colorid are overwritten on
            // each pass, and each row costs one service call. Rows without a typeid are skipped.
            for (int i = 0; i < curGrid.RecordCount; i++)
            {
                IHashObject rowdata = curGrid.GetRowData(i);
                int currindex = i;
                if (string.IsNullOrEmpty(rowdata.GetValue<string>("typeid"))) continue;

                param["ptypeid"] = rowdata.GetValue<string>("typeid");
                param["colorid"] = rowdata.GetValue<int>("colorid");
                param["pageparams"] = _BillForm.PageParams;
                // The row's SingleUnit flag tells the price query which unit to price.
                IHashObject result = _BillService.QueryGridBaseInfo_GetPrice(param, rowdata.GetValue<bool>(DressClientSettings.SingleUnit));
                // The returned prices are filled into the row, and the totals are recalculated
                // before the row is written back at the same index.
                RowData_FillRow(curGrid, rowdata, result, null);
                Calc_AllTotal(rowdata);
                curGrid.ModifyRowData(currindex, rowdata);
                // The bill is flagged as modified only if at least one row had a typeid and was
                // re-priced.
                _BillModified = true;
            }
        }
        #endregion

        #region "导入商品"

        public virtual void ImportGoods()
        {
            DressGrid curGrid = null;
            // For bill types "16" and "24", the user first chooses which grid receives the import.
            if (_VchType == "16" || _VchType == "24")
            {
                //如果为拆分,内部调拨时弹出拆分或内部调拨
                ImportSelectAction action = new ImportSelectAction();
                action.ExecuteModal();
                // The import runs inside the Ok handler, so cancelling the choice imports nothing.
                // Mode "1" switches the body to tab 2 and fills Grid2; any other mode fills Grid.
                action.Form.Ok += (sender, e) =>
                {
                    string mode = action.PageParams.GetValue<string>("mode");
                    //拆分
                    if (mode == "1")
                    {
                        _BillForm.pgBody.SelectedTabIndex = 2;
                        curGrid = _BillForm.Grid2;
                    }
                    else
                    {
                        curGrid = _BillForm.Grid;
                    }
                    ImportGoodsEx(curGrid);
                };
            }
            else
            {
                curGrid = _BillForm.Grid;
                ImportGoodsEx(curGrid);
            }
        }
        
        private void ImportGoodsEx(DressGrid CurGrid)
        {
            // A null grid ends the import silently.
            if (CurGrid == null) return;
            // The key joins the session id and the bill type with "_", e.g. session S and type 11
            // give "S_11". The same key goes to RunImport and to the server query, so both address
            // the same imported data.
            string sessionvchid = _BillForm.ServerContext["SessionId"].ToString() + "_" + this._VchType;
            IHashObject param = new HashObject();
            param["gridmode"] = CurGrid.DisplayMode;
            param["griddatafield"] = CurGrid.DataField;
            if (!GridSelector_SetParams(param)) return;
            param["sessionvchid"] = sessionvchid;
            // The two template file names are passed as one comma-separated string.
            CommonUtils.RunImport(_BillForm.PrintObject, sessionvchid, "单据-多条码模板.xml,单据-颜色尺码格式模板.xml");
            param["pageparams"] = _BillForm.PageParams;
            // The PHID value is sent only when that control is visible; otherwise "0" is sent.
            param["phid"] = _BillForm.PHID.IsVisible ? _BillForm.PHID.Value : "0";
            // The server answers through a callback, and the returned list is handed to the grid's
            // own ImportGoods.
            _BillService.QueryGridBaseInfo_Import(param, delegate(IList objResult)
            {
                CurGrid.ImportGoods(objResult);
            });
        }

        #endregion

        #region "相关功能的右键事件处理"

        //发送消息
        public virtual void OnVchSendMessage()
        {
            // The send-message window receives the bill title, the input number name and the bill
            // number.
            IHashObject pageParam = new HashObject();
            pageParam.Add("vchname", this._BillForm.BillTitle.Text);
            pageParam.Add("inputnoname", this._BillData.GetValue<string>("inputnoname"));
            pageParam.Add("number", _BillForm.Number.Value.ToString()); //以后会作为参数传给发送消息窗口
            VchUtils.VchSendMessage(_BillForm, pageParam);
        }

        //科目详情
        public virtual void OnShowAccountSubject()
        {
            string strMsg = this._BillData.GetValue<string>("accountsubject");
            // When the bill has no account subject, the dialog shows a fixed placeholder message
            // instead of an empty one.
            if (string.IsNullOrEmpty(strMsg))
                strMsg = "无科目详情！";
            ShowAccountSubjectAction showsubjectactopn = new ShowAccountSubjectAction();
            showsubjectactopn.PageParams["accountsubject"] = strMsg;
            showsubjectactopn.ExecuteModal();
        }

        //整单折让编辑框内容改变事件
        public virtual void OnPreferentialChange(object sender, System.EventArgs e)
        {
            // The modified flag is set before validation, so even a rejected edit leaves the bill
            // marked as changed.
            _BillModified = true;
            DressGrid curGrid = _StockQty_Control["Grid"] as DressGrid;
            // When a detail-mode grid holds pack codes, the box is reset to the last applied value
            // and nothing is spread over the rows.
            if (UIUtils.CheckAlert(!OnPreferentialChange_CheckPack(curGrid), "明细格式且存在配码时不能录入整单折让！"))
            {
                _BillForm.Preferential.Value = _OldPreferential;
                return;
            }
            else
            {
                decimal curQty = Convert.ToDecimal(_BillForm.Preferential.Value);

                // The previous discount is first backed out of tax_total by pressing its negative,
                // and the new one is pressed only if it is non-zero. Example: old 50, new 80
                // presses -50 and then +80. New 0 presses only -50.
                VchUtils_Data.PressPreferential(curGrid, "tax_total", _OldPreferential * -1);

                if (curQty != 0)
                    VchUtils_Data.PressPreferential(curGrid, "tax_total", curQty);

                // Remembering the applied amount lets the next change subtract exactly what was
                // added.
                _OldPreferential = curQty;

                _BillForm.DataController.SetValue("preferential", curQty);
                // SetBillEditState receives 1 when the discount is zero and -1 otherwise.
                SetBillEditState((_OldPreferential == 0 ? 1 : -1));
            }
        }

        /// <summary>
        /// Returns false only when the grid uses allot codes, is in detail mode, and some row's
        /// first allot entry has a non-empty packid. Later entries of a row are not examined.
        /// </summary>
        private bool OnPreferentialChange_CheckPack(DressGrid curGrid)
        {
            //明细格式下有配码不能录入整单折让
            if (!curGrid.UseAllotCode) return true;
            if (!(curGrid.DisplayMode == DressDisplayMode.Detail)) return true;
            if (curGrid.RecordCount == 0) return true;
            
            for (int i = 0; i < curGrid.RecordCount; i++)
            {
                IHashObject rowdata = curGrid.FindRowData(i);
                // Rows the grid cannot return are skipped, not treated as failures.
                if (rowdata == null) continue;
                IList lstAllot = curGrid.GetAllotCode(rowdata);
                if (lstAllot != null && lstAllot.Count > 0 && !string.IsNullOrEmpty(((IHashObject)lstAllot[0]).GetValue<string>("packid"))) return false;
            }
            return true;
        }
  

        //录入会员卡
        public virtual void InputVip()
        {
            // An organisation must be chosen first; the VIP card window is scoped by its bctypeid.
            if (UIUtils.CheckAlert(this._BillForm.BCtype.Value == null || string.IsNullOrEmpty(this._BillForm.BCtype.Value.ToString()), "请先选择机构，便于确定VIP卡使用范围！")) return;

            // An empty param object is passed, so only the veto result of GridSelector_SetParams
            // matters here.
            if (!GridSelector_SetParams(new HashObject())) return;

            // The VIP window opens with isclear set to true, and its Ok handler does nothing
            // further here.
            InputVipAction inputvipaction = new InputVipAction();
            inputvipaction.PageParams.Add("bctypeid", this._BillForm.BCtype.Value.ToString());
            inputvipaction.PageParams.Add("isclear", true);
            inputvipaction.ExecuteModal();
            inputvipaction.Form.Ok += delegate
                                      {
                                      };
        }
        #endregion

        #region "单据基本信息"

        /// <summary>
        /// The base LoadBill is empty; overrides supply the behaviour.
        /// </summary>
        public virtual void LoadBill()
        {
        }

        public virtual void LoadBillFromBtn(int LoadTag)
        {
            // Unsaved changes need a confirmation; declining leaves the current bill untouched.
            if (this._BillModified)
                if (!UIUtils.Confirm(string.Format("当前【{0}】已改变，确定将放弃修改！", _BillForm.Title))) return;

            IHashObject inputParams = new HashObject();
            // A snapshot of the form's current fields supplies vchtype, vchcode and ktypeid for
            // the request.
            this._BillData = _BillForm.SaveData();
            inputParams["vchtype"] = _BillData["vchtype"];
            inputParams["vchcode"] = _BillData.GetValue<int>("vchcode");            //要加载的单据编码
            // draft is 1 only when the bill is opened for editing and its draft value is 1 or 10;
            // every other case sends 2. Example: edit mode with draft 10 gives 1, while any other
            // open type with draft 1 gives 2.
            inputParams["draft"] = _VchOpenType == VchUtils_OperateBill.VchOpenType.Edit && (_BillData.GetValue<int>("draft", 0) == 1 || _BillData.GetValue<int>("draft", 0) == 10) ? 1 : 2;      //1表示当前单据为草稿
            inputParams["ktypeid"] = _BillData.GetValue<string>("ktypeid");
            inputParams["loadtag"] = LoadTag;
            inputParams["pageparams"] = _BillForm.PageParams;
            IHashObject bcallowed = _BillService.LoadBillFromBtn(inputParams);
            // A non-zero returndata shows the server's message and stops before any form state
            // changes.
            if (UIUtils.CheckAlert(!(bcallowed.GetValue<int>("returndata") == 0), bcallowed.GetValue<string>("returnmessage"))) return;

            _BillData = bcallowed.GetValue<IHashObject>("bill");
            // When the loaded bill has a vchcode, each row's _colorList and _sizeList are cached
            // by typeid for both Grid and Grid2 before the form is bound.
            if (_BillData.GetValue<int>("vchcode") != 0)
            {
                // 此处无需判断Grid处于明细格式还是表格格式，应为缓存中仅仅存储的是“明细格式下的列key+Value”
                DressGrid curGrid = _BillForm.Grid;
                IList lstDetails = _BillData.GetValue<IList>(curGrid.DataField);
                if (lstDetails != null && lstDetails.Count > 0)
                {
                    foreach (IHashObject ptypeinfo in lstDetails)
                    {
                        curGrid.ModifyColorSizeCache(ptypeinfo["typeid"].ToString(),(ptypeinfo["_colorList"] as IList),(ptypeinfo["_sizeList"] as IList));
                    }
                }

                DressGrid gridByRowPack = _BillForm.Grid2;
                IList lstDetailsByRowPack = _BillData.GetValue<IList>(gridByRowPack.DataField);
                if (lstDetailsByRowPack != null && lstDetailsByRowPack.Count > 0)
                {
                    foreach (IHashObject ptypeinfo in lstDetailsByRowPack)
                    {
                        gridByRowPack.ModifyColorSizeCache(ptypeinfo["typeid"].ToString(), (ptypeinfo["_colorList"] as IList), (ptypeinfo["_sizeList"] as IList));
                    }
                }
            }

            // The VIP panel is shown when the bill type needs VIP and the bill carries a card id
            // above 0; otherwise its visibility is left as it was.
            if (VchUtils_VchSet.CheckVch_IsNeedVip(Convert.ToInt32(_VchType)))
            {
                if (_BillData.GetValue<int>("vipcardid", 0) > 0)
                {
                    _BillForm.hpVip.IsVisible = true;
                }
            }

            // A missing opid is filled from _opTypeDefault when that default is set.
            if (!_BillData.ContainsKey("opid") && !string.IsNullOrEmpty(_opTypeDefault)) _BillData["opid"] = _opTypeDefault;
            _BillForm.DataSource = _BillData;
            LoadBillFromBtn_OperationInfo();
            // The preferential baseline is reset from the loaded bill, so the next discount edit
            // backs out the right amount.
            _OldPreferential = _BillData.GetValue<decimal>("preferential");
            SetBillState(_BillData);
            _BillForm.CbUnique.IsChecked = false;   //重置'使用唯一码'checkbox，批量明细录入唯一码界面使用该状态。
            // The loaded bill starts out unmodified, and the view returns to the first tab.
            _BillModified = false;
            OtherInitializeSelf();
            if (_BillForm.pgBody.SelectedTabIndex != 0)
                _BillForm.pgBody.SelectedTabIndex = 0;
        }

        public virtual void LoadBillFromBtn_OperationInfo()
        {
            //vch1803:仓调统一用bctypeid;vch1800:换货时用bctypeid2,否则用bctypeid

            //因为此处加载时已为带值的对象,不需要再调用其他方法
            XWSelectorEdit curBCtype = _BillForm.BCtype2;
            // BCtype2 is used unless it is hidden and BCtype is visible. When BarterType is
            // hidden, no operation types are loaded at all.
            if (!_BillForm.BCtype2.IsVisible && _BillForm.BCtype.IsVisible)
            {
                curBCtype = _BillForm.BCtype;
            }
            //BL_170307_004-vch1100,进货订单加载后退货类型不正确
            //增加请购undo的条件判断
            if (!_BillForm.BarterType.IsVisible) curBCtype = null;
            if (curBCtype != null)
            {
                //BL_180620_015,使用预约成交模式的流程时,零售单选择了预约成交的机构，退货类型不对应
                //调用GetOperationInfos时为要增加phid值来区分,是否为预约成交模式中的零售单
                string defaultopid = (string)(string.IsNullOrEmpty(_BillData.GetValue<string>("bctypeid2")) ? _BillData["bctypeid"] : _BillData["bctypeid2"]);
                // phid counts only when the bill has a phid key whose value is "2".
                bool phid = _BillData.ContainsKey("phid") && (_BillData.GetValue<string>("phid") == "2");

                // When phid holds or the type is "24", "-1" is sent as the bill type. An opid of 0
                // becomes an empty head default, and existing rows keep their own opid.
                LoadOperationInfos(curBCtype, phid || _VchType == "24" ? "-1" : _VchType, _BillData.GetValue<int>("opid", 0) == 0 ? "" : _BillData.GetValue<string>("opid"), false);
            }
        }

        #endregion

        #region "订单/源单 加载"

        public virtual bool LoadSelectBillCheck()
        {
            XWSelectorEdit businessunitsctl = this._BillForm.BCtype;
            // BCtype2 is checked when it is visible, except for type "234", which always checks
            // BCtype.
            if (this._BillForm.BCtype2.IsVisible && this._VchType != "234")
            {
                businessunitsctl = this._BillForm.BCtype2;
            }
            // A missing value shows a prompt with the control's label, moves focus there and fails
            // the check.
            if (UIUtils.CheckAlert(businessunitsctl.Value == null || string.IsNullOrEmpty(businessunitsctl.Value.ToString()), string.Format("请选择『{0}』后继续！ ", VchUtils_BillCheck.GetControlLabel(businessunitsctl.Label))))
            {
                businessunitsctl.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Orders pass select type 2 and source bills pass 1; both load into Grid.
        /// </summary>
        public virtual void LoadOrder() { LoadSelectBill(2, _BillForm.Grid); }
        public virtual void LoadSourceBill() { LoadSelectBill(1, _BillForm.Grid); }

        //SelectBillAction加载前对actionparams做的处理
        public virtual IHashObject SetParamsBeforeLoadSelectBill(IHashObject param)
        {
            // In the base class this hook returns the parameters unchanged; it lets overrides
            // adjust them before the selection form opens.
            return param;
        }

		//执行订单源单追溯对活动进行的处理
        public virtual void LoadSelectBill(int SelectType, DressGrid CurGrid)
        {
            if (!LoadSelectBillCheck()) return;
            SelectBillAction action = new SelectBillAction();
            IHashObject param = new HashObject();
            this._BillData = this._BillForm.SaveData();
            param["selecttype"] = SelectType;
            // Select type 1 maps the bill type to its source type, and any other value maps it to
            // its order type.
            param["vchtype"] = SelectType == 1 ? VchUtils_VchSet.GetVch_SourceVchtype(Convert.ToInt32(_VchType)) : VchUtils_VchSet.GetVch_OrderVchtype(Convert.ToInt32(_VchType));
            //以下为订单/源单追溯条件
            param["bctypeid"] = _BillData.GetValue<string>("bctypeid", "");
            param["bcfullname"] = _BillData.GetValue<string>("bcfullname", "");
            param["bctypeid2"] = _BillData.GetValue<string>("bctypeid2", "");
            param["bcfullname2"] = _BillData.GetValue<string>("bcfullname2", "");
            param["btypeid"] = _BillData.GetValue<string>("btypeid", "");
            param["bfullname"] = _BillData.GetValue<string>("bfullname", "");
            param["ktypeid"] = _BillData.GetValue<string>("ktypeid", "");
            param["kfullname"] = _BillData.GetValue<string>("kfullname", "");
            //订单追溯时不传经办人
            param["etypeid"] = SelectType == 1 ? _BillData.GetValue<string>("etypeid", "") : "";
            param["efullname"] = _BillData.GetValue<string>("efullname", "");
            param["billvchtype"] = _VchType; //订单/源单追溯开单方类型:如是调拨入库<开单方>那开单方类型为vch2100。
            // What the selection loads the picked lines into: this bill's grid, under its page params.
            param["gridmode"] = CurGrid.DisplayMode;
            param["griddatafield"] = CurGrid.DataField;
            param["pageparams"] = _BillForm.PageParams;
            action.PageParams = SetParamsBeforeLoadSelectBill(param);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender, CancelEventArgs e)
            {
                // The result is read inside the Ok handler because the form's Result is only filled
                // once the form is confirmed.
                IHashObject action2result = action.Form.Result as IHashObject;  //如果没有加:Form.Ok，那么此处读取的值为null
                // The form's searchtype becomes OperateType in LoadSelectBillResult, where "1"
                // limits the load to the bill header.
                LoadSelectBillResult(CurGrid, action2result, SelectType, action2result.GetValue<string>("searchtype"));
            };
        }

        //清空表头选择控件时,同时清除订单关联关系
        protected virtual void OrderLine_ClearByControlClear(object sender, System.EventArgs e)
        {
            XWSelectorEdit selector = sender as XWSelectorEdit;
            // Warehouse selectors never break the order link, and nothing happens when no order is
            // linked.
            if (selector.TypeName != "vsKtype" && _BillForm.OrderList.Value != null && !string.IsNullOrEmpty(_BillForm.OrderList.Value.ToString()))
            {
                // The link is dropped only when the selector's text was emptied and the loaded
                // order had a value in that selector's field. The order list is then emptied and
                // the cloned order cleared.
                if (string.IsNullOrEmpty(selector.Text) && !string.IsNullOrEmpty(_LoadOrder.GetValue<string>(selector.DataField, "")))
                {
                    string strMsg = string.Format("清空『{0}』，同时清除订单关联关系。", VchUtils_BillCheck.GetControlLabel(selector.Label, true));
                    UIUtils.CheckAlert(!string.IsNullOrEmpty(strMsg), strMsg);
                    _BillForm.OrderList.Value = "";
                    _LoadOrder.Clear();
                }
            }
        }

        //订单加载结果后调用
        public virtual void LoadSelectBillResult(DressGrid CurGrid,IHashObject objResult,int SelectType,string OperateType)
        {
            // Only order loads (type 2) run the pack check, copy PHID for types "212" and "218",
            // and keep a clone in _LoadOrder. OrderLine_ClearByControlClear compares header fields
            // against that clone.
            if (SelectType == 2)
            {   // 判断配码情况
                if (!LoadSelectBillResult_CheckPack(CurGrid, objResult.GetValue<IList>(CurGrid.DataField))) return;

                if (_VchType=="212"||_VchType=="218")
                {
                    objResult["phid"] = _BillForm.PHID.Value;
                }

                //订单加载后克隆一份订单原始信息
                _LoadOrder = objResult.Clone(true);
            }
            // The header is applied before the details, so an early return still leaves the header
            // loaded.
            LoadBill_SetBillIndex(objResult, false, true);
            if (OperateType == "1") return;

            //当订单/源单追溯时,加载完单据头后,加载_Grid及相关数据至工作区
            IList objlstGrid = objResult.GetValue<IList>(CurGrid.DataField);
            // An empty or missing detail list ends the load after the header.
            if (objlstGrid == null || objlstGrid.Count == 0) return;
            RowData_ReturnLst(CurGrid, objlstGrid,SelectType);  
        }

        //请购加载订单后的配码检查
        protected bool LoadSelectBillResult_CheckPack(DressGrid curGrid,IList lstResult)
        {
            // Only detail mode restricts pack codes; other display modes always pass.
            if (!(curGrid.DisplayMode == DressDisplayMode.Detail)) return true;

            // A null list fails without an alert.
            if (lstResult == null) return false;
            foreach (IHashObject detail in lstResult)
            {
                // Any order line with a packname rejects the whole load.
                if (!string.IsNullOrEmpty(detail.GetValue<string>("packname")))
                {
                    UIUtils.CheckAlert(true, "订单存在配码，明细格式下不能进行配码操作。");
                    return false;
                }
            }
            return true;
        }

        //加载操作类型(按了,订单,请购等之后调用)
        //SetColumnDefault表示是否将默认值设置到明细中每行
        protected virtual void LoadOperationInfos(XWSelectorEdit BControl, string vchtype, string HeadDefaultValue, bool SetColumnDefault)
        {
            IList opinfolist = null;
            // For types "223", "221" and "234" with a selector value starting "00004", no list is
            // fetched, so the barter type dropdown is emptied.
            if ((vchtype == "223" || vchtype == "221" || vchtype == "234") && BControl.Value != null && !string.IsNullOrEmpty(BControl.Value.ToString()) && BControl.Value.ToString().Substring(0, 5) == "00004")
            {
            }
            else
            {
                // A null selector value is sent as an empty string.
                opinfolist = _BillService.GetOperationInfos(int.Parse(vchtype), BControl.Value != null ? BControl.Value.ToString() : "");
            }
            if (opinfolist == null)
            {
                _BillForm.BarterType.DataSource = null;
            }
            else
            {
                string colvalues = "", colopidstr = "";
                VchUtils.GetOpTypeDataSource(opinfolist, out colvalues, out colopidstr);
                // An empty option list returns before the header or the grid column is touched.
                if (string.IsNullOrEmpty(colvalues)) return;//当进/销方机构类型与vch进销方机构类型不符时不允许修改经营方式.

                // The header dropdown is refreshed only when draft is not 2, or the type is "251"
                // or "252". The explicit default wins over colopidstr.
                if (_BillData.GetValue<int>("draft") != 2 || _VchType=="251"||_VchType=="252") //退回
                {
                    _BillForm.BarterType.DataSource = opinfolist;
                    if (string.IsNullOrEmpty(HeadDefaultValue))
                        _BillForm.BarterType.Value = colopidstr;
                    else
                        _BillForm.BarterType.Value = HeadDefaultValue;
                       
                }

                DressGrid curGrid = _BillForm.Grid;
                //处理单据明细表的经营方式
                DropDownColumn coloptype = (DropDownColumn)curGrid.Columns["opid"];
                // A missing or hidden opid column stops the work, so the rows are left unchanged.
                if (coloptype == null || !coloptype.IsVisible) return;
                coloptype.DataTextField = "opername";
                coloptype.DataValueField = "opid";
                coloptype.DataSource = opinfolist;
                coloptype.DefaultValue = colopidstr;
                if (curGrid.RecordCount == 0) return;
                // Every row is rewritten, and its opid is overwritten only when SetColumnDefault
                // is true. A null row ends the loop early.
                for (int i = 0; i < curGrid.RecordCount; i++)
                {
                    IHashObject ptype = curGrid.GetRowData(i);
                    if (ptype == null) return;
                    if (SetColumnDefault)
                        ptype["opid"] = colopidstr;
                    curGrid.ModifyRowData(i, ptype);
                }
            }
        }
        #endregion
    }
    #endregion   
}
