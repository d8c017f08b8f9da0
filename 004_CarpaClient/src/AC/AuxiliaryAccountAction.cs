/*
 * Builds a dialog of auxiliary-accounting selectors and collects the user's choices. Initialize
 * maps user codes to field templates and creates one selector per matching entry of
 * ServerContext["assist"]. Each selector is prefilled from the parent form's selected row or from
 * ServerContext["assistitem"] and added to the SelectorList panel. DoConfirm requires a value in
 * every selector, then fills ReturnValue and auxiliaryStr and closes with DoOk. Caltotal and
 * Calqty keep quantity, price and total consistent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;
using CarpaServer.Common;
using CarpaClient.Utils;

namespace CarpaClient.AC
{
    public class AuxiliaryAccountAction : PageAction<AuxiliaryAccountForm, AuxiliaryAccountServiceProxy>
    {
        public AuxiliaryAccountAction(AuxiliaryAccountForm form)
            : base(form)
        { 
        }
        public AuxiliaryAccountAction()
        {
        }
        protected override AuxiliaryAccountForm CreateForm()
        {
            return GamlReader.LoadForm<AuxiliaryAccountForm>("AC/AuxiliaryAccount.gaml");
        }
        /// <summary>
        /// ReturnValue holds one hash per confirmed selector, in panel order. It is cleared and
        /// rebuilt on each DoConfirm, and only this class sets it.
        /// </summary>
        private IList<IHashObject> _returnValue;
        public IList<IHashObject> ReturnValue
        {
            get { return _returnValue; }
            private set { _returnValue = value; }
        }
        /// <summary>
        /// data holds the whole form's SaveData result from the last DoConfirm.
        /// </summary>
        public IHashObject data { get; set; }
        /// <summary>
        /// auxiliaryStr joins labels and display names with full-width semicolons, e.g.
        /// "【A】：x；【B】：y".
        /// </summary>
        public string auxiliaryStr { get; private set; }
        public override void Initialize()
        {
            base.Initialize();

            ReturnValue = new List<IHashObject>();

            // VerifyID gets the page's stypeid only when innerstypesaleralation is 1, otherwise an
            // empty value. CreateSelector reads it for the Stype selector, so it must be set
            // before GetParamsToSelector runs.
            Form.VerifyID.Value = SysData.innerstypesaleralation == 1 ? PageParams.GetValue<string>("stypeid") : "";
            Form.Numberlist.IsVisible = PageParams.GetValue<bool>("isvisiable", false);// 定制台账类型的编辑框是否显示,默认不显示
            GetParamsToSelector();
        }

        /// <summary>
        /// ControlList holds the templates of the selectors actually created. DoConfirm walks it
        /// and finds each selector by Name plus UserCode.
        /// </summary>
        private IList<AuxiliaryField> ControlList { get; set; }
        /// <summary>
        /// editName is the name of the last selector created; dolaoded focuses that selector.
        /// </summary>
        string editName = string.Empty;

        #region 生成辅助核算选择器
        private void GetParamsToSelector()
        {
            Dictionary<string, AuxiliaryField> newcontrols = RegisterBaseControl();
            VPanel panel = Form.FindControl<VPanel>("SelectorList");
            ControlList = new List<AuxiliaryField>();
            int index = 0;
            // Each "assist" entry supplies usercode, fullname (the label) and ascids (the
            // selector's filter). Entries with no fields, or whose usercode has no template, are
            // skipped.
            foreach (IHashObject obj in ServerContext["assist"] as IList)
            {
                IHashObject o = obj;
                if (obj == null)
                {
                    o = new HashObject();
                }
                if (o.Count <= 0)
                {
                    continue;
                }
                AuxiliaryField field = null;
                if(!newcontrols.TryGetValue(obj["usercode"].ToString(),out field))
                {
                    continue;
                }
                field.Label = obj["fullname"].ToString();
                field.Value = obj["ascids"].ToString();
                field.UserCode = obj["usercode"].ToString();
                XWSelectorEdit selector = CreateSelector(field);
                editName = selector.Name;
                GetEditValue(ref field);
                // The selector is prefilled only when GetEditValue found a match, which sets both
                // TypeId and FullName.
                if (field.TypeId != null && field.FullName != null)
                {
                    Form.DataController.SetValue(selector.DataField, field.TypeId);
                    Form.DataController.SetValue(selector.DisplayField, field.FullName);
                    selector.Value = field.TypeId;
                }
                // index counts the selectors placed so far, so they enter Form.Controls at the
                // front in creation order.
                if (Form.Controls.IndexOf(selector) < 0)
                {
                    Form.Controls.Insert(index, selector);
                }
                index++;
                panel.Items.Add(selector);
                VSpacer spacer = new VSpacer();
                spacer.Height = 4;
                panel.Items.Add(spacer);
                ControlList.Add(field);
            }
            // The panel renders once, after every selector and 4-unit spacer has been added.
            panel.Render();
        }
        /// <summary>
        /// 得到编辑框的值
        /// </summary>
        /// <param name="field"></param>
        private void GetEditValue(ref AuxiliaryField field)
        {
            // When billnumberid is missing or 0 or less, values come from the parent form's
            // selected row; otherwise they come from the server's "assistitem". A match needs both
            // displayfield and datafield equal to the template's fields, and the first match wins.
            IList objs = PageParams.GetValue<int>("billnumberid", 0) <= 0 ? GetParentAssistItem() : ServerContext["assistitem"] as IList;
            foreach (IHashObject dic in objs)
            {
                if (field.DisplayField == dic["displayfield"].ToString() && field.DataField == dic["datafield"].ToString())
                {
                    field.TypeId = dic["typeid"];
                    field.FullName = dic["fullname"];
                    break;
                }
            }
        }
        /// <summary>
        /// 获取父窗口中选中行的辅助核算记录
        /// </summary>
        /// <returns></returns>
        private IList GetParentAssistItem()
        {
            IList assistitem = new HashObjectList();
            // A formtype of "temp" (case-insensitive) means the parent is
            // Ac_VoucherCommonlyBillForm. Its row is read through its action at the Grid's
            // selected index.
            if (PageParams.ContainsKey("formtype") && PageParams["formtype"].ToString().ToLower().Equals("temp"))
            {
                Ac_VoucherCommonlyBillForm parentform = Form.ParentForm as Ac_VoucherCommonlyBillForm;
                Ac_VoucherCommonlyBillAction parentAction = parentform.Action as Ac_VoucherCommonlyBillAction;
                XWGrid grid = Form.ParentForm.FindControl<XWGrid>("Grid");
                int rowindex = grid.SelectedRowIndex;
                IHashObject data = parentAction.GetRowData(rowindex);
                if (!data.ContainsKey("assistitem"))//如果没有辅助项信息则返回空的辅助项记录
                    return assistitem;
                // A row holding assistitem as null yields an empty list.
                return (data["assistitem"] ?? new HashObjectList()) as IList;
            }
            else
            {
                IHashObject data = new HashObject();
                // Any parent other than VoucherBillForm or SpecialtyUIVoucherBill leaves data
                // empty, so an empty list is returned.
                if (Form.ParentForm is VoucherBillForm)
                {
                    VoucherBillForm parentform = Form.ParentForm as VoucherBillForm;
                    VoucherBillAction parentAction = parentform.Action as VoucherBillAction;
                    XWGrid grid = Form.ParentForm.FindControl<XWGrid>("Grid");
                    int rowindex = grid.SelectedRowIndex;
                    data = parentAction.GetRowData(rowindex);
                }
                else if (Form.ParentForm is SpecialtyUIVoucherBill)
                {
                    SpecialtyUIVoucherBill parentform = Form.ParentForm as SpecialtyUIVoucherBill;
                    data = parentform.GridDataList[parentform.selectindex] as IHashObject;
                }
                if (data.ContainsKey("assistitem"))
                    return (data["assistitem"] ?? new HashObjectList()) as IList;
                else
                    return assistitem;
            }
        }
        #endregion

        /// <summary>
        /// 保存辅助核算列表，并返回至前台窗口
        /// </summary>
        public void DoConfirm(object sender, EventArgs e)
        {
            string auxiliaryString = string.Empty;
            IHashObject dataobj = new HashObject();
            // The form's data is saved before the loop and stored in data once all selectors are
            // processed.
            dataobj = Form.SaveData();
            if (ReturnValue != null) ReturnValue.Clear();
            for (int i = 0; i < (ControlList ?? new List<AuxiliaryField>()).Count; i++)
            {
                AuxiliaryField field = ControlList[i];
                XWSelectorEdit selector = Form.FindControl<XWSelectorEdit>(field.Name + field.UserCode);
                if (selector == null) continue;
                // An empty selector value triggers CheckError, with the selector's label in the
                // message.
                UIUtils.CheckError(string.IsNullOrEmpty((selector.Value??"").ToString()), string.Format("辅助核算的{0}不能为空！",selector.Label));
                field.TypeId = selector.Value;
                field.FullName = Form.DataController.GetValue(selector.DisplayField);
                // ToHashObj(true) turns the field into a hash, and assistname copies its label.
                IHashObject temp = field.ToHashObj(true) ?? new HashObject();
                temp["assistname"] = temp.GetValue<string>("label");
                (ReturnValue ?? new List<IHashObject>()).Add(temp);
                // Each part starts with "；【", and TrimStart then removes the leading separator.
                // For example, selectors A=x and B=y give "【A】：x；【B】：y".
                auxiliaryString +="；【"+ selector.Label + "】：" + Form.DataController.GetValue(selector.DisplayField).ToString();
            }
            auxiliaryStr = auxiliaryString.TrimStart('；');

            data = dataobj;
            Form.DoOk();
        }

        #region 创建辅助核算选择控件
        /// <summary>
        /// 创建辅助核算选择控件
        /// </summary>
        /// <param name="auxi"></param>
        /// <returns></returns>
        private XWSelectorEdit CreateSelector(AuxiliaryField auxi)
        {
            XWSelectorEdit selector = new XWSelectorEdit();
            // Name, DataField and DisplayField get the UserCode appended. For code "01" that gives
            // "Stype01", "stypeid01" and "sfullname01", and DoConfirm looks the selector up by the
            // same Name plus UserCode.
            selector.Name = auxi.Name + auxi.UserCode;
            selector.DataField = auxi.DataField + auxi.UserCode;
            selector.DisplayField = auxi.DisplayField + auxi.UserCode;
            selector.Label = auxi.Label;
            selector.LabelAlignLength = 4;
            selector.TypeName = auxi.TypeName;
            selector.Width = 168;
            selector.AutoFocusNext = true;
            selector.Tag = auxi.Tag;
            // ascids is passed both as a selector page parameter and in the Params string.
            selector.SelectorPageParams["ascids"] = auxi.Value;
            selector.Params = "ascids=" + auxi.Value;
            // The Stype selector (code "01") also carries verifyid. When innerstypesaleralation is
            // 1, its Params string is replaced by the verifyid filter, so ascids drops out of
            // Params.
            if (auxi.Name == "Stype")
            {
                selector.SelectorPageParams["verifyid"] = Form.VerifyID.Value;
                if (SysData.innerstypesaleralation == 1) //内外部往来关
                    selector.Params = "verifyid=" + Convert.ToString(Form.VerifyID.Value);
            }
            // isvoucher=1 is added only when the LIMIT_AC_ASSISTCHECKITEMSLIMIT flag is false.
            if (!Limit.LIMIT_AC_ASSISTCHECKITEMSLIMIT)
            {
                selector.SelectorPageParams.Add("isvoucher", 1);
            }
            return selector;
        }
        #endregion
        #region 基础资料控件字典，用于得到辅助核算字段名

        /// <summary>
        /// Codes "01" to "04" map to fixed templates; each entry from AssistCount adds one more.
        /// Dictionary.Add throws on a repeated key, for example two entries with the same usercode.
        /// </summary>
        private Dictionary<string, AuxiliaryField> RegisterBaseControl()
        {
            Dictionary<string, AuxiliaryField> temp = new Dictionary<string, AuxiliaryField>();
            temp.Add("01", new AuxiliaryField() { TypeName = "rtstype", Name = "Stype", DisplayField = "sfullname", DataField = "stypeid",Tag = "del" });
            temp.Add("02", new AuxiliaryField() { TypeName = "rtdtype", Name = "Dtype", DisplayField = "dfullname", DataField = "dtypeid", Tag = "del" });
            temp.Add("03", new AuxiliaryField() { TypeName = "rtetype", Name = "Etype", DisplayField = "efullname", DataField = "etypeid", Tag = "del" });
            temp.Add("04", new AuxiliaryField() { TypeName = "rtbtype", Name = "Btype", DisplayField = "bfullname", DataField = "btypeid", Tag = "del" });
            IList items = Service.AssistCount();
            for (int i = 0; i < items.Count; i++)
            {
                IHashObject obj = items[i] as IHashObject;
                if (obj == null || obj.Count <= 0)
                {
                    continue;
                }
                string usercode = obj.GetValue<string>("usercode", "");
                // A usercode of "05" gives Name "DiyType05", DisplayField "diyfullname05" and
                // DataField "diytypeid05".
                temp.Add(usercode, new AuxiliaryField() { TypeName = "aassistdetailscolumn", Name = "DiyType" + usercode, DisplayField = "diyfullname" + usercode, DataField = "diytypeid" + usercode,Tag = "del" });
            }
            return temp;
        }
        #endregion



        /// <summary>
        /// Recomputes the total from quantity and price. The quantity string's integer part is cut
        /// to 13 digits. If the integer part is longer than 13, the fraction is dropped too, so
        /// "12345678901234.5" becomes "1234567890123".
        /// </summary>
        internal void Caltotal(object sender, EventArgs e)
        {
            IHashObject dataobj = Form.SaveData();
            //指定控件不是从Form中获得，需判断是否为空
            if (dataobj == null) return;
            string qty = dataobj.GetValue<string>("qty","0");
            string intpart="";
            string strqty = "";
            if(qty!=null)
            { 
                int indq = qty.IndexOf('.');
                if(indq<0)
                {
                    intpart = qty;
                    strqty = intpart.Length > 13 ? intpart.Substring(0, 13) : intpart;
                }
                else
                {
                    intpart = qty.Substring(0,indq);
                    strqty = intpart.Length > 13 ? intpart.Substring(0, 13) : intpart + qty.Substring(indq);
                }
            }
            decimal qty1 = 0;
            if (string.IsNullOrEmpty(strqty)) qty1 = 0;
            else qty1 = Convert.ToDecimal(strqty).ToQty();
            decimal pric = dataobj.GetValue<decimal>("pric", 0);
            pric = pric.ToPrice();
            string totalstr = "0";
            // With a non-negative price, the total is qty1 times price, formatted by
            // ToTotalDisplay. If its integer part exceeds 13 digits, an alert is shown and
            // execution falls through to zero price and total. Otherwise all three values are
            // written and the method returns.
            if (pric >= 0)
            { 
                    totalstr = (qty1 * pric).ToTotalDisplay();
                    int indq1 = totalstr.IndexOf('.');
                    string intpart1="";
                    if (indq1 < 0) intpart1 = totalstr;
                    else intpart1 = totalstr.Substring(0, indq1);
                    if (intpart1.Length > 13)
                    {
                        UIUtils.CheckAlert(true, "计算出的金额的整数部分将超过13位，请调整。");
                    }
                    else
                    {
                        Form.countname.Value = qty1;
                        Form.pricname.Value = pric;
                        Form.totalname.Value = totalstr;
                        return;
                    }
            }
            else
            {
                // A negative price gets an alert; the quantity is kept, and price and total are
                // reset to 0 below.
                UIUtils.CheckAlert(true, "单价必须大于0");
            }
            Form.countname.Value = qty1;
            Form.pricname.Value = 0;
            Form.totalname.Value = 0;
        }

        /// <summary>
        /// Recomputes the price from quantity and total. The total string is truncated the same way
        /// as the quantity in Caltotal.
        /// </summary>
        internal void Calqty(object sender, EventArgs e)
        {
            IHashObject dataobj = Form.SaveData();
            //指定控件不是从Form中获得，需判断是否为空
            if (dataobj == null) return;
            decimal qty = dataobj.GetValue<decimal>("qty", 0);
            qty = qty.ToQty();
            string totalstr = dataobj.GetValue<string>("total","0");
            string intpart = "0";
            string strtotal = "0";
            if(totalstr!=null)
            { 
                int indq = totalstr.IndexOf('.');
                if(indq<0)
                { 
                    intpart = totalstr;
                    strtotal = intpart.Length > 13 ? intpart.Substring(0, 13) : intpart;
                }
                else
                {
                    intpart = totalstr.Substring(0, indq);
                    strtotal = intpart.Length > 13 ? intpart.Substring(0, 13) : intpart + totalstr.Substring(indq);
                }
            }

            decimal total = string.IsNullOrEmpty(strtotal) ? 0 : Convert.ToDecimal(strtotal).ToTotal();
            string prictemp = "0";
            // When total and quantity have opposite signs, an alert is shown and price and total
            // are reset to 0.
            if (total * qty < 0)
            {
                UIUtils.CheckAlert(true, "计算出的单价必须大于0");
                Form.countname.Value = qty;
                Form.pricname.Value = 0;
                Form.totalname.Value = 0;
                return;
            }
            // A zero quantity leaves the price at "0". Otherwise, total 10 and quantity 4 give
            // prictemp "2.5".
            if (qty != 0)
            {
                prictemp = (total / qty).ToString();
            }
            int indpric = prictemp.IndexOf('.');
            string intpric = "";
            if (indpric < 0) intpric = prictemp;
            else intpric = prictemp.Substring(0,indpric);
            // A price whose integer part is longer than 13 digits is rejected, and price and total
            // are reset to 0.
            if(intpric.Length>13)
            {
                UIUtils.CheckAlert(true, "计算出的单价的整数部分将超过13位，请调整。");
                Form.countname.Value = qty;
                Form.pricname.Value = 0;
                Form.totalname.Value = 0;
            }
            else
            {
                Form.countname.Value = qty.ToQty();
                Form.pricname.Value = prictemp;
                Form.totalname.Value = total;
            }
        }

        #region 窗体加载完毕后，解决第一次加载框拖出的辅助项文本框不获得焦点的问题。
        /// <summary>
        /// Focuses the last selector created, if any, once the form has loaded.
        /// </summary>
        internal void dolaoded(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(editName))
                if (Form.FindControl<XWSelectorEdit>(editName) != null) Form.FindControl<XWSelectorEdit>(editName).Focus();
        }
        #endregion
    }
    /// <summary>
    /// 辅助核算字段
    /// </summary>
    public class AuxiliaryField : ObjectHashMapper
    {
        public string TypeName;
        public string DisplayField;
        public string DataField;
        public string Value;
        public string Name;
        public string Label;
        public string UserCode;
        /// <summary>
        /// TypeId and FullName hold the chosen id and display name, set by prefill in GetEditValue
        /// or by DoConfirm.
        /// </summary>
        public object TypeId;
        public object FullName;
        public object Tag;
    }
}
