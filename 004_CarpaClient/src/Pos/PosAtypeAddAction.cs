/*
 * Adds or edits a record that pairs a branch (ctypeid) with an account (atypeid). doOk requires
 * both values. An empty recid sends the form values to Service.Insert, and any other value sends
 * them to Service.Update. Each callback maps the returned int to an EnumReturn value and shows a
 * matching message. After a successful insert the form is cleared so another record can be
 * entered.
 */
using System;

using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

using CarpaServer.Pos.Proxy;
using Galbenia.Windows;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 收款资金科目 : 添加
    /// </summary>
    public class PosAtypeAddAction : PageAction<PosAtypeAddForm, PosAtypeAddServiceProxy>
    {
        #region 逻辑方法
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion 逻辑方法
        #region Action
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            // The default "" means a missing key and an empty value both fail. The message
            // callback moves focus to the control that needs filling.
            if (obj.GetValue<string>("ctypeid", "") == "")
            {
                MessageBox.Show("请选择机构", delegate() { Form.Branch.Focus(); });
                return;
            }
            if (obj.GetValue<string>("atypeid", "") == "")
            {
                MessageBox.Show("请选择科目", delegate() { Form.Atype.Focus(); });
                return;
            }
            string strId = obj.GetValue<string>("recid", "");
            // The presence of recid decides between inserting a new record and updating an
            // existing one.
            if (string.IsNullOrEmpty(strId))
            {
                Service.Insert(obj,
                    delegate(int rel)
                    {
                        // For an int-based enum, GetHashCode returns its numeric value, so this
                        // compares the server's code with Succeed.
                        if(rel == EnumReturn.Succeed.GetHashCode())
                        {
                            MessageBox.Show("添加成功", delegate()
                            {
                                //添加成功后，清空内容，以便继续添加
                                IHashObject dataSource = new HashObject();
                                // Branch, account, tax rate and comment are reset to empty so the
                                // next entry starts blank.
                                dataSource["ctypeid"] = "";
                                dataSource["atypeid"] = "";
                                dataSource["taxrate"] = "";
                                dataSource["comment"] = "";
                                Form.DataSource = dataSource;
                            });
                        }
                        else if (rel == EnumReturn.Error1.GetHashCode())
                        {
                            MessageBox.Show("商场专柜无效");
                        }
                        else if (rel == EnumReturn.Error2.GetHashCode())
                        {
                            MessageBox.Show("您选择的机构已使用");
                        }
                        else if (rel == EnumReturn.Error3.GetHashCode())
                        {
                            MessageBox.Show("您所选择的机构已存在，不能重复使用");
                        }
                        else
                        {
                            MessageBox.Show("添加失败");
                        }
                    }
                );
            }
            else
            {
                Service.Update(obj,
                    delegate(int rel)
                    {
                        if (rel == EnumReturn.Succeed.GetHashCode())
                        {
                            // A successful update shows its alert through ShowAlertMessage, not
                            // MessageBox, and the form is left as it is.
                            new ShowAlertMessage(0, "0", "修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                        }
                        else if (rel == EnumReturn.Error1.GetHashCode())
                        {
                            MessageBox.Show("商场专柜无效");
                        }
                        else if (rel == EnumReturn.Error2.GetHashCode())
                        {
                            MessageBox.Show("您选择的机构已使用");
                        }
                        else if (rel == EnumReturn.Error3.GetHashCode())
                        {
                            MessageBox.Show("您所选择的机构已存在，不能重复使用");
                        }
                        else
                        {
                            MessageBox.Show("修改失败");
                        }
                    }
                );            
            }
        }
        #endregion

        #region 构造函数

        public PosAtypeAddAction() { }
        public PosAtypeAddAction(PosAtypeAddForm form) : base(form) { }
        protected override PosAtypeAddForm CreateForm()
        {
            return GamlReader.LoadForm<PosAtypeAddForm>("Pos/PosAtypeAdd.gaml");
        }

        #endregion 构造函数
    }
}
