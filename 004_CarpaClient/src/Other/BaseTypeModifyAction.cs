/*
 * Lets the user rename the display caption of one field. DoOK trims the typed name and validates
 * it against the blank, special-character and length settings held in the public fields.
 * SaveOneFieldDisplayCaption then rejects a name already used by another visible field of the same
 * category, updates the in-memory caption caches, sends the configuration to the server through
 * SaveOneFieldConfig, and refreshes every open MDI form. The public fields, including fieldsList,
 * must be set before Initialize, which copies TextLable and ALength into the edit box.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Other
{
    /// <summary>
    /// 功能：公共功能--Pageaction
    /// </summary>
    public class BaseTypeModifyAction : PageAction<BaseTypeModifyForm, BaseTypeModifyServiceProxy>
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        public string TextLable = "";
        /// <summary>
        /// 不可以特殊字符
        /// </summary>
        public bool ASpecialNotAllowed = false;
        /// <summary>
        /// 是否可以为空
        /// </summary>
        public bool AAllowBlank = false;
        /// <summary>
        /// 修改字段名称
        /// </summary>
        public string ACaption = "名称";
        /// <summary>
        /// 修改字段长度
        /// </summary>
        public int ALength = 50;
        /// <summary>
        /// 修改的字段的枚举
        /// </summary>
        public FieldsList fieldsList;

        /// <summary>
        /// 重写
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.Form.ModifyText.Text = this.TextLable;
            this.Form.ModifyText.MaxLength = this.ALength;
        }

        /// <summary>
        /// 确认按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            string showName = Form.ModifyText.Text.Trim();
            string speChar = "";
            // Trimming first means a name made only of spaces counts as blank.
            UIUtils.CheckError(showName == "" && AAllowBlank == false, string.Format("{0}不能为空，请重新输入", ACaption));
            // HaveSpecialChar runs before ASpecialNotAllowed is tested, so speChar is always
            // filled. It is only used when the setting forbids special characters.
            if (HaveSpecialChar(showName, out speChar) && ASpecialNotAllowed)
            {
                UIUtils.CheckError(true, string.Format("{0}不能包含特殊字符【{1}】，请重新输入", ACaption, speChar));
            }
            // A zero or negative ALength turns the length check off.
            UIUtils.CheckError(ALength > 0 && showName.Length > ALength, string.Format("{0}长度不能超过{1}个字符，请重新输入", ACaption, ALength));
            // TextLable keeps the accepted name even when the save below stops on a duplicate.
            this.TextLable = showName;
            // The return value is ignored here. On a duplicate, the save writes a message into the
            // title and returns before DoOk, so the dialog is not closed.
            this.SaveOneFieldDisplayCaption(this.fieldsList, showName);
        }

        /// <summary>
        /// 是否有特殊字符
        /// </summary>
        /// <returns></returns>
        public bool HaveSpecialChar(string showName, out string speChar)
        {
            // Checks the five entries in order and stops at the first one contained in the name,
            // so "a(b;" reports "(". The fourth entry is two apostrophes, so a single apostrophe
            // does not match. When nothing matches, the method returns false and speChar is left
            // holding the last entry, ";".
            bool haveSpecialChar = false;
            speChar = "";
            string[] special = new string[5] { "%", "(", ")", "''", ";" };
            for (int i = 0; i < special.Length; i++)
            {
                speChar=special[i];
                haveSpecialChar = showName.Contains(special[i]);
                if (haveSpecialChar)
                {
                    break;
                }
            }
            return haveSpecialChar;
        }

        /// <summary>
        /// 保存 包括 缓存文件 传给服务器
        /// </summary>
        /// <returns></returns>
        public bool SaveOneFieldDisplayCaption(FieldsList fieldsList, string displayCaption)
        {
            /// <summary>
            /// 检测字段标识是否正确
            /// 作用：防止误将未初始函数赋值给fieldsList
            /// </summary>
            if (fieldsList == FieldsList.flnull)
            {
                UIUtils.CheckError(true, "控件FieldsList属性为flnull，不能修改显示名称");
            }
            /// <summary>
            /// 遍历同一分类的数组中 是否有重复 的自定义名称
            /// </summary>
            BasicType cBasicType = BaseTypeHelp.GetBasicTypeByField(fieldsList);//获取显示名称的类别
            // Document tables and size groups skip the duplicate test; every other category scans
            // its own range of field indexes.
            switch (cBasicType)//在doc中没有编译表和尺寸大类不用进行与其它数据 名称 的判断，如果要判断则需修改为 default:和 case... break;的形式
            {
                case BasicType.DocInfoTable:break;//doc有多张数据表，详见BaseTypeModify.doc
                case BasicType.SizeGroup: break;//尺寸大类修改后可与任一数据相同 如修改成等于唯一的码的名称
                default://同一大类数据 名称不可以相同
                    // The range runs from the category's begin index up to, but not including, its
                    // end index. The field being edited is skipped and only user-visible fields
                    // count. Captions are compared as exact, case-sensitive strings.
                    for (int i = (int)BaseTypeHelp.GetBeginFieldList(cBasicType); i < (int)BaseTypeHelp.GetEndFieldList(cBasicType); i++)
                    {
                        if ((int)fieldsList != i && FieldHelp.AFieldsArray[(FieldsList)i].UserVisible && FieldHelp.AFieldsArray[(FieldsList)i].DisplayCaption == displayCaption)
                        {
                            // Returning false here leaves the caches and the server untouched.
                            this.Form.title.Text = " 字段名称重复，请重新输入！";
                            return false;
                        }
                    }
                    break;
            }
            /// <summary>
            /// 保存显示名称到缓存字段
            /// </summary>
            FieldConfig cFieldConfig = new FieldConfig();
            // The record keeps the category number, the field's offset within it, the new display
            // caption and the unchanged original caption.
            cFieldConfig.cBasicOrd = (int)cBasicType;
            cFieldConfig.cOffSet = BaseTypeHelp.GetOffSetOrFieldsList(fieldsList);
            cFieldConfig.DisplayCaption = displayCaption;
            cFieldConfig.Caption = FieldHelp.AFieldsArray[fieldsList].Caption;
            // The in-memory field list takes the new caption before SaveOneFieldConfig and
            // RefreshOpenForm run.
            FieldHelp.AFieldsArray[fieldsList].DisplayCaption = displayCaption;

            /// <summary>
            /// 保存显示名称到缓存数组
            /// </summary>
            SaveOneFieldConfig(fieldsList, cFieldConfig);
            /// <summary>
            /// 刷新测试
            /// </summary>
            RefreshOpenForm();
            // Closing with OK happens only after a successful save and refresh.
            Form.DoOk();
            return true;
        }

        /// <summary>
        /// 保存Wfieldconfig服务
        /// </summary>
        /// <returns></returns>
        public void SaveOneFieldConfig(FieldsList flField, FieldConfig cFieldConfig)
        {
            // The local configuration entry is updated and flagged as configured before the
            // service call, so it holds the new caption whatever that call does.
            FieldHelp.FFieldConfig[flField].cBasicOrd = cFieldConfig.cBasicOrd;
            FieldHelp.FFieldConfig[flField].cOffSet = cFieldConfig.cOffSet;
            FieldHelp.FFieldConfig[flField].Caption = cFieldConfig.Caption;
            FieldHelp.FFieldConfig[flField].DisplayCaption = cFieldConfig.DisplayCaption;
            FieldHelp.FFieldConfig[flField].cConfig = true;

            IHashObject FieldConfigObj = new HashObject();
            FieldConfigObj["basicord"] = cFieldConfig.cBasicOrd;
            FieldConfigObj["offset"] = cFieldConfig.cOffSet;
            FieldConfigObj["displaycaption"] = cFieldConfig.DisplayCaption;
            // Digit count, column width, alignment and display format are always sent as 0; only
            // the category, offset and captions carry data.
            FieldConfigObj["digital"] = 0;
            FieldConfigObj["colwidth"] = 0;
            FieldConfigObj["caption"] = cFieldConfig.Caption;
            FieldConfigObj["alignment"] = 0;
            FieldConfigObj["displayformat"] = 0;
            this.Service.Wfieldconfig(FieldConfigObj);
        }

        /// <summary>
        /// 刷新打开的窗口
        /// </summary>
        public void RefreshOpenForm()
        {
            // Only controls directly in each form's Controls collection are visited; nested
            // children are not reached by this loop.
            foreach (Form form in PageManager.MDIForms)
            {
                if (form != null)//Form不为空
                {
                    foreach (var control in form.Controls)
                    {
                        // Text edits re-run their Loaded handler and grids their caption method,
                        // both with null event arguments. A control matching TextEditBase is not
                        // also treated as a grid.
                        if (control is TextEditBase)
                        {
                            TextEditBase e = control as TextEditBase;
                            e.TextEditBase_Loaded(e, null);
                        }
                        else if (control is XWGrid)
                        {
                            XWGrid grid = control as XWGrid;
                            grid.GetSelfCaptiuon(grid, null);
                        }
                    }
                }
            }
        }

        #region 构造函数
        
        public BaseTypeModifyAction(BaseTypeModifyForm form)
            : base(form)
        {

        }

        public BaseTypeModifyAction()
        {
        }
        
        #endregion

        #region 重写基类方法
        
        protected override BaseTypeModifyForm CreateForm()
        {
            // Loads the dialog layout from its GAML file.
            return GamlReader.LoadForm<BaseTypeModifyForm>("Other/BaseTypeModify.gaml");
        }
        #endregion
    }
}
