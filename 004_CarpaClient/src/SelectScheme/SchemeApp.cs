/*
 * SchemeApp runs a form's saved query schemes: it saves the form's current filter values as a
 * named or default scheme, lists the saved schemes in a grid, deletes them, and loads one back
 * into the form. The owner must assign the button, grid and panel properties before calling the
 * registration methods, because those methods attach click handlers to those controls or read from
 * them. Every server call goes through SaveAsSchemeServiceProxy with a callback. Scheme rows sent
 * to the server are built by GetPageControls. Loaded data passes through DatasourceEvent so
 * handlers can change it before it is written back to the form's controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.SelectScheme.Proxy;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.SelectScheme
{
    public class SchemeApp
    {
        /// <summary>
        /// Form whose controls are read for saving and written to when a scheme is loaded; its Url
        /// is sent as "reportname" on every request.
        /// </summary>
        private Form _form;
        /// <summary>
        /// Sent as "isbeyondyear" with every load request, both on double-click and for the default
        /// scheme.
        /// </summary>
        private bool _IsBeyondYear = false;

        public SchemeApp(Form form)
        {
            this._form = form;
        }
        /// <summary>
        /// Overload that also sets the flag; the single-argument constructor leaves it false.
        /// </summary>
        public SchemeApp(Form form, bool IsBeyondYear)
        {
            this._form = form;
            this._IsBeyondYear = IsBeyondYear;
        }

        /// <summary>
        /// Returns a new proxy on every access, so no proxy state is kept between calls.
        /// </summary>
        private CarpaServer.SelectScheme.Proxy.SaveAsSchemeServiceProxy serviceProxy
        {
            get
            {
                return new CarpaServer.SelectScheme.Proxy.SaveAsSchemeServiceProxy();
            }
        }

        #region 事件


        #region 选择方案事件处理

        /// <summary>
        /// Raised with the server's scheme data before it is applied to the form; handlers can
        /// change what getLastDataSource returns.
        /// </summary>
        internal event SchemeAppEventHandler DatasourceEvent;
        /// <summary>
        /// Raised with no arguments once the scheme list has been loaded into SchemeGrid.
        /// </summary>
        internal event LoadSchemeAfterHandler LoadSchemeAfterEvent;
        #endregion

        #endregion

        #region 属性

        /// <summary>
        /// 查询方案打开方式
        /// </summary>
        private string _inputtype;
        /// <summary>
        /// Sent as "inputtype" with saves, list loads and default loads, so schemes are kept apart
        /// by this value as well as by form Url.
        /// </summary>
        public string inputtype
        {
            get { return this._inputtype; }
            set { this._inputtype = value; }
        }
        /// <summary>
        /// 设为默认方案按钮
        /// </summary>
        private Galbenia.Windows.Controls.Button _DefaultScheme;
        public Galbenia.Windows.Controls.Button DefaultScheme
        {
            get { return this._DefaultScheme; }
            set { this._DefaultScheme = value; }
        }
        /// <summary>
        /// 另存为方案按钮
        /// </summary>
        private Galbenia.Windows.Controls.Button _SaveAsScheme;
        public Galbenia.Windows.Controls.Button SaveAsScheme
        {
            get { return this._SaveAsScheme; }
            set { this._SaveAsScheme = value; }
        }
        /// <summary>
        /// 删除方案按钮
        /// </summary>
        private Galbenia.Windows.Controls.Button _DelectScheme;
        public Galbenia.Windows.Controls.Button DelectScheme
        {
            get { return this._DelectScheme; }
            set { this._DelectScheme = value; }
        }
        /// <summary>
        /// 方案表列表
        /// </summary>
        private Galbenia.Windows.Controls.DataGrid _SchemeGrid;
        public Galbenia.Windows.Controls.DataGrid SchemeGrid
        {
            get { return this._SchemeGrid; }
            set { this._SchemeGrid = value; }
        }
        /// <summary>
        /// 查询方案PANEL
        /// </summary>
        private VPanel _SchemePanel;
        public VPanel SchemePanel
        {
            get { return this._SchemePanel; }
            set { this._SchemePanel = value; }
        }
        /// <summary>
        /// 显示方案按钮
        /// </summary>
        private SpeedButton _ShowScheme;
        public SpeedButton ShowScheme
        {
            get { return this._ShowScheme; }
            set { this._ShowScheme = value; }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 控制是够显示查询方案
        /// </summary>
        public void ShowSchemeClick()
        {
            // The button text is the toggle state: "《" means the panel is hidden, so a click shows
            // it and flips the text to "》", and any other text hides it again.
            this.ShowScheme.Click += (sender, e) =>
            {
                if (this.ShowScheme.Text == "《")
                {
                    this.SchemePanel.IsVisible = true;
                    this.ShowScheme.Text = "》";
                }
                else
                {
                    this.SchemePanel.IsVisible = false;
                    this.ShowScheme.Text = "《";
                }
            };
        }

        /// <summary>
        /// 设置默认查询方案按钮
        /// </summary>
        public void DefaultSchemeRegClick(bool isDoConfirm)
        {
            // Several methods check DefaultScheme for null and stop early; when it is null, the
            // scheme feature is off for the form.
            if (this.DefaultScheme == null) return;
            // With isDoConfirm true the default scheme is saved straight away with no message and
            // an empty callback, and the grid is not updated. With false, a click handler is
            // attached that does the same save with user feedback.
            if (isDoConfirm)
            {
                // The limit is RecordCount >= SchemeCount, but an existing "[默认方案]" row lifts it
                // because that row is replaced. Example: SchemeCount 10 with 10 rows and no
                // default row blocks the save; with a default row among them it goes ahead. The
                // check reads the grid's serialized text for the literal "schemename":"[默认方案]".
                if (this.SchemeGrid.RecordCount > (SysData.SchemeCount - 1) && !this.SchemeGrid.SavaDataForTest().Contains("\"schemename\":\"[默认方案]\""))//-1是因为有一个默认方案
                {
                    return;
                }
                IHashObject Params = new HashObject();
                Params["reportname"] = this._form.Url;
                Params["datasource"] = this.GetPageControls();
                // The name is a fresh Guid; the grid row is renamed to "[默认方案]" only after a
                // successful save.
                Params["schemename"] = Guid.NewGuid();
                Params["isdefault"] = 1;
                Params["inputtype"] = inputtype;

                // Only the first control that is an XWGrid is stored, as "orderfilelist", taken
                // from its SaveData as a DataGrid; if none exists the key is never set.
                ControlCollection forms = this._form.Controls;
                if ((forms != null) && (forms.Count > 0))
                {
                    foreach (IControl control in forms)
                    {
                        Control _c = control as Control;
                        if ((_c != null) && (_c is XWGrid))
                        {
                            DataGrid _t = _c as DataGrid;
                            Params["orderfilelist"] = _t.SaveData();
                            break;
                        }
                    }
                }

                this.serviceProxy.AddDefaultScheme(Params, delegate(decimal result)
                {
                });
            }
            else
                this.DefaultScheme.Click += (sender, e) =>
                {
                    if (this.SchemeGrid.RecordCount > (SysData.SchemeCount - 1) && !this.SchemeGrid.SavaDataForTest().Contains("\"schemename\":\"[默认方案]\""))//-1是因为有一个默认方案
                    {
                        MessageBox.Show("查询方案保存数目已达到上限，不能再保存了，请删除部分查询方案后重试。");
                    }
                    else
                    {
                        // The form's SaveData(false) runs before the values are collected.
                        this._form.SaveData(false);
                        // Read before the save so the callback knows whether to overwrite the
                        // existing default row or add a new one.
                        var hasDefault = this.SchemeGrid.SavaDataForTest().Contains("\"schemename\":\"[默认方案]\"");
                        var _params = new HashObject();
                        _params["reportname"] = this._form.Url;
                        _params["datasource"] = this.GetPageControls();
                        ControlCollection forms = this._form.Controls;
                        if ((forms != null) && (forms.Count > 0))
                        {
                            foreach (IControl control in forms)
                            {
                                Control _c = control as Control;
                                if ((_c != null) && (_c is XWGrid))
                                {
                                    DataGrid _t = _c as DataGrid;
                                    _params["orderfilelist"] = _t.SaveData();
                                    break;
                                }
                            }
                        }
                        _params["schemename"] = Guid.NewGuid();
                        _params["isdefault"] = 1;
                        _params["inputtype"] = inputtype;
                        this.serviceProxy.AddDefaultScheme(_params, delegate(decimal result)
                        {
                            // The grid is changed only after the user closes the message and only
                            // if result is positive; the server result becomes the row's schemeid.
                            MessageBox.Show(string.Format("默认方案保存{0}！", result > 0 ? "成功" : "失败"), delegate()
                            {
                                if (result > 0)
                                {
                                    // The grid row keeps an empty "datasource"; the full control
                                    // list lives only on the server.
                                    _params["datasource"] = "";
                                    _params["schemeid"] = result;
                                    _params["schemename"] = "[默认方案]";
                                    if (hasDefault)
                                    {
                                        // Assumes the default row is the grid's last row and
                                        // overwrites it in place.
                                        this.SchemeGrid.ModifyRowData(this.SchemeGrid.RecordCount - 1, _params, true);
                                    }
                                    else
                                    {
                                        // With no default row yet, the new one is added at the
                                        // end, which keeps the default row last for the replace
                                        // above.
                                        this.SchemeGrid.DataSource.Add(_params);
                                        this.SchemeGrid.Refresh(this.SchemeGrid.DataSource);
                                    }
                                    focusBtnOk();
                                }
                            }
                            );
                        }
                            );

                    }
                };
        }

        /// <summary>
        /// 另存为方案按钮
        /// </summary>
        public void SaveAsSchemeRegClick()
        {
            // Guards on DefaultScheme, not SaveAsScheme, so both buttons depend on DefaultScheme
            // being set.
            if (this.DefaultScheme == null) return;
            this.SaveAsScheme.Click += (sender, e) =>
            {
                // Unlike the default save there is no exemption here: with SchemeCount 10, any 10
                // or more rows block a named save.
                if (this.SchemeGrid.RecordCount > (SysData.SchemeCount - 1))
                {
                    MessageBox.Show("查询方案保存数目已达到上限，不能再保存了，请删除部分查询方案后重试。");
                }
                else
                {
                    this._form.SaveData(false);
                    // The name dialog is created as SaveAsSchemeAction and shown modally; the Ok
                    // handler below does the save once the dialog is confirmed.
                    Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SaveAsSchemeAction));
                    action.ExecuteModal();
                    action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((s1, e1) =>
                    {
                        IHashObject item = action.Form.SaveData(false, true);
                        // Duplicate names are found by text match on the serialized grid. Example:
                        // name " A " is trimmed to "A" and the search string is "schemename":"A".
                        string _temp = "\"schemename\":\"" + item["schemename"].ToString().Trim() + "\"";
                        UIUtils.CheckError(this.SchemeGrid.SavaDataForTest().Contains(_temp), "查询方案重名，请更换查询方案名称！");
                        // "默认方案" is refused as a name; the default row itself is labelled
                        // "[默认方案]".
                        UIUtils.CheckError(item["schemename"].ToString().Trim().Equals("默认方案"), "不能使用该名称，请更换查询方案名称！");

                        IHashObject _params = new HashObject();
                        _params["reportname"] = this._form.Url;
                        _params["datasource"] = this.GetPageControls();
                        ControlCollection forms = this._form.Controls;
                        if ((forms != null) && (forms.Count > 0))
                        {
                            foreach (IControl control in forms)
                            {
                                Control _c = control as Control;
                                if ((_c != null) && (_c is XWGrid))
                                {
                                    DataGrid _t = _c as DataGrid;
                                    _params["orderfilelist"] = _t.SaveData();
                                    break;
                                }
                            }
                        }
                        // The untrimmed dialog value is sent as the name, although the checks
                        // above used the trimmed one.
                        _params["schemename"] = item["schemename"];
                        _params["isdefault"] = 0;
                        _params["inputtype"] = inputtype;

                        this.serviceProxy.AddScheme(_params, delegate(decimal result)
                        {
                            MessageBox.Show(string.Format("方案【{0}】保存{1}！", item["schemename"].ToString(), result > 0 ? "成功" : "失败"), delegate()
                                {
                                    if (result > 0)
                                    {
                                        _params["datasource"] = "";
                                        _params["schemeid"] = result;
                                        // A new named scheme goes at the top of the grid (index
                                        // 0), so the default row added at the end stays last.
                                        this.SchemeGrid.DataSource.Insert(0, _params);
                                        this.SchemeGrid.Refresh(this.SchemeGrid.DataSource);
                                        focusBtnOk();
                                    }
                                }
                            );
                        }
                            );
                    }
                    );
                }
            };
        }
        /// <summary>
        /// 删除方案按钮
        /// </summary>
        public void DelectSchemeClick()
        {
            if (this.DefaultScheme == null) return;
            this.DelectScheme.Click += (sender, e) =>
            {
                // Nothing happens when no row is selected.
                IHashObject hash = this.SchemeGrid.SelectedRowData;
                if (hash == null) return;
                IHashObject _params = new HashObject();
                _params["schemeid"] = hash["schemeid"].ToString();

                // The selected row's hash is sent to the server. Here a result of 0 means success;
                // the row is removed only after the user closes the success message, and any other
                // value shows the failure text.
                this.serviceProxy.DelData(hash, delegate(int result)
                {
                    if (result == 0) MessageBox.Show("查询方案删除成功！", () =>
                        {
                            this.SchemeGrid.DeleteSelectedRow();
                        }
                        );
                    else MessageBox.Show("删除失败！请重试！");
                });
            };
        }

        /// <summary>
        /// 初始化查询方案列表并绑定双击事件
        /// </summary>
        public void SchemeGridClick()
        {
            // Loads the scheme list for this form Url and inputtype into the grid, then attaches
            // the double-click handler that applies a scheme. Call it once, since each call adds
            // another handler.
            if (this.DefaultScheme == null) return;
            IHashObject _params = new HashObject();
            _params["reportname"] = this._form.Url;
            _params["inputtype"] = inputtype;
            this.serviceProxy.getSchemeDataTable(_params, delegate(IList result)
            {
                this.SchemeGrid.DataSource = result;
                if (this.LoadSchemeAfterEvent != null)
                {
                    LoadSchemeAfterEvent();
                }
            });
            this.SchemeGrid.RowDoubleClick += (sender, e) =>
            {
                IHashObject hash = this.SchemeGrid.SelectedRowData;
                // A null selection counts as an empty row, so the check is called with true and
                // the prompt when nothing is selected.
                UIUtils.CheckError((hash ?? new HashObject()).Count <= 0, "请选择查询方案！");
                hash["reportname"] = this._form.Url.ToString();
                // isdefault -1 goes with a chosen schemeid, unlike LoadDatasource, which sends
                // schemeid 0 and isdefault 1 to get the default scheme.
                hash["isdefault"] = -1;
                hash["isbeyondyear"] = _IsBeyondYear;

                this.serviceProxy.LoadDatasource(hash, delegate(IHashObject result)
                {
                    // Event args hold the request, the server result and the form's current
                    // values, so handlers can merge them before getLastDataSource gives the data
                    // to apply.
                    SchemeAppEventArgs args = new SchemeAppEventArgs(hash, result, this._form.SaveData(true, true, false));
                    if (this.DatasourceEvent != null) this.DatasourceEvent(args);
                    IHashObject lastData = args.getLastDataSource();
                    // A deep copy taken before CheckBoxList fields are set to null below; it keeps
                    // the comma-separated selections to restore afterwards.
                    IHashObject IsMulitSelectData = lastData.Clone(true);
                    foreach (IControl control in _form.Controls)
                    {
                        if (control is CheckBoxList)//多选框解决点击方案选择空白行问题
                        {
                            lastData[(control as EditControl).DataField] = null;
                        }
                    }
                    // The panel's Tag is "scheme" only while the data is assigned and is reset to
                    // null right after.
                    this._form.FindControl<VPanel>("schemePanel").Tag = "scheme";
                    this._form.DataSource = lastData;
                    this._form.FindControl<VPanel>("schemePanel").Tag = null;
                    foreach (IControl control in this._form.Controls)
                    {
                        if (control is CheckBoxList)//多选框解决点击方案选择空白行问题
                        {
                            string dataField = (control as EditControl).DataField;
                            var item = control as CheckBoxList;
                            try
                            {
                                var items = new ArrayList();
                                // Stored selections are a comma list of ints, e.g. "3,7" becomes
                                // [3, 7]. An empty value splits to [""], Convert.ToInt32 throws,
                                // the empty catch swallows it, and SelectedItems is left unset.
                                var data = IsMulitSelectData.GetValue<string>(dataField, string.Empty).Split(',').ToList().Select(s => Convert.ToInt32(s)).ToList();
                                data.ForEach(id => items.Add(id));
                                item.SelectedItems = items;
                            }
                            catch
                            {
                            }
                        }
                    }
                    // For this form title the two selectors are filled from the raw server result,
                    // not from the event-processed data. The display text is blank whenever the id
                    // is empty.
                    if (this._form.Title == "回款分析")
                    {
                        XWSelectorEdit btypeEdit = this._form.FindControl<XWSelectorEdit>("btypeFullName");
                        XWSelectorEdit etypeEdit = this._form.FindControl<XWSelectorEdit>("etypeFullName");
                        if (btypeEdit != null)
                        {
                            btypeEdit.Value = result.GetValue<string>("btypeid", "");
                            btypeEdit.Text = result.GetValue<string>("btypeid", "") == "" ? "" : result.GetValue<string>("bfullname", "");
                        }
                        if (etypeEdit != null)
                        {
                            etypeEdit.Value = result.GetValue<string>("etypeid", "");
                            etypeEdit.Text = result.GetValue<string>("etypeid", "") == "" ? "" : result.GetValue<string>("efullname", "");
                        }
                    }
                    // Focus goes to the confirm button only after the scheme has been applied.
                    focusBtnOk();
                });
            };
        }

        /// <summary>
        /// 从查询框中获取值，以便存储
        /// </summary>
        public HashObjectList GetPageControls()
        {
            HashObjectList items = new HashObjectList();
            // Current form values; each control's stored value is read from here by its DataField.
            IHashObject data = this._form.SaveData(false, true, false);
            ControlCollection forms = this._form.Controls;
            if ((forms == null) || (forms.Count <= 0)) return items;
            foreach (IControl control in forms)
            {
                var item = new HashObject();
                var refText = string.Empty;
                var TypeName = string.Empty;
                var checkbox = new CheckBox();
                // A CheckBox is always included; a hidden one is stored with a null value so that
                // loading the scheme clears it.
                if (control is CheckBox)
                {
                    checkbox = control as CheckBox;
                    item["datafield"] = checkbox.DataField;
                    item["datavalue"] = data.GetValue<string>((control as CheckBox).DataField);
                    if (!checkbox.IsVisible)
                    {
                        item["datavalue"] = null;
                    }
                }
                else
                {
                    // Other controls are stored only if they are EditControls with a DataField.
                    // NumberEdits with empty text are skipped, and so are unfocusable controls,
                    // except on the "Vch/BillIndexAuditInput.gaml" form.
                    if (!(control is EditControl) || string.IsNullOrEmpty((control as EditControl).DataField)) continue;
                    if (control is NumberEdit && (control as NumberEdit).Text.Equals("")) continue;
                    if (!control.CanFocus && this._form.Url != "Vch/BillIndexAuditInput.gaml") continue;
                    item["datafield"] = (control as EditControl).DataField;
                    try
                    {
                        if (control is CheckBoxList && data.ContainsKey((control as EditControl).DataField))
                        {
                            // CheckBoxList values are joined with commas, the form that load code
                            // later splits back to ints. A value that is not an object[] gives an
                            // empty string.
                            item["datavalue"] = string.Join(",", data[(control as EditControl).DataField] as object[] ?? new string[] { });
                        }
                        else
                        {
                            item["datavalue"] = data.GetValue<string>((control as EditControl).DataField);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Only SelectorEdits record a display field and type name; every other control
                    // stores empty strings for "datatext" and "basetype".
                    if (control is SelectorEdit)
                    {
                        refText = (control as SelectorEdit).DisplayField;
                        TypeName = (control as SelectorEdit).TypeName ?? "";
                    }
                }
                item["datatext"] = refText;
                // Keeps only the type name after the last dot, e.g.
                // "Galbenia.Windows.Controls.Button" becomes "Button".
                item["controltype"] = control.GetType().ToString().Substring(control.GetType().ToString().LastIndexOf(".") + 1);
                item["basetype"] = TypeName;
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// 装入查询方案值
        /// </summary>
        public void LoadDatasource()
        {
            // schemeid 0 with isdefault 1 asks the server for this form's default scheme.
            IHashObject _params = new HashObject();
            _params["reportname"] = this._form.Url.ToString();
            _params["schemeid"] = 0;
            _params["isdefault"] = 1;
            _params["inputtype"] = inputtype;
            _params["isbeyondyear"] = _IsBeyondYear;

            this.serviceProxy.LoadDatasource(_params, delegate(IHashObject result)
            {
                // Focus moves to the confirm button before anything is applied, so it also runs
                // when no default scheme exists.
                focusBtnOk();
                IHashObject _t = result ?? new HashObject();
                // An empty or null result means no default scheme, and the form is left unchanged.
                if (_t.Count > 0)
                {
                    SchemeAppEventArgs args = new SchemeAppEventArgs(_params, result, this._form.SaveData(true, true, false));
                    if (this.DatasourceEvent != null) this.DatasourceEvent(args);
                    IHashObject lastData = args.getLastDataSource();
                    IHashObject IsMulitSelectData = lastData.Clone(true);
                    foreach (IControl control in _form.Controls)
                    {
                        if (control is CheckBoxList)//多选框解决点击默认方案选择空白行问题
                        {
                            string dataField = (control as EditControl).DataField;
                            lastData[dataField] = null;
                        }
                    }
                    this._form.FindControl<VPanel>("schemePanel").Tag = "scheme";
                    this._form.DataSource = lastData;
                    this._form.DataSource = lastData;
                    this._form.FindControl<VPanel>("schemePanel").Tag = null;
                    // Unlike the double-click path, these selectors read the event-processed data
                    // and set Text with no empty-id check.
                    if (this._form.Title == "回款分析")
                    {
                        XWSelectorEdit btypeEdit = this._form.FindControl<XWSelectorEdit>("btypeFullName");
                        XWSelectorEdit etypeEdit = this._form.FindControl<XWSelectorEdit>("etypeFullName");
                        if (btypeEdit != null)
                        {
                            btypeEdit.Value = lastData.GetValue<string>("btypeid");
                            btypeEdit.Text = lastData.GetValue<string>("bfullname");
                        }
                        if (etypeEdit != null)
                        {
                            etypeEdit.Value = lastData.GetValue<string>("etypeid");
                            etypeEdit.Text = lastData.GetValue<string>("efullname");
                        }
                    }

                    // For this form title the two selectors are filled from its own keys in the
                    // loaded data.
                    if (this._form.Title == "系统公告查询")
                    {
                        XWSelectorEdit btypeEdit = this._form.FindControl<XWSelectorEdit>("btypeFullName");
                        XWSelectorEdit names = this._form.FindControl<XWSelectorEdit>("names");
                        if (btypeEdit != null)
                        {
                            btypeEdit.Value = lastData.GetValue<string>("mendianid");
                            btypeEdit.Text = lastData.GetValue<string>("mendianshowname");
                        }
                        if (names != null)
                        {
                            names.Value = lastData.GetValue<string>("gongburenid");
                            names.Text = lastData.GetValue<string>("gongburenname");
                        }
                    }

                    // Restores CheckBoxList selections from the copy taken before their fields
                    // were set to null, using the same parse and silent failure as the
                    // double-click path.
                    foreach (var contro in this._form.Controls)
                    {
                        var control = contro;
                        if (control is CheckBoxList)//多选框解决点击默认方案选择空白行问题
                        {
                            string dataField = (control as EditControl).DataField;
                            var item = control as CheckBoxList;
                            try
                            {
                                var items = new ArrayList();
                                var data = IsMulitSelectData.GetValue<string>(dataField, string.Empty).Split(',').ToList().Select(s => Convert.ToInt32(s)).ToList();
                                data.ForEach(id => items.Add(id));
                                item.SelectedItems = items;
                            }
                            catch
                            {
                            }
                        }
                    }
                    //往来综合分析方案载入时，开始数字和结束数字为0时修改为空
                    if (this._form.Title == "往来综合分析")
                    {
                        // Zero range bounds become null so the boxes show empty, e.g. an
                        // ARRangeLow of 0 is shown as blank. The form is then given the data
                        // again.
                        if (lastData.GetValue<long>("ARRangeLow") == 0)
                        {
                            lastData["ARRangeLow"] = null;
                        }
                        if (lastData.GetValue<long>("ARRangeHiget") == 0)
                        {
                            lastData["ARRangeHiget"] = null;
                        }
                        if (lastData.GetValue<long>("APRangeLow") == 0)
                        {
                            lastData["APRangeLow"] = null;
                        }
                        if (lastData.GetValue<long>("APRangeHiget") == 0)
                        {
                            lastData["APRangeHiget"] = null;
                        }
                        if (lastData.GetValue<long>("KYRangeLow") == 0)
                        {
                            lastData["KYRangeLow"] = null;
                        }
                        if (lastData.GetValue<long>("KYRangeHiget") == 0)
                        {
                            lastData["KYRangeHiget"] = null;
                        }
                        this._form.DataSource = lastData;
                        this._form.FindControl<VPanel>("schemePanel").Tag = null;

                        // Assigning DataSource again clears the CheckBoxList selections once more,
                        // so they are restored a second time from the saved copy.
                        foreach (var contro in this._form.Controls)
                        {
                            var control = contro;
                            if (control is CheckBoxList)//多选框解决点击默认方案选择空白行问题
                            {
                                string dataField = (control as EditControl).DataField;
                                var item = control as CheckBoxList;
                                try
                                {
                                    var items = new ArrayList();
                                    var data = IsMulitSelectData.GetValue<string>(dataField, string.Empty).Split(',').ToList().Select(s => Convert.ToInt32(s)).ToList();
                                    data.ForEach(id => items.Add(id));
                                    item.SelectedItems = items;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }


            });
        }

        /// <summary>
        /// 转移焦点到确定按钮
        /// </summary>
        public void focusBtnOk()
        {
            ControlCollection forms = this._form.Controls;
            foreach (IControl control in forms)
            {
                // Spaces are removed before comparing, so a button labelled "确 定" also matches;
                // only the first match in the form's Controls gets focus.
                if (control is Button && (control as Button).Text.Replace(" ", "") == "确定")
                {
                    control.Focus();
                    break;
                }
            }
        }
        #endregion
    }
}
