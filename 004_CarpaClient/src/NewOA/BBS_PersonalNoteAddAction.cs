/*
 * Adds, edits or deletes a personal note, in one form whose NoteType value selects the mode: "add"
 * or "check". doYes and doRetry branch on that value. In add mode, Yes validates and saves, and
 * Retry clears the fields. In check mode, Yes validates and modifies, and Retry deletes. Check is
 * the shared validator, and each failure shows a message and moves focus to the offending field.
 * Save and modify send the form's SaveData to the service. Delete sends only the note id. Any
 * NoteType other than "add" or "check" makes both buttons do nothing.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalNoteAddAction : PageAction<BBS_PersonalNoteAddForm, BBS_PersonalNoteAddServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Focus starts on the title so the user can type straight away.
            Form.NoteTitle.Focus();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void doSave()
        {
            // No validation here; callers such as doYes must run Check first.
            IHashObject data = Form.SaveData();
            DebugUtils.TraceDump(data);
            Service.AddNote(data, (result) =>
            {
                if (result)
                {
                    MessageBox.Show("保存成功！");
                    // After a successful add the form stays open with empty fields, ready for
                    // another note.
                    ClearPage();
                }
                else
                    MessageBox.Show("保存失败");
            });
        }
        /// <summary>
        /// 点击“重写”按钮的事件.由于比较简单没有分出CS方法
        /// </summary>
        public void doReWrite(object sender, EventArgs e)
        {
            ClearPage();
        }
        /// <summary>
        /// 检查填写是否正确
        /// </summary>
        public bool Check()
        {
            // Checks run in order and stop at the first failure: an empty title, then a title over
            // 50 characters (51 fails), then content over 4000 characters. An empty content
            // passes.
            if (string.IsNullOrEmpty(Form.NoteTitle.Text))
            {
                MessageBox.Show("请输入主题");
                Form.NoteTitle.Focus();
                return false;
            }
            else if (Form.NoteTitle.Text.Length > 50)
            {
                MessageBox.Show("主题不能超过50字");
                Form.NoteTitle.Focus();
                return false;
            }
            else if (Form.NoteContent.Text.Length > 4000)
            {
                MessageBox.Show("内容不能超过4000字");
                Form.NoteContent.Focus();
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 删除时调用的方法
        /// </summary>
        public void doDel() 
        { 
            // UIUtils.Confirm returns the answer directly, unlike the callback-style
            // MessageBox.Confirm used elsewhere.
            if(UIUtils.Confirm("您确定删除吗？"))
            {
                IHashObject data = new HashObject();
                // Only the note id is sent; the service's integer result is 1 on success.
                data["id"] = Form.noteid.Value.ToString();
                Service.Del(data, (result) =>
                    {
                        if (result == 1)
                        {
                            MessageBox.Show("删除便笺成功！");
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                        // The form closes whether the delete succeeded or not.
                        Form.Close();
                    }); 
            }
        }
        /// <summary>
        /// 修改时调用的方法
        /// </summary>
        public void Modify()
        {
            //先检查填写是否正确
            if (!Check())
                return;
            // The form closes only when the service returns 1; on any other value the form stays
            // open for another try.
            IHashObject data=Form.SaveData();
            Service.Modify(data, (result) =>
            {
                if (result == 1)
                {
                    MessageBox.Show("修改成功！");
                    Form.Close();
                }
                else
                {
                    MessageBox.Show("修改失败");
                }

            });
            // Runs right after Service.Modify is called, not inside its callback, so it does not
            // wait for the result.
            Form.Refresh();
        }
        /// <summary>
        /// 添加和修改的“确定”处理“
        /// </summary>
        public void doYes(object sender, EventArgs e)
        {
            //先检查填写是否正确
            if (!Check())
                return;
           //如果NoteType=“add”执行添加操作，NoteType=“check”执行修改操作
            if (Form.NoteType.Value.ToString() == "add")
            {
                doSave();
            }
            else if (Form.NoteType.Value.ToString() == "check")
            {
                Modify();
            }
        }
        /// <summary>
        /// 添加和修改的重试按钮处理，添加资料形式下就是重写，修改时是删除
        /// </summary>
        public void doRetry(object sender, EventArgs e)
        {
            if (Form.NoteType.Value.ToString() == "add")
            {
                ClearPage();
            }
            else if (Form.NoteType.Value.ToString() == "check")
            {
                doDel();
            }
        }
        /// <summary>
        /// 清空界面
        /// </summary>
        public void ClearPage()
        {
            Form.NoteContent.Text = "";
            Form.NoteTitle.Text = "";
        }

        public BBS_PersonalNoteAddAction(BBS_PersonalNoteAddForm form) : base(form) { }
        public BBS_PersonalNoteAddAction() { }

        protected override BBS_PersonalNoteAddForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalNoteAddForm>("NewOA/BBS_PersonalNoteAdd.gaml");
        }
    }
}
