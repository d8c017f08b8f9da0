/*
 * Edits a POS machine registration. On load it remembers the POS code the form opened with and may
 * clear the branch field. doOk gathers the form data, runs the field checks, compares the password
 * with its repeat entry, and passes the data to the service's save call. doOpenCardnoSeletor sets
 * up the warehouse selector's page parameters each time it is opened. When SysData.IfSType is off,
 * branch checks are skipped and the fixed branch id "00001" is used both when saving and when
 * filtering warehouses.
 */
using System;
namespace CarpaClient.QP.Pose
{
    public class PoseRegisterEditAction : Galbenia.Windows.Controls.PageAction<PoseRegisterEditForm, CarpaServer.QP.Pose.Proxy.PoseRegisterEditServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            //将POS编号存起来，下次默认为此编号
            Form.UserCode.Value = Form.PosUserCode.Text;
            ClearStype();
        }

        /// <summary>
        /// 不存在PosID时，清空分支机构
        /// </summary>
        private void ClearStype()
        {
            Carpa.Collections.IHashObject saveData = Form.SaveData(false, true);
            if (saveData.GetValue<string>("posid", "") == null)
                Form.stype.Value = "";
        }

        /// <summary>
        /// 保存POS机
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject data = Form.SaveData(true, true);

            //数据效验
            ValData(data);

            // The repeat entry is trimmed but the saved password is not. On a mismatch the repeat
            // box is cleared and focused, and nothing is saved.
            if (data.GetValue<string>("pospassword", "") != Form.RepPassWord.Text.Trim())
            {
                Galbenia.Windows.Common.MessageBox.Show("两次输入密码不一致！");
                Form.RepPassWord.Text = "";
                Form.RepPassWord.Focus();
            }
            else
            {
                // type is 1 when the data has no posid, and 2 when it has one.
                data["type"] = string.IsNullOrEmpty(data.GetValue<string>("posid", "")) ? 1 : 2;


                if (!SysData.IfSType) data["branchid"] = "00001";

                // The save result comes back through this callback as a bool; false shows the
                // failure message.
                Service.Sava(data, result =>
                    {
                        if (result)
                        {
                            //保存成功
                            new MessageBoxDelegate().doMessageBoxDelegateOk("保存成功！", Form);

                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("保存失败！");
                        }
                    });
            }
        }

        //效验数据
        private void ValData(Carpa.Collections.IHashObject data)
        {
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("usercode", "") == "", "请填写POS编号！");
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("fullname", "") == "", "请填写POS名称！");

            // A branch is required only when SysData.IfSType is set.
            if (SysData.IfSType) Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("branchid", "") == "", "请选择分支机构！");

            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("stockid", "") == "", "请选择仓库！");
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("btypeid", "") == "", "请选择往来单位！");
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("etypeid", "") == "", "请选择管理员！");

            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("pospassword", "") == "", "请填写密码！");
            // This runs after the empty check, so the password must have at least 6 characters;
            // "12345" fails here.
            Galbenia.Windows.Common.UIUtils.CheckError(data.GetValue<string>("pospassword", "").Length < 6, "密码不到6位，请重新输入！");
            // The service is asked about duplicates only when the stored code is non-null and
            // differs from the entered one. Example: the form opened with "P01" and the code was
            // changed to "P02", so "P02" is checked.
            Galbenia.Windows.Common.UIUtils.CheckError(Form.UserCode.Value != null && Form.UserCode.Value.ToString() != data.GetValue<string>("usercode", "") && Service.CheckUserCode(data.GetValue<string>("usercode", "")), "编号不允许与其他POS机重复！");

            // This asks the service whether the chosen warehouse belongs to the chosen branch, and
            // only in branch mode.
            if (SysData.IfSType) Galbenia.Windows.Common.UIUtils.CheckError(!Service.CheckStockIsStype(data.GetValue<string>("branchid", ""), data.GetValue<string>("stockid", "")), "仓库不在分支机构权限范围内，请重新选择！");//判断切换后的分支机构是否在权限范围内
        }

        /// <summary>
        /// 选择仓库
        /// </summary>
        public void doOpenCardnoSeletor(object sender, EventArgs e)
        {
            // In branch mode a branch must be chosen first, because its value becomes stypeid
            // below.
            if (SysData.IfSType) Galbenia.Windows.Common.UIUtils.CheckError(Form.stype.Value.ToString() == "", "请先选择分支机构");
            Galbenia.Windows.Controls.SelectorEdit selecorGroup = sender as Galbenia.Windows.Controls.SelectorEdit;


            Carpa.Collections.IHashObject pageParams = new Carpa.Collections.HashObject();

            string filterstr = "";
            //正在输入中，对过滤参数赋值



            //避免正在输入中时，点放大镜，用已存filtertsr检索出来，而不是对应I检索刷新数据文本框内容
            if (!selecorGroup.IsEnterPressed || !selecorGroup.IsTextChanged) filterstr = "";
            else filterstr = selecorGroup.Text;

            // Example: typing "A1" and pressing Enter sends "A1"; opening the selector without new
            // typed text sends an empty filter.
            pageParams["filterstr"] = filterstr;
            // This uses the same fixed branch id as doOk when branch mode is off.
            pageParams["stypeid"] = SysData.IfSType ? Form.stype.Value.ToString() : "00001";
            pageParams["strflag"] = "KS";

            pageParams["typeid"] = "ktype";

            pageParams["durl"] = "";//添加URL
            pageParams["dbilltypeflag"] = "";//单据对应往来单位flag
            pageParams["btypelx"] = "3";//往来单位类别

            pageParams["tag"] = "del";//标识 用于复原   

            selecorGroup.SelectorPageParams = pageParams;
            // The parameters are assigned before the page path on each open, so every search uses
            // the current branch and filter.
            selecorGroup.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";
        }

        #region IGamlForm 成员

        public PoseRegisterEditAction(PoseRegisterEditForm form) : base(form) { }

        public PoseRegisterEditAction()
        {

        }

        protected override PoseRegisterEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PoseRegisterEditForm>("QP/Pose/PoseRegisterEdit.gaml");
        }

        #endregion
    }
}
