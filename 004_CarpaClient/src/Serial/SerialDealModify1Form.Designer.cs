namespace CarpaClient.Serial {

public class SerialDealModify1Form : global::Galbenia.Windows.Controls.Form {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
protected override void InitializeAction() {
this.btypeid1 = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypeid1");
this.btypeid2 = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypeid2");
this.kfullname = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("kfullname");
this.p1 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p1");
this.p2 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p2");
this.costprice = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("costprice");
this.p3 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p3");
this.p4 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p4");
this.gfullname = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("gfullname");
this.p5 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p5");
this.jfullname = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("jfullname");
this.p6 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p6");
this.nuser = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("nuser");
this.p7 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p7");
this.p8 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p8");
this.p9 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p9");
this.p10 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p10");
this.p11 = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("p11");
global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
SerialDealModify1Action action = (SerialDealModify1Action)this.Action;
__button1.Click += action.doConfirm;
}

#region Locals

/// <summary>
/// The control btypeid1.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField btypeid1;

/// <summary>
/// The control btypeid2.
/// </summary>
internal global::Galbenia.Windows.Controls.HiddenField btypeid2;

/// <summary>
/// The control kfullname.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit kfullname;

/// <summary>
/// The control p1.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p1;

/// <summary>
/// The control p2.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p2;

/// <summary>
/// The control costprice.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit costprice;

/// <summary>
/// The control p3.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p3;

/// <summary>
/// The control p4.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p4;

/// <summary>
/// The control gfullname.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit gfullname;

/// <summary>
/// The control p5.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p5;

/// <summary>
/// The control jfullname.
/// </summary>
internal global::Galbenia.Windows.Controls.XWSelectorEdit jfullname;

/// <summary>
/// The control p6.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p6;

/// <summary>
/// The control nuser.
/// </summary>
internal global::Galbenia.Windows.Controls.TextEdit nuser;

/// <summary>
/// The control p7.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p7;

/// <summary>
/// The control p8.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p8;

/// <summary>
/// The control p9.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p9;

/// <summary>
/// The control p10.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p10;

/// <summary>
/// The control p11.
/// </summary>
internal global::Galbenia.Windows.Controls.HPanel p11;
#endregion

#region Ctor
/// <summary>
/// Initialize a new instance of the <see cref="SerialDealModify1Form"/> class.
/// </summary>
public SerialDealModify1Form() {
}
#endregion
}
}
