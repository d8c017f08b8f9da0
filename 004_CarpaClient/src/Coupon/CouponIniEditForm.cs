/*
 * Binds the coupon edit form to a CouponIniEditAction. InitializeAction fetches the title, hidden
 * keys, quantity editors, a grid and three buttons by their layout names, then hands grid and
 * button events to the action. The form holds no logic of its own. CouponId, KtypeId, StypeId,
 * FullName, Qty, OutQty and Grid are internal and reachable from other types in the assembly,
 * while the title, UserCode, CouponType, CouponTypeName and the buttons stay private.
 */
namespace CarpaClient.Coupon
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	using SelneFen.Coupon;
	
	public class CouponIniEditForm : Form
	{
        Label lblTitle;
        HiddenField UserCode;
        HiddenField CouponType;
        internal HiddenField CouponId;
        internal HiddenField KtypeId;
        internal HiddenField StypeId;
        internal TextLabel FullName;
        TextLabel CouponTypeName;
        internal NumberEdit Qty;
        internal NumberEdit OutQty;
        internal XWGrid Grid;
        Button Add;
        Button Modify;
        Button Delete;
        protected override void InitializeAction()
        {
            lblTitle = GetControl<Label>("lblTitle");
            UserCode = GetControl<HiddenField>("UserCode");
            CouponType = GetControl<HiddenField>("CouponType");
            CouponId = GetControl<HiddenField>("CouponId");
            KtypeId = GetControl<HiddenField>("KtypeId");
            StypeId = GetControl<HiddenField>("StypeId");
            FullName = GetControl<TextLabel>("FullName");
            CouponTypeName = GetControl<TextLabel>("CouponTypeName");
            Qty = GetControl<NumberEdit>("Qty");
            OutQty = GetControl<NumberEdit>("OutQty");
            Grid = GetControl<XWGrid>("Grid");
            Add = GetControl<Button>("Add");
            Modify = GetControl<Button>("Modify");
            Delete = GetControl<Button>("Delete");
            // The cast throws InvalidCastException unless Action is a CouponIniEditAction.
            CouponIniEditAction actionInstance = (CouponIniEditAction)Action;
            // Two grid events are wired to separate handlers: a double-click on a row and the
            // start of a cell edit.
            Grid.RowDoubleClick += actionInstance.DoEditCouponCodeInfo;
            Grid.CellBeginEdit += actionInstance.DoBeginEdit;
            Add.Click += actionInstance.DoAdd;
            Modify.Click += actionInstance.DoModify;
            Delete.Click += actionInstance.DoDelete;
			
        }
	}
}
