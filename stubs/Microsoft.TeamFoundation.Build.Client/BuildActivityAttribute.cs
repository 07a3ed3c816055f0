// Stand-in for the team build client's activity attribute (that package is not served here):
// it only lets FakeActivity compile; no build agent reads it in this project.
using System;

namespace Microsoft.TeamFoundation.Build.Client
{
	public enum HostEnvironmentOption
	{
		All
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BuildActivityAttribute : Attribute
	{
		public BuildActivityAttribute(HostEnvironmentOption hostEnvironmentOption)
		{
		}
	}
}
