using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

namespace XAMLBrowser
{
	/// <summary>
	/// This class handles the settings for the XamlBrowser and acts as an interface
	/// into the serialization process.
	/// </summary>
	[Serializable]
	public class XamlSettings
	{
		/// <summary>
		/// Public fields are what gets serialised into the settings file.
		/// </summary>
		public long   securityFlags     = 0;
		public string homeURL           = "";
		public string language          = "";
		public Proxy proxy             = null;
		public Link[] favorites         = null;

		public XamlSettings() : base()
		{
			proxy = new Proxy();
			// The default home page is Main.xaml beside the executable.
			homeURL = Path.GetDirectoryName(Application.ExecutablePath) + "\\Main.xaml"; 
		}

		public void AddFavorite(string url)
		{
            ResourceManager rm = new ResourceManager("XAMLBrowser.Strings", GetType().Assembly);
			bool add = true;

            //
			//Check Null and empty string
            //
			if(url == null || url.Trim().Length==0) return;

            //
			//Does it exist already?
            //
			if (FavoriteExist(url))
			{
				string message = rm.GetString("AddFavorite.Text");
                  string caption = rm.GetString("AddFavorite");
				DialogResult result;

				// Displays the MessageBox.
				result = MessageBox.Show ( message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2 );
                add = (result == DialogResult.Yes);
			}

			if(add == true)
			{
				string[] strTemp = url.Split('/');
				Link link = new Link();
				link.name = strTemp[strTemp.Length-1];
				link.url  = url;
				AddFavorite(link);
			}
		}

		public void AddFavorite(Link link)
		{
			// The array grows by one per add, keeping insertion order with the newest entry last.
			if (FavoritesCount==0) 
				favorites = new Link[1];
			else 
			{
				Link[] aux    = new Link[favorites.Length];
				favorites.CopyTo(aux,0);   
				favorites = new Link[favorites.Length + 1];
				aux.CopyTo(favorites,0);
				// Release
				aux=null;
			}
			favorites[favorites.Length - 1] = link;
		}

		public bool FavoriteExist(string url)
		{
			for(int i=0; i < FavoritesCount; i++)
			{
				// This is an exact, case-sensitive string match.
				if(favorites[i].url == url) return true;
			}
			return false;
			}

		public Link FavoritesIndex(int i)
		{
			// i must lie in 0..FavoritesCount-1.
			if(favorites[i].GetType()==typeof(Link))
			{
				return favorites[i];
			}		
			return null;
		}

		public int FavoritesCount
		{
			get 
			{ 
				// A null array counts as zero favourites.
				if(favorites != null)
					return favorites.Length;
				else
					return 0;
			}
			}

		/// <summary>
		/// Get currently selected language
		/// </summary>
		public string Language 
		{ 
			get 
			{
				// This getter may open a modal dialog. A chosen language is stored; cancelling
				// returns "en-US" without storing it.
				if (XAMLBrowser.Language.IsSupported(language)) return language;
				// if the current language is not supported by the player
				// ask the user to select a new one
				LanguageDlg langDlg = new LanguageDlg ();
				if (langDlg.ShowDialog() == DialogResult.OK) 
				{
					language = langDlg.Language;
					return language;
				}
				// if the user has cancelled, go by the default value
				return "en-US"; 
			}
		}


		////////////////////////////////////////////////////////////////////////
		/// <summary>
		///	Returns the path to the settings file
		/// </summary>
		public static string FileFullPath()
		{
			return Path.GetDirectoryName(Application.ExecutablePath) + "\\UserSettings.xml";
		}

	}

	/// <summary>
	/// Simple container for an http link
	/// </summary>
	[Serializable]
	public class Link
	{		
		public string name;
		public string url;
		public Link(){}

	}

	/// <summary>
	/// Simple container for a proxy
	/// </summary>
	[Serializable]
	public class Proxy
	{
		public string address  = "";
		public string port     = "";
		public string username = "";
		public string password = "";

		public Proxy() : base() {}

		/// <summary>
		/// A proxy is used only when the address is non-empty.
		/// </summary>
		public bool Required()
		{
			return address.Length>0;
		}

		public bool CredentialsRequired()
		{
			return username.Length>0;
		}

		public string Url()
		{
			// An address of " proxy " with port "8080" gives "http://proxy:8080"; an address that
			// names its scheme keeps it.
			return address.Length>0 ? (address.IndexOf("://") == -1 ? "http://" : "") + address.Trim() + ":" + port : "";
		}

		public Uri Address()
		{
			// Call this only when Required() is true, since new Uri("") throws.
			return new Uri(Url());
		}

		public NetworkCredential Credentials()
		{
			return new NetworkCredential(username,password);
		}
	}
}
