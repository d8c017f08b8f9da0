/*
 * Drives the POS add/edit form. Initialize wires the branch selector and filters the administrator
 * list. For an existing POS (posid above 0) it looks up the branch to decide how the sBtype
 * selector behaves, and SelectedBranch reapplies those branch-type rules whenever the user picks a
 * branch. doOk checks the fields in a fixed order and may warn about missing retail cashier setup.
 * SaveData then checks that the code and name are free and calls Add or Edit depending on whether
 * posid is empty. Server calls return through callbacks, so each step after a call runs inside the
 * previous call's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using Galbenia.Windows.Gaml;
using CarpaClient.SysUtils;
using Galbenia.Windows.Common;
using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    public class PosAddAction : PageAction<PosAddForm, PosAddServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

            // For IsJmOperator users, sBtype starts with select type "32"; the branch-type rules
            // below can still change it later.
            if (AppUtils.IsJmOperator)
            { SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32"); }

            // The same SelectedBranch handler is registered for the return, Enter and selection
            // events, so the branch rules run however a branch is chosen. The casts assume Branch
            // uses a ReportSelector; if it does not, `as` yields null and the assignment throws.
            SelectorUtils.SetSelectorReturnEvent(Form.Branch, SelectedBranch);
            (Form.Branch.Selector as Selector.ReportSelector).AfterEnterPress = SelectedBranch;
            (Form.Branch.Selector as Selector.ReportSelector).AfterSelected = SelectedBranch;

            // Appended to the administrator selector's WHERE clause. It keeps only rows whose
            // TypeID is a prefix of at least one LoginUser.ETypeID, e.g. TypeID '0001' matches
            // ETypeID '000100002'.
            SelectorUtils.SetSelectorSqlForWhere(this.Form.employeeAdministrator, " AND exists(SELECT ETypeID FROM LoginUser WHERE LoginUser.ETypeID LIKE a.TypeID + '%' )");

            // SaveData here reads the form's current values; a posid above 0 means an existing POS
            // is being edited, so its branch decides the sBtype setup.
            IHashObject ObjData = this.Form.SaveData();
            if (ObjData != null)
            {
                if (ObjData.GetValue<int>("posid", 0) > 0)
                {
                    // The callback runs when the server answers; a null result leaves sBtype
                    // unchanged.
                    this.Service.GetBranchByID(ObjData.GetValue<string>("ctypeid", ""), delegate(IHashObject objBranchData)
                    {
                        if (objBranchData != null)
                        {
                            // Branch type 3 locks sBtype, type 4 uses select type "32" and any
                            // other type uses "2", the same rules SelectedBranch applies.
                            if (objBranchData.GetValue<int>("branchtype", 0) == 3)
                            {
                                this.Form.sBtype.IsEnabled = false;
                            }
                            else if (objBranchData.GetValue<int>("branchtype", 0) == 4)
                            {
                                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                            }
                            else
                            {
                                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "2");
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Does nothing when returndatacount is 0 or missing. Otherwise it re-enables sBtype, which
        /// a previous type-3 branch may have locked, and uses only the first returned row.
        /// </summary>
        public void SelectedBranch(object sender, EventArgs e, IHashObject selecteddata)
        {
            if (selecteddata.GetValue<int>("returndatacount", 0) > 0)
            {
                this.Form.sBtype.IsEnabled = true;

                IHashObject slectedObject = selecteddata.GetValue<IList>("returndata")[0] as IHashObject;

                if (slectedObject.GetValue<int>("branchtype", 0) == 3)
                {
                    // For branch type 3, the server supplies the branch's btypeid and
                    // btypefullname, which are written into sBtype before it is locked. The
                    // ToString calls throw if either value is missing or null.
                    this.Service.SelectBranchById(slectedObject.GetValue<string>("branchid"), delegate(IHashObject data)
                    {
                        if (data != null)
                        {
                            this.Form.sBtype.IsEnabled = false;
                            this.Form.sBtype.Value = data["btypeid"].ToString();
                            this.Form.sBtype.Text = data["btypefullname"].ToString();
                        }
                    });
                    
                }
                else if (slectedObject.GetValue<int>("branchtype", 0) == 4)
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "2");
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and only the first one that fails is reported. For example,
        /// with neither branch nor warehouse chosen, only the branch message shows, and its
        /// callback focuses Branch once the box is closed.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject objData = base.Form.SaveData();
            if (objData.GetValue<string>("ctypeid", "") == "")
            {
                MessageBox.Show("请选择机构", () => { Form.Branch.Focus(); });
            }
            else if (objData.GetValue<string>("ktypeid", "") == "")
            {
                MessageBox.Show("请选择默认仓库", () => { Form.sKtype.Focus(); });
            }
            else if (objData.GetValue<string>("btypeid", "") == "")
            {
                MessageBox.Show("请选择往来单位", () => { Form.sBtype.Focus(); });
            }
            else if (objData.GetValue<string>("etypeid", "") == "")
            {
                MessageBox.Show("请选择管理员", () => { Form.employeeAdministrator.Focus(); });
            }
            else if (objData.GetValue<string>("usercode", "") == "")
            {
                MessageBox.Show("请输入POS编号", () => { Form.posNumber.Focus(); });
            }
            else if (objData.GetValue<string>("fullname", "") == "")
            {
                MessageBox.Show("请输入POS名称", () => { Form.posName.Focus(); });
            }
            else if (objData.GetValue<string>("pwd","") == "")
            {
                // Each password failure clears both password boxes so the user retypes both.
                MessageBox.Show("密码不能为空", ()=> 
                {
                    Form.posPwd.Text = "";
                    Form.posPwdCheck.Text = "";
                    Form.posPwd.Focus(); 
                });
            }
            else if (objData.GetValue<string>("pwd").Length < 6 || objData.GetValue<string>("pwd").Length > 10)
            {
                // Reached only with a non-empty pwd, so reading Length is safe; lengths 6 to 10
                // pass, while 5 or 11 characters end here.
                MessageBox.Show("密码长度为6-10位", () =>
                {
                    Form.posPwd.Text = "";
                    Form.posPwdCheck.Text = "";
                    Form.posPwd.Focus();
                });
            }
            else if (objData.GetValue<string>("pwd","") != objData.GetValue<string>("pwdcheck",""))
            {
                MessageBox.Show("您两次输入的密码不一致，请重新输入", () =>
                {
                    Form.posPwd.Text = "";
                    Form.posPwdCheck.Text = "";
                    Form.posPwd.Focus();
                });
            }
            else
            {
                // The retail cashier setup check runs only when posSaveType1 is checked and sBtype
                // is still editable; a type-3 branch disables sBtype and skips the check.
                if (this.Form.posSaveType1.IsChecked && this.Form.sBtype.IsEnabled)
                {
                    this.Service.IsExistRetailAtypeByBranchId(objData.GetValue<string>("ctypeid"), delegate(bool isExist)
                    {
                        if (!isExist)
                        {
                            string strWarning = "尚未对" + objData.GetValue<string>("cfullname") + "进行零售收银设置,前台POS小票直接过账将失败。\n请尽快对" + objData.GetValue<string>("cfullname") + "进行零售收银设置！";
                            // The warning does not block the save: SaveData runs once the message
                            // box is closed.
                            MessageBox.Show(strWarning, delegate()
                            { SaveData(objData); });
                        }
                        else
                        {
                            SaveData(objData);
                        }
                    });
                }
                else
                {
                    SaveData(objData); 
                }
            }
        }

        private void SaveData(IHashObject objData)
        {
            // cwxp is "0" when posSaveType2 is checked and "1" otherwise; after an add it is
            // carried into the reset form as issavetype.
            objData["cwxp"] = this.Form.posSaveType2.IsChecked?"0":"1";
            // An empty posid means a new POS and leads to Add; any other value leads to Edit of
            // that record.
            string posid = objData.GetValue<string>("posid", "");
            if (string.IsNullOrEmpty(posid) || posid == "")
            {
                (this.Service as PosAddServiceProxy).SelectNotDeleteByCode(objData, delegate(bool selBool)
                {
                    // True means the server reports the POS code or name as taken; the save stops
                    // and focus returns to posNumber.
                    if (selBool)
                    {
                        MessageBox.Show("您输入的POS编号或POS名称已被占用");
                        this.Form.posNumber.Focus();
                        return;
                    }
                    else
                    {
                        this.Service.Add(objData, delegate(bool onBool)
                        {
                            if (onBool)
                            {
                                MessageBox.Show("添加成功！");
                                // After a successful add, the form is reset to blank values so
                                // another POS can be entered. IsJmOperator users keep their
                                // branch, and isnotoperate is set to true.
                                IHashObject objAdd = new HashObject();
                                objAdd["issavetype"] = objData["cwxp"];
                                objAdd["fullname"] = "";
                                objAdd["ctypeid"] = "";
                                objAdd["ktypeid"] = "";
                                objAdd["btypeid"] = "";
                                objAdd["vipkeyin"] = "";
                                objAdd["looother"] = "";
                                objAdd["pwd"] = "";
                                objAdd["comment"] = "";
                                if (AppUtils.IsJmOperator)
                                { 
                                    objAdd["ctypeid"] = objData["ctypeid"];
                                    objAdd["cfullname"] = objData["cfullname"];                                
                                }
                                objAdd["isnotoperate"] = true;
                                this.Form.DataSource = objAdd;
                            }
                            else
                            {
                                MessageBox.Show("添加失败");
                            }
                        }
                        );
                    }
                }
                );
            }
            else
            {
                (this.Service as PosAddServiceProxy).SelectNotDeleteByUserCode(objData, objData["posid"].ToString(), delegate(bool selBool)
                {
                    // The edit path passes posid along with the data; a true result stops the save
                    // just as in the add path.
                    if (selBool)
                    {
                        MessageBox.Show("您输入的POS编号或POS名称已被占用");
                        this.Form.posNumber.Focus();
                        return;
                    }
                    else
                    {
                        this.Service.Edit(objData, delegate(bool onBool)
                        {
                            if (onBool)
                            {
                                MessageBox.Show("修改成功！");
                                // A successful edit hands off to the form's DoOk instead of
                                // resetting the fields.
                                this.Form.DoOk();
                            }
                            else
                            {
                                MessageBox.Show("修改失败");
                            }
                        });
                    }
                });
            }
        }

        public PosAddAction(PosAddForm form)
            : base(form)
        {
        }
        public PosAddAction()
			: base()
		{
			
		}

        /// <summary>
        /// The layout comes from the Pos/PosAdd.gaml resource.
        /// </summary>
        protected override PosAddForm CreateForm()
        {
            return GamlReader.LoadForm<PosAddForm>("Pos/PosAdd.gaml");
		}
	}
}
