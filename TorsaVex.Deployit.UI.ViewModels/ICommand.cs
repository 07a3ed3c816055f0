/*
 * Declares an empty generic class with only a parameterless constructor.
 */
using System.Windows.Input;

namespace TorsaVex.Deployit.UI.ViewModels
{
  class ICommand<T>
  {
    public ICommand() { }
  }
}
