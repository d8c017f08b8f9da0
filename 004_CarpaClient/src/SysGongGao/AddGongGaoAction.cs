/*
 * Loads the add-announcement form, fills in the current user name and today's date, and on confirm
 * checks the entered fields before sending them through Service.SendGg. On success it clears the
 * receiver selection and calls Form.DoOk; on failure it only shows a message. GongGaoListAction
 * opens this action modally and refreshes its grid from the form's Ok event.
 */
using System;
using CarpaClient.Plug;
using CarpaClient.Service;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using System.Windows;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SysGongGao
{
    public class AddGongGaoAction : PageAction<AddGongGaoForm, CarpaServer.SysGongGao.Proxy.AddGongGaoServiceProxy>
    {
        public AddGongGaoAction(AddGongGaoForm form) : base(form)
        {
        }

        public AddGongGaoAction()
            : base()
        {
        }

        protected override AddGongGaoForm CreateForm()
        {
            return GamlReader.LoadForm<AddGongGaoForm>("SysGongGao/AddGongGao.gaml");
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.userId.Text =UserInfo.UserName;
            // The date is stored as yyyy-MM-dd text, and doConfirm later appends the current time
            // to it when sending.
            Form.startdate.Text=System.DateTime.Now.ToString("yyyy-MM-dd");
            Form.Content.EnterPress += new EventHandler<EnterPressEventArgs>(doenter);
        }

        internal void doenter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 确认添加公告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            // Required fields are the receiver (StypeName), the content, the title and the start
            // date; the length limits follow.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.StypeName.Text), "接收门店不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Content.Text), "公告内容不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Title.Text), "公告标题不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.startdate.Text), "发布时间不能为空");
            // Lengths count .NET characters, so 1000 Chinese characters pass and 1001 fail.
            if (Form.Content.Text.Length > 1000)
            {
                UIUtils.CheckError(true, "公告内容长度不能大于1000");
            }
            if (Form.Title.Text.Length > 255)
            {
                UIUtils.CheckError(true, "公告标题长度不能大于255");
            }
            // The send time is the date text, a space, then the current time in the culture's long
            // time pattern. The receiver's Value is sent as its id and its Text as its display
            // name.
            Service.SendGg((Form.startdate.Text + " " + System.DateTime.Now.ToString("T")), Form.StypeName.Value.ToString(), Form.Title.Text, Form.Content.Text, Form.StypeName.Text, isok =>
            {
                if (isok)
                {
                    MessageBox.Show("添加成功");
                    // DoOk is only reached after a successful send.
                    Form.StypeName.Value = "";
                    Form.StypeName.Text = "";
                    Form.DoOk();
                }
                else
                {
                    MessageBox.Show("添加失败,请检查公告内容和标题长度是否超过限制");
                }
            });
        }
    }
}
