/*
 * Issues the request as an HTTP DELETE on the supplied HttpClient, returning the pending response
 * task.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace TorsaVex.Deployit.Client.Http {
	class DeleteHttpResponseProvider : IHttpResponseProvider {
		public Task<HttpResponseMessage> GetTask(HttpClient httpClient, string request) {
			return httpClient.DeleteAsync(request);
		}
	}
}
