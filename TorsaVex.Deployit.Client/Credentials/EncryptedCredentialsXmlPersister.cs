/*
 * Keeps one user name and password per server in an XML document with a Servers root, where each
 * Server element has a url attribute and UserName and Password children. The document is encrypted
 * with Windows DPAPI under the current user scope and stored as a single file. Set reads and
 * decrypts the existing file, adds or updates the matching Server element, then re-encrypts and
 * rewrites the whole file. Get decrypts the file and looks up one entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
namespace TorsaVex.Deployit.Client.Credentials
{
	internal static class EncryptedCredentialsXmlPersister
	{
		private static void SaveCredentialDocument(XDocument document, string filePath)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document", "document is null.");
			}
			byte[] data = Encoding.UTF8.GetBytes(document.ToString());
			// Only the same Windows user account can decrypt the result, and no extra entropy is
			// passed, so Unprotect must also pass null.
			byte[] encryptedData = ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
			var dir = Path.GetDirectoryName(filePath);
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			File.WriteAllBytes(filePath, encryptedData);
		}
		private static XDocument GetCredentialDocument(string filePath)
		{
			// A missing file means nothing is stored yet, so callers get null, the same as an
			// empty store.
			if (!File.Exists(filePath)) {
				return null;
			}
			byte[] encryptedData = File.ReadAllBytes(filePath);
			byte[] data = ProtectedData.Unprotect(encryptedData, null, DataProtectionScope.CurrentUser);
			string documentData = Encoding.UTF8.GetString(data);
			return XDocument.Parse(documentData);
		}
		private static XElement FindServerNode(XDocument document, System.Uri serverUri)
		{
			if (document != null && document.Root != null)
			{
				// Takes the first match, so duplicate entries after the first are ignored; a
				// Server element without a valid url attribute throws here.
				return (from serverNode in document.Root.Elements("Server")
					let url = serverNode.Attribute("url").Value
					let uri = new System.Uri(url)
					where System.Uri.Compare(uri, serverUri, System.UriComponents.AbsoluteUri, System.UriFormat.SafeUnescaped, System.StringComparison.InvariantCultureIgnoreCase) == 0
					select serverNode).FirstOrDefault();
			}
			return null;
		}
		public static System.Net.NetworkCredential Get(System.Uri serverUri, string filePath)
		{
			if (serverUri == null)
			{
				throw new ArgumentNullException("serverUri", "serverUri is null.");
			}
			// Any failure here returns null, the same as no entry. This covers an unreadable file,
			// a file encrypted by another user, malformed XML and missing child elements.
			try
			{
				XDocument document = GetCredentialDocument(filePath);
				var serverNode = FindServerNode(document, serverUri);
				if (serverNode == null)
				{
					return null;
				}
				String username = serverNode.Element("UserName").Value;
				String password = serverNode.Element("Password").Value;
				return new System.Net.NetworkCredential(username, password);
			}
			catch
			{
				return null;
			}
		}
		public static void Set(System.Uri uri, System.Net.NetworkCredential credentials, string filePath)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri", "uri is null.");
			}
			if (credentials == null)
			{
				throw new ArgumentNullException("credentials", "credentials is null.");
			}
			// Unlike in Get, decryption and parse errors are not caught here, so a corrupt file
			// makes Set throw instead of being overwritten.
			var document = GetCredentialDocument(filePath);

			if (document == null)
			{
				document = new XDocument(new XElement("Servers"));
			}

			if (document.Root == null)
			{
				document.Add(new XElement("Servers"));
			}
			var serverNode = FindServerNode(document, uri);
			if (serverNode == null)
			{
				// The url is stored as uri.ToString(), and FindServerNode parses that text again
				// on later lookups.
				serverNode = new XElement("Server", new XAttribute("url", uri.ToString()), new XElement("UserName", credentials.UserName), new XElement("Password", credentials.Password));
				document.Root.Add(serverNode);
			}
			else
			{
				serverNode.Element("UserName").Value = credentials.UserName;
				serverNode.Element("Password").Value = credentials.Password;
			}
			SaveCredentialDocument(document, filePath);
		}
	}
}
