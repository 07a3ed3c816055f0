/*
 * Result of a server call that pairs the HTTP status and a success flag with a typed payload and a
 * typed error, read-only outside the class.
 */
using System.Net;

namespace TorsaVex.Deployit.Client.Http
{
	internal class ComplexServerResponse<TOutput, TError>
    {
		public HttpStatusCode StatusCode { get; private set; }
		public bool IsSuccessfull { get; private set; }
		public TOutput Data { get; private set; }
		public TError Error { get; private set; }

		public ComplexServerResponse(HttpStatusCode statusCode, bool isSuccessfull, TOutput data, TError error)
		{
			this.StatusCode = statusCode;
			this.IsSuccessfull = isSuccessfull;
			this.Data = data;
			this.Error = error;
		}
    }
}
