/*
 * Keeps the application-wide main window, a resource table keyed by name and the StartingUp and
 * ShuttingDown handler lists. Handlers are reached only through the protected On methods, which a
 * subclass can override.
 */
using System.Collections;
using System.Windows.Forms;

namespace MSAvalon.Windows
{
	public class Application
	{
		internal System.Collections.Hashtable elementIdHashTable = new System.Collections.Hashtable();

		public static Application Current = null;


		private Window _mainWindow;

		private StartingUpCancelEventHandler _startingUp;
		private ShuttingDownEventHandler _shuttingDown;

		internal  System.Windows.Forms.Control XAMLUserControl;

		public Window MainWindow
		{
			get{ return this._mainWindow; }
			set{ this._mainWindow = value; }
		}

		public event StartingUpCancelEventHandler StartingUp
		{
			add{ this._startingUp += value; }
			remove{ this._startingUp -= value; }
		}

		public event ShuttingDownEventHandler ShuttingDown
		{
			add{ this._shuttingDown += value; }
			remove{ this._shuttingDown -= value; }
		}

		public object FindResource( object name )
		{
			// The Hashtable indexer returns null for a name that was never added, so a missing
			// resource comes back as null rather than an exception. A null name throws
			// ArgumentNullException.
			return this.elementIdHashTable[name];

		}

		protected virtual void OnShuttingDown(ShuttingDownEventArgs e)
		{
			// This is skipped when no handler is attached, because invoking a null delegate would
			// throw.
			if (_shuttingDown != null)
			{
				_shuttingDown( this, e );
			}
		}
		protected virtual void OnStartingUp(StartingUpCancelEventArgs e)
		{
			if (_startingUp != null)
			{
				_startingUp( this, e );
			}
		}
	}
}
