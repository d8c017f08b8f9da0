/*
 * Lets the user pick one of four fee distribution query types and checks the user's read limit for
 * that type before confirming. The selection travels as a one-letter mode. Initialize turns an
 * incoming "mode" parameter into a QueryType index, and DoQueryChange turns the index back into a
 * letter in the mode field. DoOKClick writes that letter into PageParams, runs the matching
 * LimitUtils check, and calls Form.DoOk only if the check passes.
 */
using System;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;
namespace CarpaClient.Report
{
    //业务费用分布查询
    public class FeeDistributeQueryAction : PageAction<FeeDistributeQueryForm, FeeDistributeQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.GotFocus += new RoutedEventHandler(DoGotFocus);
            string mode;
            // Mapping: "d" to 0, "e" to 1, "a" to 2, "b" to 3. A missing or unknown mode leaves
            // the selection the form loaded with.
            if((mode = this.PageParams.GetValue<string>("mode"))!=null)
            {
                if (mode=="d")
                {
                    this.Form.QueryType.SelectedIndex = 0;
                }
                else
                {
                    if (mode == "a")
                    {
                        this.Form.QueryType.SelectedIndex = 2;
                    }
                    else
                    {
                        if (mode == "b")
                        {
                            this.Form.QueryType.SelectedIndex = 3;
                        }
                        else
                        {
                            if (mode == "e")
                            {
                                this.Form.QueryType.SelectedIndex = 1;
                            }
                        }
                    }
                }
            }
        }

        internal void DoGotFocus(object sender, EventArgs e)
        {
            // This acts only when no control holds focus, so a control the user has already
            // focused keeps it.
            if (Form.FocusedControl == null)
            {
                Form.QueryType.Focus(true);
            }
        }

        
        /// <summary>
        /// Holds the last letter chosen by DoQueryChange. It starts empty and keeps its old value
        /// when the selected index is outside 0 to 3.
        /// </summary>
        string mode = String.Empty;
        
        #region 确定按钮触发的动作
        internal void DoOKClick(object sender, EventArgs e)
        {
            this.DoQueryChange();
            // Stored in PageParams and read back below to pick which limit check runs.
            PageParams["mode"] = mode;
            string mode2;
            // Each letter has its own limit number: "d" 288, "a" 289, "b" 290, "e" 291. A failed
            // check returns without calling Form.DoOk. An empty mode matches none of the letters
            // and goes straight to DoOk.
            if((mode2 = PageParams.GetValue<string>("mode"))!=null)
            {
                if (mode2 == "d")
                {
                    if (LimitUtils.Limit(288, OperatorLimit.Read, 1)==false)
                    {
                        return;
                    }
                }
                else
                {
                    if (mode2 == "a")
                    {
                        if (LimitUtils.Limit(289, OperatorLimit.Read, 1) == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (mode2 == "b")
                        {
                            if (LimitUtils.Limit(290, OperatorLimit.Read, 1) == false)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (mode2 == "e")
                            {
                                if (LimitUtils.Limit(291, OperatorLimit.Read, 1) == false)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            Form.DoOk();
        }
        #endregion

        #region 选择切换触发的动作
        internal void DoQueryChange()
        {
            // The inverse of the mapping in Initialize; for example, index 2 gives "a".
            switch (Form.QueryType.SelectedIndex)
            {
                case 0:
                    this.mode = "d";
                    break;
                case 1:
                    this.mode = "e";
                    break;
                case 2:
                    this.mode = "a";
                    break;
                case 3:
                    this.mode = "b";
                    break;

            }
        }
        #endregion

        public FeeDistributeQueryAction(FeeDistributeQueryForm form) : base(form)
        {
        }

        public FeeDistributeQueryAction()
        {
        }

        protected override FeeDistributeQueryForm CreateForm()
        {
            return GamlReader.LoadForm<FeeDistributeQueryForm>("Report/FeeDistributeQuery.gaml");
        }
    }
}
