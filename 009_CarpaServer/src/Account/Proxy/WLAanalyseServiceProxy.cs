/*
 * Proxy for WLAanalyseService with two warn-setup calls that differ only in their target:
 * WarnSetup sends one Btypeid string, WarnSetupMulti sends a list under the key BtypeData, and
 * both pass the limits as strings and report an int.
 */
namespace CarpaServer.Account.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class WLAanalyseServiceProxy : PageServiceProxy { 
		public WLAanalyseServiceProxy():
				base("CarpaServer/CarpaServer.Account.WLAanalyseService.ajax") {
		}

		public void WarnSetup(string Btypeid, string ARLimite, string APLimite, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("WarnSetup", new HashObject(new string[] { "Btypeid", "ARLimite", "APLimite" }, new object[] { Btypeid, ARLimite, APLimite }), onSuccess);
		}

		/// <summary>
		/// The IList goes into the argument map as one value under BtypeData, while ARLimite and
		/// APLimite keep the same keys as in WarnSetup.
		/// </summary>
		public void WarnSetupMulti(IList BtypeData, string ARLimite, string APLimite, WebServiceSucceedEventHandler<int> onSuccess) {
			base.Invoke<int>("WarnSetupMulti", new HashObject(new string[] { "BtypeData", "ARLimite", "APLimite" }, new object[] { BtypeData, ARLimite, APLimite }), onSuccess);
		}
	}
}
