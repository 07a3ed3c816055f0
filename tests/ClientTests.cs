using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TorsaVex.Deployit.Client;
using TorsaVex.Deployit.Client.Credentials;
using TorsaVex.Deployit.Client.Http;
using Xunit;

namespace TorsaVex.Deployit.Tests
{
	public class ClientTests
	{
		[Fact]
		public void CredentialStoreKeepsEncryptedCredentialsPerServer()
		{
			var dataHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
			var manager = new CredentialLocalStorageManager();
			manager.Set(new Uri("http://alpha:4516/deployit"), new NetworkCredential("admin", "alpha-secret"));
			manager.Set(new Uri("https://beta/deployit"), new NetworkCredential("deployer", "beta-secret"));
			manager.Set(new Uri("http://alpha:4516/deployit"), new NetworkCredential("admin", "alpha-changed"));

			var store = new CredentialLocalStorageManager();
			Assert.Equal("alpha-changed", store.Get(new Uri("HTTP://ALPHA:4516/deployit")).Password);
			var beta = store.Get(new Uri("HTTPS://Beta/deployit"));
			Assert.Equal("deployer", beta.UserName);
			Assert.Equal("beta-secret", beta.Password);
			Assert.Null(store.Get(new Uri("http://gamma/deployit")));
			var file = Path.Combine(dataHome, "Torsavex", "Deployit", "credentials.data");
			Assert.DoesNotContain("beta-secret", Encoding.UTF8.GetString(File.ReadAllBytes(file)));

			File.WriteAllText(file, "not a store");
			Assert.Null(store.Get(new Uri("https://beta/deployit")));
			Assert.ThrowsAny<Exception>(() => store.Set(new Uri("https://beta/deployit"), new NetworkCredential("a", "b")));
		}

		[Fact]
		public void ConnectionExceptionJoinsFlattenedMessageChains()
		{
			var ae = new AggregateException(
				new Exception("outer", new Exception("inner")),
				new AggregateException(new Exception("nested")));
			var e = new DeployitServerConnectionException(ae);
			Assert.Equal("\nouter\ninner\n\n\nnested", e.Message);
			Assert.Same(ae, e.InnerException);
		}

		[Fact]
		public void QueryParametersCompareEveryField()
		{
			var a = new CIQueryParameters { Page = 1 };
			Assert.True(a.Equals(new CIQueryParameters { Page = 1 }));
			Assert.False(a.Equals(new CIQueryParameters { Page = 1, ResultPerPage = 10 }));
			Assert.False(a.Equals(new CIQueryParameters { Page = 1, Pattern = "x" }));
			Assert.False(a.Equals(new CIQueryParameters { Page = 2 }));
			Assert.False(a.Equals(null));
		}

		[Fact]
		public void CachedValueFetchesOncePerInputUntilExpired()
		{
			int calls = 0;
			var cache = new CachedValue<string, string>(s => s + ++calls, TimeSpan.FromHours(1));
			Assert.Equal("a1", cache.GetValue("a"));
			Assert.Equal("a1", cache.GetValue("a"));
			Assert.Equal("b2", cache.GetValue("b"));

			var expired = new CachedValue<string, string>(s => s + ++calls, TimeSpan.Zero);
			Assert.Equal("a3", expired.GetValue("a"));
			Assert.Equal("a4", expired.GetValue("a"));
		}

		[Fact]
		public async Task DeleteProviderSendsDeleteToTheRequestedPath()
		{
			var tcp = new TcpListener(IPAddress.Loopback, 0);
			tcp.Start();
			int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
			tcp.Stop();
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			try
			{
				var task = new DeleteHttpResponseProvider().GetTask(new HttpClient(), "http://127.0.0.1:" + port + "/repository/ci/App");
				var context = listener.GetContext();
				Assert.Equal("DELETE", context.Request.HttpMethod);
				Assert.Equal("/repository/ci/App", context.Request.Url.AbsolutePath);
				context.Response.StatusCode = 204;
				context.Response.Close();
				Assert.Equal(HttpStatusCode.NoContent, (await task).StatusCode);
			}
			finally
			{
				listener.Close();
			}
		}
	}
}
