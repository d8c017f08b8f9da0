/*
 * Edits a coupon redemption product scheme made of a code, a name, a comment and a grid of product
 * rows. Initialize fills the form from page params and the service when "optype" is "m", and
 * otherwise leaves it for a new entry. doOk asks the service whether the code or the name already
 * exists, then runs CheckPData, which drops blank rows, rebinds the grid and checks the rest. It
 * then reads the form again and passes the data to EditData for an asynchronous save. doLoaded
 * locks the page when "isvaild" is set, and ptypechange fills a row's standard and type from the
 * service.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.Collections;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Base;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;

    public class CouponEditAction : PageAction<CouponEditForm, CouponEditServiceProxy>
    {
        /// <summary>
        /// Each remaining row must have a usercode and a fullname, a non-empty qty, and a qty that
        /// is not the string "0". Messages use 1-based row numbers, so index 0 is reported as row
        /// 1.
        /// </summary>
        public void CheckFullPData(IHashObject data)
        {
            IList details = (IList) data["details"];
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject datarow = details[i] as IHashObject;
                UIUtils.CheckError(string.IsNullOrEmpty(datarow.GetValue<string>("usercode")) || string.IsNullOrEmpty(datarow.GetValue<string>("fullname")), string.Format("第{0}行商品编号或商品未填写", (int) (i + 1)));
                UIUtils.CheckError(string.IsNullOrEmpty(datarow.GetValue<string>("qty")), string.Format("第{0}行数量未填写", (int) (i + 1)));
                // A missing qty defaults to "0" here, but the check above has already rejected an
                // empty one.
                UIUtils.CheckError(datarow.GetValue<string>("qty", "0") == "0", string.Format("第{0}行数量不能为零", (int) (i + 1)));
            }
        }

        public CouponEditAction()
        {
        }

        public CouponEditAction(CouponEditForm form) : base(form)
        {
        }

        /// <summary>
        /// Compares every ordered pair of rows and skips a row against itself. For duplicates at
        /// indexes 1 and 4, the pair (i=1, j=4) comes first, so it is reported as rows 2 and 5.
        /// </summary>
        private void CheckDuplicateData(IHashObject data)
        {
            IList details = (IList) data["details"];
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject datarow = details[i] as IHashObject;
                for (int j = 0; j < details.Count; j++)
                {
                    IHashObject temp = details[j] as IHashObject;
                    UIUtils.CheckError(this.CheckRowDataIsRight(datarow, temp) && (i != j), string.Format("第{0}行和第{1}行商品编号或商品名称重复！", (int) (i + 1), (int) (j + 1)));
                }
            }
        }

        /// <summary>
        /// Two rows count as duplicates only when their typeid values have equal string forms,
        /// whatever the usercode or fullname shows. typeid must be present in both rows because
        /// ToString is called on it.
        /// </summary>
        private bool CheckRowDataIsRight(IHashObject datarow, IHashObject temp)
        {
            return datarow["typeid"].ToString() == temp["typeid"].ToString();
        }

        public void CheckPData()
        {
            // The empty-details check runs after blank rows are removed, so a grid holding only
            // blank rows is rejected.
            IHashObject data = base.Form.SaveData(false, true);
            // The scheme code and the scheme name are both required before any row is checked.
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("billcode")), "优惠券兑换商品方案编号不能为空，请填写！");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("billname")), "优惠券兑换商品方案名称不能为空，请填写！");
            IList details = (IList) data["details"];
            // The loop walks backward, so removing a row does not shift the indexes still to be
            // visited.
            for (int i = details.Count - 1; i >= 0; i--)
            {
                IHashObject datarow = details[i] as IHashObject;
                // A row is dropped only when usercode, fullname and qty are all empty. A partly
                // filled row stays and is caught by CheckFullPData.
                if (string.IsNullOrEmpty(datarow.GetValue<string>("usercode")) && string.IsNullOrEmpty(datarow.GetValue<string>("fullname")) && string.IsNullOrEmpty(datarow.GetValue<string>("qty")))
                {
                    details.Remove(datarow);
                }
            }
            data["details"] = details;
            UIUtils.CheckError((((data["details"] as IList).Count == 0)) ? true : false, "商品信息不能为空，请填写！");
            ((DataGrid) base.Form.grid).DataSource = (data["details"] as IList);
            // The row and duplicate checks run on the cleaned list, which the grid now shows, so
            // their row numbers match what the user sees.
            this.CheckFullPData(data);
            this.CheckDuplicateData(data);
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            // ContainsKey is checked first, so when the key is absent the page stays editable.
            if (base.PageParams.ContainsKey("isvaild") && base.PageParams.GetValue<bool>("isvaild"))
            {
                base.Form.edCode.IsReadOnly = true;
                base.Form.edName.IsReadOnly = true;
                base.Form.edComment.IsReadOnly = true;
                base.Form.grid.IsReadOnly = true;
                base.Form.btnOk.IsEnabled = false;
                // The deleted column is hidden for both the runtime and design visibility.
                base.Form.grid.FindColumn("deleted").IsVisible = false;
                base.Form.grid.FindColumn("deleted").DesignVisible = false;
                ((System.Windows.FrameworkElement) base.Form.grid).Width = 670.0;
                FloatingControlImplement.ClearAllPopup(base.Form);
                FloatingControlImplement.CreatePopup(base.Form, BillState.Invaild);
            }
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false, true);
            // The service returns a non-empty string when the code is already used, and that
            // string is shown in the message.
            string result = base.Service.ExistsBillCode(data);
            UIUtils.CheckError(string.IsNullOrEmpty(result) ? false : true, "与(" + result + ")的编号相同，请重新进行编号！");
            string result1 = base.Service.ExistsFullName(data);
            UIUtils.CheckError(string.IsNullOrEmpty(result1) ? false : true, "系统内已有相同名称的优惠券兑换商品方案,请重新填写名称！");
            this.CheckPData();
            // The data saved here is read again after CheckPData cleans the grid, so its details
            // no longer include the blank rows that the check removed from the grid list.
            data = base.Form.SaveData(false, true);
            this.EditData(data);
        }

        internal void ptypechange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject selectedonedata = ((DataGrid) base.Form.grid).SelectedRowData;
            // The lookup runs only when the cell value really changed. It uses the typeid of the
            // selected row and writes an empty string for any key the service result lacks.
            if (e.OldValue != e.Value)
            {
                IHashObject stardtype = base.Service.GetStardType(selectedonedata.GetValue<string>("typeid"));
                selectedonedata["standard"] = stardtype.ContainsKey("standard") ? stardtype.GetValue<string>("standard") : string.Empty;
                selectedonedata["type"] = stardtype.ContainsKey("type") ? stardtype.GetValue<string>("type") : string.Empty;
                ((DataGrid) base.Form.grid).ModifySelectedRowData(selectedonedata);
            }
        }

        protected override CouponEditForm CreateForm()
        {
            return GamlReader.LoadForm<CouponEditForm>("Vch/CouponEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // When optype is missing, the default "" treats the page as a new entry.
            if (base.PageParams.GetValue<string>("optype", "") == "m")
            {
                base.Form.edCode.Value = base.PageParams.GetValue<string>("billcode");
                base.Form.edName.Value = base.PageParams.GetValue<string>("billname");
                base.Form.edComment.Value = base.PageParams.GetValue<string>("comment");
                // billnumberid becomes an empty string when it is absent from the page params. The
                // same key is also used to load the detail rows.
                base.Form.edbillnumberid.Value = base.PageParams.ContainsKey("billnumberid") ? base.PageParams.GetValue<string>("billnumberid") : string.Empty;
                ((DataGrid) base.Form.grid).DataSource = base.Service.GetCouponDetails(base.PageParams.GetValue<string>("billnumberid"));
            }
            // optype is copied to the form in both modes.
            base.Form.optype.Value = base.PageParams.GetValue<string>("optype");
        }

        public void EditData(IHashObject data)
        {
            // doSave reports success through the callback, so every message and every form reset
            // happens inside it.
            base.Service.doSave(data, delegate (bool result) {
                if (result)
                {
                    if (base.PageParams.GetValue<string>("optype", "") == "m")
                    {
                        new ShowAlertMessage(0, "0", "信息修改成功！").doShowMessageDelegateOkCancel(0, base.Form, true, false);
                    }
                    else
                    {
                        // After an add, the form is reset for the next entry. The code becomes
                        // AutoNumber of the code just saved, the name, comment and grid are
                        // cleared, and focus returns to the code box.
                        MessageBox.Show("信息添加成功！", delegate {
                            base.Form.edCode.Value = BaseUtilsClient.AutoNumber(data.GetValue<string>("billcode"));
                            base.Form.edName.Value = "";
                            base.Form.edComment.Value = "";
                            ((DataGrid) base.Form.grid).Clear();
                            base.Form.edCode.Focus();
                        });
                    }
                }
                else
                {
                    // The failure message picks its verb from the same optype test.
                    MessageBox.Show(string.Format("信息{0}失败！", (base.PageParams.GetValue<string>("optype", "") == "m") ? "修改" : "添加"));
                }
            });
        }
    }
}
