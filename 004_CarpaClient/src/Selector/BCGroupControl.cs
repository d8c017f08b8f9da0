/*
 * Adds a radio list and an XWSelectorEdit to a given HPanel and keeps the selector configured for
 * whichever radio index is current. Settings are stored per index in HashObjects keyed by the
 * index as a string, such as "0" or "1". Each TCControl_Set… setter stores its value and reapplies
 * it immediately only when that index is already selected. TCControl_SetControl applies
 * everything: it records the index in the form's DataController, resets the selector's value and
 * text to that index's defaults, and rebuilds TypeName, enabled state, Tag and selector options.
 * Switching index therefore overwrites the selector value, so callers set a specific value with
 * TCControl_SetValueAndText after choosing the index.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using System.Windows.Automation;

namespace CarpaClient.Selector
{
    #region 说明
    #region 参数说明
    /*
       Form InForm, HPanel hpParent, string RdoControl_Name, string TCControl_Name
       传参：
       1、InForm：表单对象，注意赋值DataController的单选和下拉指向对应控件
       2、hpParent：父容器控件
       3、RdoControl_Name：RadioButtonList控件的名称，默认RdoBCGroup
       4、TCControl_Name：XWSelectorEdit控件的名称，默认Branch

       函数：
       1、RdoControl_SetSelectIndex(int Rdo_SelectIndex)：设置单选控件的选中项
          Rdo_SelectIndex：0=内部
                           1=加盟

       2、TCControl_SetValueAndText(object TC_Value, string TC_Text)：设置机构值和显示文本
 */
    #endregion
    #endregion
    public class BCGroupControl
    {

        #region 变量
        private Form _ParentForm;
        private HPanel _ParentControl;
        private RadioButtonList _RdoControl;
        private XWSelectorEdit _TCControl;

        /// <summary>
        /// Stays -1 only until construction, which selects index 0 through RdoControl_SetListItem;
        /// afterwards it always holds the index last applied by TCControl_SetControl.
        /// </summary>
        private int _Rdo_SelectIndex = -1;

        /// <summary>
        /// Default names and fields; the name is replaced when a non-empty TCControl_Name is passed
        /// to the constructor.
        /// </summary>
        private string _TCControl_Name = "Branch";
        private string _TCControl_DataField = "ctypeid";
        private string _TCControl_DisplayField = "cfullname";
        private string _TCControl_Label = "分支机构";

        /// <summary>
        /// Only indexes "0" and "1" get a preset select type; any other index falls back to an
        /// empty string, which gives an empty Tag unless clear controls are configured.
        /// </summary>
        private IHashObject _TCControl_SelectType = new HashObject(new string[2] { "0", "1" }, new object[2] 
        { "SELECTTYPE=15|ISQUICKQUERY=1", "SELECTTYPE=16|ISQUICKQUERY=1" });

        /// <summary>
        /// Per-index maps. A missing key or a null value falls back in TCControl_SetControl to ""
        /// for strings, true for IsEnabled, false for the other flags, and null for the default
        /// value and text.
        /// </summary>
        private IHashObject _TCControl_ClearControls = new HashObject();
        private IHashObject _TCControl_SqlForWhere = new HashObject();
        private IHashObject _TCControl_IsEnabled = new HashObject();

        private IHashObject _TCControl_IsOnlyList = new HashObject();
        private IHashObject _TCControl_IsSelectLeaf = new HashObject();
        private IHashObject _TCControl_IsSelectMore = new HashObject();
        private IHashObject _TCControl_DefaultValue = new HashObject();
        private IHashObject _TCControl_DefaultText = new HashObject();

        private string _RdoControl_Name = "RdoBCGroup";
        /// <summary>
        /// Comma-separated "key=text" pairs assigned to the radio list's ListItems; construction
        /// selects the first one, index 0.
        /// </summary>
        private string _RdoControl_ListItem = "0=内部机构,1=加盟机构";
        private string _RdoControl_DataField = "rdobcgroup";
        private bool _RdoControl_ShowBorder = false;
        private LayoutDirection _RdoControl_LayoutDirection = LayoutDirection.Horizontal;
        #endregion

        public BCGroupControl(Form InForm, HPanel hpParent)
        {
            // Passing nulls keeps the default names "RdoBCGroup" and "Branch".
            Init_BCGroupControl(InForm, hpParent, null, null);
        }
        public BCGroupControl(Form InForm, HPanel hpParent, string RdoControl_Name, string TCControl_Name)
        {
            Init_BCGroupControl(InForm, hpParent, RdoControl_Name, TCControl_Name);
        }

        /// <summary>
        /// Order matters: the names are resolved, the controls are created and then looked up, and
        /// fields are applied before the list items. The Change handler is attached last, so the
        /// construction-time selection of index 0 is applied by the direct call in
        /// RdoControl_SetSelectIndex, not by the event.
        /// </summary>
        private void Init_BCGroupControl(Form InForm, HPanel hpParent, string RdoControl_Name, string TCControl_Name)
        {
            _ParentForm = InForm;
            _ParentControl = hpParent;

            if (!string.IsNullOrEmpty(RdoControl_Name)) _RdoControl_Name = RdoControl_Name;
            if (!string.IsNullOrEmpty(TCControl_Name)) _TCControl_Name = TCControl_Name;
            // FindControl below depends on this call having added both controls and called
            // ResetControls on the form.
            CreateBCGroupControl(InForm, hpParent, _RdoControl_Name, _TCControl_Name);

            _RdoControl = InForm.FindControl<RadioButtonList>(_RdoControl_Name);
            _TCControl = InForm.FindControl<XWSelectorEdit>(_TCControl_Name);
            _TCControl.TypeName = "rsCtype";
            _TCControl.Label = _TCControl_Label;
            TCControl_SetDataField(_TCControl_DataField);
            TCControl_SetDisplayField(_TCControl_DisplayField);
            _RdoControl.ShowBorder = _RdoControl_ShowBorder;
            _RdoControl.LayoutDirection = _RdoControl_LayoutDirection;
            // Must precede RdoControl_SetListItem: it sets the DataController key, writing the
            // initial -1, which TCControl_SetControl then overwrites with 0.
            RdoControl_SetDataField(_RdoControl_DataField);
            RdoControl_SetListItem(_RdoControl_ListItem, 0);
            // User changes to the radio reconfigure the selector, and this also resets its value
            // and text to the new index's defaults.
            _RdoControl.Change += delegate(object sender, EventArgs e)
            {
                TCControl_SetControl(_RdoControl.SelectedIndex);
            };
        }

        /// <summary>
        /// Creates the two controls with only their names set and adds them to the panel, radio
        /// first; all other configuration is left to the caller.
        /// </summary>
        public static void CreateBCGroupControl(Form InForm, HPanel hpParent, string RdoControlName, string TCControlName)
        {
            RadioButtonList rdoBCGroup = new RadioButtonList();
            rdoBCGroup.Name = RdoControlName;

            XWSelectorEdit BranchTC = new XWSelectorEdit();
            BranchTC.Name = TCControlName;

            hpParent.Items.Add(rdoBCGroup);
            hpParent.Items.Add(BranchTC);
            InForm.ResetControls();
        }

        #region 设置单选控件
        /// <summary>
        /// Any failure while assigning ListItems is rethrown with its message wrapped. The
        /// selection is applied afterwards, so the selector is reset even when the list is
        /// unchanged.
        /// </summary>
        public void RdoControl_SetListItem(string Items, int Rdo_SelectIndex)
        {
            try
            {
                _RdoControl_ListItem = Items;
                _RdoControl.ListItems = _RdoControl_ListItem;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(string.Format("设置单选控件选择范围错误，原因是“{0}”。", ex.Message));
            }

            RdoControl_SetSelectIndex(Rdo_SelectIndex);
        }

        /// <summary>
        /// The bound check throws before anything changes. Otherwise the index is set and applied
        /// directly, without waiting for the Change event.
        /// </summary>
        public void RdoControl_SetSelectIndex(int Rdo_SelectIndex)
        {
            if (Rdo_SelectIndex > _RdoControl.ListItems.Length) throw new System.Exception("设置单选控件当前项超出选择范围。");
            _RdoControl.SelectedIndex = Rdo_SelectIndex;
            TCControl_SetControl(Rdo_SelectIndex);
        }

        public void RdoControl_SetIsEnabled(bool IsEnabled)
        {
            _RdoControl.IsEnabled = IsEnabled;
        }

        public void RdoControl_SetIsVisible(bool IsVisible)
        {
            _RdoControl.IsVisible = IsVisible;
        }

        /// <summary>
        /// Moves the stored index under the new field name by writing the current _Rdo_SelectIndex
        /// there immediately.
        /// </summary>
        public void RdoControl_SetDataField(string RdoControl_DataField)
        {
            _RdoControl_DataField = RdoControl_DataField;
            _RdoControl.DataField = _RdoControl_DataField;
            _ParentForm.DataController.SetValue(_RdoControl.DataField, _Rdo_SelectIndex);
        }
        #endregion

        #region 设置下拉控件
        public void TCControl_SetLabel(string TCControl_Label)
        {
            // An empty label falls back to "机构：". When the selector does not exist yet, only the
            // field is updated.
            _TCControl_Label = !string.IsNullOrEmpty(TCControl_Label) ? TCControl_Label : "机构：";
            if (_TCControl != null)
            {
                _TCControl.Label = _TCControl_Label;
            }
        }

        public void TCControl_SetDataField(string TCControl_DataField)
        {
            // An empty field name falls back to "bctypeid"; construction passes "ctypeid", so this
            // default applies only to later calls.
            _TCControl_DataField = !string.IsNullOrEmpty(TCControl_DataField) ? TCControl_DataField : "bctypeid";
            if (_TCControl != null)
            {
                _TCControl.DataField = _TCControl_DataField;
            }
        }

        public void TCControl_SetDisplayField(string TCControl_DisplayField)
        {
            _TCControl_DisplayField = !string.IsNullOrEmpty(TCControl_DisplayField) ? TCControl_DisplayField : "bcfullname";
            if (_TCControl != null)
            {
                _TCControl.DisplayField = _TCControl_DisplayField;
            }
        }

        /// <summary>
        /// 根据选中项设置下拉的类型,0内部机构，1加盟机构
        /// </summary>
        public void TCControl_SetSelectType(int Rdo_SelectIndex, string TC_SelectType)
        {
            // For example, TCControl_SetSelectType(1, s) stores s under "1". It applies now only
            // while index 1 is current; otherwise it applies on the next switch to 1.
            _TCControl_SelectType[Rdo_SelectIndex.ToString()] = TC_SelectType;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetClearControls(int Rdo_SelectIndex, string TC_ClearControls)
        {
            _TCControl_ClearControls[Rdo_SelectIndex.ToString()] = TC_ClearControls;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetSqlForWhere(int Rdo_SelectIndex, string TC_SqlForWhere)
        {
            _TCControl_SqlForWhere[Rdo_SelectIndex.ToString()] = TC_SqlForWhere;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetIsEnabled(int Rdo_SelectIndex, bool TC_IsEnabled)
        {
            _TCControl_IsEnabled[Rdo_SelectIndex.ToString()] = TC_IsEnabled;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetIsOnlyList(int Rdo_SelectIndex, bool TC_IsOnlyList)
        {
            _TCControl_IsOnlyList[Rdo_SelectIndex.ToString()] = TC_IsOnlyList;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetIsSelectLeaf(int Rdo_SelectIndex, bool TC_IsSelectLeaf)
        {
            _TCControl_IsSelectLeaf[Rdo_SelectIndex.ToString()] = TC_IsSelectLeaf;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetIsSelectMore(int Rdo_SelectIndex, bool TC_IsSelectMore)
        {
            _TCControl_IsSelectMore[Rdo_SelectIndex.ToString()] = TC_IsSelectMore;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetDefaultValue(int Rdo_SelectIndex, object TC_DefaultValue)
        {
            _TCControl_DefaultValue[Rdo_SelectIndex.ToString()] = TC_DefaultValue;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        public void TCControl_SetDefaultText(int Rdo_SelectIndex, string TC_DefaultText)
        {
            _TCControl_DefaultText[Rdo_SelectIndex.ToString()] = TC_DefaultText;
            if (_Rdo_SelectIndex == Rdo_SelectIndex && _TCControl != null) TCControl_SetControl(_Rdo_SelectIndex);
        }

        /// <summary>
        /// 设置选择的机构的值和显示文本
        /// </summary>
        public void TCControl_SetValueAndText(object TC_Value, string TC_Text)
        {
            string Rdo_SelectIndex = _Rdo_SelectIndex.ToString();

            // The value and text go both to the control and into the DataController, under its
            // DataField and DisplayField when those are non-empty. This keeps the form's saved
            // data in step with what is shown.
            _TCControl.Value = TC_Value;

            if (_TCControl != null && !string.IsNullOrEmpty(_TCControl.DataField))
                _ParentForm.DataController.SetValue(_TCControl.DataField, TC_Value);

            _TCControl.Text = TC_Text;
            if (_TCControl != null && !string.IsNullOrEmpty(_TCControl.DisplayField))
                _ParentForm.DataController.SetValue(_TCControl.DisplayField, TC_Text);
        }

        /// <summary>
        /// Example: index 1 with IsSelectMore true and no clear controls gives TypeName "rmCtype"
        /// and Tag "SELECTTYPE=16|ISQUICKQUERY=1". IsSelectLeaf takes precedence over IsSelectMore,
        /// and "rsCtype" is used when neither is set.
        /// </summary>
        private void TCControl_SetControl(int Rdo_SelectIndex)
        {
            _Rdo_SelectIndex = Rdo_SelectIndex;
            _ParentForm.DataController.SetValue(_RdoControl.DataField, _Rdo_SelectIndex);
            string Rdo_SelectIndex_Key = Rdo_SelectIndex.ToString();

            // ----设置默认值
            object TC_DefaultValue = (_TCControl_DefaultValue.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_DefaultValue[Rdo_SelectIndex_Key] != null) ? _TCControl_DefaultValue[Rdo_SelectIndex_Key] : null;
            string TC_DefaultText = (_TCControl_DefaultText.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_DefaultText[Rdo_SelectIndex_Key] != null) ? _TCControl_DefaultText[Rdo_SelectIndex_Key].ToString() : null;

            // Applying an index always replaces the current selection with that index's defaults,
            // which clears it when no default was stored.
            _TCControl.Value = TC_DefaultValue;
            _TCControl.Text = TC_DefaultText;

            if (!string.IsNullOrEmpty(_TCControl.DataField))
                _ParentForm.DataController.SetValue(_TCControl.DataField, TC_DefaultValue);
            if (!string.IsNullOrEmpty(_TCControl.DisplayField))
                _ParentForm.DataController.SetValue(_TCControl.DisplayField, TC_DefaultText);

            // ----设置下拉
            string NewTag = "";
            string TC_SelectType = (_TCControl_SelectType.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_SelectType[Rdo_SelectIndex_Key] != null) ? _TCControl_SelectType[Rdo_SelectIndex_Key].ToString() : "";
            string TC_ClearControls = (_TCControl_ClearControls.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_ClearControls[Rdo_SelectIndex_Key] != null) ? _TCControl_ClearControls[Rdo_SelectIndex_Key].ToString() : "";

            string TC_SqlForWhere = (_TCControl_SqlForWhere.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_SqlForWhere[Rdo_SelectIndex_Key] != null) ? _TCControl_SqlForWhere[Rdo_SelectIndex_Key].ToString() : "";
            // The casts rely on the flag maps holding only bools, which the typed setters
            // guarantee.
            bool TC_IsEnabled = (_TCControl_IsEnabled.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_IsEnabled[Rdo_SelectIndex_Key] != null) ? (bool)_TCControl_IsEnabled[Rdo_SelectIndex_Key] : true;

            bool TC_IsOnlyList = (_TCControl_IsOnlyList.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_IsOnlyList[Rdo_SelectIndex_Key] != null) ? (bool)_TCControl_IsOnlyList[Rdo_SelectIndex_Key] : false;
            bool TC_IsSelectLeaf = (_TCControl_IsSelectLeaf.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_IsSelectLeaf[Rdo_SelectIndex_Key] != null) ? (bool)_TCControl_IsSelectLeaf[Rdo_SelectIndex_Key] : false;
            bool TC_IsSelectMore = (_TCControl_IsSelectMore.ContainsKey(Rdo_SelectIndex_Key) && _TCControl_IsSelectMore[Rdo_SelectIndex_Key] != null) ? (bool)_TCControl_IsSelectMore[Rdo_SelectIndex_Key] : false;

            _TCControl.TypeName = TC_IsSelectLeaf ? "vsCtype" : TC_IsSelectMore ? "rmCtype" : "rsCtype";
            _TCControl.IsEnabled = TC_IsEnabled;
            NewTag += TC_SelectType;
            // With clear controls "X", the Tag becomes the select type plus "|CLEARCONTROL=X". The
            // same list is also passed to SelectorUtils below.
            if (TC_ClearControls.Length > 0) NewTag += "|CLEARCONTROL=" + TC_ClearControls;
            _TCControl.Tag = NewTag;
            SelectorUtils.SetSelectorIsOnlyList(_TCControl, TC_IsOnlyList);
            SelectorUtils.SetSelectorSqlForWhere(_TCControl, TC_SqlForWhere);
            SelectorUtils.SetSelectorEditClearChildrenControls(_TCControl, TC_ClearControls);
            (_TCControl.Selector as ReportSelector).ClearChildrenControl();
        }
        #endregion


    }
}
