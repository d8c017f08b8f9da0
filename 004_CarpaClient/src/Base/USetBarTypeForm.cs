/*
 * Gives a grid form three commands: InitializeAction looks up the grid and three buttons by name
 * and binds their clicks to Add, Edit and Del on USetBarTypeAction. The grid itself gets no
 * handler here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class USetBarTypeForm : Form
{
    internal XWGrid grid;
    internal Button btnAdd;
    internal Button btnEdit;
    internal Button btndel;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
        this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
        this.btndel = base.GetControl<Galbenia.Windows.Controls.Button>("btndel");
        // The casts to ButtonBase select the type whose Click event is subscribed; this cast, by
        // contrast, throws InvalidCastException if Action is any other type.
        CarpaClient.Base.USetBarTypeAction __intern__action = ((CarpaClient.Base.USetBarTypeAction)(this.Action));
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnAdd)).Click += new System.EventHandler(__intern__action.Add);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnEdit)).Click += new System.EventHandler(__intern__action.Edit);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btndel)).Click += new System.EventHandler(__intern__action.Del);
    }
	}
}
