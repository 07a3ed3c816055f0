/*
 * Contract for getting an asynchronous HTTP response from a given client and request string.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace TorsaVex.Deployit.Client.Http {
	interface IHttpResponseProvider {
		Task<HttpResponseMessage> GetTask(HttpClient httpClient, string request);
	}
}
