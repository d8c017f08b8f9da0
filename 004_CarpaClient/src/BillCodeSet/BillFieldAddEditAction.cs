/*
 * A modal editor that adds or edits either a bill column name or a column's content value, as
 * chosen by the page parameters the opener supplies. AddEditInfo reads AddOrEdit, FieldOrDetail,
 * EditFieldId and EditDetailValue from PageParams and sends the trimmed input to the service. It
 * closes the form with DoOk only when the service does not report a duplicate.
 */
namespace CarpaClient.BillCodeSet
{
    using System;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.BillCodeSet.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
    using CarpaClient;

    /// <summary>单据录入项目添加和编辑显示PageAction类</summary>
    public class BillFieldAddEditAction : PageAction<BillFieldAddEditForm, BillFieldAddEditServiceProxy>
    {
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        
        
        ///<summary>单据字段添加和编辑事件</summary>
        internal void AddEditInfo(object sender, System.EventArgs e)
        {
            IHashObject PageParams = this.Form.PageParams;
            // The opener must supply all four keys; each is read with ToString, so a null value
            // throws.
            string AddOrEdit = PageParams["AddOrEdit"].ToString();
            string FieldOrDetail = PageParams["FieldOrDetail"].ToString();
            // The input is trimmed, so text made only of spaces counts as empty; it is refused and
            // focus returns to the box.
            string NewValue = ((object)this.Form.NewValue.Text).ToString().Trim();
            string EditFieldId = PageParams["EditFieldId"].ToString();
            string EditDetailValue = PageParams["EditDetailValue"].ToString();
            if (NewValue == "")
            {
                this.Form.NewValue.Focus();
                MessageBox.Show((PageParams["FieldOrDetail"].ToString() == "Field" ? "请输入列名！" : "请输入列内容！"));
            }
            else
            {
                this.Service.SaveNewValue(AddOrEdit, FieldOrDetail, NewValue, EditFieldId, EditDetailValue, (result) =>
                {
                    // A result of -1 means a duplicate. The message names a column-name or content
                    // conflict according to FieldOrDetail and the form stays open; any other
                    // result closes the form with DoOk.
                    if (FieldOrDetail == "Detail" && result == -1)
                    {
                        this.Form.NewValue.Focus();
                        MessageBox.Show((AddOrEdit == "Add" ? "有相同列内容的记录存在！无法重复添加。" : "有相同列内容的记录存在！无法进行修改。"));
                    }
                    else if (FieldOrDetail == "Field" && result == -1)
                    {
                        this.Form.NewValue.Focus();
                        MessageBox.Show((AddOrEdit == "Add" ? "有相同列名称的记录存在！无法重复添加。" : "有相同列名称的记录存在！无法进行修改。"));
                    }
                    else
                    {
                        this.Form.DoOk();
                    }
                    return;
                });
            }
        }
        
        
        /// <summary>BillFieldAddEditAction构造函数</summary>
        public BillFieldAddEditAction(BillFieldAddEditForm form) : 
                base(form)
        {
        }
        
        /// <summary>BillFieldAddEditAction构造函数</summary>
        public BillFieldAddEditAction()
        {
        }
        
        /// <summary>创建表单</summary>
        protected override BillFieldAddEditForm CreateForm()
        {
            return GamlReader.LoadForm<BillFieldAddEditForm>("BillCodeSet/BillFieldAddEdit.gaml");
        }
    }
}
