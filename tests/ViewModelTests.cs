using System;
using System.Collections.Generic;
using TorsaVex.Deployit.UI.ViewModels;
using Xunit;

namespace TorsaVex.Deployit.Tests
{
	public class ViewModelTests
	{
		class ServerViewModel : ErrorHandlingViewModel
		{
			public ServerViewModel(ErrorHandlingViewModel parent) : base(parent) { }

			public void SetErrors(string field, params string[] errors)
			{
				UpdateError(field, new List<string>(errors));
			}
		}

		[Fact]
		public void FieldErrorsReachIndexerErrorAndParent()
		{
			var parent = new ServerViewModel(null);
			var child = new ServerViewModel(parent);
			var changed = new List<string>();
			child.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

			child.SetErrors("Url", "Url is empty", "Url is not absolute");
			child.SetErrors("User", "User is empty");
			Assert.Equal("Url is empty" + Environment.NewLine + "Url is not absolute", child["Url"]);
			Assert.Null(child["Password"]);
			Assert.Equal(child["Url"] + Environment.NewLine + "User is empty", child.Error);
			Assert.Equal(child.Error, parent.Error);
			Assert.Contains("Error", changed);

			child.SetErrors("Url");
			Assert.Null(child["Url"]);
			Assert.Equal("User is empty", child.Error);
			child.SetErrors("User");
			Assert.Null(child.Error);
			Assert.Null(parent.Error);
		}
	}
}
