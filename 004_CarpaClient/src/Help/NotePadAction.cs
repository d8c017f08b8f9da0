/*
 * Edits a single note. Initialize binds Ctrl+S to the save button, switches to edit mode when
 * flags is "0", and for a quick scratch note pre-fills the text and watches for the form closing.
 * Saving derives an operation code from flags and the alert time, then sends the form data to the
 * service. On success it shows a message whose callback closes the form, and when the note's alert
 * time is today it reloads the shared MainAction.Notes list.
 */
using System;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Help.Proxy;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Help;

namespace CarpaClient.Help
{
    [GMap()]
    public class NotePadAction : PageAction<NotePadForm, NotePadServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);
            // flags "0" opens an existing note. The flag page parameter "待处理" maps to Flag 0, and
            // any other text maps to 1.
            if (base.PageParams.GetValue<string>("flags", "-1") == "0")
            {
                this.Form.Title = "修改记事";
                if (PageParams["flag"].ToString().Equals("待处理"))
                {
                    this.Form.Flag.Value = 0;
                }
                else
                {
                    this.Form.Flag.Value = 1;
                }                
            }
            else if (base.PageParams.GetValue<string>("flags", "") == "1")
            {
            }
            if (base.PageParams.GetValue<string>("ifScratchPad", "") == "1")//是否快捷便签
            {
                this.Form.content.Text = base.PageParams.GetValue<string>("txt");
                // Only scratch notes subscribe here, so only they refresh the note list page's
                // grid after closing.
                this.Form.Closed += Form_Closed;
            }
        }

        void DoCtrlS()
        {
            this.Form.SaveBtn.DoClick();
        }

        void Form_Closed(object sender, EventArgs e)
        {
            Form page = searchPage();
            if (page != null)
            {
                page.FindControl<XWGrid>("grid").Pager.RefreshPage();
            }
        }

        /// <summary>
        /// Looks through the open MDI forms for the one loaded from Help/NotePadList.gaml. A null
        /// slot ends the search with null, so forms listed after it are not examined.
        /// </summary>
        private Form searchPage()
        {
            Form[] forms = PageManager.MDIForms;
            foreach (Form f in forms)
            {
                if (f == null)
                {
                    return null;
                }
                if (f.Url.Equals("Help/NotePadList.gaml"))
                {
                    return f;
                }
            }
            return null;
        }

        [GMap()]
        public void doSave(object sender, EventArgs e)
        {
            IHashObject args = this.Form.SaveData();
            // A missing flags parameter counts as an add. The codes are "a" for an add with an
            // empty id, "m" for a modify, and "n" for a modify whose alert time text equals the
            // stored old alert time.
            bool add = base.PageParams.GetValue<string>("flags", "1").Equals("1");
            if (add)
            {
                args["id"] = "";
                args["optype"] = "a";
            }
            else
            {
                args["optype"] = "m";
                if (Convert.ToString(this.Form.oldalerttime.Value) == args.GetValue<string>("alerttime", string.Empty))
                {
                    args["optype"] = "n";
                }
            }
            this.Service.ShowWaiting(this.Form, "请稍候...");
            this.AddData(args);

        }
        public void AddData(IHashObject data)
        {
            string optype = data.GetValue<string>("optype", "");
            if (optype == "a")
            {
                this.Service.SaveData(data, () =>
                {
                    MessageBox.Show("记事保存成功！", () =>
                    {
                        this.Form.Close();
                    });
                    // RefNotes is called after Show returns, not from the message's callback, so
                    // the notes reload does not wait for the form to close.
                    RefNotes(data);
                });
            }
            else
            {
                this.Service.SaveData(data, () =>
                {
                    MessageBox.Show("记事修改成功！", () =>
                    {
                        this.Form.Close();
                    });
                    RefNotes(data);
                });
            }
        }
        void RefNotes(IHashObject data)
        {
            // Comparing the yyyy-MM-dd texts matches any time on today's date. For example, an
            // alert at today 18:30 reloads the notes, while one at tomorrow 09:00 does not.
            if (data.GetValue<DateTime>("alerttime").ToString("yyyy-MM-dd") == DateTime.Today.ToString("yyyy-MM-dd"))
            {
                MainAction.Notes = base.Service.GetNotes(DateTime.Today);
            }
        }
        public void KJJSave(object sender, EventArgs e)
        {
            this.Form.SaveBtn.DoClick();
        }
        public NotePadAction(NotePadForm form)
            : base(form)
        {
        }

        public NotePadAction()
        {
        }

        protected override NotePadForm CreateForm()
        {
            return GamlReader.LoadForm<NotePadForm>("Help/NotePad.gaml");
        }
    }
}
