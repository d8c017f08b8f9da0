/*
 * Connects a physical-stock edit dialog to PhysicalStockEdit1Action. Controls are fetched by name
 * into fields first, since each += below reads a field that must already be assigned. Then the
 * rate drop-down, the Ptypqty number box and the OK button are given the action's handlers.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Service;

public class PhysicalStockEdit1Form : Form
{
	internal HiddenField inicanmodify;

	internal HiddenField allowNegativeStock;

	internal HiddenField ptypeId;

	internal DropDownEdit ddlRate;

	internal TextEdit ptypeunits;

	internal NumberEdit Ptypqty;

	internal NumberEdit nqty;

	internal Button btnOk;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		// inicanmodify, allowNegativeStock, ptypeId, ptypeunits and nqty get no handler in this
		// method; only ddlRate, Ptypqty and btnOk raise events into the action.
		inicanmodify = GetControl<HiddenField>("inicanmodify");
		allowNegativeStock = GetControl<HiddenField>("allowNegativeStock");
		ptypeId = GetControl<HiddenField>("ptypeId");
		ddlRate = GetControl<DropDownEdit>("ddlRate");
		ptypeunits = GetControl<TextEdit>("ptypeunits");
		Ptypqty = GetControl<NumberEdit>("Ptypqty");
		nqty = GetControl<NumberEdit>("nqty");
		btnOk = GetControl<Button>("btnOk");
		PhysicalStockEdit1Action physicalStockEdit1Action = (PhysicalStockEdit1Action)base.Action;
		ddlRate.Change += physicalStockEdit1Action.doPTypeUnitsChange;
		Ptypqty.Change += physicalStockEdit1Action.CalFloatNum;
		btnOk.Click += physicalStockEdit1Action.doOk;
	}
}
