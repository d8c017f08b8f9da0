/*
 * Edits the stored data type of one custom field. The field is picked in DrpSetCustom, and its
 * group id comes from the "selfbtid" page parameter. When the dialog opens and each time a field
 * is picked, the stored settings are fetched asynchronously with GetBaseInfoCustom and loaded into
 * the type, length, decimals and required controls. Changing either type drop-down decides which
 * panels are visible and which length and decimals apply. Saving builds a record from the form,
 * maps the chosen type to stored codes, fetches the stored settings again, and picks one of two
 * save calls depending on whether the type changed. It then reports the outcome through PageParams
 * before closing.
 */
using CarpaServer.Custom.Proxy;
using System;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Custom
{
    /// <summary>
    /// Pairs the form with its service proxy. Every server call here takes a callback, so code
    /// written after a call runs before that call's result arrives.
    /// </summary>
    public class DoCustomBaseTypeAction : PageAction<DoCustomBaseTypeForm, DoCustomBaseTypeServiceProxy>
    {
        public DoCustomBaseTypeAction(DoCustomBaseTypeForm form)
            : base(form)
        {
        }

        public DoCustomBaseTypeAction()
        {
        }

        protected override DoCustomBaseTypeForm CreateForm()
        {
            return GamlReader.LoadForm<DoCustomBaseTypeForm>("Custom/DoCustomBaseType.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The title is the "title" page parameter passed through AppUtilsClient.CopyLeft with
            // a limit of 28, wrapped in 【】 and followed by 设置 (settings).
            base.Form.Title = "【" + AppUtilsClient.CopyLeft(PageParams.GetValue<string>("title"), 28) + "】设置";
            // Loads the stored settings of the initially selected field, so the form opens showing
            // its current type just as if the user had picked it.
            DoCkChange(base.Form.DrpSetCustom, new EventArgs());
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // Starts from the form's bound values, then sets the keys the server needs that are
            // not plain bindings.
            var data = Form.SaveData();
            // controlname and caption both come from the selected DrpSetCustom item: its Value and
            // its display Text respectively.
            data["controlname"] = Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex].Value;
            data["groupid"] = PageParams.GetValue<int>("selfbtid", 0);
            data["caption"] = Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex].Text;
            data["matchfieldslist"] = -1; //-1为不设置  不传
            data["layouttype"] = 2;
            // The required flag is sent as 0 or 1 rather than as a bool.
            data["must"] = Form.CkMust.IsChecked == false ? 0 : 1;
            // Index 2 of DrpNumerType is the amount entry. It forces fielddatatype 3 and clears
            // basictypeother, so the type read next is 0 and no option or self-built mapping
            // applies.
            if (Form.DrpNumerType.SelectedIndex == 2)//金额类型
            {
                data["fielddatatype"] = 3;
                data["basictypeother"] = 0;
            }
            // type is read once here. The blocks below test this captured value even where they
            // overwrite basictypeother in data.
            var type = data.GetValue<int>("basictypeother", 0);
            // Codes from 100001 up are self-built types and are also sent as otherfielddatatype;
            // every other type sends 0.
            if (type >= 100001)//自建类型
            {
                data["otherfielddatatype"] = type;
            }
            else
            {
                data["otherfielddatatype"] = 0;
            }
            // The numeric choice is recognised by the item's Text, not by its index.
            if (Form.DrpNumerType.Items[Form.DrpNumerType.SelectedIndex].Text == "数值")
            {
                // Length and decimals are parsed from the editors' text, with 0 as the fallback.
                // CheckError receives the condition length <= decimals (for example length 10 with
                // 10 decimals) together with the message that length must exceed decimal places.
                UIUtils.CheckError(FormatData.ObjToInt32(Form.editLength.Text, 0) <= FormatData.ObjToInt32(Form.editXs.Text, 0), "数值长度必须大于小数位数");
                data["fielddatatype"] = 1;//数值
                data["basictypeother"] = 0;
                // numbertype is the DrpNumberType index, matching the 0-7 kinds handled in
                // DoDrpNumberTypeChange.
                data["numbertype"] = Form.DrpNumberType.SelectedIndex;
            }
            // Option-type selections are stored as text of length 256 with no decimals and
            // numbertype -1, plus a translated basictypeother code.
            if (type >= 3 && type <= 23)//3-23为选项型基本类型
            {
                data["fielddatatype"] = 0;//文本
                data["length"] = 256;
                data["digit"] = 0;
                data["numbertype"] = -1;
                data["basictypeother"] = type;
                // Maps the drop-down code to the stored code. Codes 3-12 shift down by two (7
                // becomes 5), 13, 14, 15 and 23 keep their value, 16 becomes 17, and 17-22 keep
                // the copy made just above.
                switch (type)
                {
                    case 3:
                        data["basictypeother"] = 1;
                        break;
                    case 4:
                        data["basictypeother"] = 2;
                        break;
                    case 5:
                        data["basictypeother"] = 3;
                        break;
                    case 6:
                        data["basictypeother"] = 4;
                        break;
                    case 7:
                        data["basictypeother"] = 5;
                        break;
                    case 8:
                        data["basictypeother"] = 6;
                        break;
                    case 9:
                        data["basictypeother"] = 7;
                        break;
                    case 10:
                        data["basictypeother"] = 8;
                        break;
                    case 11:
                        data["basictypeother"] = 9;
                        break;
                    case 12:
                        data["basictypeother"] = 10;
                        break;
                    case 13:
                        data["basictypeother"] = 13;
                        break;
                    case 14:
                        data["basictypeother"] = 14;
                        break;
                    case 15:
                        data["basictypeother"] = 15;
                        break;
                    case 16:
                        data["basictypeother"] = 17;
                        break;
                    case 23:
                        data["basictypeother"] = 23;
                        break;
                    default:
                        break;
                }
            }
            // Fetches the field's currently stored settings, so the new fielddatatype and
            // basictypeother can be compared with them before saving.
            Service.GetBaseInfoCustom(PageParams.GetValue<int>("selfbtid", 0), Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex].Value.ToString(),
                delegate(IHashObject obj)
                {
                    var objFielddatatype = obj.GetValue<Int32>("fielddatatype", 0);
                    var basictypeother = obj.GetValue<int>("basictypeother", 0);
                    // A change in either code first asks for confirmation that existing data will
                    // be cleared. It then saves with SaveCustomConfig and reports isChanged "Y"
                    // with the control name. An unchanged type saves with SaveCustomConfigNew and
                    // reports "N" with an empty name.
                    if (objFielddatatype != data.GetValue<int>("fielddatatype", 0) || basictypeother != data.GetValue<int>("basictypeother", 0))
                    {
                        GraspMessageBox.Confirm("修改数据类型，将会清除原有数据，确认继续吗？",delegate(bool ok)
                        {
                            if (ok == false)
                            {
                                // Declining ends here: nothing is saved and the dialog stays open.
                                return;
                            }
                            Service.SaveCustomConfig(data,delegate(int rs)
                            {
                                GraspMessageBox.Show("保存设置成功！",delegate()
                                {
                                    // The page parameters are set before DoOk, so the caller can
                                    // read whether the stored type changed and for which control.
                                    PageParams["isChanged"] = "Y";
                                    PageParams["controlName"] = data.GetValue<string>("controlname", string.Empty);
                                    this.Form.DoOk();
                                }); 
                            });
                        }); 
                    }
                    else{
                        Service.SaveCustomConfigNew(data,delegate(int rs) { 
                            GraspMessageBox.Show("保存设置成功！",delegate()
                            {
                                PageParams["isChanged"] = "N";
                                PageParams["controlName"] = "";
                                this.Form.DoOk();
                            }); 
                        });
                    }
                }); 
        }

        internal void DoDrpChange(object sender, EventArgs e)
        {
            // Changing the data-type drop-down only re-derives panel visibility and length
            // defaults. Unlike DoCkChange, it does not read back the stored type codes.
            ChangeType();
        }

        /// <summary>
        /// 根据类型获取长度和小数 
        /// </summary>
        private void ChangeType()
        {
            // Branches on the item's Text. 文本 (text) and 数值 (numeric) each get their own branch;
            // anything else (amount, date, option or self-built types) hides length, number kind
            // and decimals.
            var numerTypeItem = Form.DrpNumerType.Items[Form.DrpNumerType.SelectedIndex];
            if (numerTypeItem.Text == "文本")
            {
                var item = Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex];
                // The stored length is reused only when the field is already stored as plain text
                // (basictypeother 0 and fielddatatype 0). A stored 0, or any other stored type,
                // gives GetDefaultStrLength instead.
                Service.GetBaseInfoCustom(PageParams.GetValue<int>("selfbtid", 0), item.Value.ToString(), delegate(IHashObject obj)
                {
                    var length = obj.GetValue<int>("length", 0) == 0 ? GetDefaultStrLength() : obj.GetValue<int>("length", 0);
                    if (obj.GetValue<int>("basictypeother", 0) == 0 && obj.GetValue<int>("fielddatatype", 0) == 0)
                    {
                        Form.editLength.Value = length;
                    }
                    else
                    {
                        Form.editLength.Value = GetDefaultStrLength();
                    }
                });
                // These visibility changes happen at once; the length value arrives later, when
                // the callback runs.
                Form.LengthPanel.IsVisible = true;
                Form.NumerType.IsVisible = false;
                Form.XsPanel.IsVisible = false;
            }
            else if (numerTypeItem.Text == "数值")
            {
                Form.NumerType.IsVisible = true;
                Form.LengthPanel.IsVisible = true;
                Form.XsPanel.IsVisible = true;
                // Reapplies the length and decimal rules of the number kind currently selected.
                DoDrpNumberTypeChange(Form.DrpNumberType, new EventArgs());
            }
            else
            {
                Form.LengthPanel.IsVisible = false;
                Form.NumerType.IsVisible = false;
                Form.XsPanel.IsVisible = false;
            }
        }

        internal void DoCkChange(object sender, EventArgs e)
        {
            // Shows the type drop-down and required-flag panels each time a field is picked,
            // before the stored settings load.
            Form.numberDrp.IsVisible = true;
            Form.mustP.IsVisible = true;
            var item = Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex];
            Service.GetBaseInfoCustom(PageParams.GetValue<int>("selfbtid", 0), item.Value.ToString(),
                delegate(IHashObject obj)
                {
                    var fielddatatype = obj.GetValue<Int32>("fielddatatype", 0);
                    var basictypeother = obj.GetValue<int>("basictypeother", 0);
                    var otherfielddatatype = obj.GetValue<int>("otherfielddatatype", 0);
                    var length = obj.GetValue<int>("length", 0);
                    var numbertype = obj.GetValue<int>("numbertype", 0);
                    var digit = obj.GetValue<int>("digit", 0);
                    var must = obj.GetValue<bool>("must", false);
                    Form.CkMust.IsChecked = must;
                    // All three optional panels start hidden, and only the matching branch below
                    // reveals any of them.
                    Form.NumerType.IsVisible = false;
                    Form.LengthPanel.IsVisible = false;
                    Form.XsPanel.IsVisible = false;
                    // basictypeother 0 means a plain stored type chosen by fielddatatype: 0 is
                    // text, 1 numeric, 3 amount. Any other value (the date case) leaves the panels
                    // hidden.
                    if (basictypeother == 0)
                    {
                        switch (fielddatatype)
                        {
                            case 0://文本
                                Form.DrpNumerType.SelectedIndex = 0;
                                // A stored length of 0 is replaced by the default text length:
                                // 256, or 100 when TraDevVersion is 3.
                                Form.editLength.Value = length == 0 ? GetDefaultStrLength() : length;
                                Form.NumerType.IsVisible = false;
                                Form.LengthPanel.IsVisible = true;
                                Form.XsPanel.IsVisible = false;
                                break;
                            case 1://数值
                                Form.DrpNumerType.SelectedIndex = 1;
                                Form.NumerType.IsVisible = true;
                                Form.LengthPanel.IsVisible = true;
                                Form.XsPanel.IsVisible = true;
                                // Mirrors DoDrpNumberTypeChange but also selects the stored number
                                // kind. Kinds 0-6 lock both editors to fixed values. Kind 7 keeps
                                // the stored length (18 when it is 0) and the stored decimals, and
                                // unlocks both editors.
                                switch (numbertype)
                                {
                                    case 0:
                                        Form.DrpNumberType.SelectedIndex = 0;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitQty;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 1:
                                        Form.DrpNumberType.SelectedIndex = 1;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitPrice;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 2:
                                        Form.DrpNumberType.SelectedIndex = 2;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitPrice;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 3:
                                        Form.DrpNumberType.SelectedIndex = 3;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitTotal;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 4:
                                        Form.DrpNumberType.SelectedIndex = 4;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitDiscount;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 5:
                                        Form.DrpNumberType.SelectedIndex = 5;
                                        Form.editLength.IsEnabled = false;
                                        Form.editLength.Value = DefaultLength;
                                        Form.editXs.Value = DitDefInfo.DitTax;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 6:
                                        Form.DrpNumberType.SelectedIndex = 6;
                                        Form.editLength.Value = DefaultIntLength;
                                        Form.editLength.IsEnabled = false;
                                        Form.editXs.Value = 0;
                                        Form.editXs.IsEnabled = false;
                                        break;
                                    case 7:
                                        Form.DrpNumberType.SelectedIndex = 7;
                                        Form.editLength.Value = length == 0 ? 18 : length;
                                        Form.editXs.Value = digit;
                                        // For the free kind, decimals input is limited to
                                        // non-negative integers.
                                        Form.editXs.NumberType = NumberType.NonNegativeIntegerOnly;
                                        Form.editLength.IsEnabled = true;
                                        Form.editXs.IsEnabled = true;
                                        break;
                                }
                                break;
                            case 3://金额
                                Form.DrpNumerType.SelectedIndex = 2;
                                Form.NumerType.IsVisible = false;
                                Form.LengthPanel.IsVisible = false;
                                Form.XsPanel.IsVisible = false;
                                break;
                            default://日期
                                break;
                        }
                    }
                    else if (basictypeother >= 1 && basictypeother <= 23)//选项型基本类型
                    {
                        Form.LengthPanel.IsVisible = false;
                        Form.DrpNumerType.Value = basictypeother;
                    }
                    else if (basictypeother >= 100001)//自建类型
                    {
                        Form.LengthPanel.IsVisible = false;
                        Service.GetXwSelfBTName(basictypeother.ToString(),
                            delegate(string text)
                            {
                                Form.DrpNumerType.SelectedIndex = SetDrpIndex(text);
                            });
                    }
                });
        }

        /// <summary>
        /// Searches for the first DrpNumerType item whose Text equals text. With no match the
        /// result is 0, the first entry, which the text branch above also selects with index 0.
        /// </summary>
        private int SetDrpIndex(string text)
        {
            int ret = 0;
            for (int i = 0; i < Form.DrpNumerType.ItemCount; i++)
            {
                if (Form.DrpNumerType.Items[i].Text == text)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        internal void DoDrpNumberTypeChange(object sender, EventArgs e)
        {
            // Each index is a number kind: 0 quantity, 1 unit price, 2 amount, 3 total, 4
            // discount, 5 tax, 6 age, 7 free decimals. Kinds 0-5 fix the length at 22 and take
            // decimals from DitDefInfo, with amount using the price decimals. Kind 6 fixes an
            // integer length of 9.
            var index = Form.DrpNumberType.SelectedIndex;
            switch (index)
            {
                case 0://数量
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitQty;
                    Form.editXs.IsEnabled = false;
                    break;
                case 1://单价
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitPrice;
                    Form.editXs.IsEnabled = false;
                    break;
                case 2://金额
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitPrice;
                    Form.editXs.IsEnabled = false;
                    break;
                case 3://总额
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitTotal;
                    Form.editXs.IsEnabled = false;
                    break;
                case 4://折扣
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitDiscount;
                    Form.editXs.IsEnabled = false;
                    break;
                case 5://税额
                    Form.editLength.IsEnabled = false;
                    Form.editLength.Value = DefaultLength;
                    Form.editXs.Value = DitDefInfo.DitTax;
                    Form.editXs.IsEnabled = false;
                    break;
                case 6://年龄
                    Form.editLength.Value = DefaultIntLength;
                    Form.editLength.IsEnabled = false;
                    Form.editXs.Value = 0;
                    Form.editXs.IsEnabled = false;
                    break;
                case 7://千位小数
                    // Only the free kind asks the server. The stored length is kept when the field
                    // is already stored as plain numeric and is nonzero, otherwise it becomes 18.
                    // The stored digit count is loaded either way, and both editors unlock.
                    var item = Form.DrpSetCustom.Items[Form.DrpSetCustom.SelectedIndex];
                    Service.GetBaseInfoCustom(PageParams.GetValue<int>("selfbtid", 0), item.Value.ToString(), delegate(IHashObject obj)
                    {
                        var length = obj.GetValue<int>("length", 0) == 0 ? 18 : obj.GetValue<int>("length", 0);
                        if (obj.GetValue<int>("basictypeother", 0) == 0 && obj.GetValue<int>("fielddatatype", 0) == 1)
                        {
                            Form.editLength.Value = length;
                        }
                        else
                        {
                            Form.editLength.Value = 18;
                        }

                        var digit = obj.GetValue<int>("digit", 0);
                        Form.editXs.Value = digit;
                        Form.editLength.IsEnabled = true;
                        Form.editXs.IsEnabled = true;
                    });
                    break;
            }
        }

        internal void DoTab(object sender, EventArgs e)
        {
            // Starts at "1" and is overwritten by each checked box whose Tag names an existing
            // control, so the last such box in array order decides.
            string tag = "1";
            string[] ckStr = new string[] { "CkField3", "CkField4", "CkFullName", "CkuserCode", "CkPyCode", "Ck1", "Ck2" };
            for (int i = 0; i < ckStr.Length; i++)
            {
                var tb = Form.FindControl<CheckBox>(ckStr[i]);
                if (tb != null && tb.IsChecked)
                {
                    // The checkbox's Tag holds the name of another control, and that control's Tag
                    // holds the sequence number shown in the prompt.
                    var text = Form.FindControl<Control>(tb.Tag.ToString());
                    if (text != null)
                    {
                        tag = text.Tag.ToString();
                    }
                }
            }
            // The tag is parsed as an integer and offered as the prompt's default value.
            GraspMessageBox.Prompt("录入顺序", "请输入录入顺序号：", (decimal?)Convert.ToInt32(tag), 0, false, new MessageBoxPromptClosedHandler<decimal?>(delegate(decimal? ok)
            {
                if (ok == -1000000000)
                {
                    return;
                }
            }), false, default(CharsKind));
        }

        internal void DoCkClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 自建类型 长度默认值
        /// </summary>
        private int GetDefaultStrLength()
        {
            // Default length for text fields: 256, or 100 when SysData.TraDevVersion equals 3.
            var length = 256;
            if (SysData.TraDevVersion == 3)
            {
                length = 100;
            }
            return length;
        }

        /// <summary>
        /// When focus leaves the decimals editor, decimals larger than the length are clamped to
        /// the length text; 20 decimals with length 18 becomes 18.
        /// </summary>
        internal void DoEditXsLostFocus(object sender, EventArgs e)
        {
            var xs = Convert.ToInt32(Form.editXs.Text.Trim());
            var dw = Convert.ToInt32(Form.editLength.Text.Trim());
            if (xs > dw)
            {
                Form.editXs.Text = Form.editLength.Text;
            }
        }

        /// <summary>
        /// Fixed length used by numeric kinds 0-5.
        /// </summary>
        private readonly int DefaultLength = 22;

        /// <summary>
        /// Fixed length used by the age kind, which has no decimals.
        /// </summary>
        private readonly int DefaultIntLength = 9;
    }
}
