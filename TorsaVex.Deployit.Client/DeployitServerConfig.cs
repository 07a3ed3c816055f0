/*
 * Holds read/write and connection timeout values for server connections.
 */
namespace TorsaVex.Deployit.Client
{
	public class DeployitServerConfig {
		public int ReadWriteTimeout { get; set; }
		public int ConnectionTimeout { get; set; }
	}
}
