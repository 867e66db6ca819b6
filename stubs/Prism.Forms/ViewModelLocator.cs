// Stand-in for Prism.Forms' view-model locator (the package is not served here): only the
// AutowireViewModel attached property that the views set.
using System.Linq;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached(
            "AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        // Sets the view's BindingContext to a new BridaTra.ViewModels.<View>ViewModel from the view's
        // assembly; with none of that name, the context is left alone.
        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((newValue as bool?) != true)
                return;
            var viewType = bindable.GetType();
            var name = viewType.Namespace.Replace(".Views", ".ViewModels") + "." + viewType.Name + "ViewModel";
            var viewModelType = viewType.Assembly.GetType(name) ?? viewType.Assembly.GetTypes().FirstOrDefault(t => t.Name == viewType.Name + "ViewModel");
            if (viewModelType != null)
                bindable.BindingContext = System.Activator.CreateInstance(viewModelType);
        }
    }
}
