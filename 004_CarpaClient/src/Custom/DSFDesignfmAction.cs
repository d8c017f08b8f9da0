/*
 * Runs the dialog that defines one global custom field stored in column "xw_dsf" plus rowNumber.
 * Initialize loads the saved definition through the service, fills the data-type and number-type
 * pickers, and only then attaches the change and confirm handlers. The change handlers keep
 * length, digit and the enabled state of each editor in step with the chosen type. Confirm
 * validates the input, asks before a data-type change, checks the display name for duplicates,
 * saves, then refreshes the grid expression, cache and column lists before closing. rowNumber must
 * be set before Initialize, since every service call and caption uses it.
 */
using CarpaServer.Custom.Proxy;
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Custom
{
    public class DSFDesignfmAction : PageAction<DSFDesignfmForm, DSFDesignfmServiceProxy>
    {
        public DSFDesignfmAction(DSFDesignfmForm form)
            : base(form)
        {

        }
        public DSFDesignfmAction()
            : base()
        {

        }

        /// <summary>
        /// Definition read by InitField; the pickers and editors are seeded from it.
        /// </summary>
        private FDSFField fDSFField = new FDSFField();
        /// <summary>
        /// Data-type index as it stood after setup; DoConfirmClick compares against it to detect a
        /// type change.
        /// </summary>
        private int FLastDataTypeItemindex = 0;
        /// <summary>
        /// Selects the column "xw_dsf" + rowNumber and its caption numeral; it stays 0 unless the
        /// caller sets it.
        /// </summary>
        public int rowNumber=0;

        protected override DSFDesignfmForm CreateForm()
        {
            return GamlReader.LoadForm<DSFDesignfmForm>("Custom/DSFDesignfm.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Handlers are attached after FormCreate, so the values set during setup raise no
            // events; FormCreate calls the handlers directly instead.
            FormCreate();
            Form.DataType.Change += DoDataTypeChange;
            Form.NumberType.Change += DoNumberTypeChange;
            Form.BtnConfirm.Click += DoConfirmClick;
        }




        public void FormCreate()
        {
            InitField();
            Form.ShowName.Text = fDSFField.ShowName;
            
            Form.TitleLab.Text = "当前字段：附加信息" + GetChina(rowNumber);
            Form.PromptLab.Text = "注意:当前字段定义,是全局定义,保存后将对所有涉及该\n字段的单据类型生效!";
            Form.PromptLab.TextColor = "red";


            InitFieldClasses();
            InitNumberType();
            // Runs after the pickers are set up, because their change handlers write default
            // lengths and digits that the stored values must then overwrite; for a new field Digit
            // is 0, so the digit editor ends at 0.
            if (fDSFField.ColumnName != "" && fDSFField.Length != 0)
            {
                Form.EdLenght.Value = fDSFField.Length;
            }
            Form.EdDigit.Value = fDSFField.Digit;
        }


        /// <summary>
        /// Maps 1 to 10 to a Chinese numeral, for example 3 gives "三"; any other number yields an
        /// empty string, so the caption then has no numeral.
        /// </summary>
        public string GetChina(int rowNumber)
        {
            string content="";
            switch (rowNumber)
            {
                case 1:
                    content="一";
                    break;
                case 2:
                    content = "二";
                    break;
                case 3:
                    content = "三";
                    break;
                case 4:
                    content = "四";
                    break;
                case 5:
                    content = "五";
                    break;
                case 6:
                    content = "六";
                    break;
                case 7:
                    content = "七";
                    break;
                case 8:
                    content = "八";
                    break;
                case 9:
                    content = "九";
                    break;
                case 10:
                    content = "十";
                    break;
                default:
                    break;
            }
            return content;
        }

        public void InitField()
        {
            // A null result means no definition is saved yet, and defaults are used instead: a
            // string type of length 256 with an empty column name.
            IHashObject DSF=Service.GetDSFCustomFields("xw_dsf" + rowNumber);
            if (DSF == null)
            {
                fDSFField.GroupID = 0;
                fDSFField.FieldDataType = 1;
                fDSFField.Length = 256;
                fDSFField.Digit = 0;
                fDSFField.NumberType = 0;
                fDSFField.BasicType = 11;
                fDSFField.FieldsList = 16;
                fDSFField.BasicTypeOther = 0;
                fDSFField.ColumnName = "";
                fDSFField.UseClassName = "";
                fDSFField.ShowName = "附加信息" + GetChina(rowNumber);
            }
            else
            {
                fDSFField.GroupID = DSF.GetValue<Int32>("groupid", 0);
                fDSFField.FieldDataType = DSF.GetValue<Int32>("fielddatatype", 0);
                fDSFField.Length = DSF.GetValue<Int32>("length", 0);
                fDSFField.Digit = DSF.GetValue<Int32>("digit", 0);
                fDSFField.NumberType = DSF.GetValue<Int32>("numbertype", 0);
                fDSFField.BasicType = DSF.GetValue<Int32>("basictype", 0);
                fDSFField.FieldsList = DSF.GetValue<Int32>("fieldslist", 0);
                fDSFField.BasicTypeOther = DSF.GetValue<Int32>("basictypeother", 0);
                fDSFField.ColumnName = DSF.GetValue<String>("columnname", "");
                fDSFField.UseClassName = DSF.GetValue<String>("classname", "");
                // An empty stored name falls back to the same default caption as a new field.
                fDSFField.ShowName = (DSF.GetValue<String>("showname", "") == "") ? "附加信息" + GetChina(rowNumber) : DSF.GetValue<String>("showname", "");
            }
        }
        public void InitFieldClasses()
        {
            Form.DataType.DataTextField = "name";
            Form.DataType.DataValueField = "selfbtid";
            Form.DataType.DataSource = CustomHelper.GetDataTypeDataSource(false);
            Form.DataType.SelectedIndex = 0;
            // A nonzero BasicTypeOther selects its entry by value; otherwise FieldDataType 1 picks
            // index 0 and 6 picks index 1, and any other code keeps index 0.
            if (fDSFField.BasicTypeOther != 0 || CustomHelper.IsSelfBasicType(fDSFField.BasicTypeOther))
            {
                Form.DataType.Value = fDSFField.BasicTypeOther;
            }
            else if (fDSFField.FieldDataType == 1)//字符
            {
                Form.DataType.SelectedIndex = 0;
            }
            else if (fDSFField.FieldDataType == 6)//数值
            {
                Form.DataType.SelectedIndex = 1;
            }

            // Applies the enable rules and defaults for the selection just made; InitNumberType
            // repeats the number-type step once its data source is set.
            DoDataTypeChange(null, null);
            DoNumberTypeChange(null, null);
            FLastDataTypeItemindex = Form.DataType.SelectedIndex;
        }
        public void InitNumberType()
        {
            Form.NumberType.DataTextField = "name";
            Form.NumberType.DataValueField = "value";
            Form.NumberType.DataSource = CustomHelper.GetNumberTypeDataSource(true);
            Form.NumberType.SelectedIndex = 0;
            Form.NumberType.Value = fDSFField.NumberType;
            DoNumberTypeChange(null, null);
        }

        /// <summary>
        /// Index 0 means a string, index 1 means a number, and any higher index is a typed entry.
        /// Returns early while the picker is disabled.
        /// </summary>
        public void DoDataTypeChange(object sender, EventArgs e)
        {
            if (!Form.DataType.IsEnabled)
            {
                return;
            }
            // The number picker is enabled here before DoNumberTypeChange runs, because that
            // method returns at once while the picker is disabled.
            Form.NumberType.IsEnabled = Form.DataType.SelectedIndex == 1;
            Form.EdDigit.IsEnabled = Form.DataType.SelectedIndex == 1;
            Form.EdLenght.IsEnabled = true;
            if (Form.DataType.SelectedIndex == 0)//字符
            {
                Form.NumberType.Value = -1;
                Form.EdLenght.Value = 256;
                Form.EdDigit.Value = 0;
            }
            else if (Form.DataType.SelectedIndex == 1)//数值
            {
                DoNumberTypeChange(sender, e);
            }
            else
            {
                // The same test as GetBasicType: a typed entry gets length 0 locked, and no number
                // type is set.
                if (CustomHelper.TFieldDataTypeText.ContainsKey((Int32)Form.DataType.Value) || CustomHelper.IsSelfBasicType((Int32)Form.DataType.Value))
                {
                    Form.NumberType.Value = -1;
                    Form.EdLenght.Value = 0;
                    Form.EdDigit.Value = 0;
                    Form.EdLenght.IsEnabled = false;
                }

            }
        }

        /// <summary>
        /// Index 7 leaves length and digit editable with a starting length of 18. Every other index
        /// locks both editors, so Post's length checks skip them.
        /// </summary>
        public void DoNumberTypeChange(object sender, EventArgs e)
        {
            if (!Form.NumberType.IsEnabled)
            {
                return;
            }
            if (Form.NumberType.SelectedIndex == 7)
            {
                Form.EdDigit.Value = 0;
                Form.EdLenght.Value = 18;
                Form.EdDigit.IsEnabled = true;
                Form.EdLenght.IsEnabled = true;
                return;
            }

            Form.EdDigit.IsEnabled = false;
            Form.EdLenght.IsEnabled = false;
            switch (Form.NumberType.SelectedIndex)
            {
                case 0:
                    // Digits for indices 0 to 5 come from the DitDefInfo settings, with length 22;
                    // index 6 is a whole number of length 9.
                    Form.EdDigit.Value = DitDefInfo.DitPrice;
                    Form.EdLenght.Value = 22;
                    break;

                case 1:
                    Form.EdDigit.Value = DitDefInfo.DitQty;
                    Form.EdLenght.Value = 22;
                    break;

                case 2:
                    Form.EdDigit.Value = DitDefInfo.DitPrice;
                    Form.EdLenght.Value = 22;
                    break;

                case 3:
                    Form.EdDigit.Value = DitDefInfo.DitTotal;
                    Form.EdLenght.Value = 22;
                    break;

                case 4:
                    Form.EdDigit.Value = DitDefInfo.DitDiscount;
                    Form.EdLenght.Value = 22;
                    break;

                case 5:
                    Form.EdDigit.Value = DitDefInfo.DitTax;
                    Form.EdLenght.Value = 22;
                    break;

                case 6:
                    Form.EdDigit.Value = 0;
                    Form.EdLenght.Value = 9;
                    break;

                default:
                    break;
            }
        }

        public void DoConfirmClick(object sender, EventArgs e)//保存
        {

            UIUtils.CheckError(Form.ShowName.Text.Trim() == "", "显示名称不能为空");
            // A changed data-type index needs a confirmation, and Post(true) then marks the save
            // as a type change; Post(false) is used otherwise.
            if (FLastDataTypeItemindex != Form.DataType.SelectedIndex)
            {
                string message = "修改数据类型，将会清除原有数据，确认继续吗？";
                MessageBox.Confirm(message, ok =>
                {
                    if (ok)
                    {
                        Post(true);
                    }
                });
                return;
            }
            Post(false);
        }

        public void Post(Boolean isModifyType)
        {
            
            UIUtils.CheckError((Form.EdLenght.Text == ""), "长度不能为空");
            UIUtils.CheckError((Form.EdDigit.Text == ""), "小数位数不能为空");
            // The limit applies only while the digit editor is enabled; for example, a number-type
            // index of 7 with length 20 is rejected, but a locked preset length of 22 is not.
            UIUtils.CheckError((Int32.Parse(Form.EdLenght.Value.ToString()) > 18 && Form.EdDigit.IsEnabled), "数值类型允许输入的长度最大为18，请修改后再试！");
            // Checked only while the length editor is enabled; for example, length 18 with 18
            // digits fails, while a string of length 256 with 0 digits passes.
            UIUtils.CheckError((Int32.Parse(Form.EdLenght.Value.ToString()) <= Int32.Parse(Form.EdDigit.Value.ToString()) && Form.EdLenght.IsEnabled), "数值长度必须大于小数位数");
            IHashObject param = new HashObject();
            param["groupid"] = 0;
            param["fielddatatype"] = GetValueType();
            param["numbertype"] = Form.NumberType.Value;
            param["length"] = Form.EdLenght.Value;
            param["digit"] = Form.EdDigit.Value;
            // The keys match those InitField reads back, so a saved definition reloads into the
            // same picker state.
            param["basictype"] = CustomHelper.TBasicType.IndexOf("btNtype");
            param["fieldslist"] = "";
            param["basictypeother"] = GetBasicType();
            param["columnname"] = "xw_dsf" + rowNumber;
            param["classname"] = "";
            param["showname"] = Form.ShowName.Text.Trim();
            param["ismodifytype"] = isModifyType; //是否更改类型需要重置数据
            // The save is issued inside this callback, so it is sent only after the duplicate-name
            // answer arrives.
            Service.IsHasDsfColumnName("xw_dsf" + rowNumber, Form.ShowName.Text.Trim(),ishas =>
            {
                if (ishas==true)
                {
                    Form.ShowName.Focus();
                    UIUtils.CheckError(true, "列名称重复，请重新输入");
                }
                Service.SaveDSFCustomFields(param, result =>
                {
                    // After a successful save, the expression is cleaned up, the cached base info
                    // for this column is invalidated and the column lists are rebuilt before the
                    // dialog closes.
                    SetGridConfig();
                    
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("dsftype","xw_dsf" + rowNumber);
                    ReportCommon.IniDsfAndVsfColumnList();

                    Form.DoOk();
                });
            });
            
        }

        /// <summary>
        /// Returns 6 only when DataType.Value is at least TBasicType.Count - 1 and index 1 is
        /// selected. For example, with a count of 12, a value of 5 gives 1.
        /// </summary>
        public Int32 GetValueType()
        {
            if ((Int32)Form.DataType.Value < CustomHelper.TBasicType.Count - 1)
            {
                return 1;
            }
            if (Form.DataType.SelectedIndex == 0)
            {
                return 1;
            }
            if (Form.DataType.SelectedIndex == 1)
            {
                return 6;
            }
            return 1;
        }

        /// <summary>
        /// The nonzero result is saved as basictypeother, which InitFieldClasses uses to reselect
        /// the entry by value.
        /// </summary>
        public Int32 GetBasicType()
        {
            if (CustomHelper.TFieldDataTypeText.ContainsKey((Int32)Form.DataType.Value) || CustomHelper.IsSelfBasicType((Int32)Form.DataType.Value))
            {
                return (Int32)Form.DataType.Value;
            }
            return 0;
        }


        public void SetGridConfig()
        {
            // Only columns 9 and 10 are handled; their expression is deleted when the field is not
            // numeric or has no number type (-1).
            if (rowNumber == 9 || rowNumber == 10)
            {
                if (GetValueType() != 6 || Form.NumberType.Value.ToString() == "-1")
                {
                    string ACol = "xw_dsf" + rowNumber;
                    Service.DeleteExpression(ACol, () => { });
                }
            }
        }



    }
}
