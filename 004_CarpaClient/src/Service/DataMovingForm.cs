/*
 * Connects a form built from seven repeated control groups to a single DataMovingAction. Each
 * group, numbered 1 to 7, has a source grid and a target grid, each with previous-layer and
 * next-layer buttons, plus start, stop, next and same buttons; groups 3, 5 and 6 also have a
 * branch selector and an extra button. InitializeAction fetches every control by name, casts the
 * form's Action, and then attaches the same four action methods to the action buttons of every
 * group. Because one method serves all seven groups, it can only tell the groups apart through its
 * sender or through state it reads itself.
 */
#pragma warning disable 1591

namespace CarpaClient.Service {
    
    
    /// <summary>
    /// DataMovingForm
    /// </summary>
    public class DataMovingForm : Galbenia.Windows.Controls.Form {
        
        #region 自动生成的代码

        
        /// <summary>
        /// Group 1 starts here and sets the order that every group repeats: the from grid and its
        /// two layer buttons, the target grid and its two layer buttons, then start, stop, next and
        /// same. Each field name matches the string passed to GetControl, so a new or renamed group
        /// must keep both names in step.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom1;
        
        /// <summary>
        /// The previous-layer and next-layer buttons of every group are fetched, but this class
        /// attaches no handler to them, so any behavior they have is not set up in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn1;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn1;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget1;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn1;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn1;
        
        /// <summary>
        /// start1 is wired to startMoving and stop1 to stopMoving. Nothing in this method enables
        /// or disables either button, so their relative state is not controlled here.
        /// </summary>
        internal Galbenia.Windows.Controls.Button start1;
        
        internal Galbenia.Windows.Controls.Button stop1;
        
        /// <summary>
        /// btnNext1 is wired to btnStartDataMoving and btnSame1 to btnSetSameLevelDataMoving, and
        /// the same pairing holds in every group.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnNext1;
        
        internal Galbenia.Windows.Controls.Button btnSame1;
        
        /// <summary>
        /// Group 2 has the same ten controls as group 1 and no branch selector.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom2;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn2;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn2;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget2;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn2;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn2;
        
        internal Galbenia.Windows.Controls.Button start2;
        
        internal Galbenia.Windows.Controls.Button stop2;
        
        internal Galbenia.Windows.Controls.Button btnNext2;
        
        internal Galbenia.Windows.Controls.Button btnSame2;
        
        /// <summary>
        /// Branch3 is the only branch selector whose Change event is subscribed, to
        /// BranchSelectChanged. Branch5 and Branch6 get no Change handler in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch3;
        
        /// <summary>
        /// Group 3 is the first group with a branch selector. Its ten grid and button controls
        /// follow Branch3 and its extra button in the fetch order.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom3;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn3;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn3;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget3;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn3;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn3;
        
        internal Galbenia.Windows.Controls.Button start3;
        
        internal Galbenia.Windows.Controls.Button stop3;
        
        internal Galbenia.Windows.Controls.Button btnNext3;
        
        internal Galbenia.Windows.Controls.Button btnSame3;
        
        /// <summary>
        /// Group 4 repeats the plain ten-control layout and has no branch selector of its own.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom4;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn4;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn4;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget4;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn4;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn4;
        
        internal Galbenia.Windows.Controls.Button start4;
        
        internal Galbenia.Windows.Controls.Button stop4;
        
        internal Galbenia.Windows.Controls.Button btnNext4;
        
        internal Galbenia.Windows.Controls.Button btnSame4;
        
        /// <summary>
        /// Branch5 belongs to group 5, and Branch6 further down belongs to group 6. Each is fetched
        /// just before that group's extra button, whose Click goes to BranchSelectClick.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch5;
        
        /// <summary>
        /// Group 5 keeps the standard ten-control order after Branch5.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom5;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn5;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn5;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget5;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn5;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn5;
        
        internal Galbenia.Windows.Controls.Button start5;
        
        internal Galbenia.Windows.Controls.Button stop5;
        
        internal Galbenia.Windows.Controls.Button btnNext5;
        
        internal Galbenia.Windows.Controls.Button btnSame5;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch6;
        
        /// <summary>
        /// Group 6 keeps the standard ten-control order after Branch6.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom6;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn6;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn6;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget6;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn6;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn6;
        
        internal Galbenia.Windows.Controls.Button start6;
        
        internal Galbenia.Windows.Controls.Button stop6;
        
        internal Galbenia.Windows.Controls.Button btnNext6;
        
        internal Galbenia.Windows.Controls.Button btnSame6;
        
        /// <summary>
        /// Group 7 is the last group and has no branch selector.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid gridfrom7;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton fromPreBtn7;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton fromNextBtn7;
        
        internal Galbenia.Windows.Controls.XWGrid gridtarget7;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton targetPreBtn7;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton targetNextBtn7;
        
        internal Galbenia.Windows.Controls.Button start7;
        
        internal Galbenia.Windows.Controls.Button stop7;
        
        internal Galbenia.Windows.Controls.Button btnNext7;
        
        /// <summary>
        /// With btnSame7, the form holds 73 control fields: 7 groups of 10 controls plus the three
        /// branch selectors Branch3, Branch5 and Branch6.
        /// </summary>
        internal Galbenia.Windows.Controls.Button btnSame7;
        /// <summary>
        /// The debugger steps over this method because of this attribute, so breakpoints belong in
        /// the DataMovingAction handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // Lookups follow the field order group by group, and each uses a string equal to the
            // field name. A control's layout name and its field must always be renamed together.
            this.gridfrom1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom1");
            this.fromPreBtn1 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn1");
            this.fromNextBtn1 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn1");
            this.gridtarget1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget1");
            this.targetPreBtn1 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn1");
            this.targetNextBtn1 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn1");
            this.start1 = base.GetControl<Galbenia.Windows.Controls.Button>("start1");
            this.stop1 = base.GetControl<Galbenia.Windows.Controls.Button>("stop1");
            this.btnNext1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext1");
            this.btnSame1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame1");
            // Group 2 lookups use the same ten names as group 1, with the digit changed to 2.
            this.gridfrom2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom2");
            this.fromPreBtn2 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn2");
            this.fromNextBtn2 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn2");
            this.gridtarget2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget2");
            this.targetPreBtn2 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn2");
            this.targetNextBtn2 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn2");
            this.start2 = base.GetControl<Galbenia.Windows.Controls.Button>("start2");
            this.stop2 = base.GetControl<Galbenia.Windows.Controls.Button>("stop2");
            this.btnNext2 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext2");
            this.btnSame2 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame2");
            // Branch3 is fetched before __button1 and group 3's controls, matching the order in
            // which they appear in the field list.
            this.Branch3 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch3");
            // __button1, like __button2 and __button3 below, is kept only in a local variable, so
            // nothing outside this method can reach it through this class.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.gridfrom3 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom3");
            this.fromPreBtn3 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn3");
            this.fromNextBtn3 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn3");
            this.gridtarget3 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget3");
            this.targetPreBtn3 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn3");
            this.targetNextBtn3 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn3");
            this.start3 = base.GetControl<Galbenia.Windows.Controls.Button>("start3");
            this.stop3 = base.GetControl<Galbenia.Windows.Controls.Button>("stop3");
            this.btnNext3 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext3");
            this.btnSame3 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame3");
            // Group 4 lookups come after group 3 with no selector or extra button in between.
            this.gridfrom4 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom4");
            this.fromPreBtn4 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn4");
            this.fromNextBtn4 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn4");
            this.gridtarget4 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget4");
            this.targetPreBtn4 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn4");
            this.targetNextBtn4 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn4");
            this.start4 = base.GetControl<Galbenia.Windows.Controls.Button>("start4");
            this.stop4 = base.GetControl<Galbenia.Windows.Controls.Button>("stop4");
            this.btnNext4 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext4");
            this.btnSame4 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame4");
            // Branch5 and __button2 are fetched just before group 5, following the same pattern as
            // Branch3 and __button1.
            this.Branch5 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch5");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.gridfrom5 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom5");
            this.fromPreBtn5 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn5");
            this.fromNextBtn5 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn5");
            this.gridtarget5 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget5");
            this.targetPreBtn5 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn5");
            this.targetNextBtn5 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn5");
            this.start5 = base.GetControl<Galbenia.Windows.Controls.Button>("start5");
            this.stop5 = base.GetControl<Galbenia.Windows.Controls.Button>("stop5");
            this.btnNext5 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext5");
            this.btnSame5 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame5");
            // Branch6 and __button3 are fetched just before group 6.
            this.Branch6 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch6");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.gridfrom6 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom6");
            this.fromPreBtn6 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn6");
            this.fromNextBtn6 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn6");
            this.gridtarget6 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget6");
            this.targetPreBtn6 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn6");
            this.targetNextBtn6 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn6");
            this.start6 = base.GetControl<Galbenia.Windows.Controls.Button>("start6");
            this.stop6 = base.GetControl<Galbenia.Windows.Controls.Button>("stop6");
            this.btnNext6 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext6");
            this.btnSame6 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame6");
            // Group 7 lookups finish the fetch phase, and the cast and subscriptions below depend
            // on every one of these fields being assigned.
            this.gridfrom7 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridfrom7");
            this.fromPreBtn7 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("fromPreBtn7");
            this.fromNextBtn7 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("fromNextBtn7");
            this.gridtarget7 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridtarget7");
            this.targetPreBtn7 = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("targetPreBtn7");
            this.targetNextBtn7 = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("targetNextBtn7");
            this.start7 = base.GetControl<Galbenia.Windows.Controls.Button>("start7");
            this.stop7 = base.GetControl<Galbenia.Windows.Controls.Button>("stop7");
            this.btnNext7 = base.GetControl<Galbenia.Windows.Controls.Button>("btnNext7");
            this.btnSame7 = base.GetControl<Galbenia.Windows.Controls.Button>("btnSame7");
            // If the form's Action is not a DataMovingAction, the cast throws InvalidCastException
            // before any subscription is made.
            DataMovingAction Action = ((DataMovingAction)(this.Action));
            // Group 1 wiring adds one Click subscription per action button, and groups 2 to 7
            // repeat it unchanged. As a result, startMoving, stopMoving, btnStartDataMoving and
            // btnSetSameLevelDataMoving each receive clicks from seven different buttons, and the
            // sender identifies which one.
            this.start1.Click += new System.EventHandler(Action.startMoving);
            this.stop1.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext1.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame1.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // Group 2 is wired to the same four methods as group 1.
            this.start2.Click += new System.EventHandler(Action.startMoving);
            this.stop2.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext2.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame2.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // BranchSelectChanged runs when Branch3's value changes. Changes to Branch5 or Branch6
            // raise no handler through this method.
            this.Branch3.Change += new System.EventHandler(Action.BranchSelectChanged);
            // __button1, __button2 and __button3 all share BranchSelectClick, so that handler
            // receives whichever of the three was clicked as its sender.
            __button1.Click += new System.EventHandler(Action.BranchSelectClick);
            // Group 3 wiring follows its branch bindings and uses the same four methods as group
            // 1.
            this.start3.Click += new System.EventHandler(Action.startMoving);
            this.stop3.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext3.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame3.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // Group 4 is wired to the same four methods.
            this.start4.Click += new System.EventHandler(Action.startMoving);
            this.stop4.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext4.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame4.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // __button2 goes to BranchSelectClick like __button1, but no Change handler exists for
            // Branch5.
            __button2.Click += new System.EventHandler(Action.BranchSelectClick);
            this.start5.Click += new System.EventHandler(Action.startMoving);
            this.stop5.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext5.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame5.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // __button3 goes to BranchSelectClick, and no Change handler exists for Branch6.
            __button3.Click += new System.EventHandler(Action.BranchSelectClick);
            this.start6.Click += new System.EventHandler(Action.startMoving);
            this.stop6.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext6.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame6.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
            // Group 7 ends the wiring. Because the subscriptions use +=, running this method twice
            // on the same form would attach every handler twice, and each click would then call it
            // twice.
            this.start7.Click += new System.EventHandler(Action.startMoving);
            this.stop7.Click += new System.EventHandler(Action.stopMoving);
            this.btnNext7.Click += new System.EventHandler(Action.btnStartDataMoving);
            this.btnSame7.Click += new System.EventHandler(Action.btnSetSameLevelDataMoving);
        }

        #endregion
    }
}
