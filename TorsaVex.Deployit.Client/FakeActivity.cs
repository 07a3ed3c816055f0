/*
 * Build workflow activity allowed in every host environment, whose Execute does nothing.
 */
using System.Linq;
using Microsoft.TeamFoundation.Build.Client;
using System.Activities;

namespace TorsaVex.Deployit.Client
{
	[BuildActivity(HostEnvironmentOption.All)]
	public sealed class FakeActivity : CodeActivity
	{
		//do nothing
		protected override void Execute(CodeActivityContext context)
		{
		}
	}
}
