/*
 * Edits an advanced notification rule for new articles: a column, an optional publisher, an
 * optional content keyword, a logic word and a notify flag. clkNotify unchecks criteria whose
 * inputs are empty and rebuilds a readable rule preview in Grammar. doOk runs clkNotify, sends the
 * fields to Service.OrderAdvanceMeun, and closes the form on success. The publisher and column
 * pickers open modal selection pages and copy the returned names and typeId back into their
 * controls.
 */
using Galbenia.Windows.Controls;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System;
using Carpa.Net;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;


namespace CarpaClient.NewOA
{
    public class BBS_SetupAdvancedAction : PageAction<BBS_SetupAdvancedForm, BBS_SetupAdvancedServiceProxy>
    {
        public BBS_SetupAdvancedAction(BBS_SetupAdvancedForm form) : base(form)
        {
        }

        public BBS_SetupAdvancedAction()
        {
        }

        protected override BBS_SetupAdvancedForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_SetupAdvancedForm>("NewOA/BBS_SetupAdvanced.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The keyword editor is usable only while its checkbox is checked; doChange keeps this
            // in step when the box is toggled.
            if (Form.ByContent.IsChecked)
            {
                Form.ContentMEdit.IsEnabled = true;
            }

        }
        public void doOk(object sender, System.EventArgs e)
        {

             // clkNotify returns true on both of its paths, so this check always passes. The call
             // is still needed to uncheck empty criteria before their values are read below.
             if (clkNotify(0))
            {
              
                IHashObject param = new HashObject();
                 //新闻类型
                UIUtils.CheckError(Form.CatalogTypeID.Value == null, "必须选择栏目！");
                param["catalogtypeid"] = Form.CatalogTypeID.Value;
                // Publisher and keyword values go out as empty strings when their checkboxes are
                // off, so text left in an unchecked criterion is not saved.
                param["receivername"] = Form.ByPublisher.IsChecked ? Form.ReceiverName.Text : "";
                param["receivertypeid"] = Form.ByPublisher.IsChecked ? Form.ReceiverName.Value : "";
                param["content"] = Form.ByContent.IsChecked ? Form.ContentMEdit.Text : "";
                param["grammar"] = Form.Grammar.Text != "" ? Form.Grammar.Text : "";
                if (Form.Notify.IsChecked)
                    param["navailable"] = 1;
                else param["navailable"] = 0;

                param["logic"] = Form.Logic.Value;
                
                // The callback's result decides the outcome: true shows a success box and closes
                // the form, while false shows a failure box and leaves the form open.
                Service.OrderAdvanceMeun(param, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("设置成功");
                        Form.Close();
                    }
                    else
                    {
                        MessageBox.Show("设置失败");
     
                    }
                    
                });
            }
        }

        /// <summary>
        /// If neither criterion remains checked after the empty-input checks, Notify is cleared,
        /// focus moves to the publisher box and Grammar gets a no-rules message.
        /// </summary>
        public bool clkNotify(int i)
        {
            #region if判断
            if (Form.ByPublisher.IsChecked && Form.ReceiverName.Text == "")
                Form.ByPublisher.IsChecked = false;

            if (Form.ByContent.IsChecked && Form.ContentMEdit.Text == "")
            {
                Form.ByContent.IsChecked = false;
                Form.ContentMEdit.IsEnabled = false;
            }

            if (!Form.ByContent.IsChecked && !Form.ByPublisher.IsChecked)
            {

                Form.Notify.IsChecked = false;
                Form.ByPublisher.Focus();
                Form.Grammar.Value = "没有设置任何规则";
                return true;
            }
            else
            {

                #endregion
                string ms = "";


                // The preview is built in order: the publisher clause, then the AND/OR word and
                // the keyword clause when both are set (or a keyword-only clause), then the notify
                // line. For example, a publisher whose Value is null reads as everyone, and a
                // Logic of "AND" picks the 'and' connector.
                if (Form.ByPublisher.IsChecked)
                {
                    ms += "当“ " + (Form.ReceiverName.Value == null ? "所有人 ”" : Form.ReceiverName.Text + " ”") + "发布新文章，\n";
                    if (Form.ByContent.IsChecked)
                    {
                        ms = ms + ((Form.Logic.Value).ToString() == "AND" ? "并且\n" : "或者\n") + "文章内容包含关键字“ " + Form.ContentMEdit.Text + " ”";
                    }

                }
                else
                {
                    if (Form.ByContent.IsChecked)
                    {
                        ms = ms + "新发布文章内容包含关键字“ " + Form.ContentMEdit.Text + " ”，";

                    }


                }
                ms += "\n" + (Form.Notify.IsChecked ? "" : "不") + "发消息通知我";

                Form.Grammar.Text = ms;
                return true;

            }
        }
      

        public void dodelEmployee(object sender, System.EventArgs e)
        {
            Form.ReceiverName.Text = "";
            Form.ReceiverName.Value = "";
        }

        public void doReceiverSelect(object sender, System.EventArgs e)
        {

            // Picking publishers works only with the publisher checkbox on; otherwise a prompt is
            // shown and focus moves to that checkbox.
            if (Form.ByPublisher.IsChecked)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_SelectEmployeeAction));
                action.PageParams["szTypeID"] = "";
                action.ExecuteModal();
                action.Form.Ok += delegate(object s, System.ComponentModel.CancelEventArgs es)
                {
                    // The picker's saved data supplies names and typeId; the display field on the
                    // data controller and the control's own text and value are all updated.
                    IHashObject param = action.Form.SaveData();
                    Form.DataController.SetValue(Form.ReceiverName.DisplayField, param["names"].ToString());
                    Form.ReceiverName.Text = param["names"].ToString();
                    Form.ReceiverName.Value = param["typeId"].ToString();

                };

            }
            else
            {
                MessageBox.Show("请先选中“下列人员发布文章时”复选框", delegate()
                {
                    Form.ByPublisher.Focus();
                });
            }

        }

        public void doBReceiverSelect(object sender, System.EventArgs e)
        {

            // Same flow as doReceiverSelect, but for the column picker, with no checkbox
            // precondition.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_SetupSelectColumnAction));
            action.PageParams["szTypeID"] = "";
            action.ExecuteModal();
            action.Form.Ok += delegate(object s, System.ComponentModel.CancelEventArgs es)
            {
                IHashObject param = action.Form.SaveData();
                Form.DataController.SetValue(Form.CatalogTypeID.DisplayField,
                                             param["names"].ToString());
                Form.CatalogTypeID.Text = param["names"].ToString();
                Form.CatalogTypeID.Value = param["typeId"].ToString();

            };

        }

        public void doChange(object sender, System.EventArgs e)
        {
            if (Form.ByContent.IsChecked)
                Form.ContentMEdit.IsEnabled = true;
            else
                Form.ContentMEdit.IsEnabled = false;

        }

        public void doclkNotify(object sender, System.EventArgs e)
        {
            // Event-handler wrapper around clkNotify that discards its result.
            clkNotify(0);
        }
    }
}
