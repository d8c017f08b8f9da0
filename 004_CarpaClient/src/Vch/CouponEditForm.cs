/*
 * Looks up the coupon edit form's controls by name into internal fields and routes their events to
 * a CouponEditAction: form load goes to doLoaded, changes in both grid selector columns go to
 * ptypechange, and the OK button goes to doOk.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch {
    public class CouponEditForm : Form {
        internal HiddenField edbillnumberid;
        internal HiddenField optype;
        internal TextEdit edCode;
        internal TextEdit edName;
        internal MemoEdit edComment;
        internal XWGrid grid;
        internal Button btnOk;
        internal CloseButton closebtn;

        protected override void InitializeAction() {
            edbillnumberid = GetControl<HiddenField>("edbillnumberid");
            optype = GetControl<HiddenField>("optype");
            edCode = GetControl<TextEdit>("edCode");
            edName = GetControl<TextEdit>("edName");
            edComment = GetControl<MemoEdit>("edComment");
            grid = GetControl<XWGrid>("grid");
            // Both selector columns are fetched by their grid-scoped names and kept only as
            // locals, since they are needed just to attach the shared change handler.
            XWSelectorColumn firstSelectorColumn = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWSelectorColumn secondSelectorColumn = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            btnOk = GetControl<Button>("btnOk");
            closebtn = GetControl<CloseButton>("closebtn");
            CouponEditAction action = (CouponEditAction)(object)Action;
            Loaded += action.doLoaded;
            firstSelectorColumn.Change += action.ptypechange;
            secondSelectorColumn.Change += action.ptypechange;
            btnOk.Click += action.doOk;
        }
    }
}
