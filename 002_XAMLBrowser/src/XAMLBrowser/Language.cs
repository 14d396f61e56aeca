using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Collections;

namespace XAMLBrowser
{
	/// <summary>
	/// This class acts as wrapper around a resource manager and culture to allow
	/// safe switching of languages in the app.
	/// </summary>
	public class Language
	{
		// this is our resource manager
		private static ResourceManager rm = new ResourceManager("XAMLBrowser.Strings", Assembly.GetExecutingAssembly());
		// These are the languages that are currently supported
		private static string[] _languages = new string[] { "en-US", "zh-TW" , "ja-JP" , "de-AT" , "it-CH"};

		private string _name;
		private string _code;

		/// <summary>
		/// Returns an ArrayList of Language objects encapsulating all the supported languages
		/// </summary>
		/// <param name="native"> if true native names are returned for the languages
		///                             otherwise language names are returned in the current culture
		/// </param>
		/// <returns>ArrayList - list of supported languages</returns>
		public static ArrayList Supported(bool native)
		{
			ArrayList langList = new ArrayList ();
			foreach (string code in _languages)
			{
				// List order follows _languages, with "en-US" first.
				langList.Add (new Language (code, native));	
			}
			return langList;
		}

		/// <summary>
		/// Returns true if specified language is supported
		/// </summary>
		/// <param name="langCode"> language of representation (i.e. en-US)</param>
		/// <returns></returns>
		public static bool IsSupported(string langCode)
		{
			foreach (string lang in _languages)
			{
				// The match is exact and case-sensitive, so "en-us" is not supported and null
				// returns false.
				if (lang == langCode) return true;	
			}
			return false;
		}


		/// <summary>
		/// Construct a Language object using the code as the identifier
		/// </summary>
		/// <param name="code"> a standard language code - i.e. en-US for US English, it-IT for Italian</param>
		/// <param name="native"> if true native names are returned for the languages
		///                             otherwise language names are returned in the current culture
		/// </param>
		public Language(string code, bool native) 
		{
			// An unknown code throws here, even when native is false.
			CultureInfo ci = new CultureInfo(code);
			_code = code;
			if (native==true) 
			{
				// We have to look for the language name in its respective resources
				_name = rm.GetString("Language."+code, ci);
			}
			else 
			{
				// Without a culture argument, the current UI culture's resources are used.
				_name = rm.GetString("Language."+code);
			}
		}

		/// <summary>
		/// Get a language name (in current culture)
		/// </summary>
		public string Name { get { return _name; } }
		/// <summary>
		/// Get the language code (en-US, it-CH ...)
		/// </summary>
		public string Code { get { return _code; } }

		/// <summary>
		/// List controls show this text. It is null when the resource string is missing.
		/// </summary>
		public override string ToString()
		{
			return _name;
		}

	}
}
