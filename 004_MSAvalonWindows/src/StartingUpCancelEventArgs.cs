/*
 * Carries a Cancel flag through CancelEventArgs, adding no members of its own.
 */
using System.ComponentModel;

namespace MSAvalon.Windows
{
	public class StartingUpCancelEventArgs : CancelEventArgs
	{		
		public StartingUpCancelEventArgs() : base()
		{
		}
	}
}
