/*
 * Page action for the serial-state selection form, which loads Serial/SerialStateSelect.gaml and
 * adds nothing beyond the base PageAction behaviour.
 */
using CarpaServer.Serial;
using CarpaServer.Serial.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Serial;
namespace CarpaClient.Serial
{
	public class SerialStateSelectAction : PageAction<SerialStateSelectForm, SerialStateSelectServiceProxy>
	{
		/// <summary>
		/// Kept as an override point; it only runs the base initialization.
		/// </summary>
		public override void Initialize()
		{	
			base.Initialize();	
		}
		
		
		public SerialStateSelectAction(SerialStateSelectForm form) : base(form) { }
		public SerialStateSelectAction() { }

		protected override SerialStateSelectForm CreateForm()
		{
			return GamlReader.LoadForm<SerialStateSelectForm>("Serial/SerialStateSelect.gaml");
		}
	}
}
