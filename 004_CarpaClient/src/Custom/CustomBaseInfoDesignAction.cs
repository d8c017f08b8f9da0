/*
 * Drives a page that edits one custom base-info field. InitPage wires the change handlers and
 * fills the data-type and number-type lists, then InitData loads the record in BaseInfoFieldObj
 * into the controls and decides which inputs are shown. While the user edits, the handlers keep
 * length, decimal digits and number type consistent with each other. DoConfirm validates the form,
 * builds a save object from a copy of the record plus the form values, and saves through the
 * service. If the stored type changes, it first asks for confirmation and clears the existing data
 * before saving.
 */
using CarpaServer.Custom.Proxy;
using System;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;

namespace CarpaClient.Custom
{
    public class CustomBaseInfoDesignAction : PageAction<CustomBaseInfoDesignForm, CustomBaseInfoDesignServiceProxy>
    {
        /// <summary>
        /// 自定义数值字段的数值类型：值为 CustomHelper.GetNumberTypeDataSource 中的 value
        /// </summary>
        enum NumberType
        {
            /// <summary>
            /// DoNumberTypeChange compares NumberType.SelectedIndex with these numbers, so each one
            /// is read as a list position there. InitData and DoConfirm load and store the same
            /// numbers as the value.
            /// </summary>
            Unknown = -1, Price = 0, Quantity = 1, Rate = 2, Realmoney = 3, ActualCost = 4, Tax = 5, Roughrate = 6,
            Numerical = 7,
        }

        #region form operate

        /// <summary>
        /// 数据类型改变处理
        /// </summary>
        internal void DoDataTypeChange(object sender, EventArgs e)
        {
            // Indices are positions in the list loaded in InitPage. Index 0 or 1 shows Length, and
            // only index 1 (numeric) shows number type, digits and express-visible. DoConfirm maps
            // the type by Value, not by index.
            Form.Length.IsVisible = Form.LengthVsp.IsVisible = Form.DataType.SelectedIndex == 0 || Form.DataType.SelectedIndex == 1;
            Form.NumberType.IsVisible = Form.NumberTypeVsp.IsVisible = Form.DataType.SelectedIndex == 1;
            Form.Digit.IsVisible = Form.DigitVsp.IsVisible = Form.DataType.SelectedIndex == 1;
            Form.ExpressVisible.IsVisible = Form.ExpressVisibleVsp.IsVisible = Form.DataType.SelectedIndex == 1;
            switch (Form.DataType.SelectedIndex)
            {
                // Any index other than 0 or 1 only changes visibility and leaves the values
                // untouched.
                case 0:
                    Form.Length.Value = 256;
                    break;
                // Resets to numeric defaults: length 18, 0 digits, number type -1 (Unknown). It
                // re-enables Length and Digit because DoNumberTypeChange may have locked them.
                case 1:
                    Form.Length.Value = 18;
                    Form.Digit.Value = 0;
                    Form.NumberType.Value = -1;
                    Form.ExpressVisible.IsChecked = true;
                    Form.Length.IsEnabled = true; 
                    Form.Digit.IsEnabled = true;
                    break;
            }
        }

        internal void DoNumberTypeChange(object sender, EventArgs e)
        {
            // Numerical is the only type whose length and digits the user sets freely, starting
            // from 18 and 0.
            if (Form.NumberType.SelectedIndex == (int)NumberType.Numerical)
            {
                Form.Length.Value = 18;
                Form.Digit.Value = 0;
                Form.Length.IsEnabled = true;
                Form.Digit.IsEnabled = true;
                return;
            }
            // All other types lock both inputs to presets. Any index not matched below, such as
            // -1, keeps the current values with both inputs locked.
            Form.Length.IsEnabled = false;
            Form.Digit.IsEnabled = false;
            switch (Form.NumberType.SelectedIndex)
            {
                case (int)NumberType.Price:
                    // Digits come from the app-wide precision settings. Rate reuses the price
                    // precision.
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitPrice;
                    Form.Length.Value = 22;
                    break;
                case (int)NumberType.Quantity:
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitQty;
                    Form.Length.Value = 22;
                    break;
                case (int)NumberType.Rate:
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitPrice;
                    Form.Length.Value = 22;  
                    break;
                case (int)NumberType.Realmoney:
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitTotal;
                    Form.Length.Value = 22;
                    break;
                case (int)NumberType.ActualCost:
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitDiscount;
                    Form.Length.Value = 22;
                    break;
                case (int)NumberType.Tax:
                    Form.Digit.Value = CarpaClient.DitDefInfo.DitTax;
                    Form.Length.Value = 22;
                    break;
                case (int)NumberType.Roughrate:
                    // Roughrate is fixed at length 9 with 0 digits, unlike the length 22 used by
                    // the other presets.
                    Form.Digit.Value = 0;
                    Form.Length.Value = 9;
                    break;
            }
        }

        internal void DoLengthChange(object sender, EventArgs e)
        {
            // Any length that ObjToInt32 turns into zero or less is raised to 1, e.g. 0 or -5
            // becomes 1.
            if (CarpaClient.FormatData.ObjToInt32(Form.Length.Value) <= 0)
            {
                Form.Length.Value = 1;
            }
        }

        internal void DoDigitChange(object sender, EventArgs e)
        {
            // Skipped while locked, so the presets set by DoNumberTypeChange stay as they are.
            if (!Form.Digit.IsEnabled)
            {
                return;
            }
            // Only the exact text "9" is replaced, by 8. Other values pass unchanged.
            if (Form.Digit.Text == "9")
            {
                Form.Digit.Value = 8;
            }
        }

        private void InitPage()
        {
            Form.DataType.Change += DoDataTypeChange;
            Form.NumberType.Change += DoNumberTypeChange;

            // The values are "selfbtid" ids. DoConfirm matches them against DataTypeServer and
            // stores any other id as basictypeother.
            Form.DataType.DataValueField = "selfbtid";
            Form.DataType.DataTextField = "name";
            Form.DataType.DataSource = CustomHelper.GetDataTypeDataSource(true);
            Form.DataType.SelectedIndex = 0;

            Form.NumberType.DataValueField = "value";
            Form.NumberType.DataTextField = "name";
            Form.NumberType.DataSource = CustomHelper.GetNumberTypeDataSource(true);
            Form.NumberType.SelectedIndex = 0;

            Form.Length.Change += DoLengthChange;
            Form.Digit.Change += DoDigitChange;
        }

        #endregion

        private void InitData()
        {
            var caption = BaseInfoFieldObj.GetValue<string>("fieldname");
            var bsfcaption = BaseInfoFieldObj.GetValue<string>("bsfcaption");
            Form.PageTitle.Text = "当前字段："+caption;
            Form.BsfCaption.Text = caption == bsfcaption ? caption : bsfcaption;

            var basictypeother = BaseInfoFieldObj.GetValue<int>("basictypeother", 0);
            var fielddatatype = BaseInfoFieldObj.GetValue<int>("fielddatatype", 0);
            // Falls back to 256, the same length DoDataTypeChange uses for text.
            Form.Length.Value = BaseInfoFieldObj.GetValue<int>("length", 256);
            Form.Length.IsVisible = Form.LengthVsp.IsVisible = true;
            Form.NumberType.IsVisible = Form.Digit.IsVisible = Form.ExpressVisible.IsVisible = false;
            Form.NumberTypeVsp.IsVisible = Form.DigitVsp.IsVisible = Form.ExpressVisibleVsp.IsVisible = false;
            // A nonzero basictypeother marks the field as a system basic type. That type is
            // selected by value, and every sizing input, including Length, is hidden.
            // IsSelfBasicType is only consulted when basictypeother is 0.
            if (basictypeother != 0 || CustomHelper.IsSelfBasicType(basictypeother))
            {
                Form.DataType.Value = basictypeother;
                Form.Length.IsVisible = Form.NumberType.IsVisible = Form.Digit.IsVisible = Form.ExpressVisible.IsVisible = false;
                Form.LengthVsp.IsVisible = Form.NumberTypeVsp.IsVisible = Form.DigitVsp.IsVisible = Form.ExpressVisibleVsp.IsVisible = false;
            }
            else if (fielddatatype == (int)DataType.Money)
            {
                // Selects numeric and shows its inputs. DoNumberTypeChange runs first to apply the
                // enabled state for the stored number type. The stored length and digits (default
                // 18 and 0) then overwrite its presets.
                Form.DataType.SelectedIndex = 1;
                Form.Length.IsVisible = Form.NumberType.IsVisible = Form.Digit.IsVisible = Form.ExpressVisible.IsVisible = true;
                Form.LengthVsp.IsVisible = Form.NumberTypeVsp.IsVisible = Form.DigitVsp.IsVisible = Form.ExpressVisibleVsp.IsVisible = true;
                Form.NumberType.Value = BaseInfoFieldObj.GetValue<int>("numbertype", (int)NumberType.Unknown);
                Form.ExpressVisible.IsChecked = BaseInfoFieldObj.GetValue<bool>("expressvisible", true);
                DoNumberTypeChange(null, null);
                Form.Length.Value = BaseInfoFieldObj.GetValue<int>("length", 18);
                Form.Digit.Value = BaseInfoFieldObj.GetValue<int>("digit", 0);
            }
            else if (fielddatatype == (int)DataType.Time)
            {
                // Time hides every sizing input. A text record keeps index 0 from InitPage, with
                // Length shown.
                Form.DataType.SelectedIndex = 2;
                Form.Length.IsVisible = Form.NumberType.IsVisible = Form.Digit.IsVisible = Form.ExpressVisible.IsVisible = false;
                Form.LengthVsp.IsVisible = Form.NumberTypeVsp.IsVisible = Form.DigitVsp.IsVisible = Form.ExpressVisibleVsp.IsVisible = false;
            }
            // Required flag defaults to false when the record lacks it.
            Form.Must.IsChecked = BaseInfoFieldObj.GetValue<bool>("must", false);
        }

        /// <summary>
        /// 保存
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
        {
            //数据校验
            if (CustomString.Empty(Form.BsfCaption.Text.Trim()))
            {
                // An empty caption stops the save and puts focus back on the caption box.
                MessageBox.Show("名称不能为空，请重新输入！",()=>Form.BsfCaption.Focus(true));
                return;
            }
            // The server duplicate check within the record's groupid runs only when the trimmed
            // caption differs from the stored one, so keeping the same name never reports a
            // duplicate.
            if (BaseInfoFieldObj.GetValue<string>("bsfcaption") != Form.BsfCaption.Text.Trim() &&
                Service.CheckCaptionExist(BaseInfoFieldObj.GetValue<int>("groupid"),Form.BsfCaption.Text))
            {
                MessageBox.Show("字段名称重复，请重新输入！",()=>Form.BsfCaption.Focus(true));
                return;
            }

            // Starting from a copy carries over the keys the form doesn't edit, such as
            // controlname and groupid. It also leaves BaseInfoFieldObj unchanged for the
            // type-change comparison below.
            var objSave = new HashObject();
            BaseInfoFieldObj.CopyTo(objSave);
            
            objSave["bsfcaption"] = Form.BsfCaption.Text;
            // Only visible inputs are validated and written. Hidden ones keep the copied record
            // values.
            if (Form.Length.IsVisible)
            {
                UIUtils.CheckError(Form.Length.Text.Trim() == "", "长度不能为空");
                objSave["length"] = Form.Length.Value;
            }
            if (Form.Digit.IsVisible)
            {
                UIUtils.CheckError(Form.Digit.Text.Trim() == "", "小数位数不能为空");
                // Length must exceed digits: length 18 with 4 digits passes, 18 with 18 is
                // rejected.
                UIUtils.CheckError((CarpaClient.FormatData.ObjToInt32(Form.Length.Text.Trim()) <= CarpaClient.FormatData.ObjToInt32(Form.Digit.Text.Trim())),
                    "数值长度必须大于小数位数");
                objSave["digit"] = Form.Digit.Value;
            }
            // Stored as 1 only when the box is both shown and checked. A hidden box always saves
            // 0.
            objSave["expressvisible"] = Form.ExpressVisible.IsVisible && Form.ExpressVisible.IsChecked ? 1 : 0;
            objSave["must"] = Form.Must.IsChecked ? 1 : 0;

            // Text, Money and Datetime server ids map to the stored fielddatatype with
            // basictypeother 0. Any other id is a system basic type, saved with fielddatatype 0
            // and the id in basictypeother.
            switch ((int) Form.DataType.Value)
            {
                case (int)DataTypeServer.Text:
                    objSave["fielddatatype"] = (int)DataType.Text;
                    objSave["numbertype"] = (int)NumberType.Unknown;
                    objSave["basictypeother"] = 0;
                    break;
                case (int)DataTypeServer.Money:
                    objSave["fielddatatype"] = (int)DataType.Money;
                    // Falls back to 0 when the number-type list is hidden.
                    objSave["numbertype"] = Form.NumberType.IsVisible ? Form.NumberType.Value : 0;
                    objSave["basictypeother"] = 0;
                    break;
                case (int)DataTypeServer.Datetime:
                    objSave["fielddatatype"] = (int)DataType.Time;
                    objSave["numbertype"] = (int)NumberType.Unknown;
                    objSave["basictypeother"] = 0;
                    break;
                default:
                    objSave["fielddatatype"] = 0;
                    objSave["numbertype"] = (int)NumberType.Unknown;
                    objSave["basictypeother"] = Form.DataType.Value;//系统基本类型
                    break;
            }
            //如果修改了数据类型，需要清空数据
            if (BaseInfoFieldObj.GetValue<int>("fielddatatype", 0) != objSave.GetValue<int>("fielddatatype", 0) ||
                BaseInfoFieldObj.GetValue<int>("basictypeother", 0) != objSave.GetValue<int>("basictypeother", 0))
            {
                // Runs when the original and new fielddatatype or basictypeother differ. Steps in
                // order: confirm, clear the field's data for its controlname and page mode, save,
                // log the old type name against the new type text, show the success message and
                // close. Cancelling abandons the save.
                CarpaClient.GraspMessageBox.Confirm("修改数据类型，将会清除原有数据，确认继续吗？", onOk =>
                {
                    if (!onOk)
                    {
                        return;
                    }
                    Service.ClearBsfData(objSave.GetValue<string>("controlname"), PageParams.GetValue<string>("mode"), () =>
                    {
                        Service.SaveBaseInfoCustomFields(objSave, result =>
                        {
                            // A failed save ends here, with no log entry and no message.
                            if (!result)
                            {
                                return;
                            }

                            var dataTypeName = BaseInfoFieldObj.GetValue<string>("fielddatatypename");
                            CarpaClient.Common.BusinessComm.CustomChangeWriteLog(objSave.GetValue<int>("groupid"), objSave.GetValue<string>("controlname")
                                , dataTypeName, Form.DataType.Text);
                            
                            CarpaClient.GraspMessageBox.Show("保存设置成功！",()=>Form.DoOk());
                        });
                    });
                });
                // Without this return, the direct save below would also run, skipping the
                // confirmation and the data clearing.
                return;
            }

            // Same type: saves directly, then closes the page through Form.DoOk after the message.
            Service.SaveBaseInfoCustomFields(objSave, result => CarpaClient.GraspMessageBox.Show("保存设置成功！",()=>Form.DoOk()));
        }

        /// <summary>
        /// 查看操作日志
        /// </summary>
        internal void DoViewLog(object sender, EventArgs e)
        {
            // Opens the log page modally with a copy of this page's parameters.
            var act = new CustomBaseInfoLogAction();
            PageParams.CopyTo(act.PageParams);
            act.ExecuteModal();
        }

        /// <summary>
        /// Record of the field being edited. InitData and DoConfirm read it, and nothing in this
        /// class writes to it.
        /// </summary>
        public IHashObject BaseInfoFieldObj { get; set; }

        public CustomBaseInfoDesignAction()
        {
        }

        public CustomBaseInfoDesignAction(CustomBaseInfoDesignForm form)
            : base(form)
        {
        }

        protected override CustomBaseInfoDesignForm CreateForm()
        {
            // The page layout is loaded from the GAML file rather than built in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CustomBaseInfoDesignForm>("Custom/CustomBaseInfoDesign.gaml");
        }

        public override void Initialize()
        {
            // InitPage must run before InitData, because InitData selects entries in the lists
            // InitPage fills and relies on its default index 0 for text fields.
            base.Initialize();
            this.InitPage();
            this.InitData();
        }
    }
}
