/*
 * Reads and writes network credentials for a server URI in one file under the user's local
 * application data folder, passing that path to EncryptedCredentialsXmlPersister.
 */
using System;
using System.Net;
using System.IO;

namespace TorsaVex.Deployit.Client.Credentials
{
	public class CredentialLocalStorageManager : ICredentialManager
	{
		private static string SettingFilePath
		{
			get
			{
				// Resolved again on every access rather than stored.
				var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				return Path.Combine(localAppData, "Torsavex", "Deployit", "credentials.data");
			}
		}

		public NetworkCredential Get(Uri serverUri)
		{
			return EncryptedCredentialsXmlPersister.Get(serverUri, SettingFilePath);
		}

		public void Set(Uri uri, NetworkCredential credentials)
		{
			EncryptedCredentialsXmlPersister.Set(uri, credentials, SettingFilePath);
		}

	}
}
