using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using ServiceProxy = CarpaServer.Base.Proxy.BranchInfoEditServiceProxy;

namespace CarpaClient.Base
{
    public class BranchInfoEditAction : ReportBasePager<BranchInfoEditForm, ServiceProxy>
    {
	    /// <summary>
	    /// sfullname keeps the branch text shown before the latest change. The other three hold the
	    /// values captured when the form opened in mode "2".
	    /// </summary>
	    private string sfullname,stypeValue,stypeName,BranchName;
        public override void Initialize() 
		{
			base.Initialize();	
			((CarpaClient.Common.PosKtypeSelector)this.Form.Ktype.Selector).stypeid = this.Form.Stype.Value != null ? this.Form.Stype.Value.ToString() : "";
			((CarpaClient.Common.PosKtypeSelector)this.Form.Ktype.Selector).AfterSelected = AfterKtypeSeleted;

            string flag=PageParams.GetValue<string>("flag");
            this.Form.edBranchID.Value = this.PageParams.GetValue<string>("branchid");
			if(flag=="0")
			{
                this.Form.edUserCode.Text = BaseUtilsClient.AutoNumber(this.PageParams.GetValue<string>("usercode"));	
			}
            if (flag == "1")
            {
                this.Form.edBranchID.Value = "";
            }
			if(flag=="2")
            {
                // The original branch value and names are captured only in mode "2"; AddData
                // compares against stypeValue to spot a branch move.
                stypeValue = this.Form.Stype.Value.ToString();
                stypeName = this.Form.Stype.Text;
                BranchName = this.Form.edFullName.Text;
            }
			sfullname=this.Form.Stype.Text;
            // Read back in doLoad, where 0 locks every input and disables OK.
            this.Form.edEnableEdit.Value = PageParams.GetValue<string>("flag") == "3" ? 0 : 1;
			
        }

        public void doLoad(object sender, EventArgs e)
        {
            bool enableedit = this.Form.edEnableEdit.Value.ToString().Equals("1");

            if (!enableedit)
            {
                this.Form.edUserCode.IsReadOnly = true;
                this.Form.edFullName.IsReadOnly = true;
                this.Form.Stype.IsReadOnly = true;
                this.Form.Ktype.IsReadOnly = true;
                this.Form.edPinyin.IsReadOnly = true;
                this.Form.edTel.IsReadOnly = true;
                this.Form.edaddress.IsReadOnly = true;
                this.Form.Employee1.IsReadOnly = true;
                this.Form.edTel1.IsReadOnly = true;
                this.Form.edemail1.IsReadOnly = true;
                this.Form.Employee2.IsReadOnly = true;
                this.Form.edTel2.IsReadOnly = true;
                this.Form.edemail2.IsReadOnly = true;
                this.Form.edcomment.IsReadOnly = true;
                this.Form.AddGridData.IsEnabled = false;
                this.Form.grid.IsReadOnly = true;
                this.Form.btnOk.IsEnabled = false;
            }
        }

        public void doOk(object sender, EventArgs e)
        {
            this.CheckDataBeforSave();
            IHashObject data = this.Form.SaveData();
            data["flag"] = PageParams.GetValue<string>("flag");
            // Returns the name of a record that already uses this code, or "" when the code is
            // free. Only a free code goes on to the name check.
            string name = this.Service.ExistsUserCode(data);
            if (name == "")
                CheckExistFullName(data);
            else
            {
                string message = string.Concat("与(", name, ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出");
                MessageBox.Show(message, () =>
                {
                    this.Form.edUserCode.Focus();
                });
            }
        }

        public void doDel(object sender, RowDeleteColumnClickEventArgs e)
        {
            bool result = true;
        }

        public void doStypeChange(object sender, EventArgs e)
        {
            ((CarpaClient.Common.PosKtypeSelector)this.Form.Ktype.Selector).stypeid = this.Form.Stype.Value != null ? this.Form.Stype.Value.ToString() : "";
            string flag = PageParams.GetValue<string>("flag");
            string userid = this.Form.edBranchID.Value.ToString();
            // Only in edit mode, and only when the store is already in use, does a branch change
            // reset the warehouse and POS links.
            if (flag == "2")
            {
                bool result = Service.IsBranchUsed(userid);
                if (result)
                {
                    IList gridata = this.Form.grid.SaveData();
                    // With no warehouse and no terminals there is nothing to clear, so the user is
                    // only prompted to pick a warehouse. Otherwise both are wiped, because they
                    // belonged to the old branch.
                    if ((this.Form.Ktype.Value == null || this.Form.Ktype.Value.ToString() == string.Empty) && gridata.Count == 0)
                    {
                        string message = string.Format("{0} 门店分支机构已由【{1}】变更成【{2}】\n\n请重新选择对应仓库并关联对应的POS终端", this.Form.edFullName.Text, sfullname, this.Form.Stype.Text);

                        MessageBoxConfirm.ConfirmOk(message, () =>
                        {
                            this.Form.Ktype.Focus();
                        });
                    }
                    else
                    {
                        this.Form.Ktype.Value = "";
                        this.Form.Ktype.Text = "";
                        this.Form.grid.Clear();
                    }
                }
            }
            // Updated last so the message above can still show the old branch text next to the new
            // one.
            sfullname = this.Form.Stype.Text;
        }

        private void CheckDataBeforSave()
        {
            string message1 = string.Empty;

            UIUtils.CheckError(this.Form.edUserCode.Text == "", "门店编号不能为空");
            UIUtils.CheckError(this.Form.edFullName.Text == "", "门店名称不能为空");
            // A null Stype.Value or Ktype.Value is treated as empty, so the message appears.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(this.Form.Stype.Value)), "请选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(this.Form.Ktype.Value)), "请选择仓库！");
        }

        public void CheckExistFullName(IHashObject data)
        {
            this.Service.ExistsFullName(data, result2 =>
            {
                if (result2 == "")
                    this.AddData(data);
                else
                {
                    string message = string.Format("与({0})的名称相同，请重新进行命名！\n\n要放弃编辑，按【Esc】键可关闭窗口退出", result2);
                    MessageBox.Show(message, () =>
                    {
                        this.Form.edFullName.Focus();
                    });
                }
            });
        }

        private void AddData(IHashObject data)
        {
            // isend stays 0 unless this edit moves an in-use store to a different branch.
            data["isend"] = 0;
            bool result = Service.IsBranchUsed(this.Form.edBranchID.Value.ToString());
            // stypeValue is set only in mode "2", and the flag test comes first, so other modes
            // never compare against it.
            if (PageParams.GetValue<string>("flag") == "2" && result == true && stypeValue != this.Form.Stype.Value.ToString())
            {
            data["isend"] = 1;
            // Both times get the same moment, ending the store under the old branch and starting
            // it under the new one.
            data["starttime"] = data["endtime"] = DateTime.Now;
            string message = string.Format("分支机构【{0}】下门店 {1} 已终止\n\n分支机构【{2}】下门店 {3} 已启用\n\n          启用时间：{4}", stypeName, BranchName, this.Form.Stype.Text, this.Form.edFullName.Text, DateTime.Now.ToString("yyyy-MM-dd"));
            // In the move case, saving waits until the user closes the notice.
            MessageBox.Show(message, () => { Save(data); });
            }
            else
                this.Save(data);
        }

        private void Save(IHashObject data)
        {
            this.Service.Save(data, result =>
            {
                // The success text says modified in mode "2" and added in every other mode.
                string message = string.Format("基本信息{0}成功!", PageParams.GetValue<string>("flag") == "2" ? "修改" : "添加");
                MessageBox.Show(message, () =>
                {
                    this.Form.DoOk();
                });
            });
        }

        public void doFullNameChange(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(true);
            // The pinyin field is regenerated from the full name on every change.
            this.Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
        }
        /// <summary>
        /// 添加默认行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddGridData(object sender, EventArgs e)
        {
            XWGrid gridData = this.Form.grid;
            int gridCount0 = gridData.RecordCount;
            IHashObject data = new HashObject();
            // Appends an empty row, which doSelectPOSInfo then fills for the selected row.
            this.Form.grid.AppendRowData(data);
        }
        public void doSelectPOSInfo(object sender, SelectorButtonClickEventArgs e)
        {
            int selectindex = this.Form.grid.SelectedRowIndex;
            // With no selected row, a new empty object is filled, but only ModifySelectedRowData
            // below places it in the grid.
            IHashObject row = this.Form.grid.SelectedRowData ?? new HashObject();
            PosInfoSelectAction action = ObjectFactory.Create<PosInfoSelectAction>(typeof(PosInfoSelectAction));
            // In edit mode the selector gets this store's ID.
            if (PageParams.GetValue<string>("flag") == "2") action.PageParams["branchid"] = this.Form.edBranchID.Value.ToString();
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject info = action.ReturnData;
                IList gridata = this.Form.grid.SaveData();
                foreach (HashObject rowdata in gridata)
                {
                    // Blocks a terminal already used in another row, while allowing the same
                    // terminal to be picked again for its own row.
                    UIUtils.CheckError(Convert.ToString(rowdata["posid"]) == info["posid"].ToString() && info["posid"].ToString()!= row.GetValue<string>("posid"), "编号有重复，请重新选择！");
                }
                row["posid"] = info["posid"];
                row["usercode"] = info["usercode"];
                row["fullname"] = info["fullname"];
                this.Form.grid.ModifySelectedRowData(row);
            };
        }
        private bool AfterKtypeSeleted(object sender, SelectorSelectedEventArgs e, IHashObject result)
        {
            // An empty selection returns false; a false return from this method rejects the pick.
            string ktypeid = result.GetValue<string>("typeid", "");
            if (string.IsNullOrEmpty(ktypeid))
                return false;
            IHashObject data = new HashObject();
            data.Add("ktypeid", ktypeid);
            data.Add("branchid", this.Form.edBranchID.Value);
            //是否被引用
            bool IsKtypeRefer = Service.IsKtypeReference(data);
            string mess1 = "仓库已经被引用,请重新选择仓库";
            // A warehouse already in use by another store is rejected.
            if (UIUtils.CheckAlert(IsKtypeRefer, mess1))
            {
                return false;
            }
            else
            {
                //仓库下是否有多个货位
                bool mutilkplace = Service.IsMutilCargo(data);
                string mess2 = "仓库有多个货位,请重新选择仓库";
                if (UIUtils.CheckAlert(mutilkplace, mess2))
                {
                    return false;
                }
                else
                    return true;
            }
        }
		public BranchInfoEditAction(BranchInfoEditForm form) : base(form)
		{
		}

		public BranchInfoEditAction() : base()
		{
		}
		
		protected override BranchInfoEditForm CreateForm()
		{
			return GamlReader.LoadForm<BranchInfoEditForm>("Base/BranchInfoEdit.gaml");
		}
	}
}
