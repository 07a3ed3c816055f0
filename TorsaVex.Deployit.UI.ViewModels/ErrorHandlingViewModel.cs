/*
 * Keeps validation messages per property name and exposes them through IDataErrorInfo. Subclasses
 * call UpdateError, which stores or clears one property's list, rebuilds the combined Error text,
 * raises change notifications and forwards the same key and list up the parent chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;

namespace TorsaVex.Deployit.UI.ViewModels
{
  public class ErrorHandlingViewModel : NotificationObject, IDataErrorInfo
  {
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
      // Null or empty input removes the key, so the indexer returns null for it.
      if (errorList == null || errorList.Count == 0)
      {
        _errorList.Remove(key);
      }
      else
      {
        _errorList[key] = errorList;
      }
      // Joins messages from all keys; none yields null, not an empty string.
      var messages = _errorList.Values.SelectMany(errors => errors).ToList();
      _error = messages.Count == 0 ? null : string.Join(Environment.NewLine, messages);
      RaisePropertyChanged(key);
      RaisePropertyChanged("Error");
      if (_parentViewModel != null)
      {
        _parentViewModel.UpdateError(key, errorList);
      }
    }

    public string Error
    {
      get { return _error; }
    }

    public string this[string columnName]
    {
      get
      {
        List<string> errors;
        return _errorList.TryGetValue(columnName, out errors) ? string.Join(Environment.NewLine, errors) : null;
      }
    }
  }
}
