/*
 * Collects a category code and name for adding or changing a category, and reports the outcome
 * through two properties. Initialize sets the title from actionType and systype and fills the
 * fields from page parameters. doOK validates the fields, sends them to saveOK and reads the
 * server's result string. On a successful add it builds GetTreeNode with the new name as text and
 * with typeid, parent typeid and name as node data. On a successful change it stores the new name
 * in newTreeName. In both cases it then closes with OK.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.UFO.Proxy;

namespace CarpaClient.UFO
{
    /// <summary>
    /// 分类管理
    /// </summary>
    [CommonAttribute.ExtendMapAttribute]
    public class UFOCategoryAction : PageAction<UFOCategoryForm, UFOCategoryServiceProxy>
    {
        /// <summary>
        /// Stays null unless an add succeeds.
        /// </summary>
        private TreeNode GetNode;

        /// <summary>
        /// 获取树节点
        /// </summary>
        public TreeNode GetTreeNode
        {
            get { return GetNode; }
            set { GetNode = value; }
        }
        /// <summary>
        /// Set only after a successful change.
        /// </summary>
        private string newName;

        /// <summary>
        /// 返回树名称
        /// </summary>
        public string newTreeName
        {
            get { return newName; }
            set { newName= value; } 

        }

        public override void Initialize()
        {
            base.Initialize();
            //初始化操作方式这块的内容
            string actionType = base.PageParams.GetValue<string>("actionType", string.Empty);
            string systype = base.PageParams.GetValue<string>("systype", string.Empty);
            // systype "0" titles the page as a template category, "1" as a report category, and
            // anything else as a plain category.
            if (systype == "0")
                base.Form.Title = actionType + "模板分类";
            else if (systype == "1")
                base.Form.Title = actionType + "报表分类";
            else
                base.Form.Title = actionType + "分类";
            base.Form.typeid.Value = base.PageParams.GetValue<string>("typeid", string.Empty);
            base.Form.name.Value = base.PageParams.GetValue<string>("name", string.Empty);

            // When changing a category the code cannot be edited, so only the name can change.
            if (actionType == "修改")
            {
                base.Form.typeid.IsReadOnly = true;
            }



         
        }

        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOK(object sender, EventArgs e)
        {           
            IHashObject data = base.Form.SaveData();
             // These checks convert the control values, so a blank code or name stops the save.
             UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(base.Form.typeid.Value)), "分类编码不能为空！");
             UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(base.Form.name.Value)), "分类名称不能为空！");
            string actiontype=string.Empty;
            // actionType is copied into the data sent to the server and kept locally for the
            // callback.
            data["actionType"] = actiontype = base.PageParams.GetValue<string>("actionType", string.Empty);//新增
            base.Service.saveOK(data, delegate(string rs)
            {
                //检查编码是否重复
                if (actiontype == "新增")
                {
                    // A duplicate code or name stops here with an error; only "okAdd" builds the
                    // node and closes the form.
                    UIUtils.CheckError(rs == "notAddTypeid", "分类编码不能重复！");
                    UIUtils.CheckError(rs == "notAddName", "分类名称不能重复！");
                    if (rs == "okAdd")
                    {
                        //添加成功后，获取TreeNode,用于新增加后，TreeView动态增加的需求
                        //新增下一级
                        this.GetTreeNode = new TreeNode();//新增节点
                        this.GetTreeNode.Text = data.GetValue<string>("name", string.Empty);//赋值节点的name

                        //以Data方式将typeid、父节点的typeid、name一起传入过去
                        IHashObject data1 = new HashObject();
                        //赋值typeid
                        data1["typeid"] = data["typeid"];
                        //赋值父节点的typeid
                        data1["parenttypeid"] = data["parid"];
                        //赋值name
                        data1["name"] = data["name"];
                        // The node data carries typeid, the parent's typeid taken from the form's
                        // parid field, and name.
                        this.GetTreeNode.Data = data1;
                        UIUtils.CheckAlert(true, "增加成功");
                        base.Form.DoOk();
                    }
                }

                if (actiontype == "修改")
                {
                    UIUtils.CheckError(rs == "notUpdateTypeid", "分类编码不能重复！");
                    UIUtils.CheckError(rs == "notUpdateName", "分类名称不能重复！");
                    // Any result other than the two duplicate codes and "okUpdate" leaves the form
                    // open with no message.
                    if (rs == "okUpdate")
                    {
                        this.newTreeName = data.GetValue<string>("name", string.Empty);
                        UIUtils.CheckAlert(true, "修改类别名称成功！");
                        base.Form.DoOk();
                    }
                }
            }
       );
         

        }

        public void doAdd(object sender, EventArgs e)
        {
        }
        public UFOCategoryAction(UFOCategoryForm form)
            : base(form)
        {
        }
        public UFOCategoryAction()
        {
        }

        protected override UFOCategoryForm CreateForm()
        {
            return GamlReader.LoadForm<UFOCategoryForm>("UFO/UFOCategory.gaml");
        }

    }
}
