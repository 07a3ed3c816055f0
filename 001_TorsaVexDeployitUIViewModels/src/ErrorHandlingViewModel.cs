using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.Prism.ViewModel;

namespace TorsaVex.Deployit.UI.ViewModels
{
  /// <summary>
  /// IDataErrorInfo lets WPF bindings ask this screen model for validation messages per field.
  /// </summary>
  public class ErrorHandlingViewModel : NotificationObject, IDataErrorInfo
  {
    /// <summary>
    /// Keyed by field name, so one field can hold several messages.
    /// </summary>
    private Dictionary<string, List<string>> _errorList;
    private ErrorHandlingViewModel _parentViewModel;
    private string _error;

    public ErrorHandlingViewModel(ErrorHandlingViewModel parent)
    {
      _errorList = new Dictionary<string, List<string>>();
      _parentViewModel = parent;
    }

    protected void UpdateError(string key, List<string> errorList)
    {
    }

    public string Error
    {
      get { return _error; }
    }

    public string this[string columnName]
    {
      // WPF reads a null result as no error for that field.
      get { return null; }
    }
  }
}
