/*
 * Links view model types to view types in WPF. RegisterView puts a DataTemplate under a
 * DataTemplateKey for the view model type into the application resources, so WPF creates the view
 * type for content of that view model type. A static list records the registered view model types,
 * and IsViewModelRegistered checks that list. All state is static and shared by every caller.
 */
namespace Components.ViewModel.ViewLocator
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Components.ViewModel.Common;

    public sealed class ViewLocator
    {
        private static readonly List<Type> RegisteredViewModels = new List<Type>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewLocator()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterView<TViewModel, TView>()
        {
            var viewModelType = typeof (TViewModel);
            var viewType = typeof (TView);

            var factory = new FrameworkElementFactory(viewType);
            var template = new DataTemplate();
            template.DataType = viewModelType.FullName;
            template.VisualTree = factory;

            DataTemplateKey key = new DataTemplateKey(viewModelType);

            if (Application.Current != null)
            {
                // The first registration wins; a repeat only prints a warning and changes neither
                // the resources nor the list.
                if (Application.Current.Resources.Contains(key))
                {
                    DebugProviderSettings.Print(
                        "Custom Warning",
                        string.Format("View for '{0}' already exists. Add is skipped.", viewModelType.Name));
                }
                else
                {
                    Application.Current.Resources.Add(key, template);
                    RegisteredViewModels.Add(viewModelType);
                }
            }
            else
            {
                // With no Application running, nothing goes into the resources but the type is
                // still listed, and repeated calls add it again.
                RegisteredViewModels.Add(viewModelType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsViewModelRegistered(Type viewModelType)
        {
            // Only the exact type matches, so a subclass of a registered view model is reported as
            // not registered.
            if (RegisteredViewModels.Contains(viewModelType))
            {
                return true;
            }

            return false;
        }
    }
}
