/*
 * Carries the upload service's result hash to OnCreateFileSuccess handlers.
 */
using Carpa.Collections;
using System;

namespace CarpaClient.Base
{
	public class OnCreateFileSuccessEventArgs : EventArgs
	{
		public IHashObject result { get; set; }
		public OnCreateFileSuccessEventArgs(IHashObject result)
		{
			this.result = result;
		}
	}
}
