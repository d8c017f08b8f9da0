/*
 * Edits one asset category record and saves it through the service, either as a new entry or as a
 * change to an existing one. When the form loads, it takes a snapshot of the form data and shows
 * the three account selectors only when SysData.isuseacsystem is set. doOk checks the residual
 * rate and the years of use, then calls DoSave; the callback picks edit or add by data["type"].
 * After an add, the form is rebuilt from the load snapshot with the next auto-numbered code, so
 * each new entry starts from the first values. The unit selector handlers pass the typed filter to
 * the selector page and write the chosen unit back.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class AssetsCategoryEditAction : PageAction<AssetsCategoryEditForm,AssetsCategoryEditServiceProxy>
    {
        /// <summary>
        /// Snapshot of the form data taken on Loaded; it serves as the template that resets the
        /// form after each successful add.
        /// </summary>
        private IHashObject oldData;
        private bool isShortcut = false;
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Loaded += (sender, e) =>
            {
                // Cloned so that later edits to the form's DataSource do not change the snapshot.
                oldData = ((IHashObject)base.Form.DataSource).Clone();
                base.Form.AssertATypeId.IsVisible = SysData.isuseacsystem;
                base.Form.DepATypeId.IsVisible = SysData.isuseacsystem;
                base.Form.ExpenseATypeId.IsVisible = SysData.isuseacsystem;
            };
            // Ctrl+S does not call doOk directly; it clicks the OK button, so the save follows the
            // button's own click path.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);//注册快捷键保存
        }
        private void DoCtrlS()
        {
            if (base.Form.btnOk.IsEnabled)//为了控制录入失败的时候可以触发快捷键保存
            {
                isShortcut = false;
                // The click is queued through Dispatcher.BeginInvoke, so it runs after the current
                // key handling has finished.
                base.Form.Dispatcher.BeginInvoke(() => { base.Form.btnOk.DoClick(); });
            }
        }
        #region 自定义事件
        public void doOk(object sender,EventArgs e)
        {
            if (!isShortcut)
            {               
                // data["type"] from this hash decides later whether the save counts as an edit
                // ("3") or an add.
                var data = base.Form.SaveData(false, true);
                var remainsrate = (base.Form.remainsrate.Value == null ?"" : base.Form.remainsrate.Value.ToString());
                var duryear = (base.Form.duryear.Value == null ? "" : base.Form.duryear.Value.ToString());
                // An empty field skips the check; otherwise, for example, 50 passes and 50.5
                // fails.
                if (remainsrate != "")
                   UIUtils.CheckError(float.Parse(remainsrate) < 0 || float.Parse(remainsrate) > 50, "预计残值率必须是大于等于0或者小于等于50之间的两位小数值");
                       
                // Parsed as an integer, so 1 to 30 passes and 0 or 31 fails.
                if (duryear != "")
                    UIUtils.CheckError(int.Parse(base.Form.duryear.Value.ToString()) < 1 || int.Parse(base.Form.duryear.Value.ToString()) > 30, "预计使用年限必须是大于0或者小于等于30的整数");
                base.Service.AutoDisableOwningForm = true;
                base.Service.DoSave(data, result =>
                {
                    // A result of -1 means the save failed; the message says "modify" when type is
                    // "3" and "add" otherwise.
                    UIUtils.CheckError(result == -1, string.Format("信息'{0}'失败！", (data["type"].ToString() != "3" ? "添加" : "修改")));
                    if (data["type"].ToString() == "3") new ShowAlertMessage(1,"1","信息修改成功").doShowMessageDelegateOkCancel(1, this.Form, true, false);
                    else MessageBox.Show("信息添加成功!", () =>
                    {
                        // The snapshot is cloned again on each add, so it stays unchanged for the
                        // adds that follow; the code is the next number after the saved one.
                        IHashObject hashdata = oldData.Clone();
                        hashdata["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        this.Form.DataSource = hashdata;
                        this.Form.usercode.Focus();
                        // When type is "1", Clear also blanks the name, unit, depreciation,
                        // account and comment fields.
                        if (this.Form.type.Value.ToString() == "1")
                            this.Clear();
                    });                    
                });
                
            }
        }
        public void doBaseUnitSelect(object sender, EventArgs e)
        {
            var filterControl = (SelectorEdit)sender;
            string filter;
            if (filterControl.IsEnterPressed && filterControl.IsTextChanged) //IsEnterPressed,因为当弹出页面选择的时候,会调用此事件,此时已经非回车事件,应该IsEnterPressed=false
                filter = filterControl.Text;
            else
                filter = "";
            // An empty filter is sent unless the user typed text and then pressed Enter.
            filterControl.SelectorPageParams["filter"] = filter;
            filterControl.SelectorPageParams["isvisible"] = false;
            // The control's Tag holds the selector page to open.
            filterControl.SelectorPage = filterControl.Tag.ToString();
        }
        public void doBaseUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var currentSelectorControl = (SelectorEdit)sender;
            // The unit picked on the selector page is read from its action; fullname is shown and
            // unitsid is stored as the value.
            var row = ((PtypeUnitSelectAction)e.Form.Action).ReturnData;
            currentSelectorControl.Form.DataController.SetValue(currentSelectorControl.DisplayField, row["fullname"].ToString());
            currentSelectorControl.Value = row["unitsid"].ToString();
            var controls=new Control[]{base.Form.UnitsId};
            SetBaseUnitControllerValue(controls, row["fullname"].ToString(), row["unitsid"].ToString());
        }
        private void SetBaseUnitControllerValue(Control[] controls, string unitsName, string unitsNameId)
        {
            // The display field is set through DataController and the id through Value, so the
            // shown name and the stored id stay paired.
            foreach (SelectorEdit control in controls)
            {
                Form.DataController.SetValue(control.DisplayField, unitsName);
                control.Value = unitsNameId;
            }
        }
        #endregion
        /// <summary>
        /// Both Value and Text of each selector are blanked, so no stale id stays behind a cleared
        /// name.
        /// </summary>
        private void Clear() {
            base.Form.fullname.Text = "";
            base.Form.UnitsId.Value = "";
            base.Form.UnitsId.Text = "";
           
            base.Form.DepreciationMean.Value = "";
            base.Form.DepreciationMean.Text = "";//请选择折旧方法
            base.Form.remainsrate.Text = "";
            
            base.Form.duryear.Text = "";
            base.Form.DepATypeId.Value = "";
            base.Form.DepATypeId.Text = "";
            base.Form.ExpenseATypeId.Value = "";
            base.Form.ExpenseATypeId.Text = "";//折旧费用科目编码或者名称
            base.Form.AssertATypeId.Value = "";
            base.Form.AssertATypeId.Text = "";
            base.Form.Comment.Text = "";
        }
        #region Coommon

        public AssetsCategoryEditAction(AssetsCategoryEditForm form)
            : base(form)
        {
        }

        public AssetsCategoryEditAction()
        {
        }

        protected override AssetsCategoryEditForm CreateForm()
        {
            return GamlReader.LoadForm<AssetsCategoryEditForm>("Base/AssetsCategoryEdit.gaml");
        }
        public void doLoaded(object sender, EventArgs e)
        {
            // Type 3 is edit mode; hddepreciationmean must hold an integer string, because it
            // becomes the selected depreciation index.
            if (base.PageParams.GetValue<int>("type") == 3) //修改时不支持直接修改编码
            {
                base.Form.usercode.IsReadOnly = true;
                base.Form.DepreciationMean.SelectedIndex = int.Parse(base.Form.hddepreciationmean.Value.ToString());
            }
        }
        #endregion
    }
}
