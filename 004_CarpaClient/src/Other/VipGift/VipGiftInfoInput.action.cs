/*
 * Edits one gift record: a product chosen through two linked selectors (name and code), a date
 * range, gift and per-member limit quantities, and a comment. The bosState page parameter decides
 * the mode. Insert starts from a cleared form; any other state loads the record through
 * GetVipGifts, fills the controls and then applies the read-only rules. DoSave validates with
 * CheckData, adds the operator, the mode and the record ID, and calls SaveVipGiftInfo; afterwards
 * it clears the form for the next entry in Insert mode, or closes it otherwise. The print handler
 * adds the gift name to the report header.
 */
using CarpaServer.Other.VipGift.Proxy;
using System;
using System.Windows;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using GraspControls;
using GraspControls.Tc;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Tc;


namespace CarpaClient.Other.VipGift {
    public class VipGiftInfoInputAction : PageAction<VipGiftInfoInputForm, VipGiftInfoInputServiceProxy> {
      
        /// <summary>
        /// Read from PageParams on every access, so changing bosState changes how every later
        /// branch behaves.
        /// </summary>
        public BillOpenState billOpenState {
            get { 
              return (BillOpenState) base.PageParams.GetValue<int>("bosState");
              }
        }

        public VipGiftInfoInputAction(VipGiftInfoInputForm form) : base(form) {
        }

        public VipGiftInfoInputAction() {
        }

        protected override VipGiftInfoInputForm CreateForm() {
            return GamlReader.LoadForm<VipGiftInfoInputForm>("Other/VipGift/VipGiftInfoInput.gaml");
        }
        
        public override void Initialize() {
            base.Initialize();
            InitData();
        }

        private void InitData() {
        
            // When either selector's text is emptied, PtypeChange clears both selectors so they
            // stay in step.
            this.Form.PFullName.Change += new EventHandler(PtypeChange);
            this.Form.PUserCode.Change += new EventHandler(PtypeChange);
     
            //选择器设定
            var selfsel = Form.PFullName.Selector as GraspSelector;
            // Adding TcSelectorSelected to the existing delegate keeps the handlers already there.
            // A pick in either box then fills both boxes.
            selfsel.bindDataSelf = selfsel.bindDataSelf + TcSelectorSelected;
            selfsel = Form.PUserCode.Selector as GraspSelector;
            selfsel.bindDataSelf = selfsel.bindDataSelf + TcSelectorSelected;
                        
            // Each edit looks up its mode by its own TypeName and ModeName. Closed, Opened, Marker
            // and IsBaseInfo are added and SelectLocate is removed; the code edit gets the same
            // units.
            Form.PFullName.Mode = GraspSelectorManager.FindSelector(Form.PFullName.TypeName, Form.PFullName.ModeName);
            Form.PFullName.Mode.Units.Add(SelectorUnit.Closed);
            Form.PFullName.Mode.Units.Add(SelectorUnit.Opened);
            Form.PFullName.Mode.Units.Add(SelectorUnit.Marker);
            Form.PFullName.Mode.Units.Remove(SelectorUnit.SelectLocate);
            Form.PFullName.Mode.Units.Add(SelectorUnit.IsBaseInfo);
            
            
            Form.PUserCode.Mode = GraspSelectorManager.FindSelector(Form.PUserCode.TypeName, Form.PUserCode.ModeName);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.Closed);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.Opened);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.Marker);
            Form.PUserCode.Mode.Units.Remove(SelectorUnit.SelectLocate);
            Form.PUserCode.Mode.Units.Add(SelectorUnit.IsBaseInfo);
            
            
            // Both quantity boxes share the quantity decimal scale.
            Form.QtyGift.DecimalScale = Form.QtyLimit.DecimalScale = DitDefInfo.DitQty;
            if (billOpenState == BillOpenState.Insert) {
                FormClearNdx();
            } else {
                // The current PageParams identify the record. Only the first returned row is used,
                // and its product is looked up in the base-info cache by ptypeid before being
                // pushed into both selectors.
                Service.GetVipGifts(PageParams, dataList =>
                {
                  if (dataList != null && dataList.Count > 0) {
                      var data = (IHashObject)dataList[0];
                      var ptypeinfo = AppUtilsClient.GetbaseInfoCach("ptype", data.GetValue<string>("ptypeid"));
                      DealPtypeInfo(ptypeinfo);
                      Form.DateBegin.Text = data.GetValue<string>("date_begin");
                      Form.DateEnd.Text = data.GetValue<string>("date_end");        
                      Form.QtyUsed.Value = FormatData.QtyToString(data.GetValue<decimal>("qty_used"));
                      Form.QtyLimit.Text = FormatData.QtyToString(data.GetValue<decimal>("qty_limit"));
                      Form.QtyGift.Text = data.GetValue<string>("qty_gift");
                      Form.Comment.Text = data.GetValue<string>("comment");                                            
                  }
                  // This runs inside the callback, even when no rows come back, because the
                  // read-only rules depend on QtyUsed, which is only set once the record has
                  // loaded.
                  SetControlsReadonly();
                });                                    
            }
            //按钮事件
            Form.BtnSave.Click += new EventHandler(DoSave);
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
            Form.limit.Value=769;
            // The operation flags combine Insert and Modify.
            Form.limittype.Value=OperatorLimit.Insert|OperatorLimit.Modify;
        }

        
        /// <summary>
        /// In the Closed state all seven input controls become read-only. For an existing record
        /// with QtyUsed above zero, only QtyGift and Comment stay editable. No branch sets a
        /// control back to editable, so in any other case the controls keep their form defaults.
        /// </summary>
        private void SetControlsReadonly() {
            
            //非营业状态下,不允许修改
            if (billOpenState == BillOpenState.Closed) {
                Form.PFullName.IsReadOnly = true;
                Form.PUserCode.IsReadOnly = true;
                Form.DateBegin.IsReadOnly = true;
                Form.DateEnd.IsReadOnly = true;
                Form.QtyGift.IsReadOnly = true;
                Form.QtyLimit.IsReadOnly = true;
                Form.Comment.IsReadOnly = true;
            } else {
                //已经有使用记录，不允许修改
                if (billOpenState != BillOpenState.Insert && Convert.ToDouble(Form.QtyUsed.Value) > 0) {
                    Form.PFullName.IsReadOnly = true;
                    Form.PUserCode.IsReadOnly = true;
                    Form.DateBegin.IsReadOnly = true;
                    Form.DateEnd.IsReadOnly = true;
                    Form.QtyGift.IsReadOnly = false;
                    Form.QtyLimit.IsReadOnly = true;
                    Form.Comment.IsReadOnly = false;
                }
            }
        }

        //保存
        public void DoSave(object sender, EventArgs e) {
                  
           if (!CheckData()) {
                return;
           }

           // "A" is used only for Insert; every other state, including Closed, sends "M".
           var mode = billOpenState == BillOpenState.Insert?"A":"M";
           // Keys set after SaveData overwrite the form's own values. FGUID comes from the page's
           // ID parameter and is empty when that parameter is absent.
           var saveParam = Form.SaveData();
           saveParam["OperatorID"] = global::CarpaClient.UserInfo.UserID;
           saveParam["DealMode"] = mode;
           saveParam["FGUID"] = PageParams.GetValue<string>("ID", string.Empty);
           saveParam["unit"] = 0;                         
           // When no date is picked, an empty string is sent; otherwise the date is sent as
           // yyyy-MM-dd.
           saveParam["date_begin"] = !Form.DateBegin.Date.HasValue ? "" : Convert.ToDateTime(Form.DateBegin.Date).ToString("yyyy-MM-dd"); //并改变日期格式为yyyy-MM-dd
           saveParam["date_end"] = !Form.DateEnd.Date.HasValue ? "" : Convert.ToDateTime(Form.DateEnd.Date).ToString("yyyy-MM-dd");
           // The form values are merged into PageParams, so the service receives the page
           // parameters plus every saved field.
           saveParam.CopyTo(PageParams);
           Service.SaveVipGiftInfo(PageParams, returnParam =>
           {
               // A non-empty @retmsg is passed to UIUtils.CheckError as an error message before
               // the form is cleared or closed.
               var retmsg = returnParam.GetValue<string>("@retmsg", string.Empty);
               UIUtils.CheckError(!retmsg.Empty(), retmsg);
               if (billOpenState == BillOpenState.Insert) {
                   //新建后，清空数据
                   FormClearNdx();
               } else {
                   Form.Close();
               }
           });           
        }

        //清空数据
        private void FormClearNdx() {
            
            // Both dates reset to the login date and all quantities to zero. Only the Text of the
            // two selectors is blanked here.
            Form.DateBegin.Text = UserInfo.LoginDate;
            Form.DateEnd.Text = UserInfo.LoginDate;
            Form.QtyUsed.Value = 0;
            Form.QtyLimit.Text = "0";
            Form.QtyGift.Text = "0";
            Form.Comment.Text = "";
            Form.PUserCode.Text = "";
            Form.PFullName.Text = "";
        }

        //检查输入
        private bool CheckData() {

            // The checks run in order. The first one that fails shows its message, focuses its
            // field and returns false.
            if (Form.PFullName.Text == string.Empty) {
                GraspMessageBox.Show("礼品名称不能为空！");
                Form.PFullName.Focus(true);
                return  false;
            }

            if (Form.PUserCode.Text == string.Empty) {

                GraspMessageBox.Show("礼品编号不能为空！");
                Form.PUserCode.Focus(true);
                return false;
            }

            // Only an empty box or the exact text "0" is rejected here.
            if (Form.QtyGift.Text == string.Empty || Form.QtyGift.Text == "0") {
                GraspMessageBox.Show("赠送数量不能为零或负数！");
                Form.QtyGift.Focus(true);
                return false;
            }

            // The check is numeric and is skipped when the limit is empty. For example, a limit of
            // 5 with a gift quantity of 3 is rejected.
            if (Form.QtyLimit.Text != string.Empty && Convert.ToDouble(Form.QtyLimit.Text) > Convert.ToDouble(Form.QtyGift.Text)) {
                GraspMessageBox.Show("每会员限领数量不能大于赠送数量！");
                Form.QtyLimit.Focus(true);
                return false;
            }

            var beg = Form.DateBegin.Date;
            var end = Form.DateEnd.Date;
            // The range is compared only when both dates are set.
            if (beg.HasValue && end.HasValue && beg > end) {
                GraspMessageBox.Show("【开始日期】不能大于【结束日期】！");
                Form.DateBegin.Focus(true);
                return false;
            }
            return true;
        }

        #region 礼品名称/编码事件段

        //礼品名称/编号事件，文本输入框中的内容清空时，表格数据也应该清空
        
        internal void PtypeChange(object sender, EventArgs e) {
        // The handler acts only when the text trims to empty; whitespace alone counts as cleared.
        // An empty HashObject has no ptypeid, so DealPtypeInfo clears both selectors.
        var edit = sender as GraspXWSelectorEdit;
        if (!edit.Text.Trim().Equals(string.Empty)) {
               return;
             }
        DealPtypeInfo(new HashObject());
        }

        /// <summary>
        /// 处理返回的结果
        /// </summary>
        private void DealPtypeInfo(IHashObject data) {

            // A missing or empty ptypeid clears the Value and Text of both selectors. Otherwise
            // both get the same id, with the name or code text taken from the data.
            var ptypeId = data.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(ptypeId)) { //没有选择 
                Form.PFullName.Value = Form.PUserCode.Value = null;
                Form.PFullName.Text = Form.PUserCode.Text = "";
            } else { 
                SetSelectorEdit(Form.PFullName, ptypeId, data.GetValue<string>("pfullname"));
                SetSelectorEdit(Form.PUserCode, ptypeId, data.GetValue<string>("pusercode"));
            }
        }

        /// <summary>
        /// 为选择框设置值
        /// </summary>
        public bool SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text) {
            // Returns false when the edit is null or already holds the same value, compared as
            // strings; in that case the text is left as it is. Otherwise it sets Value and Text,
            // writes the bound fields and returns true.
            if (edit == null) {
                return false;
            }

            if (Convert.ToString(edit.Value) == Convert.ToString(value)) {
                Form.QtyGift.Focus(true);
                return false;
            }

            edit.Value = value;
            edit.Text = text;

            // DisplayField receives the text and DataField receives the id, both through the
            // edit's own form data controller.
            if (edit.DisplayField != null) {
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            }
            if (edit.DataField != null) {
                edit.Form.DataController.SetValue(edit.DataField, value);
            }

            // Focus moves to QtyGift whether or not the value changed.
            Form.QtyGift.Focus(true); //为了设置数量的小数位数

            return true;
        }

        #endregion

        #region 商品通用选择器事件
        //通用商品选择器事件
        internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
            // Only the first row is used; an empty list or a null first row is ignored.
            if (list.Count == 0 || list[0] == null) {
                return;
            }

            var item = list[0];
            var ptypeId = list[0].GetValue<string>("ptypeid", string.Empty);

            SetSelectorEdit(Form.PFullName, ptypeId, item.GetValue<string>("pfullname"));
            SetSelectorEdit(Form.PUserCode, ptypeId, item.GetValue<string>("pusercode"));
        }

        #endregion

        #region 报表打印事件

        //报表打印
        internal void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e) {
            // The insert position stays -1 unless a field named as the gift code is found. In that
            // case nothing is inserted.
            var index = -1;
            var atypedetails = new MasterFieldData {
                dataField = "atypedetails",
                hasValue = true,
                isFooter = true,
                name = "礼品名称",
                value = Form.PFullName.Text
            };

            foreach (var d in e.MasterFields) {
                if (d.name == "礼品编号") {
                    // The new field goes directly after the code field. For example, a code field
                    // at index 2 places the name at index 3.
                    index = e.MasterFields.IndexOf(d) + 1;
                    break;
                }
            }

            if (index != -1 && atypedetails != null) {
                e.MasterFields.Insert(index, atypedetails);                
            }
            
        }

        #endregion
    }
}
