/*
 * Runs a system check page. Clicking the button locks the form against closing and calls the
 * service. When the reply comes, it fills two grids, turns the returned deduction into a 0–100
 * score with a grade word, and re-enables the button. The flag field is shared by the click
 * handler, its callback and the closing handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Tray.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tray
{
    public  class XTTYAction : PageAction<XTTYForm, XTTYServiceProxy>
    {
        /// <summary>
        /// Set to 0 while a check is running and back to 1 in the callback; while it is 0, the
        /// closing handler cancels any close.
        /// </summary>
        public int flag = 1;

        public XTTYAction(XTTYForm form)
            : base(form)
        {
        }

        public XTTYAction()
        {
        }

        protected override XTTYForm CreateForm()
        {
            return GamlReader.LoadForm<XTTYForm>("Tray/XTTY.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.ScoreBar.Minimum = 0;
            Form.ScoreBar.Maximum = 100;
            Form.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(Form_Closing);
        }

        void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (flag == 0)
                e.Cancel = true;
        }

        public void doCheckSystem(object sender, System.EventArgs e)
        {
            flag = 0;
            Form.checkSystem.IsEnabled = false;
            // A repeat run first resets the label and bar, so the old score is not shown during
            // the wait.
            if (Form.checkSystem.Text == "重新体检")
            {
                Form.labeltext.TextColor = "black";
                Form.labeltext.Text = "系统体检得分为:";
                Form.ScoreBar.Value = 0;
            }
            Form.checkSystem.Text = "请稍等...";
           Service.getCheckSystemData((result) =>
           {
               flag = 1;
               Form.grid.DataSource = result["list"] as IList;
               Form.grid1.DataSource = result["list1"] as IList;
               // list2 holds the points to deduct; for example, 15 gives a score of 85.
               int score = 100 - Convert.ToInt32(result["list2"]);
               this.Form.checkSystem.Text = "重新体检";
               string hinst = HintMessage(score);
               this.Form.labeltext.Text = string.Format("系统体检得分{0}分,此软件的运行环境为{1}！", score, hinst);
               Form.labeltext.TextColor = "blue";
               Form.ScoreBar.Value = score;
               this.Form.checkSystem.IsEnabled =true ;
           
}
            );
        }

        private string HintMessage(int score)
        {
            string hint = ""; 
            // The bands are 90 and up, 80–89, 71–79, and the rest. A score of exactly 70 falls
            // into the lowest band because the third test is strict.
            if (score >= 90)
            {
                hint = "优";
            }
            else if (score >= 80)
            {
                hint = "良好";
            }
            else if (score > 70)
            {
                hint = "一般";
            }
            else
            {
                hint = "很差";
            }
            return hint;      
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            var row = (IHashObject)e.RowData;
            // A missing color counts as 0; only 1 and 2 set a text color, and any other value
            // keeps the default.
            int color = row.GetValue<string>("color")==null? 0:Convert.ToInt32(row["color"]);
            if (color == 1) e.TextColor = "red";
            if (color == 2) e.TextColor = "blue";
        }
    }
}
