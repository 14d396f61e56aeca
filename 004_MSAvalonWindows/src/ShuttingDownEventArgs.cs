/*
 * Carries a Cancel flag through CancelEventArgs, adding no members of its own.
 */
using System.ComponentModel;

namespace MSAvalon.Windows
{
	public class ShuttingDownEventArgs : CancelEventArgs
	{		
		public ShuttingDownEventArgs() : base()
		{
		}
	}
}
