/*
 * Contract for reading and storing network credentials, each keyed by a server URI.
 */
using System;
using System.Net;

namespace TorsaVex.Deployit.Client.Credentials
{
	public interface ICredentialManager
	{
		NetworkCredential Get(Uri serverUri);
		void Set(Uri uri, NetworkCredential credentials);
	}
}
