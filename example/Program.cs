using System;
using System.Collections.Generic;
using System.Net;
using TorsaVex.Deployit.Client.Credentials;
using TorsaVex.Deployit.UI.ViewModels;

namespace TorsaVex.Deployit.Example
{
	class ServerSettingsViewModel : ErrorHandlingViewModel
	{
		public static readonly string[] Fields = { "Server", "User", "Password" };

		public ServerSettingsViewModel(string[] values) : base(null)
		{
			for (int i = 0; i < Fields.Length; i++)
			{
				UpdateError(Fields[i], values[i].Length == 0 ? new List<string> { Fields[i] + " is empty" } : null);
			}
		}
	}

	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 1 && args.Length != 3)
			{
				Console.Error.WriteLine("usage: Example.exe <server-url> [<user> <password>]");
				return 2;
			}
			if (args.Length == 3)
			{
				var settings = new ServerSettingsViewModel(args);
				if (settings.Error != null)
				{
					foreach (var field in ServerSettingsViewModel.Fields)
					{
						var message = settings[field];
						if (message != null)
						{
							Console.WriteLine(message);
						}
					}
					return 1;
				}
				new CredentialLocalStorageManager().Set(new Uri(args[0]), new NetworkCredential(args[1], args[2]));
			}
			var saved = new CredentialLocalStorageManager().Get(new Uri(args[0]));
			Console.WriteLine(saved == null ? "No credentials saved for " + args[0] : "User saved for " + args[0] + ": " + saved.UserName);
			return 0;
		}
	}
}
