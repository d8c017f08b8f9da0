/*
 * Delegates for selector events. SelectorSetParams returns bool and takes a page URL and an Enter
 * flag, while the other three pass the sender, EventArgs and the selected IHashObject.
 */
using System;

namespace CarpaClient.Selector
{
	public delegate bool SelectorSetParams(object sender,String PageUrl, bool IsEnterPress);
	public delegate void SelectorAfterSelected(object sender, EventArgs e,Carpa.Collections.IHashObject selecteddata);
    public delegate void SelectorAfterEnterPress(object sender, EventArgs e, Carpa.Collections.IHashObject selecteddata);
    public delegate void SelectorActionAfterClosed(object sender, EventArgs e,Carpa.Collections.IHashObject selecteddata);
}
