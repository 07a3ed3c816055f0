using System;
using System.Net;

namespace TorsaVex.Deployit.Client
{
	/// <summary>
	/// Exception if a REST call against the Deployit product fails.
	/// </summary>
	public class DeployitErrorException : Exception
	{
		
		/// <summary>
		/// Stays zero when built through a constructor that takes no status.
		/// </summary>
		public HttpStatusCode HttpStatus { get; set;}

		public DeployitErrorException() : base()
		{
		}

		public DeployitErrorException(string error) : base(error)
		{
		}

		public DeployitErrorException(HttpStatusCode httpStatus) : base()
		{
			HttpStatus = httpStatus;
		}
		
		public DeployitErrorException(HttpStatusCode httpStatus, String error) : base(error)
		{
			HttpStatus = httpStatus;
		}
	}
}
