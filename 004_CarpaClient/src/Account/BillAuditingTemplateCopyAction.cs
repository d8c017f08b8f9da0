/*
 * Copies voucher templates from one branch to one or more target branches. Initialize fills the
 * source-branch picker from PageParams, and doStypeChange loads that branch's templates into the
 * grid. doCheck validates the branch choices and the grid selection, then asks the service whether
 * the selected templates' atids exist in the targets. doCopy sets the iscopy field, reuses doCheck
 * so its success notice is not raised, then sends the same atid list and target ids to
 * doCopyTemplate and reports the result when the callback returns.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Account
{
    /// <summary>
    /// 凭证模版复制的action
    /// </summary>
    public class BillAuditingTemplateCopyAction : PageAction<BillAuditingTemplateCopyForm, BillAuditingTemplateCopyServiceProxy>
    {
        /// <summary>
        /// 界面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //绑定原分支机构
            Form.ostype.Value = this.PageParams["stypeid"];
            Form.ostype.Text = this.PageParams["sfullname"].ToString();
            // Both values are also written into the DataController, so the form's bound data
            // matches the text and value the control displays.
            Form.ostype.Form.DataController.SetValue(Form.ostype.DisplayField, this.PageParams["sfullname"].ToString());
            Form.ostype.Form.DataController.SetValue(Form.ostype.DataField, this.PageParams["stypeid"].ToString());
        }

        /// <summary>
        /// 检查凭证模版是否存在可以复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheck(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.ostype.Value == null || string.IsNullOrEmpty(this.Form.ostype.Value.ToString()), "请选择原分支机构");
            UIUtils.CheckError(this.Form.mstype.Value == null || string.IsNullOrEmpty(this.Form.mstype.Value.ToString()), "请选择目标分支机构");
            string mstypeid = this.Form.mstype.Value.ToString();
            // The target picker can hold several ids joined by commas. Each one is compared with
            // the source id, so a source branch anywhere in the target list is rejected.
            string[] alltypeids = mstypeid.Split(',');
            foreach (string mid in alltypeids)
            {
                UIUtils.CheckError(mid == this.Form.ostype.Value.ToString(), "原分支机构与目标分支机构相同！");
            }

            //选中要复制的模版
            UIUtils.CheckError(this.Form.grid.SelectedItems.Count == 0, "请选择要复制到凭证模板");
            //验证所有打√的项目都存在

            IHashObject model = new HashObject();
            model["atidlist"] = getselectatidlist();
            model["mstypeid"] = mstypeid;
            // An empty string from the service means every selected atid was found in the targets.
            // Otherwise the returned text names the missing ones and is placed in the error.
            string resultstr = Service.checkAtypeid(model);
            UIUtils.CheckError(resultstr != "", resultstr + "在分支机构【" + Form.mstype.Text + "】中不存在");
            // The success notice also goes through CheckError, so its condition holds only when
            // doCheck runs on its own. During doCopy iscopy is true and the condition is false.
            UIUtils.CheckError(resultstr == "" && !iscopy, "检查通过，可以进行凭证模版复制！");
            // Clears the flag so that a later standalone check raises the success notice again.
            iscopy = false;//防止检查复制检查2遍的执行
        }
        /// <summary>
        /// Set by doCopy just before it calls doCheck; read and cleared in doCheck.
        /// </summary>
        private bool iscopy = false;

        /// <summary>
        /// 凭证模板复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCopy(object sender, EventArgs e)
        {
            iscopy = true;
            doCheck(null, null);
            string mstypeid = this.Form.mstype.Value.ToString();
            string[] alltypeids = mstypeid.Split(',');

            IHashObject model = new HashObject();
            model["atidlist"] = getselectatidlist();
            model["mstypeid"] = mstypeid;

            // The callback receives the service's success flag. On success the form is closed; on
            // failure only a message is shown and the form stays open.
            Service.doCopyTemplate(model, delegate(bool result)
            {
                if (result)
                {
                    MessageBox.Show("复制成功");
                    this.Form.Close();
                }
                else
                {
                    MessageBox.Show("复制失败");
                }
            });
        }
        /// <summary>
        /// Concatenates the atid of each selected row, each preceded by a comma, so atids 5 and 7
        /// give ",5,7" and an empty selection gives an empty string.
        /// </summary>
        private string getselectatidlist()
        {
            string atidlist = string.Empty;
            System.Collections.IList selectlist = Form.grid.SelectedItems;
            //获取选中的项目的代码存入String可计
            foreach (IHashObject obj in selectlist)
            {
                atidlist += "," + obj["atid"].ToString();
            }
            return atidlist;
        }

        /// <summary>
        /// 选择原分支机构联动
        /// </summary>
        /// <param name="sender">原分支机构编辑控件</param>
        /// <param name="e">事件参数</param>
        internal void doStypeChange(object sender, EventArgs e)
        {
            // Reloads the grid with the templates of the newly chosen source branch. The grid's
            // DataSource is replaced when the service's callback delivers the list.
            Service.getDataSource(this.Form.ostype.Value.ToString(), delegate(System.Collections.IList list)
            {
                Form.grid.DataSource=list;
            });
        }
        public BillAuditingTemplateCopyAction(BillAuditingTemplateCopyForm form)
            : base(form)
        {
        }

        public BillAuditingTemplateCopyAction()
        { }

        protected override BillAuditingTemplateCopyForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillAuditingTemplateCopyForm>("Account/BillAuditingTemplateCopy.gaml");
        }
    }

    
}
