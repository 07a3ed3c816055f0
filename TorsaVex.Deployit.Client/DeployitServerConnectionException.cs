/*
 * Exception for failures reaching the server; built from an AggregateException, it takes its
 * message from every nested exception.
 */
using System;
using System.Linq;

namespace TorsaVex.Deployit.Client {
	public class DeployitServerConnectionException : Exception {
		public DeployitServerConnectionException() : base() {
		}

		public DeployitServerConnectionException(string msg) : base(msg) {
		}

		public DeployitServerConnectionException(AggregateException ae): base(concatMessages(ae), ae) {

		}

		public DeployitServerConnectionException(string msg, AggregateException ae): base(msg, ae) {

		}

		/// <summary>
		/// A null aggregate gives an empty message; otherwise flattening merges nested aggregates,
		/// and each leaf's chain becomes one block, blocks separated by blank lines.
		/// </summary>
		private static string concatMessages(AggregateException ae) {
			if (ae == null)
				return "";

			var flattenedAE = ae.Flatten();
			return string.Join("\n\n", flattenedAE.InnerExceptions.Select(exc => getExceptionMessages("", exc)));
		}

		private static string getExceptionMessages(string seed, Exception e) {
			if (e != null) {
				// Walks the InnerException chain, adding a newline before each message, so
				// messages A then B give "\nA\nB".
				return getExceptionMessages(seed + "\n" + e.Message, e.InnerException);
			} else
				return seed;
		}
	}
}
