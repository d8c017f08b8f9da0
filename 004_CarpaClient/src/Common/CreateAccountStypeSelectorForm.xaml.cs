/*
 * Connects a layered selector form, with a filter box, a grid and previous and next layer buttons,
 * to CreateAccountStypeSelectorAction. Filtering runs on Enter in the box or on the first button.
 * A double-click on a row raised as NonNextLayerDoubleClick calls doRowDblClick, and the second
 * button calls doBtnSelectClick. onLoading is hooked to the form's Loading event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class CreateAccountStypeSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        public CreateAccountStypeSelectorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.filter = this.GetControl<TextEdit>("filter");
            // The two unnamed buttons are told apart only by their control names: __button1
            // filters and __button2 selects.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // onLoading takes effect only if the form raises Loading after InitializeAction has
            // attached it.
            EventHandler action2 = ((CreateAccountStypeSelectorAction)this.Action).onLoading;
            this.Loading += action2;

            // doFilter is bound as both EnterPress and Click handler. A method taking EventArgs
            // accepts EnterPressEventArgs too, unless an overload covers it.
            EventHandler<EnterPressEventArgs> action4 = ((CreateAccountStypeSelectorAction)this.Action).doFilter;
            this.filter.EnterPress += action4;

            EventHandler action51 = ((CreateAccountStypeSelectorAction)this.Action).doFilter;
            button1.Click += action51;

            EventHandler action5 = ((CreateAccountStypeSelectorAction)this.Action).doRowDblClick;
            this.grid.NonNextLayerDoubleClick += action5;

            EventHandler action6 = ((CreateAccountStypeSelectorAction)this.Action).doBtnSelectClick;
            button2.Click += action6;

        }
    }
}
