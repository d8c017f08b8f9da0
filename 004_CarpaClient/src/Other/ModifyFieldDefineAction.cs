/*
 * Runs a modal editor for one custom or display column definition held in selectedItem. Initialize
 * loads the field-type, number-type, match and business-data lists from the server context and
 * form parameters, wires the combo-box change handlers, and fills the form from selectedItem.
 * Which panels show depends on OpenState, IsDisplayHeaderModify and a per-type flag string, and
 * the change handlers keep length, digit and match choices consistent with the chosen types. On
 * confirm the values are checked, written back into the same selectedItem, saved through the
 * service, and pushed into the calling action's grids. selectedItem and the mode properties must
 * be set before Initialize, which reads them straight away.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Custom;
using CarpaServer.Custom.Proxy;
namespace CarpaClient.Other
{
    using BusinessParamsSettingServiceProxy = CarpaServer.Custom.Proxy.BusinessParamsSettingServiceProxy;
    /// <summary>
    /// Page action pairing the ModifyFieldDefine form with its service proxy; the row being edited
    /// is mutated in place, so the caller's copy sees every change BuildData makes.
    /// </summary>
    public class ModifyFieldDefineAction : PageAction<ModifyFieldDefineForm, ModifyFieldDefineServiceProxy>
    {
        /// <summary>
        /// Field-type entries, each carrying name, fielddatatype, basictypeother,
        /// otherfielddatatype and a visible_string of panel flags; taken from DisplayTypeList
        /// instead of DataTypeList when IsDisplayHeaderModify is set.
        /// </summary>
        private object[] dataTypeList;

        /// <summary>
        /// Number-type entries keyed by numbertype; FieldTypeChange selects the last one as the
        /// default.
        /// </summary>
        private object[] numberTypeList;

        /// <summary>
        /// Match base-info types passed in through FormParams, each with name, matchbasictype and
        /// controlname.
        /// </summary>
        private IHashObjectList matchTypeList;

        /// <summary>
        /// Map from a match type's value, as a string, to the array of fields that can be matched
        /// for that type.
        /// </summary>
        private IHashObject matchFieldsList;

        /// <summary>
        /// Business data sources listed by name and _id, used only when editing display headers.
        /// </summary>
        private object[] businessDataNdxList;

        /// <summary>
        /// Business parameter list filled by asynchronous service callbacks or by the settings
        /// dialog; it may still be null when Confirm runs if no fetch has returned yet.
        /// </summary>
        private IList businessParams;

        public IList datasource
        {
            get;
            set;
        }

        /// <summary>
        /// Voucher type whose layout is being edited; it becomes groupid and vchtype on saved rows.
        /// </summary>
        public int selectedVchtype
        {
            get;
            set;
        }

        /// <summary>
        /// Row being edited. It is read by SetData, overwritten by BuildData, and then sent to the
        /// service and the caller's grid.
        /// </summary>
        public IHashObject selectedItem
        {
            get;
            set;
        }

        /// <summary>
        /// Owning layout action. MATCH mode reads its options box for the title, and SaveData
        /// updates its header grids.
        /// </summary>
        public UserLayoutSettingAction callAction
        {
            get;
            set;
        }

        public bool IsDisplayHeaderModify
        {
            get;
            set;
        }

        public CustomFieldType FieldType
        {
            get;
            set;
        }

        public VSFOpenState OpenState
        {
            get;
            set;
        }

        public ModifyFieldDefineAction(ModifyFieldDefineForm form) : base(form)
        {
        }

        public ModifyFieldDefineAction()
        {
        }

        /// <summary>
        /// Builds the form from its gaml layout file.
        /// </summary>
        protected override ModifyFieldDefineForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyFieldDefineForm>("Other/ModifyFieldDefine.gaml");
        }

        /// <summary>
        /// Order matters: the lists must be loaded before SetData, because SetData and
        /// SetControlsVisible index into them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Display-header editing offers a separate list of types, so the source is chosen by
            // IsDisplayHeaderModify.
            this.dataTypeList = ((!this.IsDisplayHeaderModify) ? (base.ServerContext["DataTypeList"] as object[]) : (base.ServerContext["DisplayTypeList"] as object[]));
            this.numberTypeList = (base.ServerContext["NumberTypeList"] as object[]);
            this.matchTypeList = (base.FormParams["baseInfoControlsList"] as IHashObjectList);
            this.matchFieldsList = (base.ServerContext["MatchFieldList"] as IHashObject);
            this.businessDataNdxList = (base.ServerContext["BusinessDataNdxList"] as object[]);
            this.BindControlsEvent ();
            this.SetData ();
            // Focus is deferred through the dispatcher so it runs after loading finishes: the
            // match type box gets focus in MATCH mode, the display name otherwise.
            this.Form.Loaded += delegate(object sender, EventArgs e)
            {
                this.Form.Dispatcher.BeginInvoke(new Action(delegate
                {
                    if (this.OpenState == VSFOpenState.MATCH)
                    {
                        this.Form.MatchType.Focus(true);
                    }
                    else
                    {
                        this.Form.DisplayName.Focus(true);
                    }
                }));
            };
        }

        /// <summary>
        /// Hooks the four combo boxes to their handlers; this runs before SetData populates them.
        /// </summary>
        private void BindControlsEvent()
        {
            this.Form.FieldType.Change += new EventHandler(this.FieldTypeChange);
            this.Form.NumberType.Change += new EventHandler(this.NumberTypeChange);
            this.Form.MatchType.Change += new EventHandler(this.MatchTypeChange);
            this.Form.BusinessesType.Change += new EventHandler(this.BusinessesTypeChange);
        }

        /// <summary>
        /// Refetches the business parameters for the newly chosen data source and this column's
        /// controlname; the result lands in businessParams asynchronously.
        /// </summary>
        protected void BusinessesTypeChange(object sender, EventArgs e)
        {
            base.Service.GetBusinessParams(this.Form.BusinessesType.Value.ToString(), this.selectedItem.GetValue("controlname", string.Empty), delegate(IList list)
            {
                this.businessParams = list;
            });
        }

        /// <summary>
        /// Rebinds the match-field list to the fields of the chosen match type and selects its
        /// first entry.
        /// </summary>
        protected void MatchTypeChange(object sender, EventArgs e)
        {
            string text = this.Form.MatchType.Value.ToString();
            object[] array = this.matchFieldsList.GetValue<object[]>(text);
            this.Form.MatchField.DataSource = array;
            this.Form.MatchField.DataTextField = "name";
            this.Form.MatchField.DataValueField = "matchfieldname";
            this.Form.MatchField.SelectedIndex = 0;
        }

        /// <summary>
        /// Number type -1 means free entry: length and digit become editable, with defaults 14 and
        /// 0. Any other value locks both and applies fixed presets. For example, type 3 gives
        /// length 22 with the total-amount digit setting, and type 7 gives length 9 with digit 0. A
        /// locked type with no case here, such as 6, leaves the texts unchanged. int.Parse expects
        /// the combo value to be an integer.
        /// </summary>
        protected void NumberTypeChange(object sender, EventArgs e)
        {
            int num = int.Parse(this.Form.NumberType.Value.ToString());
            this.Form.Digit.IsReadOnly = (this.Form.Length.IsReadOnly = (num != -1));
            if (num != -1)
            {
                switch (num)
                {
                    case 0:
                        this.Form.Length.Text = "22";
                        Form.Digit.Text = DitDefInfo.DitQty.ToString();
                        break;
                    case 1:
                    case 2:
                        this.Form.Length.Text = "22";
                        Form.Digit.Text = DitDefInfo.DitPrice.ToString();
                        break;
                    case 3:
                        this.Form.Length.Text = "22";
                        Form.Digit.Text = DitDefInfo.DitTotal.ToString();
                        break;
                    case 4:
                        this.Form.Length.Text = "22";
                        Form.Digit.Text = DitDefInfo.DitDiscount.ToString();
                        break;
                    case 5:
                        this.Form.Length.Text = "22";
                        Form.Digit.Text = DitDefInfo.DitTax.ToString();
                        break;
                    case 7:
                        this.Form.Length.Text = "9";
                        this.Form.Digit.Text = "0";
                        break;
                }
            }
            else
            {
                this.Form.Length.Text = "14";
                this.Form.Digit.Text = "0";
            }
        }

        /// <summary>
        /// Resets everything that depends on the field type: visibility, number type set to the
        /// last entry, editable length and digit, and a length cap of 14 when the digit panel
        /// shows, else 256.
        /// </summary>
        protected void FieldTypeChange(object sender, EventArgs e)
        {
            this.SetControlsVisible();
            this.Form.NumberType.SelectedIndex = this.numberTypeList.Length - 1;
            this.Form.Digit.IsReadOnly = (this.Form.Length.IsReadOnly = false);
            if (this.Form.DigitPanel.IsVisible)
            {
                this.Form.Length.MaxValue = 14m;
                this.Form.Length.Text = "14";
            }
            else
            {
                this.Form.Length.MaxValue = 256m;
                this.Form.Length.Text = "256";
            }
            this.Form.Digit.Text = "0";
            // If no match type is selected yet, the first one is chosen and its field list is
            // bound, so the match boxes are never left empty.
            if (this.Form.MatchType.SelectedIndex == -1)
            {
                this.Form.MatchType.SelectedIndex = 0;
                object[] value = this.matchFieldsList.GetValue<object[]>(this.Form.MatchType.Value.ToString());
                this.Form.MatchField.DataSource = value;
                this.Form.MatchField.DataTextField = "name";
                this.Form.MatchField.DataValueField = "matchfieldname";
                this.Form.MatchField.SelectedIndex = 0;
            }
            // The business-data type needs a data source before its parameters can be fetched, so
            // the first source is selected if none is.
            if (this.Form.FieldType.Text.Equals("业务数据"))
            {
                if (this.Form.BusinessesType.Value == null)
                {
                    this.Form.BusinessesType.SelectedIndex = 0;
                }
                base.Service.GetBusinessParams(this.Form.BusinessesType.Value.ToString(), this.selectedItem.GetValue("controlname", string.Empty), delegate(IList list)
                {
                    this.businessParams = list;
                });
            }
        }

        /// <summary>
        /// Loads the form from selectedItem. The field-type list is bound first because
        /// SetControlsVisible reads the selected field type's visibility flags.
        /// </summary>
        internal void SetData()
        {
            this.Form.Name.Text = this.selectedItem.GetValue<string>("name", string.Empty);
            this.Form.DisplayName.Text = this.selectedItem.GetValue<string>("displaycaption", string.Empty);
            this.SetDataFieldDataSource();
            this.SetControlsVisible();
            this.SetMatchType();
            this.SetMatchFields();
            // Number type, length, digit and the two check boxes exist only for ordinary fields;
            // display headers use the business data source instead.
            if (!this.IsDisplayHeaderModify)
            {
                this.SetNumberType();
                this.SetLengthAndDigit();
                this.Form.AllowEditAfterPost.IsChecked = (this.selectedItem.GetValue<bool>("alloweditafterpost"));
                this.Form.Must.IsChecked = (this.selectedItem.GetValue<bool>("must"));
            }
            else
            {
                this.SetBusinessDataNdxSource();
            }
        }

        /// <summary>
        /// Binds the fields for the row's stored matchbasictype and selects the one whose
        /// matchfieldname equals the row's. The index is reset to 0 on each pass, so with no match
        /// the first field stays selected.
        /// </summary>
        internal void SetMatchFields()
        {
            object[] value = this.matchFieldsList.GetValue<object[]>(this.selectedItem.GetValue("matchbasictype", string.Empty));
            this.Form.MatchField.DataSource = value;
            this.Form.MatchField.DataTextField = "name";
            this.Form.MatchField.DataValueField = "matchfieldname";
            string[] fieldNames = new string[]
            {
                "matchfieldname"
            };
            if (this.selectedItem.ContainsKey("matchfieldname"))
            {
                for (int i = 0; i < value.Length; i++)
                {
                    this.Form.MatchField.SelectedIndex = 0;
                    IHashObject hashObject = value[i] as HashObject;
                    if (AppUtilsClient.CheckValueEqualBetweenHashObject<string>(hashObject, this.selectedItem, fieldNames))
                    {
                        this.Form.MatchField.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.Form.MatchField.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Picks the match type in two steps. It first matches the row's matchcontrol against each
        /// entry using the helper with the controlname and matchcontrol keys. A row without
        /// matchcontrol gets the first entry.
        /// </summary>
        internal void SetMatchType()
        {
            this.Form.MatchType.DataSource = this.matchTypeList;
            this.Form.MatchType.DataTextField = "name";
            this.Form.MatchType.DataValueField = "matchbasictype";
            if (this.selectedItem.ContainsKey("matchcontrol"))
            {
                for (int i = 0; i < this.matchTypeList.Count; i++)
                {
                    IHashObject hashObject = this.matchTypeList[i] as HashObject;
                    if (AppUtilsClient.CheckValueEqualBetweenHashObject<string>(hashObject, this.selectedItem, new string[]
                    {
                        "controlname",
                        "matchcontrol"
                    }))
                    {
                        this.Form.MatchType.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                this.Form.MatchType.SelectedIndex = 0;
            }
            // Fallback when the matchcontrol search found nothing: match on the integer
            // matchbasictype and stop at the first hit.
            if (this.Form.MatchType.SelectedIndex == -1 && this.selectedItem.ContainsKey("matchbasictype"))
            {
                for (int i = 0; i < this.matchTypeList.Count; i++)
                {
                    IHashObject hashObject = this.matchTypeList[i] as HashObject;
                    if (AppUtilsClient.CheckValueEqualBetweenHashObject<int>(hashObject, this.selectedItem, new string[]
                    {
                        "matchbasictype"
                    }))
                    {
                        this.Form.MatchType.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Length and digit are editable only when the stored numbertype is -1. A missing
        /// numbertype counts as 0, which locks them.
        /// </summary>
        internal void SetLengthAndDigit()
        {
            this.Form.Length.Text = this.selectedItem.GetValue("length", string.Empty);
            base.Form.Digit.Text = this.selectedItem.GetValue("digit", string.Empty);
            this.Form.Digit.IsReadOnly = (this.Form.Length.IsReadOnly = (this.selectedItem.GetValue<int>("numbertype", 0) != -1));
        }

        /// <summary>
        /// Binds the number-type list and selects the entry whose numbertype equals the row's; with
        /// no match the selection is left as it is.
        /// </summary>
        internal void SetNumberType()
        {
            if (this.numberTypeList != null)
            {
                this.Form.NumberType.DataSource = this.numberTypeList;
                this.Form.NumberType.DataTextField = "name";
                this.Form.NumberType.DataValueField = "numbertype";
                string[] fieldNames = new string[]
                {
                    "numbertype"
                };
                for (int i = 0; i < this.numberTypeList.Length; i++)
                {
                    IHashObject hashObject = this.numberTypeList[i] as HashObject;
                    if (AppUtilsClient.CheckValueEqualBetweenHashObject<int>(hashObject, this.selectedItem, fieldNames))
                    {
                        this.Form.NumberType.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the field type whose three type ids match the row. It copies that entry's
        /// visible_string into the row, which SetControlsVisible and the caller can then read.
        /// </summary>
        internal void SetDataFieldDataSource()
        {
            if (this.dataTypeList != null)
            {
                this.Form.FieldType.DataSource = this.dataTypeList;
                this.Form.FieldType.DataTextField = "name";
                this.Form.FieldType.DataValueField = "fielddatatype";
                string[] fieldNames = new string[]
                {
                    "fielddatatype",
                    "basictypeother",
                    "otherfielddatatype"
                };
                for (int i = 0; i < this.dataTypeList.Length; i++)
                {
                    IHashObject hashObject = this.dataTypeList[i] as HashObject;
                    if (AppUtilsClient.CheckValueEqualBetweenHashObject<int>(hashObject, this.selectedItem, fieldNames))
                    {
                        this.Form.FieldType.SelectedIndex = i;
                        this.selectedItem["visible_string"] = hashObject.GetValue("visible_string", string.Empty);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Binds the business data sources and selects the one whose _id equals the row's
        /// matchcontrol, or the first one for a row without matchcontrol.
        /// </summary>
        internal void SetBusinessDataNdxSource()
        {
            if (this.businessDataNdxList != null)
            {
                this.Form.BusinessesType.DataSource = this.businessDataNdxList;
                this.Form.BusinessesType.DataTextField = "name";
                this.Form.BusinessesType.DataValueField = "_id";
                if (this.selectedItem.ContainsKey("matchcontrol"))
                {
                    for (int i = 0; i < this.businessDataNdxList.Length; i++)
                    {
                        IHashObject hashObject = this.businessDataNdxList[i] as HashObject;
                        if (hashObject.GetValue("_id", string.Empty).Equals(this.selectedItem.GetValue("matchcontrol", string.Empty)))
                        {
                            this.Form.BusinessesType.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    this.Form.BusinessesType.SelectedIndex = 0;
                }
                // Parameters are fetched only when the business parameter section is shown, which
                // SetControlsVisible (run earlier in SetData) decides from the field type.
                if (this.Form.BusinessParameter.IsVisible)
                {
                    base.Service.GetBusinessParams(this.Form.BusinessesType.Value.ToString(), this.selectedItem.GetValue("controlname", string.Empty), delegate(IList list)
                    {
                        this.businessParams = list;
                    });
                }
            }
        }

        /// <summary>
        /// Sets which panels show for the three modes: match setup, display-header edit, and
        /// ordinary field edit.
        /// </summary>
        internal void SetControlsVisible()
        {
            // Match setup shows only the match type and match field, locks the type and name, and
            // titles the window from the caller's selected option. callAction must therefore be
            // set in this mode.
            if (this.OpenState == VSFOpenState.MATCH)
            {
                this.Form.TitlePanel.IsVisible = false;
                this.Form.DisplayName.IsVisible = (this.Form.DisplayNameSpacer.IsVisible = false);
                this.Form.NumberTypePanel.IsVisible = (this.Form.NumberTypeSpacer.IsVisible = false);
                this.Form.DigitPanel.IsVisible = (this.Form.DigitSpacer.IsVisible = false);
                this.Form.LengthPanel.IsVisible = (this.Form.LengthSpacer.IsVisible = false);
                this.Form.AllowEditAfterPostPanel.IsVisible = (this.Form.AllowEditAfterPostSpacer.IsVisible = false);
                this.Form.MustPanel.IsVisible = (this.Form.MustSpacer.IsVisible = false);
                this.Form.MatchTypePanel.IsVisible = (this.Form.MatchTypeSpacer.IsVisible = true);
                this.Form.MatchFieldPanel.IsVisible = (this.Form.MatchFieldSpacer.IsVisible = true);
                this.Form.BusinessesTypePanel.IsVisible = (this.Form.BusinessesTypeSpacer.IsVisible = false);
                this.Form.BusinessParameter.IsVisible = (false);
                this.Form.AdjustHSpacer.Width = 13.0;
                this.Form.FieldType.IsReadOnly = (this.Form.Name.IsReadOnly = true);
                base.Form.Title = string.Format("【{0}】匹配基本信息设置", callAction.Form.optionsBox.Items[this.callAction.Form.optionsBox.SelectedIndex].Text);
                this.Form.MatchType.Focus();
            }
            else
            {
                // For display headers, field type index 0 shows the match panels; any other index
                // shows the business data source and parameters, with the spacer width switched
                // between 43 and 13 to match.
                if (this.IsDisplayHeaderModify)
                {
                    this.Form.NumberTypePanel.IsVisible = (this.Form.NumberTypeSpacer.IsVisible = false);
                    this.Form.DigitPanel.IsVisible = (this.Form.DigitSpacer.IsVisible = false);
                    this.Form.LengthPanel.IsVisible = (this.Form.LengthSpacer.IsVisible = false);
                    this.Form.AllowEditAfterPostPanel.IsVisible = (this.Form.AllowEditAfterPostSpacer.IsVisible = false);
                    this.Form.MustPanel.IsVisible = (this.Form.MustSpacer.IsVisible = false);
                    this.Form.MatchTypePanel.IsVisible = (this.Form.MatchTypeSpacer.IsVisible = (this.Form.FieldType.SelectedIndex == 0));
                    this.Form.MatchFieldPanel.IsVisible = (this.Form.MatchFieldSpacer.IsVisible = (this.Form.FieldType.SelectedIndex == 0));
                    this.Form.BusinessesTypePanel.IsVisible = (this.Form.BusinessesTypeSpacer.IsVisible = ((this.Form.FieldType.SelectedIndex == 0) ? false : true));
                    this.Form.BusinessParameter.IsVisible = (this.Form.FieldType.SelectedIndex == 0 ? false : true);
                    this.Form.AdjustHSpacer.Width = (double)((this.Form.FieldType.SelectedIndex == 0) ? 43 : 13);
                }
                else
                {
                    // visible_string holds one flag per panel, where '1' means shown: position 0
                    // is number type, 1 length, 2 digit, 3 match type and 4 match field. For
                    // example, "11100" shows the number, length and digit panels. The match flags
                    // are read only for DISPLAY_HEADER, so other types need at least three
                    // characters.
                    string text = (this.dataTypeList[this.Form.FieldType.SelectedIndex] as IHashObject).GetValue("visible_string", string.Empty);
                    this.Form.NumberTypePanel.IsVisible = (this.Form.NumberTypeSpacer.IsVisible = text[0].Equals('1'));
                    this.Form.LengthPanel.IsVisible = (this.Form.LengthSpacer.IsVisible = text[1].Equals('1'));
                    this.Form.DigitPanel.IsVisible = (this.Form.DigitSpacer.IsVisible = text[2].Equals('1'));
                    this.Form.MatchTypePanel.IsVisible = (this.Form.MatchTypeSpacer.IsVisible = ((this.FieldType == CustomFieldType.DISPLAY_HEADER) ? text[3].Equals('1') : false));
                    this.Form.MatchFieldPanel.IsVisible = (this.Form.MatchFieldSpacer.IsVisible = ((this.FieldType == CustomFieldType.DISPLAY_HEADER) ? text[4].Equals('1') : false));
                    this.Form.BusinessesTypePanel.IsVisible = (this.Form.BusinessesTypeSpacer.IsVisible = false);
                    this.Form.BusinessParameter.IsVisible = false;
                    this.Form.AdjustHSpacer.Width = 43.0;
                }
                // The name is never editable, and the title panel appears only for custom headers.
                this.Form.Name.IsReadOnly = true;
                this.Form.TitlePanel.IsVisible = (this.FieldType == CustomFieldType.CUSTOM_HEADER);
            }
        }

        /// <summary>
        /// Sends businessParams for the current voucher type through a separate proxy; the
        /// completion callback ignores the result.
        /// </summary>
        private void SaveBusinessParameter()
        {
            new BusinessParamsSettingServiceProxy().SaveBusinessParams(this.businessParams, this.selectedVchtype, delegate(bool OK)
            {
            });
        }

        /// <summary>
        /// 业务数据配置
        /// </summary>
        internal void BPButtonClick(object sender, EventArgs e)
        {
            // Opens the parameter dialog with the current list, voucher type, match types,
            // controlname and chosen source id.
            BusinessParamsSettingAction businessParamsSettingAction = new BusinessParamsSettingAction();
            businessParamsSettingAction.SelectedVchtype = this.selectedVchtype;
            businessParamsSettingAction.MatchTypeSource = this.matchTypeList;
            businessParamsSettingAction.PageParams ["controlname"] = this.selectedItem.GetValue("controlname", string.Empty);
            businessParamsSettingAction.PageParams ["id"] = this.Form.BusinessesType.Value;
            businessParamsSettingAction.BusinessParams = this.businessParams;
            businessParamsSettingAction.ExecuteModal();
            // The Ok and Cancel handlers are attached after ExecuteModal returns; Ok copies the
            // edited list back, and Cancel returns focus to this form.
            businessParamsSettingAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                this.businessParams = businessParamsSettingAction.BusinessParams;
            };
            businessParamsSettingAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
            {
                Form.Focus();
            };
        }

        /// <summary>
        /// Validates, then writes the form into selectedItem and saves it along one of three paths:
        /// match setup, display header, or custom or other field.
        /// </summary>
        internal void ConfirmButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Form.Name.Text.Trim()) || string.IsNullOrEmpty(this.Form.DisplayName.Text.Trim()))
            {
                GraspMessageBox.Show("显示名称不能为空，请重新输入！");
                return;
            }
            // A visible match type with no value ends the confirm without a message.
            if (this.Form.MatchTypePanel.IsVisible && this.Form.MatchType.Value == null)
            {
                return;
            }
            // Passes an error to CheckError when length is not greater than digit; for example,
            // length 10 with digit 10 is reported.
            if (this.Form.DigitPanel.IsVisible && this.OpenState != VSFOpenState.MATCH)
            {
                UIUtils.CheckError(CarpaClient.FormatData.ObjToInt32(this.Form.Length.Text.Trim(), 0) <= CarpaClient.FormatData.ObjToInt32(this.Form.Digit.Text.Trim(), 0), "数值长度必须大于小数位数!");
            }
            // For custom headers, this detects whether the type, number type or match settings
            // differ from the stored row. It has to run before BuildData, which overwrites those
            // stored values with the form's.
            bool flag = false;
            if (this.FieldType == CustomFieldType.CUSTOM_HEADER)
            {
                string[] fieldNames = new string[]
                {
                    "fielddatatype",
                    "basictypeother",
                    "otherfielddatatype"
                };
                if (!AppUtilsClient.CheckValueEqualBetweenHashObject<int>(this.dataTypeList[this.Form.FieldType.SelectedIndex] as IHashObject, this.selectedItem, fieldNames))
                {
                    flag = true;
                }
                if (this.Form.NumberTypePanel.IsVisible && !this.Form.NumberType.Value.ToString().Equals(this.selectedItem.GetValue("numbertype", string.Empty)))
                {
                    flag = true;
                }
                if (this.Form.MatchTypePanel.IsVisible && !this.Form.MatchType.Value.ToString().Equals(this.selectedItem.GetValue("matchbasictype", string.Empty)))
                {
                    flag = true;
                }
                if (this.Form.MatchFieldPanel.IsVisible && !this.Form.MatchField.Value.ToString().Equals(this.selectedItem.GetValue("matchfieldname", string.Empty)))
                {
                    flag = true;
                }
            }
            this.BuildData();
            // In match mode, groupid is set to the voucher type, replacing the value BuildData
            // wrote, and the match config is saved. The column list is refreshed and the dialog
            // closes in the service callback.
            if (this.OpenState == VSFOpenState.MATCH)
            {
                this.selectedItem["groupid"] = this.selectedVchtype;
                base.Service.SaveMatchBaseInfoConfig (this.selectedItem, delegate(bool ret)
                {
                    UIUtils.CheckError(!ret, "匹配基本信息保存失败，请稍后再试！");
                    ReportCommon.IniDsfAndVsfColumnList();
                    this.Form.DoOk();
                });
            }
            else
            {
                if (this.FieldType == CustomFieldType.DISPLAY_HEADER)
                {
                    if (this.Form.BusinessParameter.IsVisible)
                    {
                        // A display header using business data must have at least one parameter
                        // configured.
                        if (this.businessParams == null || this.businessParams.Count == 0)
                        {
                            UIUtils.CheckError(true, "未配置业务数据，请配置业务数据后再保存！");
                        }
                    }
                    // A newly appended display header also gets a default config row inserted with
                    // must 0, hasconfig 0 and an empty matchfieldname.
                    if (this.OpenState == VSFOpenState.APPEND)
                    {
                        IHashObject hashObject = new HashObject();
                        hashObject["groupid"] = this.selectedVchtype;
                        hashObject["name"] = this.selectedItem.GetValue("name", string.Empty);
                        hashObject["controlname"] = this.selectedItem.GetValue("controlname", string.Empty);
                        hashObject["must"] = 0;
                        hashObject["visible_json"] = "1";
                        hashObject["hasconfig"] = 0;
                        hashObject["matchfieldname"] = string.Empty;
                        base.Service.InsertConfig(hashObject);
                    }
                    if (this.Form.BusinessParameter.IsVisible)
                    {
                        // Each parameter is stamped with this column's controlname before it is
                        // saved.
                        foreach (IHashObject hashObject2 in this.businessParams)
                        {
                            hashObject2["controlname"] = this.selectedItem.GetValue("controlname", string.Empty);
                        }
                        this.SaveBusinessParameter();
                    }
                    this.SaveData();
                }
                else
                {
                    // A changed type on a custom header clears the existing data first, and only
                    // after the user confirms; if they decline, nothing is saved.
                    if (flag)
                    {
                        GraspMessageBox.Confirm("修改数据类型，将会清除原有数据，确认继续吗？", delegate(bool onOk)
                        {
                            if (onOk)
                            {
                                base.Service.ClearVsfData (this.selectedItem, delegate
                                {
                                    this.SaveData();
                                });
                            }
                        });
                    }
                    else
                    {
                        this.SaveData();
                    }
                }
            }
        }

        /// <summary>
        /// Saves the row, then in the callback logs the type change and sets displaycontent to the
        /// business source or match field text. It then updates the caller's grid, refreshes the
        /// column lists and closes the dialog.
        /// </summary>
        private void SaveData()
        {
            base.Service.SaveFieldDefine(this.selectedItem, delegate
            {
                BusinessComm.CustomChangeWriteLog(selectedItem.GetValue("groupid",0), selectedItem.GetValue("controlname", string.Empty), selectedItem.GetValue ("fielddatatypename", string.Empty),Form.FieldType.Text, 0);
                this.selectedItem["displaycontent"] = (this.Form.BusinessParameter.IsVisible ? this.Form.BusinessesType.Text.Trim() : this.Form.MatchField.Text.Trim());
                if (this.FieldType == CustomFieldType.CUSTOM_HEADER)
                {
                    this.callAction.Form.HeaderGrid.ModifySelectedRowData(this.selectedItem);
                    // The caller's match info section is shown only when the saved row's
                    // otherfielddatatype equals 20004.
                    this.callAction.Form.MatchInfo.IsVisible = (this.selectedItem.GetValue<int>("otherfielddatatype", 0) == 20004);
                }
                else
                {
                    if (this.OpenState == VSFOpenState.APPEND)
                    {
                        this.callAction.Form.DisplayHeaderGrid.AppendRowData(this.selectedItem);
                    }
                    else
                    {
                        this.callAction.Form.DisplayHeaderGrid.ModifySelectedRowData(this.selectedItem);
                    }
                    // The display header grid becomes read-only when its SaveData returns an empty
                    // collection.
                    this.callAction.Form.DisplayHeaderGrid.IsReadOnly = (this.callAction.Form.DisplayHeaderGrid.SaveData().Count == 0);
                }
                ReportCommon.IniDsfAndVsfColumnList();
                this.Form.DoOk();
            });
        }

        /// <summary>
        /// Copies the form into selectedItem, including the ids and display values the grids and
        /// service read.
        /// </summary>
        private void BuildData()
        {
            // New rows get basictype 11 and visible_json "1".
            if (this.OpenState == VSFOpenState.APPEND)
            {
                this.selectedItem["basictype"] = 11;
                this.selectedItem["visible_json"] = "1";
            }
            // Custom headers are stored under groupid 0; other fields are stored under the voucher
            // type.
            this.selectedItem["groupid"] = ((this.FieldType == CustomFieldType.CUSTOM_HEADER) ? 0 : this.selectedVchtype);
            this.selectedItem["name"] = this.Form.Name.Text.Trim();
            this.selectedItem["displaycaption"] = this.Form.DisplayName.Text.Trim();
            // Display headers always get length 100. Other fields use the entered length, 0 if it
            // is empty, or 256 when the length panel is hidden.
            this.selectedItem["length"] = ((this.FieldType == CustomFieldType.DISPLAY_HEADER) ? (object)100 : (this.Form.LengthPanel.IsVisible ? ((this.Form.Length.Value != null) ? this.Form.Length.Value : 0) : 256));
            this.selectedItem["digit"] = ((this.Form.Digit.Value != null) ? this.Form.Digit.Value : 0);
            // The type ids are found by matching the entry's name to the field type text, not by
            // the selected index.
            foreach (IHashObject hashObject in this.dataTypeList)
            {
                if (hashObject.GetValue("name").Equals(this.Form.FieldType.Text.Trim()))
                {
                    this.selectedItem["fielddatatype"] = hashObject.GetValue<int>("fielddatatype");
                    this.selectedItem["basictypeother"] = hashObject.GetValue<int>("basictypeother");
                    this.selectedItem["otherfielddatatype"] = hashObject.GetValue<int>("otherfielddatatype");
                    break;
                }
            }
            // A hidden number type is stored as -1, the same value that marks length and digit as
            // editable.
            if (this.Form.NumberTypePanel.IsVisible)
            {
                this.selectedItem["numbertype"] = int.Parse(this.Form.NumberType.Value.ToString());
            }
            else
            {
                this.selectedItem["numbertype"] = -1;
            }
            if (this.Form.MatchTypePanel.IsVisible)
            {
                foreach (IHashObject hashObject2 in this.matchTypeList)
                {
                    if (hashObject2.GetValue("name").Equals(this.Form.MatchType.Text.Trim()))
                    {
                        this.selectedItem["matchbasictype"] = hashObject2.GetValue<int>("matchbasictype");
                        this.selectedItem["matchcontrol"] = hashObject2.GetValue<string>("controlname");
                        break;
                    }
                }
                // The match-field list is looked up again by match type value so the chosen
                // field's matchfieldslist id is stored too.
                object[] value = this.matchFieldsList.GetValue<object[]>(this.Form.MatchType.Value.ToString());
                foreach (IHashObject hashObject3 in value)
                {
                    if (hashObject3.GetValue("matchfieldname").Equals(this.Form.MatchField.Value.ToString().Trim()))
                    {
                        this.selectedItem["matchfieldslist"] = hashObject3.GetValue<int>("matchfieldslist");
                        this.selectedItem["matchfieldname"] = hashObject3.GetValue<string>("matchfieldname");
                        break;
                    }
                }
            }
            else
            {
                // Without match panels, the match ids are cleared. For display headers,
                // matchcontrol holds the business source id, and matchfieldname is "businessdata"
                // when business parameters are shown.
                this.selectedItem["matchbasictype"] = 0;
                this.selectedItem["matchcontrol"] = ((this.FieldType == CustomFieldType.DISPLAY_HEADER) ? this.Form.BusinessesType.Value : string.Empty);
                this.selectedItem["matchfieldslist"] = -1;
                this.selectedItem["matchfieldname"] = ((this.Form.BusinessParameter.IsVisible) ? "businessdata" : string.Empty);
            }
            // Check boxes are stored as 1 or 0 for the service, with check-mark strings alongside
            // for grid display.
            this.selectedItem["alloweditafterpost"] = (this.Form.AllowEditAfterPost.IsChecked) ? 1 : 0;
            this.selectedItem["must"] = ((this.Form.Must.IsChecked) ? 1 : 0);
            this.selectedItem["hasconfig"] = 1;

            this.selectedItem["fielddatatypename"] = this.Form.FieldType.Text.Trim();
            this.selectedItem["alloweditafterpostdisplay"] = ((this.Form.AllowEditAfterPost.IsChecked) ? "√" : string.Empty);
            this.selectedItem["mustdisplay"] = ((this.Form.Must.IsChecked) ? "√" : string.Empty);
            this.selectedItem["vchtype"] = this.selectedVchtype;
        }
    }
}
