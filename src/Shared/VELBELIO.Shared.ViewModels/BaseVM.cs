using System;
using System.Linq.Expressions;

namespace VELBELIO.Shared.ViewModels
{
    /// <summary>Base of the view models that name their properties as expressions: RaisePropertyChanged(() => Title).</summary>
    public class BaseVM : ViewModelBase
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }
}
