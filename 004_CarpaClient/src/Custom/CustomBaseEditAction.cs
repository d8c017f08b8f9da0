/*
 * Builds and runs a modal editor for one record of a user-defined base-info type. FormLoading adds
 * rows for full name, code, pinyin code, two configurable custom fields, two plain text fields and
 * the buttons. DefinedControls places each row in a panel chosen by its label. ConfigCustomControl
 * shapes the two configurable fields from server metadata and records per-field flags and a
 * selector "type" that DoOK later uses. DoOK reads the form, checks it locally, checks the chosen
 * references and the code with the service, then saves and refreshes the grid of the owning list
 * form. DoCustom opens the custom-type settings dialog and afterwards reopens a fresh editor
 * carrying the current input.
 */
namespace CarpaClient.Custom
{
    using CarpaServer.Custom.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Report;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using GraspControls.Tc;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Keeps per-field state from FormLoading to DoOK, so FormLoading must run before DoOK can
    /// validate correctly.
    /// </summary>
    public class CustomBaseEditAction : PageAction<CustomBaseEditForm, CustomBaseEditServiceProxy>
    {
        /// <summary>
        /// Service parameters for custom field 1 (field2Param for field 2). ConfigCustomControl
        /// writes "type" only for selector fields, and DoOK adds "id". When "type" is empty, DoOK
        /// skips the delete and class checks for that field.
        /// </summary>
        private IHashObject field1Param = new HashObject();
        private IHashObject field2Param = new HashObject();
        /// <summary>
        /// Set only when the field is built as a NumberEdit. DoOK then replaces a saved value of
        /// "0" with the control's trimmed text.
        /// </summary>
        private bool isNumber1;
        private bool isNumber2;
        /// <summary>
        /// Copied from the metadata "must" value. DoOK stops the save with a message when a
        /// required field is null or blank.
        /// </summary>
        private bool must1;
        private bool must2;

        public override void Initialize()
        {
            base.Initialize();
            base.Form.Title = AppUtilsClient.CopyLeft(base.PageParams.GetValue<string>("title"), 30);
            base.Form.TabIndex = 0;
        }

        /// <summary>
        /// Builds the editor for custom field 1 when index is 1, and for field 2 for any other
        /// index. When basictypeother is 0, fielddatatype picks a plain editor: 0 for text, 1 for
        /// number, 3 for date. Any other basictypeother gives a selector. The control is named
        /// Field1 or Field2 so SetFocus and DoOK can find it by name.
        /// </summary>
        private void ConfigCustomControl(IHashObject customData, int index)
        {
            string dataField = (index == 1) ? "field1" : "field2";
            string controlName = (index == 1) ? "Field1" : "Field2";
            string strName = (index == 1) ? "自定义1" : "自定义2";
            int basicTypeOther = customData.GetValue<int>("basictypeother", 0);
            int otherFieldDataType = customData.GetValue<int>("otherfielddatatype", 0);
            int fieldDataType = customData.GetValue<int>("fielddatatype", 0);
            int length = customData.GetValue<int>("length", 0);
            bool must = customData.GetValue<bool>("must", false);
            if (index == 1)
            {
                this.must1 = must;
            }
            else
            {
                this.must2 = must;
            }
            // Flags this field for the "0" handling in DoOK, but only when the data type is 1,
            // which builds a number editor below.
            if ((basicTypeOther == 0) && (fieldDataType == 1))
            {
                if (index == 1)
                {
                    this.isNumber1 = true;
                }
                else
                {
                    this.isNumber2 = true;
                }
            }
            // Plain-editor branch. Here "length" from the metadata becomes the editor's MaxLength.
            if (basicTypeOther == 0)
            {
                Control control = null;
                switch (fieldDataType)
                {
                    case 0:
                        {
                            GraspTextEdit textEdit = new GraspTextEdit();
                            textEdit.Required = must;
                            textEdit.DataField = dataField;
                            textEdit.MaxLength = length;
                            control = textEdit;
                            break;
                        }
                    case 1:
                        {
                            NumberEdit numberEdit = new NumberEdit();
                            numberEdit.Required = must;
                            numberEdit.DataField = dataField;
                            numberEdit.MaxLength = length;
                            // The range is fixed at plus or minus 1,000,000,000 whatever the
                            // metadata says. "length" feeds both MaxLength and DecimalPrecision,
                            // and "digit" feeds the scale. For example, length 10 and digit 2 give
                            // MaxLength 10, DecimalPrecision 10 and DecimalScale 2.
                            numberEdit.MaxValue = new decimal?(1000000000M);
                            numberEdit.MinValue = new decimal?(-1000000000M);
                            numberEdit.DecimalPrecision = length;
                            numberEdit.DecimalScale = customData.GetValue<int>("digit", 0);
                            control = numberEdit;
                            break;
                        }
                    case 3:
                        {
                            GraspDateEdit dateEdit = new GraspDateEdit();
                            dateEdit.Required = must;
                            dateEdit.DataField = dataField;
                            dateEdit.MaxLength = 0x100;
                            control = dateEdit;
                            // Only the date editor gets a Tag, "datetime".
                            control.Tag = "datetime";
                            break;
                        }
                }
                // Passed to DefinedControls, which shows it in the red star label next to the
                // field.
                string caption = must ? "*" : "";
                control.Width = 200.0;
                control.Name = controlName;
                this.DefinedControls(strName, caption, control);
            }
            else
            {
                // Selector branch. ListType starts as "F1", and only a basictypeother of 0x16
                // changes it below.
                GraspXWSelectorEdit selector = new GraspXWSelectorEdit();
                selector.ListType = "F1";
                SelectorMode mode = new SelectorMode();
                string displayValueAndId = string.Empty;
                if (index == 1)
                {
                    selector.DisplayField = "field1fullname";
                    selector.DataField = "field1";
                }
                else
                {
                    selector.DisplayField = "field2fullname";
                    selector.DataField = "field2";
                }
                // A positive otherfielddatatype takes precedence over the type switch. SelfBtID is
                // set to basictypeother, with TypeName "selftype" and mode "dsfmode". No "type"
                // key is written, so DoOK skips the server checks for this field.
                if (otherFieldDataType > 0)
                {
                    selector.SelfBtID = basicTypeOther;
                    displayValueAndId = "selftype";
                    mode.ModeName = "dsfmode";
                }
                else
                {
                    // Each case sets TypeName and writes a short code as "type". Only cases 1 to 9
                    // also set a ModeName. For example, 4 gives TypeName "etype", mode
                    // "etypenoadd" and type "e".
                    switch (basicTypeOther)
                    {
                        case 1:
                            displayValueAndId = "atype";
                            mode.ModeName = "atype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "a";
                            }
                            else
                            {
                                this.field2Param["type"] = "a";
                            }
                            break;

                        case 2:
                            displayValueAndId = "ptype";
                            mode.ModeName = "ptype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "p";
                            }
                            else
                            {
                                this.field2Param["type"] = "p";
                            }
                            break;

                        case 3:
                            displayValueAndId = "btype";
                            mode.ModeName = "btype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "b";
                            }
                            else
                            {
                                this.field2Param["type"] = "b";
                            }
                            break;

                        case 4:
                            displayValueAndId = "etype";
                            mode.ModeName = "etypenoadd";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "e";
                            }
                            else
                            {
                                this.field2Param["type"] = "e";
                            }
                            break;

                        case 5:
                            displayValueAndId = "ktype";
                            mode.ModeName = "ktypeonly";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "k";
                            }
                            else
                            {
                                this.field2Param["type"] = "k";
                            }
                            break;

                        case 6:
                            displayValueAndId = "dtype";
                            mode.ModeName = "donemode";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "d";
                            }
                            else
                            {
                                this.field2Param["type"] = "d";
                            }
                            break;

                        case 7:
                            displayValueAndId = "rtype";
                            mode.ModeName = "rtype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "r";
                            }
                            else
                            {
                                this.field2Param["type"] = "r";
                            }
                            break;

                        case 8:
                            displayValueAndId = "vtype";
                            mode.ModeName = "vonlyonemode";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "v";
                            }
                            else
                            {
                                this.field2Param["type"] = "v";
                            }
                            break;

                        case 9:
                            displayValueAndId = "mtype";
                            mode.ModeName = "mnoinsert";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "m";
                            }
                            else
                            {
                                this.field2Param["type"] = "m";
                            }
                            break;

                        case 10:
                            displayValueAndId = "ztype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "z";
                            }
                            else
                            {
                                this.field2Param["type"] = "z";
                            }
                            break;

                        case 12:
                            displayValueAndId = "ctype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "c";
                            }
                            else
                            {
                                this.field2Param["type"] = "c";
                            }
                            break;

                        case 13:
                            displayValueAndId = "ftype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "f";
                            }
                            else
                            {
                                this.field2Param["type"] = "f";
                            }
                            break;

                        case 14:
                            displayValueAndId = "fmtype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "fm";
                            }
                            else
                            {
                                this.field2Param["type"] = "fm";
                            }
                            break;

                        case 15:
                            displayValueAndId = "stype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "s";
                            }
                            else
                            {
                                this.field2Param["type"] = "s";
                            }
                            break;

                        case 0x11:
                            displayValueAndId = "zctype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "zc";
                            }
                            else
                            {
                                this.field2Param["type"] = "zc";
                            }
                            break;

                        case 0x16:
                            displayValueAndId = "fdatype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "fda";
                            }
                            else
                            {
                                this.field2Param["type"] = "fda";
                            }
                            break;

                        case 0x17:
                            displayValueAndId = "pptype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "pp";
                            }
                            else
                            {
                                this.field2Param["type"] = "pp";
                            }
                            break;

                        case 0x18:
                            displayValueAndId = "kwtype";
                            if (index == 1)
                            {
                                this.field1Param["type"] = "kw";
                            }
                            else
                            {
                                this.field2Param["type"] = "kw";
                            }
                            break;

                        // Handles every unlisted value, such as 11, 16, 18 to 21, anything above
                        // 24, or a negative number. It gives the same TypeName and type as case 2,
                        // but leaves ModeName unset.
                        default:
                            {
                                displayValueAndId = "ptype";
                                if (index == 1)
                                {
                                    this.field1Param["type"] = "p";
                                }
                                else
                                {
                                    this.field2Param["type"] = "p";
                                }
                                break;
                            }
                    }
                }
                // Added after the switch, so every selector mode lists Code, Name and PyCode
                // whichever branch chose its name.
                mode.Units.Add(SelectorUnit.Code);
                mode.Units.Add(SelectorUnit.Name);
                mode.Units.Add(SelectorUnit.PyCode);
                string strStart = must ? "*" : "";
                selector.TypeName = displayValueAndId;
                selector.Mode = mode;
                // This also applies when the otherfielddatatype branch ran, because it checks only
                // basictypeother.
                if (basicTypeOther == 0x16)
                {
                    selector.ListType = "2";
                }
                selector.Width = 200.0;
                selector.MaxLength = 0x100;
                selector.Name = controlName;
                this.DefinedControls(strName, strStart, selector);
            }
        }

        /// <summary>
        /// Finds the editor by the name ConfigCustomControl gave it: Field1 for index 1, Field2 for
        /// any other index.
        /// </summary>
        private void SetFocus(int index)
        {
            string strControlName = (index == 1) ? "Field1" : "Field2";
            base.Form.FindControl<Control>(strControlName).Focus();
        }

        /// <summary>
        /// Puts a caption label, a red star label and the editor side by side in a horizontal
        /// panel. Each control is added to both Form.Controls and the panel. The panel's place
        /// depends on the exact label text: 自定义3 and 自定义4 go to PanelBottom, 自定义1 and 自定义2 to their
        /// own panels, and anything else to PanelTop. Changing a caller's label string therefore
        /// moves its row.
        /// </summary>
        internal void DefinedControls(string strName, string strStart, Control controlEdit)
        {
            HPanel panel = new HPanel();
            GraspLabel label = new GraspLabel();
            GraspLabel starLabel = new GraspLabel();
            label.Text = strName;
            label.Width = 43.0;
            starLabel.Text = strStart;
            starLabel.TextColor = "#FF0000";
            starLabel.Width = 10.0;
            // For example, the full-name row's panel is named "全    名*".
            panel.Name = strName + strStart;
            base.Form.Controls.Add(label);
            base.Form.Controls.Add(starLabel);
            base.Form.Controls.Add(controlEdit);
            panel.Items.Add(label);
            panel.Items.Add(starLabel);
            panel.Items.Add(controlEdit);
            if (strName.Equals("自定义3") || strName.Equals("自定义4"))
            {
                base.Form.PanelBottom.Items.Add(panel);
            }
            else if (strName.Equals("自定义1"))
            {
                base.Form.custom1Panel.Items.Add(panel);
            }
            else if (strName.Equals("自定义2"))
            {
                base.Form.custom2Panel.Items.Add(panel);
            }
            else
            {
                base.Form.PanelTop.Items.Add(panel);
            }
        }

        /// <summary>
        /// Handles both Change and LostFocus of FullName. It writes back the text with leading and
        /// trailing whitespace removed (empty trim arrays mean whitespace). It then rebuilds PyCode
        /// from that text, so any manual PyCode entry is overwritten whenever the full name is
        /// edited.
        /// </summary>
        internal void DoFullnameNameChanged(object sender, EventArgs e)
        {
            string strTextValue = base.Form.FindControl<GraspTextEdit>("FullName").Text.TrimStart(new char[0]).TrimEnd(new char[0]);
            base.Form.FindControl<GraspTextEdit>("FullName").Text = strTextValue;
            base.Form.FindControl<GraspTextEdit>("PyCode").Text = GetBasicInformation.GetPinyinCode(strTextValue);
        }

        /// <summary>
        /// The order of steps matters. First the number fix-ups, then local checks that show a
        /// message and return, then the server checks through UIUtils.CheckError, and the save
        /// last.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject customData = base.Form.SaveData(true);
            // When a number field saves as "0", its trimmed text is sent instead, so the checks
            // and the save see what the control shows.
            if (this.isNumber1 && (customData.GetValue<string>("field1", string.Empty) == "0"))
            {
                customData["field1"] = base.Form.FindControl<NumberEdit>("Field1").Text.Trim();
            }
            if (this.isNumber2 && (customData.GetValue<string>("field2", string.Empty) == "0"))
            {
                customData["field2"] = base.Form.FindControl<NumberEdit>("Field2").Text.Trim();
            }
            // A blank or whitespace-only full name stops the save and moves focus to FullName.
            if (customData.GetValue<string>("fullname", string.Empty).Trim().Equals(""))
            {
                GraspMessageBox.Show("全名必须录入数据！");
                base.Form.FindControl<GraspTextEdit>("FullName").Focus(true);
                return;
            }
            // A required custom field counts as missing when it is absent or only whitespace.
            if (this.must1 && ((customData.GetValue<string>("field1") == null) || customData.GetValue<string>("field1", string.Empty).Trim().Equals("")))
            {
                GraspMessageBox.Show("自定义1必须录入数据！");
                return;
            }
            if (this.must2 && ((customData.GetValue<string>("field2") == null) || customData.GetValue<string>("field2", string.Empty).Trim().Equals("")))
            {
                GraspMessageBox.Show("自定义2必须录入数据！");
                return;
            }
            // Context from the calling page is added: selfbtid, rec1 (0 if absent) and parid
            // (defaulting to "00000").
            customData["selfbtid"] = base.PageParams.GetValue<string>("selfbtid");
            customData["rec1"] = base.PageParams.GetValue<int>("rec1", 0);
            customData["parid"] = base.PageParams.GetValue<string>("parid", "00000");
            // The ids are copied even when "type" is empty, but the checks below only run for
            // fields that have a type.
            this.field1Param["id"] = customData.GetValue<string>("field1", string.Empty);
            this.field2Param["id"] = customData.GetValue<string>("field2", string.Empty);
            if (this.field1Param.GetValue<string>("type", string.Empty) != string.Empty)
            {
                bool isDeleted1 = base.Service.IsDelete(this.field1Param);
                UIUtils.CheckError(isDeleted1, "自定义1数据已被删除，不能选择！");
                bool isClassed1 = base.Service.IsClassed(this.field1Param);
                UIUtils.CheckError(isClassed1, "自定义1数据已被分类，不能选择！");
            }
            if (this.field2Param.GetValue<string>("type", string.Empty) != string.Empty)
            {
                bool isDeleted2 = base.Service.IsDelete(this.field2Param);
                UIUtils.CheckError(isDeleted2, "自定义2数据已被删除，不能选择！");
                bool isClassed2 = base.Service.IsClassed(this.field2Param);
                UIUtils.CheckError(isClassed2, "自定义2数据已被分类，不能选择！");
            }
            // Only status 2 skips the uniqueness check on the code. A missing status reads as 0,
            // so the check runs.
            if (base.PageParams.GetValue<int>("status", 0) != 2)
            {
                bool userCodeExists = base.Service.IsExistUserCode(customData.GetValue<string>("usercode", string.Empty));
                if (userCodeExists)
                {
                    // Focus moves to UserCode before the error is raised, so the user lands on the
                    // duplicate field.
                    base.Form.FindControl<Control>("UserCode").Focus(true);
                    UIUtils.CheckError(userCodeExists, "编号不能完全相同，请修改！");
                }
            }
            // When the save succeeds, the callback refreshes the owning list's grid and then
            // closes this form through DoOk.
            base.Service.SaveSelfData(customData, delegate {
                (this.cutomTypeForm.Action as CustomTypeAction).RefreshGrid();
                base.Form.DoOk();
            });
        }

        /// <summary>
        /// The owning list form. DoOK and DoCustom cast its Action to CustomTypeAction to refresh
        /// its grid, so the caller must set it.
        /// </summary>
        public CustomTypeForm cutomTypeForm { get; set; }

        /// <summary>
        /// Only runs when LimitUtils.Limit grants OperatorLimit.View for 0x1b9. The settings dialog
        /// shares this editor's PageParams object. It reports back through "isChanged" and
        /// "controlName".
        /// </summary>
        internal void DoCustom(object sender, EventArgs e)
        {
            if (LimitUtils.Limit(0x1b9, OperatorLimit.View, 1))
            {
                IHashObject data = base.Form.SaveData(true);
                // SaveData may return null, and then an empty object is used so the copy into
                // PageParams still works.
                if (data == null)
                {
                    data = new HashObject();
                }
                DoCustomBaseTypeAction action = new DoCustomBaseTypeAction {
                    PageParams = base.PageParams
                };
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    // When the dialog set isChanged to "Y", the captured value of the field named
                    // ed_Field1 or ed_Field2 is blanked and the list grid is refreshed.
                    if (base.PageParams.GetValue<string>("isChanged").Equals("Y"))
                    {
                        if (base.PageParams.GetValue<string>("controlName").Equals("ed_Field1"))
                        {
                            data["field1"] = "";
                        }
                        else if (base.PageParams.GetValue<string>("controlName").Equals("ed_Field2"))
                        {
                            data["field2"] = "";
                        }
                        (this.cutomTypeForm.Action as CustomTypeAction).RefreshGrid();
                    }
                    // The captured input goes into the shared PageParams, so the replacement
                    // editor receives the values typed so far. This editor is then closed.
                    data.CopyTo(base.PageParams);
                    CustomBaseEditAction editAction = new CustomBaseEditAction {
                        cutomTypeForm = this.cutomTypeForm,
                        PageParams = base.PageParams
                    };
                    editAction.ExecuteModal();
                    base.Form.Close();
                };
            }
        }

        /// <summary>
        /// Adds rows in display order: full name, code, pinyin code, custom 1 and 2, custom 3 and
        /// 4, then the buttons. The two metadata requests use the selfbtid page parameter (0 if
        /// absent) with the control names "ed_Field1" and "ed_Field2".
        /// </summary>
        internal void FormLoading(object sender, EventArgs e)
        {
            GraspTextEdit fullNameEdit = new GraspTextEdit();
            fullNameEdit.Name = "FullName";
            fullNameEdit.DataField = "fullname";
            fullNameEdit.MaxLength = 100;
            fullNameEdit.Required = true;
            // Both events run the same handler, so the trim and the pinyin code also apply when
            // focus leaves the field.
            fullNameEdit.Change += new EventHandler(this.DoFullnameNameChanged);
            fullNameEdit.LostFocus += new EventHandler(this.DoFullnameNameChanged);
            fullNameEdit.Width = 200.0;
            // Only FullName and UserCode get an explicit TabIndex.
            fullNameEdit.TabIndex = 1;
            this.DefinedControls("全    名", "*", fullNameEdit);
            GraspTextEdit userCodeEdit = new GraspTextEdit();
            userCodeEdit.Name = "UserCode";
            userCodeEdit.DataField = "usercode";
            userCodeEdit.MaxLength = 100;
            userCodeEdit.Width = 200.0;
            userCodeEdit.TabIndex = 2;
            this.DefinedControls("编    号", "", userCodeEdit);
            GraspTextEdit pyCodeEdit = new GraspTextEdit();
            pyCodeEdit.Name = "PyCode";
            pyCodeEdit.DataField = "pycode";
            pyCodeEdit.MaxLength = 100;
            pyCodeEdit.Width = 200.0;
            this.DefinedControls("拼音码", "", pyCodeEdit);
            // ConfigCustomControl must run here, before any OK click, because it sets the must,
            // number and type state that DoOK reads.
            IHashObject customData = base.Service.GetBaseInfoCustom(base.PageParams.GetValue<int>("selfbtid", 0), "ed_Field1");
            this.ConfigCustomControl(customData, 1);
            IHashObject customData2 = base.Service.GetBaseInfoCustom(base.PageParams.GetValue<int>("selfbtid", 0), "ed_Field2");
            this.ConfigCustomControl(customData2, 2);
            GraspTextEdit field3Edit = new GraspTextEdit();
            field3Edit.Name = "Field3";
            field3Edit.DataField = "field3";
            field3Edit.MaxLength = 100;
            field3Edit.Width = 200.0;
            this.DefinedControls("自定义3", "", field3Edit);
            GraspTextEdit field4Edit = new GraspTextEdit();
            field4Edit.Name = "Field4";
            field4Edit.DataField = "field4";
            field4Edit.MaxLength = 100;
            field4Edit.Width = 200.0;
            this.DefinedControls("自定义4", "", field4Edit);
            GraspButton customButton = new GraspButton();
            customButton.Text = "自定义";
            customButton.Click += new EventHandler(this.DoCustom);
            base.Form.Controls.Add(customButton);
            base.Form.PanelButton.Items.Add(customButton);
            GraspButton okButton = new GraspButton();
            okButton.Text = "确定";
            okButton.Click += new EventHandler(this.DoOK);
            base.Form.Controls.Add(okButton);
            base.Form.PanelButton.Items.Add(okButton);
            // No handler is attached here, so the cancel behaviour comes from GraspCancelButton
            // itself.
            GraspCancelButton cancelButton = new GraspCancelButton();
            cancelButton.Text = "取消";
            base.Form.Controls.Add(cancelButton);
            base.Form.PanelButton.Items.Add(cancelButton);
        }

        public CustomBaseEditAction(CustomBaseEditForm form) : base(form)
        {
        }

        public CustomBaseEditAction()
        {
        }

        protected override CustomBaseEditForm CreateForm()
        {
            return GamlReader.LoadForm<CustomBaseEditForm>("Custom/CustomBaseEdit.gaml");
        }
    }
}
