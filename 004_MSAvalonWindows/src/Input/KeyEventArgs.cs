/*
 * Converts a Windows Forms key event into this library's Key value through a one-to-one switch
 * over the WinForms Keys enumeration, and keeps the source event for internal use. The conversion
 * runs once, in the constructor. After that, Key is a plain public field that callers may
 * overwrite. Any key code the switch does not list becomes Key.None, which is also the value the
 * parameterless constructor gives, so None can mean either that no event was wrapped or that the
 * key was not mapped.
 */
using winformsKeyEvent = System.Windows.Forms.KeyEventArgs;

namespace MSAvalon.Windows.Input
{
	public class KeyEventArgs
	{
		/// <summary>
		/// Only the event-taking constructor sets this field, so it stays null when the
		/// parameterless constructor is used.
		/// </summary>
		internal winformsKeyEvent WindowsFormKeyEvent;
		/// <summary>
		/// Set from the event's KeyCode, which is the key with the Shift, Control and Alt modifier
		/// bits masked off, so this field carries no modifier state.
		/// </summary>
		public Key Key;
		
		/// <summary>
		/// A null event throws at the KeyCode read, before either field is assigned.
		/// </summary>
		public KeyEventArgs(winformsKeyEvent e)
		{
			Key = GetKey(e.KeyCode);
			WindowsFormKeyEvent = e;
		}
		public KeyEventArgs()
		{
			Key = Key.None;
		}

		/// <summary>
		/// Matches by exact value. The WinForms enumeration gives several names to one value (Enter
		/// and Return, PageUp and Prior, CapsLock and Capital, for example), so each value can
		/// appear in only one case, and the name written there stands for all of its aliases.
		/// </summary>
		private Key GetKey(System.Windows.Forms.Keys key)
		{
			switch (key)
			{
				// None is mapped explicitly, and it gives the same result the default branch
				// would.
				case System.Windows.Forms.Keys.None: return Key.None;
				case System.Windows.Forms.Keys.Cancel: return Key.Cancel;
				case System.Windows.Forms.Keys.Back: return Key.Back;
				case System.Windows.Forms.Keys.Tab: return Key.Tab;
				case System.Windows.Forms.Keys.LineFeed: return Key.LineFeed;
				case System.Windows.Forms.Keys.Clear: return Key.Clear;
				// Enter shares its value with Return in WinForms, and this case maps it to
				// Key.Return.
				case System.Windows.Forms.Keys.Enter: return Key.Return;
				case System.Windows.Forms.Keys.Pause: return Key.Pause;
				case System.Windows.Forms.Keys.CapsLock: return Key.CapsLock;
				// The IME mode keys are mapped by name, and each case also catches the WinForms
				// aliases that share its value, such as KanaMode for HangulMode and HanjaMode for
				// KanjiMode.
				case System.Windows.Forms.Keys.HangulMode: return Key.HangulMode;
				case System.Windows.Forms.Keys.JunjaMode: return Key.JunjaMode;
				case System.Windows.Forms.Keys.FinalMode: return Key.FinalMode;
				case System.Windows.Forms.Keys.KanjiMode: return Key.KanjiMode;
				case System.Windows.Forms.Keys.Escape: return Key.Escape;
				case System.Windows.Forms.Keys.IMEConvert: return Key.IMEConvert;
				case System.Windows.Forms.Keys.IMENonconvert: return Key.IMENonconvert;
				case System.Windows.Forms.Keys.IMEModeChange: return Key.IMEModeChange;
				// Space and the navigation and editing keys map to the same names, with PageUp and
				// PageDown covering the Prior and Next aliases.
				case System.Windows.Forms.Keys.Space: return Key.Space;
				case System.Windows.Forms.Keys.PageUp: return Key.PageUp;
				case System.Windows.Forms.Keys.PageDown: return Key.PageDown;
				case System.Windows.Forms.Keys.End: return Key.End;
				case System.Windows.Forms.Keys.Home: return Key.Home;
				case System.Windows.Forms.Keys.Left: return Key.Left;
				case System.Windows.Forms.Keys.Up: return Key.Up;
				case System.Windows.Forms.Keys.Right: return Key.Right;
				case System.Windows.Forms.Keys.Down: return Key.Down;
				case System.Windows.Forms.Keys.Select: return Key.Select;
				case System.Windows.Forms.Keys.Print: return Key.Print;
				case System.Windows.Forms.Keys.Execute: return Key.Execute;
				case System.Windows.Forms.Keys.PrintScreen: return Key.PrintScreen;
				case System.Windows.Forms.Keys.Insert: return Key.Insert;
				case System.Windows.Forms.Keys.Delete: return Key.Delete;
				case System.Windows.Forms.Keys.Help: return Key.Help;
				// These are the top-row digits. The numeric keypad digits are separate values
				// further down, so the two stay distinct after conversion.
				case System.Windows.Forms.Keys.D0: return Key.D0;
				case System.Windows.Forms.Keys.D1: return Key.D1;
				case System.Windows.Forms.Keys.D2: return Key.D2;
				case System.Windows.Forms.Keys.D3: return Key.D3;
				case System.Windows.Forms.Keys.D4: return Key.D4;
				case System.Windows.Forms.Keys.D5: return Key.D5;
				case System.Windows.Forms.Keys.D6: return Key.D6;
				case System.Windows.Forms.Keys.D7: return Key.D7;
				case System.Windows.Forms.Keys.D8: return Key.D8;
				case System.Windows.Forms.Keys.D9: return Key.D9;
				// Letters map to the same letter without case, because key codes carry no Shift
				// information.
				case System.Windows.Forms.Keys.A: return Key.A;
				case System.Windows.Forms.Keys.B: return Key.B;
				case System.Windows.Forms.Keys.C: return Key.C;
				case System.Windows.Forms.Keys.D: return Key.D;
				case System.Windows.Forms.Keys.E: return Key.E;
				case System.Windows.Forms.Keys.F: return Key.F;
				case System.Windows.Forms.Keys.G: return Key.G;
				case System.Windows.Forms.Keys.H: return Key.H;
				case System.Windows.Forms.Keys.I: return Key.I;
				case System.Windows.Forms.Keys.J: return Key.J;
				case System.Windows.Forms.Keys.K: return Key.K;
				case System.Windows.Forms.Keys.L: return Key.L;
				case System.Windows.Forms.Keys.M: return Key.M;
				case System.Windows.Forms.Keys.N: return Key.N;
				case System.Windows.Forms.Keys.O: return Key.O;
				case System.Windows.Forms.Keys.P: return Key.P;
				case System.Windows.Forms.Keys.Q: return Key.Q;
				case System.Windows.Forms.Keys.R: return Key.R;
				case System.Windows.Forms.Keys.S: return Key.S;
				case System.Windows.Forms.Keys.T: return Key.T;
				case System.Windows.Forms.Keys.U: return Key.U;
				case System.Windows.Forms.Keys.V: return Key.V;
				case System.Windows.Forms.Keys.W: return Key.W;
				case System.Windows.Forms.Keys.X: return Key.X;
				case System.Windows.Forms.Keys.Y: return Key.Y;
				case System.Windows.Forms.Keys.Z: return Key.Z;
				// The left and right Windows keys and the context-menu key are kept apart as
				// separate values.
				case System.Windows.Forms.Keys.LWin: return Key.LWin;
				case System.Windows.Forms.Keys.RWin: return Key.RWin;
				case System.Windows.Forms.Keys.Apps: return Key.Apps;
				// The keypad digits map one-to-one. Whether NumLock is on is not taken into
				// account here.
				case System.Windows.Forms.Keys.NumPad0: return Key.NumPad0;
				case System.Windows.Forms.Keys.NumPad1: return Key.NumPad1;
				case System.Windows.Forms.Keys.NumPad2: return Key.NumPad2;
				case System.Windows.Forms.Keys.NumPad3: return Key.NumPad3;
				case System.Windows.Forms.Keys.NumPad4: return Key.NumPad4;
				case System.Windows.Forms.Keys.NumPad5: return Key.NumPad5;
				case System.Windows.Forms.Keys.NumPad6: return Key.NumPad6;
				case System.Windows.Forms.Keys.NumPad7: return Key.NumPad7;
				case System.Windows.Forms.Keys.NumPad8: return Key.NumPad8;
				case System.Windows.Forms.Keys.NumPad9: return Key.NumPad9;
				// Keypad operator keys, which stay distinct from the main-keyboard minus, plus and
				// period handled in the OEM group.
				case System.Windows.Forms.Keys.Multiply: return Key.Multiply;
				case System.Windows.Forms.Keys.Add: return Key.Add;
				case System.Windows.Forms.Keys.Separator: return Key.Separator;
				case System.Windows.Forms.Keys.Subtract: return Key.Subtract;
				case System.Windows.Forms.Keys.Decimal: return Key.Decimal;
				case System.Windows.Forms.Keys.Divide: return Key.Divide;
				// Every function key from F1 through F24 is listed, so none of them falls to the
				// default.
				case System.Windows.Forms.Keys.F1: return Key.F1;
				case System.Windows.Forms.Keys.F2: return Key.F2;
				case System.Windows.Forms.Keys.F3: return Key.F3;
				case System.Windows.Forms.Keys.F4: return Key.F4;
				case System.Windows.Forms.Keys.F5: return Key.F5;
				case System.Windows.Forms.Keys.F6: return Key.F6;
				case System.Windows.Forms.Keys.F7: return Key.F7;
				case System.Windows.Forms.Keys.F8: return Key.F8;
				case System.Windows.Forms.Keys.F9: return Key.F9;
				case System.Windows.Forms.Keys.F10: return Key.F10;
				case System.Windows.Forms.Keys.F11: return Key.F11;
				case System.Windows.Forms.Keys.F12: return Key.F12;
				case System.Windows.Forms.Keys.F13: return Key.F13;
				case System.Windows.Forms.Keys.F14: return Key.F14;
				case System.Windows.Forms.Keys.F15: return Key.F15;
				case System.Windows.Forms.Keys.F16: return Key.F16;
				case System.Windows.Forms.Keys.F17: return Key.F17;
				case System.Windows.Forms.Keys.F18: return Key.F18;
				case System.Windows.Forms.Keys.F19: return Key.F19;
				case System.Windows.Forms.Keys.F20: return Key.F20;
				case System.Windows.Forms.Keys.F21: return Key.F21;
				case System.Windows.Forms.Keys.F22: return Key.F22;
				case System.Windows.Forms.Keys.F23: return Key.F23;
				case System.Windows.Forms.Keys.F24: return Key.F24;
				// The lock keys, NumLock and Scroll; CapsLock is handled higher up.
				case System.Windows.Forms.Keys.NumLock: return Key.NumLock;
				case System.Windows.Forms.Keys.Scroll: return Key.Scroll;
				// Only the left and right variants of Shift, Control and Alt (Menu) are listed.
				// The generic ShiftKey, ControlKey and Menu values fall through to the default and
				// give Key.None.
				case System.Windows.Forms.Keys.LShiftKey: return Key.LShiftKey;
				case System.Windows.Forms.Keys.RShiftKey: return Key.RShiftKey;
				case System.Windows.Forms.Keys.LControlKey: return Key.LControlKey;
				case System.Windows.Forms.Keys.RControlKey: return Key.RControlKey;
				case System.Windows.Forms.Keys.LMenu: return Key.LMenu;
				case System.Windows.Forms.Keys.RMenu: return Key.RMenu;
				// The browser, volume, media and launch keys map one-to-one by name.
				case System.Windows.Forms.Keys.BrowserBack: return Key.BrowserBack;
				case System.Windows.Forms.Keys.BrowserForward: return Key.BrowserForward;
				case System.Windows.Forms.Keys.BrowserRefresh: return Key.BrowserRefresh;
				case System.Windows.Forms.Keys.BrowserStop: return Key.BrowserStop;
				case System.Windows.Forms.Keys.BrowserSearch: return Key.BrowserSearch;
				case System.Windows.Forms.Keys.BrowserFavorites: return Key.BrowserFavorites;
				case System.Windows.Forms.Keys.BrowserHome: return Key.BrowserHome;
				case System.Windows.Forms.Keys.VolumeMute: return Key.VolumeMute;
				case System.Windows.Forms.Keys.VolumeDown: return Key.VolumeDown;
				case System.Windows.Forms.Keys.VolumeUp: return Key.VolumeUp;
				case System.Windows.Forms.Keys.MediaNextTrack: return Key.MediaNextTrack;
				case System.Windows.Forms.Keys.MediaPreviousTrack: return Key.MediaPreviousTrack;
				case System.Windows.Forms.Keys.MediaStop: return Key.MediaStop;
				case System.Windows.Forms.Keys.MediaPlayPause: return Key.MediaPlayPause;
				case System.Windows.Forms.Keys.LaunchMail: return Key.LaunchMail;
				case System.Windows.Forms.Keys.SelectMedia: return Key.SelectMedia;
				case System.Windows.Forms.Keys.LaunchApplication1: return Key.LaunchApplication1;
				case System.Windows.Forms.Keys.LaunchApplication2: return Key.LaunchApplication2;
				// The OEM punctuation keys are mapped by their WinForms names, and the character
				// each one produces depends on the keyboard layout.
				case System.Windows.Forms.Keys.OemSemicolon: return Key.OemSemicolon;
				case System.Windows.Forms.Keys.Oemplus: return Key.Oemplus;
				case System.Windows.Forms.Keys.Oemcomma: return Key.Oemcomma;
				case System.Windows.Forms.Keys.OemMinus: return Key.OemMinus;
				case System.Windows.Forms.Keys.OemPeriod: return Key.OemPeriod;
				case System.Windows.Forms.Keys.OemQuestion: return Key.OemQuestion;
				case System.Windows.Forms.Keys.Oemtilde: return Key.Oem4;
				case System.Windows.Forms.Keys.OemOpenBrackets: return Key.OemOpenBrackets;
				case System.Windows.Forms.Keys.OemPipe: return Key.OemPipe;
				case System.Windows.Forms.Keys.OemCloseBrackets: return Key.OemCloseBrackets;
				case System.Windows.Forms.Keys.OemQuotes: return Key.OemQuotes;
				case System.Windows.Forms.Keys.Oem8: return Key.Oem8;
				case System.Windows.Forms.Keys.OemBackslash: return Key.OemBackslash;
				// The remaining rare keys, such as Attn, Play and Zoom, are mapped by name.
				case System.Windows.Forms.Keys.Attn: return Key.Attn;
				case System.Windows.Forms.Keys.Crsel: return Key.Crsel;
				case System.Windows.Forms.Keys.Exsel: return Key.Exsel;
				case System.Windows.Forms.Keys.EraseEof: return Key.EraseEof;
				case System.Windows.Forms.Keys.Play: return Key.Play;
				case System.Windows.Forms.Keys.Zoom: return Key.Zoom;
				case System.Windows.Forms.Keys.NoName: return Key.NoName;
				case System.Windows.Forms.Keys.Pa1: return Key.Pa1;
				case System.Windows.Forms.Keys.OemClear: return Key.OemClear;
				// Mouse-button codes, ProcessKey, Packet, the other unlisted values and any value
				// outside the enumeration all end up here as Key.None.
				default: return Key.None;
			}
		}
	}
}
