/*
 * Page action that loads its form from the Other/SelVipCardPhoto.gaml layout and pairs it with the
 * SelVipCardPhoto service proxy. Both constructors and Initialize simply defer to the base class.
 */
namespace CarpaClient.Other
{
using System.Json;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;

public class SelVipCardPhotoAction : PageAction<SelVipCardPhotoForm, SelVipCardPhotoServiceProxy>
{		
	public override void Initialize()
	{
		base.Initialize();
	}

	public SelVipCardPhotoAction(SelVipCardPhotoForm form) : base(form)
	{
	}
	
	public SelVipCardPhotoAction() : base() {}
	
	protected override SelVipCardPhotoForm CreateForm()
	{
		return GamlReader.LoadForm<SelVipCardPhotoForm>("Other/SelVipCardPhoto.gaml");
	}
}
}
