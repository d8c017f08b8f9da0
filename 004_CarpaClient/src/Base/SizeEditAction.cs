/*
 * Edits or adds one size record and saves it through the service, answering each numeric result
 * code with a message and focus on the field to fix. OnFormLoaded takes a snapshot of the starting
 * barcode and name. barcodeChanged sets a flag, and doOk puts that flag into the saved data. doOk
 * can first check the user code for uniqueness. AddData then either asks the user to confirm a
 * barcode change before update runs, or saves a new record, resets the form for the next entry and
 * refreshes the list page that opened it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Base.Proxy;
using CarpaClient.vch;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Base
{
    public class SizeEditAction : PageAction<SizeEditForm, SizeEditServiceProxy>
    {
        /// <summary>
        /// Both snapshots are taken in OnFormLoaded. oldsizename goes into the confirmation text,
        /// and AddData compares oldbarcode with the saved barcode to decide whether unique codes
        /// must be queried.
        /// </summary>
        private String oldsizename = "";
        private String oldbarcode = "";
       /// <summary>
       /// Only barcodeChanged sets this flag, and nothing in this class clears it. After one edit,
       /// every later save from this form reports the barcode as changed.
       /// </summary>
       private bool isBarcodeChanged=false;
        public SizeEditAction(SizeEditForm form)
            : base(form)
        { 
        }

        public SizeEditAction()
        { 
        }

        protected override SizeEditForm CreateForm()
        {
            return GamlReader.LoadForm<SizeEditForm>("Base/SizeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        //page loaded
        internal void OnFormLoaded(object sender, EventArgs e)
        {
            // A null Value in either field makes ToString throw here.
            oldbarcode = Form.barcode.Value.ToString();
            oldsizename = Form.fullname.Value.ToString();

        }

        //刷新父窗体
        private void RefreshParForm()
        {
            // The list is reloaded only when the caller passed parForm. A value that is not a
            // SizeForm becomes null through the as-cast.
            if (PageParams.ContainsKey("parForm"))
            {
                SizeForm parentForm = PageParams["parForm"] as SizeForm;
                parentForm.grid.Pager.Refresh(); 
            }
        }
        //保存
        internal void doOk(object sender, System.EventArgs e)
        {
            // SaveData is called before the early return below, so it runs even on the copy path.
            IHashObject data = Form.SaveData();

            //如果只是进行复制操作
            if (!Form.btnOk.IsEnabled)
            {
                // DoOk is called and the whole save path is skipped.
                Form.DoOk();
                return;
            }

            //检验
            UIUtils.CheckError(data.GetValue<String>("name") == "", "名称不能为空");


            string typeid = data.GetValue<String>("typeid", "");
            // An empty typeid means a new record (csid 0, mode "A"). Convert.ToInt32 throws for
            // non-numeric ids.
            int csid = typeid == "" ? 0 : Convert.ToInt32(typeid);

            // The service uses these fields to choose what it saves. AddData compares tablename
            // with "C", so "S" makes its messages use the size wording.
            data["tablename"] = "S";
            data["mode"] = csid == 0 ? "A" : "M";//新增 or 修改
            data["csid"] = csid;
            data["ischanged"] = isBarcodeChanged;//条头是否改变
            //保存基本信息
            if (!data.GetValue<Boolean>("chk"))
            {
                // With chk off, no uniqueness check runs and the data goes straight to AddData.
                AddData(data);

            }
            else //判断编码唯一性
            {
                // AutoDisableOwningForm is set before the call. A busy service ends the save
                // without any message, so a second click cannot start another request.
                data["dbname"] = "size";
                Service.AutoDisableOwningForm = true;
                if (Service.IsBusy)
                    return;

                IHashObject obj = Service.ExistsUserCode(data);

                // Any re other than "0" means the code is taken. The returned fullname goes into
                // the name field and the user must save again. Only "0" goes on to AddData.
                if (obj["re"].ToString() != "0")
                    Galbenia.Windows.Common.MessageBox.Show("编号重复，系统已自动生成新编号，请重新保存", () =>
                    {
                        Form.fullname.Text = obj["fullname"].ToString();
                        Form.fullname.Focus();
                    });
                else
                {
                    AddData(data);
                }
            }
        }//end

        //修改操作
        private void update(IHashObject data,string fullname)
        {
            // A busy service drops the modify request without any feedback.
            if (Service.IsBusy)
                return;

            // The callback's result code picks the response. 0 shows the success notice, -1 and -5
            // raise errors, -2 focuses the name, -3 and -4 focus the barcode, and -7 means the
            // record is gone, so DoOk runs. Any other code gives no feedback.
            Service.Save(data, success1 =>
            {
                switch (success1)
                {
                    case 0:  //修改成功
                        new ShowAlertMessage(0,"0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                        break;
                    case -1:
                        UIUtils.CheckError(true, "执行失败");
                        break;
                    case -2:
                        // fullname is the item word chosen in AddData, so with tablename "S" the
                        // message names a size.
                        string str1 = "有相同名称的" + fullname + "存在";
                        Galbenia.Windows.Common.MessageBox.Show(str1, () =>
                        {
                            Form.fullname.Focus();
                        });

                        break;
                    case -3:
                        string str2 = "有相同条码的数据存在";
                        MessageBox.Show(str2, () =>
                        {
                            Form.barcode.Focus();
                        });

                        break;
                    case -4:
                        string str3 = "有相同条码的数据存在,并且已经被使用，所以不能重复";
                        MessageBox.Show(str3, () =>
                        {
                            Form.barcode.Focus();
                        });

                        break;
                    case -5:
                        UIUtils.CheckError(true, "有相同的名称(条码)存在于一个商品或" + fullname + "组中，不能保存！");
                        break;
                    case -7:
                        string str5 = "您操作的信息不存在或已被删除";
                        MessageBox.Show(str5, () =>
                        {
                            Form.DoOk();
                        });

                        break;
                }
            });
        }


        //新增操作
        public void AddData(IHashObject data)
        {
            // The color wording is used only when tablename is "C", and the size wording
            // otherwise.
            string fullname="颜色";
            if(data["tablename"].ToString()!="C")
                fullname="尺码";
             // A non-empty typeid means an existing record is being modified.
             if (data.GetValue<String>("typeid", "") != "") //修改
             {
                 Boolean isExistUniquecode=false;
                 // The HaveUniquecode query runs only when the barcode differs from the snapshot
                 // taken at load time. Otherwise the flag stays false and update runs directly.
                 if (oldbarcode != data.GetValue<String>("barcode", ""))
                 { 
                      isExistUniquecode = Service.HaveUniquecode(data.GetValue<String>("typeid", ""));

                 }
                 if (isExistUniquecode)
                 {
                     string msg = "名称为【" + oldsizename + "】的" + fullname + "存在已录入的唯一码，修改" + fullname + "条码将删除所有已录入的唯一码，是否继续修改？";
                     // When unique codes exist, update runs only after the user confirms, because
                     // the message warns that changing the barcode deletes them. If the user
                     // declines, nothing is saved.
                     MessageBoxConfirm.ConfirmOk(msg, () =>update(data,fullname));
                 }
                 else
                 {
                     update(data,fullname);
                 }
               
            }
            else //新增
            {
                if (Service.IsBusy)
                    return;

                // Unlike update, this switch has no -7 case, so that code gives no feedback for a
                // new record.
                Service.Save(data, success2 =>
                {
                    switch (success2)
                    {
                        case 0:  //保存成功
                            // Once the success message is closed, the form is reset with a fresh
                            // data set. With chk on, ExistsUserCode is queried again with the
                            // barcode column, and its usercode becomes the prefilled barcode. chk
                            // is carried over so the next entry keeps the same check setting.
                            MessageBox.Show("基本信息添加成功!", () =>
                            {
                                IHashObject d = new HashObject();
                                if (data.GetValue<Boolean>("chk"))
                                {
                                    IHashObject p = new HashObject();
                                    p.Add("dbname", "size");
                                    p.Add("colname", "barcode");
                                    p.Add("barcode", data["barcode"]);
                                    Service.AutoDisableOwningForm = true;
                                    d = Service.ExistsUserCode(p);

                                    d["barcode"] = d["usercode"].ToString();
                                }

                                d["chk"] = data.GetValue<Boolean>("chk");

                                // Setting DataSource replaces everything the user entered.
                                // RefreshParForm then reloads the list so the new record appears.
                                Form.DataSource = d;

                                Form.fullname.Focus();
                                RefreshParForm();


                            });

                            break;
                        case -1:
                            UIUtils.CheckError(true, "执行失败");
                            break;
                        case -2:
                            String str1 = "有相同名称的" + fullname + "存在";
                            MessageBox.Show(str1, () =>
                            {
                                Form.fullname.Focus();
                            });

                            break;
                        case -3:
                            string str2 = "有相同条码的数据存在";
                            MessageBox.Show(str2, () =>
                            {
                                Form.barcode.Focus();
                            });
                            break;
                        case -4:
                            string str3 = "有相同条码的数据存在,并且已经被使用，所以不能重复";
                            MessageBox.Show(str3, () =>
                            {
                                Form.barcode.Focus();
                            });
                            break;
                        case -5:
                            UIUtils.CheckError(true, "有相同的名称(条码)存在于一个商品或" + fullname + "组中，不能保存！");
                            break;

                    }
                });
            }


        }


       






        //唯一码改变
        internal void barcodeChanged(object sender, EventArgs e)
        {
            // This only sets the flag. AddData compares the barcode with oldbarcode on its own.
            isBarcodeChanged = true;
        }



    }
}
