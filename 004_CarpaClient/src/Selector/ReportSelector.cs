/*
 * Builds parameters for a report selection page from the owning edit's TypeName and its
 * '|'-separated Tag. It then either resolves the typed text through a server quick query or opens
 * the page. DoEnterPress and DoButtonClick set _IsEnterFire and then call SetSelectorParams, which
 * fills OwningEdit.SelectorPageParams and sets SelectorPage only when every check passes. When a
 * row is picked, DoSelectorSelected writes id and name back to the edit and its bound fields, may
 * fill an empty parent control, clears dependent child controls and raises AfterSelected. Fields
 * parsed from the Tag persist on the instance between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Selector.Proxy;

namespace CarpaClient.Selector
{
    public class ReportSelector : XWSelector
    {
        /// <summary>
        /// Server proxy, used only by DoQuikQueryInfo to resolve typed text without opening the
        /// page.
        /// </summary>
        private ReportSelectorVServiceProxy _SelectorService = new ReportSelectorVServiceProxy();
        private string _TypeFlag = string.Empty;
        private string _SingelMore = string.Empty;
        /// <summary>
        /// Holds "1" when TypeName starts with V, otherwise "0"; sent to the page as "isvch".
        /// </summary>
        private string _IsVch = string.Empty;
        private string _Filter = string.Empty;
        private bool _IsQuickQuery = false;
        private bool _IsAutoFillAfterQuickQuery = true;
        /// <summary>
        /// Set by a bare "ismustparent" Tag entry whatever its value, and never reset to false
        /// afterwards.
        /// </summary>
        private bool _IsMustParent = false;
        private string _ParentControlName = "";
        /// <summary>
        /// Names of controls that ClearChildrenControl empties; filled from the Tag's
        /// "clearcontrol" entry or from SetClearChildrenControls.
        /// </summary>
        private string[] _arrClearControlNames;
        /// <summary>
        /// True when the current parameter build was triggered by Enter; it decides whether the
        /// typed text is sent as the filter.
        /// </summary>
        private bool _IsEnterFire = false;
        /// <summary>
        /// Server-defined rules read by SetParamsByParentControlId on every parameter build.
        /// </summary>
        private IList _lstSetByParentControlId;
        #region 事件

        private SelectorAfterEnterPress _AfterEnterPress;
        public SelectorAfterEnterPress AfterEnterPress { get { return _AfterEnterPress; } set { _AfterEnterPress = value; } }
        private SelectorAfterSelected _AfterSelected;
        public SelectorAfterSelected AfterSelected { get { return _AfterSelected; } set { _AfterSelected = value; } }
        /// <summary>
        /// Called near the end of SetSelectorParams; returning false stops the selector, and it may
        /// still change the parameters before the final check.
        /// </summary>
        private SelectorSetParams _SetParamsBeforeBegin;
        public SelectorSetParams SetParamsBeforeBegin { get { return _SetParamsBeforeBegin; } set { _SetParamsBeforeBegin = value; } }
        #endregion

        protected override void Initialize()
        {
            base.Initialize();
        }
        public bool SetSelectorParams()
        {
            
            // Every change of the edit clears the dependent controls through OnEditChange.
            OwningEdit.Change += new EventHandler(OnEditChange);
            
            // Cleared first so that any early return false leaves no page to open.
            OwningEdit.SelectorPage = "";

            // TypeName needs three characters: first V or not, second S or M, third the type flag.
            // For example, "VSK" gives isvch "1", singelmore "S" and typeflag "K".
            if (OwningEdit.TypeName.Length < 3) return false;

            string selectorTag = OwningEdit.Tag == null ? "" : OwningEdit.Tag.ToString();
            _IsVch = OwningEdit.TypeName.Substring(0, 1).ToUpper() == "V" ? "1" : "0";
            _TypeFlag = OwningEdit.TypeName.Substring(2, 1).ToUpper();
            // A "singelmore" value already present in the parameters overrides the second
            // character of TypeName.
            if (OwningEdit.SelectorPageParams.ContainsKey("singelmore")) _SingelMore = (string)OwningEdit.SelectorPageParams["singelmore"];
            else _SingelMore = OwningEdit.TypeName.Substring(1, 1).ToUpper();
            if (!SelectorUtils_Check.CheckTypeFlag(_TypeFlag)) return false;
            if (_SingelMore != "S" && _SingelMore != "M") return false;
            // The typed text becomes the filter only for an Enter press after the text was edited;
            // a button click always sends an empty filter.
            _Filter = _IsEnterFire && OwningEdit.IsTextChanged ? OwningEdit.Text : "";

            OwningEdit.SelectorPageParams["isvch"] = _IsVch;
            OwningEdit.SelectorPageParams["typeflag"] = _TypeFlag;
            OwningEdit.SelectorPageParams["singelmore"] = _SingelMore;
            OwningEdit.SelectorPageParams["filter"] = _Filter;
            string selectorPage = "~/Selector/ReportSelectorV.gaml";
            if (selectorTag != "")
            {
                // Each entry is either name=value or a bare name, for example
                // "isquickquery=1|parentcontrol=edtArea". Every entry is also copied into the page
                // parameters under its lower-cased name, with an empty value for a bare name.
                string[] lstTag = selectorTag.Split('|');
                for (int i = 0, j = lstTag.Length; i < j; i++)
                {
                    if (string.IsNullOrEmpty(lstTag[i])) continue;
                    string FuncName = "";
                    string ParamValue = "";
                    // The '=' must come after at least two characters; otherwise the whole entry
                    // becomes the name with an empty value. Split keeps only the text up to the
                    // next '=', so a value containing '=' is cut short.
                    if (lstTag[i].IndexOf("=") > 1)
                    {
                        FuncName = lstTag[i].Split('=')[0].ToLower();
                        ParamValue = lstTag[i].Split('=')[1];
                    }
                    else FuncName = lstTag[i];
                    OwningEdit.SelectorPageParams[FuncName.ToLower()] = ParamValue;
                    if (FuncName.ToLower() == "isquickquery")
                    {
                        _IsQuickQuery = ParamValue.ToString() == "1" ? true : false;
                    }
                    else if (FuncName.ToLower() == "isautofill")
                    {
                        _IsAutoFillAfterQuickQuery = ParamValue.ToString() == "1" ? true : false;
                    }
                    else if (FuncName.ToLower() == "ismustparent")
                    {
                        _IsMustParent = true;
                    }
                    else if (FuncName.ToLower() == "parentcontrol")
                    {
                        // The named parent must exist on the form. Its current value goes to the
                        // page as "parentcontrolid", and a null value becomes an empty string
                        // through Convert.ToString.
                        EditControl parentControl = OwningEdit.Form.GetControl<EditControl>(ParamValue);
                        if (parentControl == null)
                        {
                            UIUtils.CheckAlert(true, "当前控件定义父级控件名称不正确或不存在！");
                            return false;
                        }
                        _ParentControlName = ParamValue;
                        OwningEdit.SelectorPageParams["parentcontrolid"] = Convert.ToString(parentControl.Value);
                    }
                    else if (_SingelMore == "S" && FuncName.ToLower() == "clearcontrol")
                    {
                        _arrClearControlNames = ParamValue.Split(',');
                    }
                }

                // Runs after the loop, so entry order in the Tag does not matter. It blocks the
                // selection, shows an alert and focuses the parent when the parent has no value
                // yet.
                if (_IsMustParent && string.IsNullOrEmpty(OwningEdit.SelectorPageParams.GetValue<string>("parentcontrolid")))
                {
                    EditControl parentControl = OwningEdit.Form.GetControl<EditControl>(_ParentControlName);
                    if (UIUtils.CheckAlert(parentControl == null || !parentControl.IsEnabled, string.Format("定义了上级必选控件，但上级控件不存在或不可用，不能进行选择！")))
                        return false;
                    string strLabel = CarpaClient.vch.VchUtils_BillCheck.GetControlLabel(parentControl.Label);
                    UIUtils.CheckAlert(true, string.Format("请先选择“{0}”后继续！", strLabel));
                    if (parentControl.IsEnabled) parentControl.Focus(true);
                    return false;
                }
            }

            // Must run after Tag parsing because it depends on the "parentcontrolid" that parsing
            // produced.
            SetParamsByParentControlId();

            // Parameters supplied elsewhere can only switch quick query on, or auto-fill off; they
            // never reverse a Tag setting in the other direction.
            if (OwningEdit.SelectorPageParams.GetValue<string>("isquickquery") == "1") _IsQuickQuery = true;
            if (OwningEdit.SelectorPageParams.GetValue<string>("isautofill") == "0")
            {
                _IsAutoFillAfterQuickQuery = false;
            }

            if(SetParamsBeforeBegin != null)
                if (!SetParamsBeforeBegin(OwningEdit, selectorPage, _IsEnterFire)) return false;

            if (!SelectorUtils_Check.CheckSelectorParams(OwningEdit.SelectorPageParams, OwningEdit.Label))
                return false;

            // Set only on success, so ShowSelector and the base class see an empty page whenever
            // validation failed.
            OwningEdit.SelectorPage = selectorPage;
            return true;
        }
        internal void OnEditChange(object sender, EventArgs e)
        {
            ClearChildrenControl();
        }
        /// <summary>
        /// The default Enter handling is cancelled. A non-empty text that was not edited since the
        /// last selection is left alone, and focus handling stays untouched.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = true;
            _IsEnterFire = true;
            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged) return;

            if (!SetSelectorParams())
            {
                e.FocusNext = false;
            }
            else
            {
                // A quick query that resolves to exactly one row ends here; any other result opens
                // the selection page and keeps focus on the edit.
                if (DoQuikQueryInfo(e)) return;

                e.FocusNext = false;
                OwningEdit.ShowSelector();
            }
        }
        /// <summary>
        /// 执行快速查询
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool DoQuikQueryInfo(EnterPressEventArgs e)
        {
            // Needs typed text and quick query switched on; the server receives the same
            // parameters the page would get, filter included.
            if (OwningEdit.Text == "") return false;
            if (!_IsQuickQuery) return false;
            IHashObject ps = OwningEdit.SelectorPageParams;
            IHashObject result = _SelectorService.QuickQueryBaseInfo(ps);
            // Only exactly one match is accepted. Zero matches clears _IsEnterFire, so later
            // builds ignore the typed text until Enter is pressed again; several matches leave it
            // set.
            if (result.GetValue<int>("returndatacount") != 1)
            {
                if (result.GetValue<int>("returndatacount") == 0) _IsEnterFire = false;
                return false;
            }
            // The server result names the id and display columns in "returndatafield" and
            // "returndisplayfield"; the first row of "returndata" is used.
            IList lstSe = (IList)result["returndata"];
            if (_IsAutoFillAfterQuickQuery)
            {
                OwningEdit.Value = (lstSe[0] as IHashObject).GetValue<string>(result["returndatafield"].ToString());
                OwningEdit.Text = (lstSe[0] as IHashObject).GetValue<string>(result["returndisplayfield"].ToString());
                //自动填充
                if (!string.IsNullOrEmpty(OwningEdit.DataField))
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, (lstSe[0] as IHashObject).GetValue<string>(result["returndatafield"].ToString()));
                if (!string.IsNullOrEmpty(OwningEdit.DisplayField))
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, (lstSe[0] as IHashObject).GetValue<string>(result["returndisplayfield"].ToString()));
            }
            // The handler receives the whole server result, even when auto-fill is off and nothing
            // was written.
            if (AfterEnterPress != null)
                AfterEnterPress(OwningEdit, e, result);
            return true;
        }
        protected override void DoButtonClick()
        {
            // The filter is dropped for button clicks, and the boolean result is ignored because
            // an empty SelectorPage already marks failure.
            _IsEnterFire = false;
            SetSelectorParams();
        }

        protected override Object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // An empty selection returns null before anything is written back.
            if ((e.Form.Action as ReportSelectorVAction)._lstSelected.Count == 0) return null;
            bool isDataChanged = false;
            IHashObject data = e.Form.SaveData();
            XWSelectorEdit selectorEdit = OwningEdit;
            // Values are compared as strings; for example, Value "001" with a new typeid "002"
            // counts as a change, and that change later allows the child controls to be cleared.
            if(Convert.ToString(selectorEdit.Value)!=data["typeid"].ToString()
            || Convert.ToString(selectorEdit.Text)!=data["fullname"].ToString())
                isDataChanged=true;
            
            if (!string.IsNullOrEmpty(selectorEdit.DataField))
                selectorEdit.Form.DataController.SetValue(selectorEdit.DataField, data["typeid"].ToString());
            if (!string.IsNullOrEmpty(selectorEdit.DisplayField))
                selectorEdit.Form.DataController.SetValue(selectorEdit.DisplayField, data["fullname"].ToString());
            selectorEdit.Value = data["typeid"].ToString();
            selectorEdit.Text = data["fullname"].ToString();

            //有上级时，仅选择子级的情况下，如果既有选择上级，又有子级 ；如果只有子级左边的上级显示为空，则将其带过去
            if (_TypeFlag == "K" && _SingelMore == "S" &&  !string.IsNullOrEmpty(_ParentControlName))
            {
                // With type flag K, single selection and a configured parent, an empty parent is
                // filled from the first selected row using the action's parent id and display
                // columns. A parent that already has a value or text is left as is.
                selectorEdit = OwningEdit.Form.GetControl<XWSelectorEdit>(_ParentControlName);
                if (selectorEdit != null)
                {
                    if (string.IsNullOrEmpty(Convert.ToString(selectorEdit.Value)) && string.IsNullOrEmpty(Convert.ToString(selectorEdit.Text)))
                    {
                        ReportSelectorVAction action = e.Form.Action as ReportSelectorVAction;
                        IList lstSelected = action._lstSelected;
                        if (lstSelected.Count > 0)
                        {
                            selectorEdit.Value = (lstSelected[0] as IHashObject).GetValue<string>(action._ReturnParentDataField);
                            selectorEdit.Text = (lstSelected[0] as IHashObject).GetValue<string>(action._ReturnParentDisplayField);

                            if (!string.IsNullOrEmpty(selectorEdit.DataField))
                                selectorEdit.Form.DataController.SetValue(selectorEdit.DataField, (lstSelected[0] as IHashObject).GetValue<string>(action._ReturnParentDataField));
                            if (!string.IsNullOrEmpty(selectorEdit.DisplayField))
                                selectorEdit.Form.DataController.SetValue(selectorEdit.DisplayField, (lstSelected[0] as IHashObject).GetValue<string>(action._ReturnParentDisplayField));
                        }
                    }
                }
            }
            
            // Children are cleared only in single selection and only when the id or name actually
            // changed, so picking the same row keeps them.
            if (_SingelMore == "S" && isDataChanged!=false && _arrClearControlNames != null && _arrClearControlNames.Length > 0)
                ClearChildrenControl();

            if (AfterSelected != null)
            {
                // The arguments use the same keys as the quick query result, with the tree field
                // names added; "returndatacount" falls back to 0 when the selected list is null.
                IHashObject args = new HashObject();
                args["typeidfield"] = (e.Form.Action as ReportSelectorVAction)._TypeidField;
                args["paridfield"] = (e.Form.Action as ReportSelectorVAction)._ParidField;
                args["sonnumfield"] = (e.Form.Action as ReportSelectorVAction)._SonnumField;
                args["returndatafield"] = (e.Form.Action as ReportSelectorVAction)._ReturnDataField;
                args["returndisplayfield"] = (e.Form.Action as ReportSelectorVAction)._ReturnDisplayField;
                args["returndatacount"] = (e.Form.Action as ReportSelectorVAction)._lstSelected==null?0:(e.Form.Action as ReportSelectorVAction)._lstSelected.Count;
                args["returndata"] = (e.Form.Action as ReportSelectorVAction)._lstSelected;
                AfterSelected(OwningEdit, e, args);
                
            }

            // The saved page data, containing "typeid" and "fullname", is what the base selector
            // receives.
            return data;
        }

        /// <summary>
        /// 修改SetByParentControlId在服务器中定义的条件，此方法必须再给基类的事件赋值之前调用
        /// </summary>
        /// <param name="lstSetByParentControlId"></param>
        public void ChangeSetByParentControlId(IList lstSetByParentControlId)
        {
            // The list is stored by reference and read again on every SetSelectorParams, so later
            // changes to it take effect.
            _lstSetByParentControlId = lstSetByParentControlId;
        }
        /// <summary>
        /// 根据上级控件ID参照服务器定义，调整参数
        /// </summary>
        private void SetParamsByParentControlId()
        {
            // Skips when there are no rules or the parent has no id yet.
            if (_lstSetByParentControlId == null || _lstSetByParentControlId.Count == 0) return;

            if (string.IsNullOrEmpty(OwningEdit.SelectorPageParams.GetValue<string>("parentcontrolid"))) return;

            string parentContrllId = OwningEdit.SelectorPageParams.GetValue<string>("parentcontrolid");

            string parentTypeId;
            foreach (IHashObject ho in _lstSetByParentControlId)
            {
                parentTypeId = ho.GetValue<string>("parentcontrolid");
                // A rule matches when its id is a prefix of the parent id, or when it is empty or
                // "default". For example, rule "0001" matches parent "00010005", while rule "0002"
                // is skipped. The first match wins, so any "default" rule should come last.
                if (!string.IsNullOrEmpty(parentTypeId) && parentTypeId != "default")
                {
                    if (parentContrllId.Length < parentTypeId.Length)
                    {
                        continue;
                    }
                    else
                    {
                        if (parentContrllId.Substring(0, parentTypeId.Length) != parentTypeId)
                        {
                            continue;
                        }
                    }
                }

                // Only non-empty rule values overwrite a parameter; missing keys leave the current
                // one in place.
                if (ho.ContainsKey("selecttype") && !string.IsNullOrEmpty(ho.GetValue<string>("selecttype")))
                {
                    OwningEdit.SelectorPageParams["selecttype"] = ho.GetValue<string>("selecttype");
                }
                if (ho.ContainsKey("sqlforwhere") && !string.IsNullOrEmpty(ho.GetValue<string>("sqlforwhere")))
                {
                    OwningEdit.SelectorPageParams["sqlforwhere"] = ho.GetValue<string>("sqlforwhere");
                }
                if (ho.ContainsKey("isonlylist") && !string.IsNullOrEmpty(ho.GetValue<string>("isonlylist")))
                {
                    OwningEdit.SelectorPageParams["isonlylist"] = ho.GetValue<string>("isonlylist");
                }
                break;
            }
        }
        /// <summary>
        /// 自定义设置需要清除的控件，格式为：fieldcode1,fieldcode2,fieldcode3 或 fieldcode1 或''
        /// </summary>
        /// <param name="ClearChildrenControls"></param>
        public void SetClearChildrenControls(string ClearChildrenControls)
        {
            // An empty string yields a single empty name, which ClearChildrenControl skips, so
            // nothing is cleared.
            _arrClearControlNames = ClearChildrenControls.Split(',');
        }
        public void ClearChildrenControl()
        {
            // A listed control is cleared only if its Tag contains "parentcontrol=" followed by
            // this edit's name, compared case-insensitively. Listed controls not tied to this edit
            // are kept.
            if (_arrClearControlNames == null || _arrClearControlNames.Length <= 0) return;
            XWSelectorEdit selector;
            foreach (string controlName in _arrClearControlNames)
            {
                if (string.IsNullOrEmpty(controlName)) continue;
                try
                {
                    // A lookup that throws is treated as a missing control, so one bad name does
                    // not stop the rest.
                    selector = OwningEdit.Form.GetControl<XWSelectorEdit>(controlName);
                }
                catch { selector = null; }
                if ((selector != null)
                    && selector.Tag != null
                    && selector.Tag.ToString().ToLower().IndexOf("parentcontrol=" + OwningEdit.Name.ToLower()) >= 0
                    )
                {
                    // Both the control and its bound data fields are set to null, so the form data
                    // matches the empty display.
                    selector.Value = null;
                    selector.Text = null;
                    if (!string.IsNullOrEmpty(selector.DataField))
                        selector.Form.DataController.SetValue(selector.DataField, null);
                    if (!string.IsNullOrEmpty(selector.DisplayField))
                        selector.Form.DataController.SetValue(selector.DisplayField, null);
                }
            }
        }
    }
}
