/*
 * Runs the add, modify and view dialog for one branch's internal receivable opening balance toward
 * another branch. The "type" page parameter picks the mode: "mod" and "chk" load the existing row
 * through IniData and lock the counterpart branch, and anything else adds a new row. btnOKClick
 * validates the input, then updates the row in "mod" mode, or checks for an existing row and saves
 * in add mode.
 */
using SelneFen.Service;
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Service.Proxy;
    using System;
    using System.Windows.Controls;

    public class STypeInnerARTotalItemAction :
        PageAction<STypeInnerARTotalItemForm, STypeInnerARTotalItemServiceProxy>
    {
        /// <summary>
        /// Empty by default, which selects add mode.
        /// </summary>
        private string type = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
            this.type = this.PageParams.GetValue<string>("type", string.Empty);
            if (this.type == "mod")
            {
                this.Form.Title = "内部应收期初【修改】";
                this.IniData(this.PageParams.GetValue<string>("stypeid2", string.Empty));
                this.Form.stype.IsEnabled = false; //分支机构编码不能修改
            }
            else if (this.type == "chk")
            {
                this.Form.Title = "内部应收期初【查看】";
                this.IniData(this.PageParams.GetValue<string>("stypeid2", string.Empty));
                this.Form.stype.IsEnabled = false;//分支机构编码不能修改
                this.Form.point.IsEnabled = false;//不能修改
                this.Form.btnOK.IsEnabled = false;//隐藏确定按钮
                this.Form.btnClose.IsEnabled = true;//显示关闭按钮。
            }
            else
            {
                this.Form.Title = "内部应收期初【添加】";
                // Only add mode passes the current branch id into the selector's parameters.
                this.Form.stype.Params = string.Format("durl={0}&STypeInnerARTotal", this.PageParams.GetValue<string>("stypeid", string.Empty));
            }
        }

        /// <summary>
        /// Loads the row asynchronously, keyed by the current branch from the page parameters and
        /// the given counterpart, and fills the selector value, its text and the amount from the
        /// reply's keys.
        /// </summary>
        private void IniData(string stypeid2)
        {
            HashObject hash = new HashObject();
            hash["stypeid"] = this.PageParams.GetValue<string>("stypeid");
            hash["stypeid2"] = stypeid2;
            this.Service.Get(hash, (WebServiceSucceedEventHandler<IHashObject>)delegate(IHashObject e)
            {
                 this.Form.stype.Value = e["stypeid2"].ToString();
                  this.Form.stype.Text = e["fullname"].ToString();
                  this.Form.point.Value = e["innerartotal00"]; 
             });
        }



        public void btnOKClick(object sender, EventArgs e)
        {
            // The checks run in order: a counterpart is required, it must differ from the current
            // branch, and the amount must be non-zero. For example, 0 or an empty amount is
            // rejected, while -50 passes because only zero is tested.
            if (this.Form.stype.Value == null || this.Form.stype.Value.ToString() == "")
            {
                MessageBox.Show("对方分支机构没有选择！");
            }
            else
            {
                if (this.PageParams.GetValue<string>("stypeid", string.Empty) == this.Form.stype.Value.ToString())
                {
                    MessageBox.Show("对方分支机构不能为当前分支机构！");
                }
                else if (this.Form.point.Value == null || Convert.ToDecimal(this.Form.point.Value) == 0)
                {
                    MessageBox.Show("内部应收余额为零或没有填写！");
                }
                else
                {
                    HashObject hash = new HashObject();
                    hash["stypeid"] = this.PageParams.GetValue<string>("stypeid");
                    hash["stypeid2"] = this.Form.stype.Value.ToString();
                    hash["innerartotal00"] = Convert.ToDecimal(this.Form.point.Value);
                    // In "mod" mode the row is updated. "chk" mode does nothing here, and its OK
                    // button is disabled anyway.
                    if (this.type == "mod")
                    {
                        this.Service.Update(hash, delegate(bool v)
                        {
                            if (v) MessageBox.Show("修改成功！",delegate(){ this.Form.DoOk(); });
                        });
                    }
                    else if (this.type != "chk") // 如果不是“内部应收期初查看”就操作
                    {
                        // Exists returns its answer directly, before the asynchronous Save. A
                        // duplicate pair is refused here.
                        if (this.Service.Exists(hash))
                        {
                            MessageBox.Show("此分支机构数据已存在，不能添加！");
                            return;
                        }

                        this.Service.Save(hash, delegate(bool v)
                        {
                            // The dialog closes with OK only after a true result and the message
                            // is dismissed. On false, nothing is shown.
                            if (v) MessageBox.Show("保存成功！", delegate() { this.Form.DoOk(); });
                        });
                    }
                }
            }
        }




     
        #region AutoCreated
        public STypeInnerARTotalItemAction(STypeInnerARTotalItemForm form)
            : base(form)
        {
        }

        public STypeInnerARTotalItemAction()
        {
        }

        protected override STypeInnerARTotalItemForm CreateForm()
        {
            return GamlReader.LoadForm<STypeInnerARTotalItemForm>("Service/STypeInnerARTotalItem.gaml");
        }

       

       

       
        #endregion
    }
}
