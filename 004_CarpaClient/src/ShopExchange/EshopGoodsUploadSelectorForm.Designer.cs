namespace CarpaClient.ShopExchange {

public class EshopGoodsUploadSelectorForm : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.ptypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
this.stopGoods = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("stopGoods");
global::Galbenia.Windows.Controls.OkButton __okButton1 = base.GetControl<global::Galbenia.Windows.Controls.OkButton>("__okButton1");
EshopGoodsUploadSelectorAction action = (EshopGoodsUploadSelectorAction)this.Action;
this.stopGoods.Change += action.doChange;
__okButton1.Click += action.doConfirm;
}

#region Locals

/// <summary>
/// The control ptypeFullName.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;

/// <summary>
/// The control stopGoods.
/// </summary>
internal global::Galbenia.Windows.Controls.CheckBox stopGoods;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="EshopGoodsUploadSelectorForm"/> class.
/// </summary>
public EshopGoodsUploadSelectorForm() {
}
#endregion
}
}
