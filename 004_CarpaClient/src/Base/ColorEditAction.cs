/*
 * Edits or adds one color record. OnFormLoaded snapshots the original barcode and name, and doOk
 * builds the save payload: table "C", mode "A" or "M" depending on whether "typeid" is present,
 * plus the barcode-changed flag. When "chk" is ticked, the code is first checked with
 * ExistsUserCode, and a taken code is replaced by a server-generated one for the user to save
 * again. AddData sends existing records to update, asking for confirmation when a changed barcode
 * would delete recorded unique codes, and saves new ones directly. Both paths turn numeric save
 * results into messages, and an add also refreshes the parent ColorForm passed in "parForm".
 */
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 颜色设置
    /// </summary>
    public class ColorEditAction : PageAction<ColorEditForm, ColorEditServiceProxy>
    {
        /// <summary>
        /// Captured in OnFormLoaded; oldcolorname is only used in the unique-code warning, and
        /// oldbarcode decides whether that check runs at all.
        /// </summary>
        private string oldcolorname = "";
        private string oldbarcode = "";
        /// <summary>
        /// Set by barcodeChanged and sent to the server as "ischanged"; nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool isBarcodeChanged = false;
        public ColorEditAction(ColorEditForm form) : base(form){}
        public ColorEditAction() { }
        protected override ColorEditForm CreateForm()
        {
            return GamlReader.LoadForm<ColorEditForm>("Base/ColorEdit.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void OnFormLoaded(object sender, System.EventArgs e)
        {
            // Taken before the user can edit, so AddData can compare the entered barcode with the
            // loaded one.
            oldbarcode = Form.barcode.Value.ToString();
            oldcolorname = Form.fullname.Value.ToString();
        }
        internal void doOk(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // With OK disabled, the form's own DoOk runs and no validation or save is attempted.
            if (!Form.btnOk.IsEnabled)
            {
                Form.DoOk();
                return;
            }

            UIUtils.CheckError(data.GetValue<string>("name") == "", "名称不能为空");
            string csid = data.GetValue<string>("typeid", "");
            // Empty typeid means a new record: "" gives 0 and mode "A", while "12" gives 12 and
            // mode "M".
            int realtypeid = (csid == "" ? 0 : System.Convert.ToInt16(csid));

            data["tablename"] = "C";
            data["mode"] = (realtypeid == 0 ? "A" : "M");
            data["csid"] = realtypeid;
            data["ischanged"] = isBarcodeChanged;
            // Without "chk" the data is saved at once; with it the code is first checked for
            // uniqueness against the "color" table.
            if (!data.GetValue<bool>("chk"))
            {
                AddData(data);
            }
            else
            {
                data["dbname"] = "color";

                // While a request is still pending, the click does nothing, so no second check or
                // save starts.
                if (Service.IsBusy) return;
                Service.AutoDisableOwningForm = true;
                IHashObject obj = Service.ExistsUserCode(data);
                // A non-zero "re" means the code is taken. The server then returns a generated
                // replacement, which is shown in barcode so the user can save again.
                if (obj["re"].ToString() != "0")
                {
                    MessageBox.Show("编号重复，系统已自动生成新编号，请重新保存", delegate
                    {
                        Form.barcode.Text = obj["usercode"].ToString();
                        Form.barcode.Focus();

                    });


                }
                else
                {
                    AddData(data);
                }
            }
        }
        private void update(IHashObject data, string fullname)
        {
            if (Service.IsBusy) return;
            // Result codes: 0 is success, -1 a failure, -2 a duplicate name, -3 a duplicate
            // barcode, -4 a duplicate barcode already in use, -5 a name or barcode clash inside a
            // product or group, and -7 a missing or deleted record. Any other code shows nothing.
            Service.Save(data, delegate(int success1)
            {
                switch (success1)
                {
                    case 0:
                        new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);

                        break;
                    case -1:
                        UIUtils.CheckError(true, "执行失败");
                        break;
                    case -2:

                        MessageBox.Show("有相同名称的" + fullname + "存在", delegate
                        {
                            Form.fullname.Focus();
                        });

                        break;
                    case -3:

                        MessageBox.Show("有相同条码的数据存在", delegate
                        {
                            Form.barcode.Focus();
                        });
                        break;
                    case -4:
                        MessageBox.Show("有相同条码的数据存在,并且已经被使用，所以不能重复", delegate
                        {
                            Form.barcode.Focus();
                        });
                        break;
                    case -5:
                        UIUtils.CheckError(true, "有相同的名称(条码)存在于一个商品或" + fullname + "组中，不能保存！");
                        break;
                    case -7:
                        MessageBox.Show("您操作的信息不存在或已被删除", delegate
                        {
                            // The record is gone, so the dialog is closed instead of leaving the
                            // user on stale data.
                            Form.DoOk();
                        });
                        break;
                }
            });
        }
        private void RefreshParForm()
        {

            if (PageParams.ContainsKey("parForm"))
            {
                // The cast has no null check, so "parForm" must hold a ColorForm whenever the key
                // is present.
                ColorForm grid = PageParams["parForm"] as ColorForm;
                grid.grid.Pager.Refresh();
            }
        }
        public void AddData(IHashObject data)
        {
            // The label used in messages is "颜色" for table "C" and "尺码" for anything else; doOk
            // always sends "C".
            string fullname = "颜色";
            if (data["tablename"].ToString() != "C")
            {
                fullname = "尺码";
            }
            // A non-empty typeid takes the update path, and the return below keeps the add-save
            // further down from also running.
            if (data.GetValue<string>("typeid", "") != "")
            {
                bool existtag = false;
                // The unique-code lookup runs only when the barcode differs from the loaded one.
                // For example, loaded "A01" and entered "A02" queries HaveUniquecode; unchanged
                // "A01" skips straight to update.
                if (oldbarcode != data.GetValue<string>("barcode", ""))
                {
                    existtag = Service.HaveUniquecode(data.GetValue<string>("typeid", ""));
                }
                if (existtag)
                {
                    string msg = "名称为【" + oldcolorname + "】的" + fullname + "存在已录入的唯一码，修改" + fullname + "条码将删除所有已录入的唯一码，是否继续修改？";
                    // The update runs only if the user confirms; otherwise nothing is saved.
                    MessageBoxConfirm.ConfirmOk( msg, delegate
                    {
                        update(data, fullname);
                    });
                }
                else
                {
                    update(data, fullname);
                

                }

                return;
            }
            if (Service.IsBusy) return;
            Service.Save(data, delegate(int success2)
            {
                switch (success2)
                {
                    case 0:
                        MessageBox.Show("基本信息添加成功!", delegate
                        {
                            // After a successful add, the form is reset to this new object so the
                            // next color can be entered. With "chk", the barcode is pre-filled
                            // with the server's next generated code.
                            IHashObject obj = new HashObject();
                            if (data.GetValue<bool>("chk"))
                            {
                                IHashObject paramss = new HashObject();
                                paramss["dbname"] = "color";
                                paramss["colname"] = "barcode";
                                paramss["barcode"] = data["barcode"];

                                Service.AutoDisableOwningForm = true;
                                obj = Service.ExistsUserCode(paramss);
                                obj["barcode"] = obj["usercode"].ToString();
                            }
                            obj["chk"] = data.GetValue<bool>("chk");
                            Form.DataSource = obj;
                            Form.fullname.Focus();
                        });

                        break;
                    case -1:
                        UIUtils.CheckError(true, "执行失败");
                        break;
                    case -2:

                        MessageBox.Show("有相同名称的" + fullname + "存在", delegate
                        {
                            Form.fullname.Focus();
                        });

                        break;
                    case -3:

                        MessageBox.Show("有相同条码的数据存在", delegate
                        {
                            Form.barcode.Focus();
                        });
                        break;
                    case -4:
                        MessageBox.Show("有相同条码的数据存在,并且已经被使用，所以不能重复", delegate
                        {
                            Form.barcode.Focus();
                        });
                        break;
                    case -5:
                        UIUtils.CheckError(true, "有相同的名称(条码)存在于一个商品或" + fullname + "组中，不能保存！");
                        break;
                }
                // Runs after every result code, failures included, so the parent grid is refreshed
                // even when nothing was added.
                RefreshParForm();
            });
        }
        internal void barcodeChanged(object sender, System.EventArgs e)
        {
            isBarcodeChanged = true;
        }
    }
}
