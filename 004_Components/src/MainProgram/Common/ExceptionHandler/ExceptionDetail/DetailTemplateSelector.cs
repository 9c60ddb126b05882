/*
 * A WPF template selector that picks the exception detail view for an ExceptionDialogViewModel. It
 * walks the exception and its inner exceptions looking for a SqlException with number -2 or 11.
 * When it finds one, it uses the resource named TimeOutExceptionTemplate, and otherwise
 * DefaultExceptionTemplate. Both names are resolved from the container's resources.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace MainProgram.Common.ExceptionHandler.ExceptionDetail
{
    public class DetailTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement fe = container as FrameworkElement;
            ExceptionDialogViewModel dvm = item as ExceptionDialogViewModel;
            if (dvm != null && fe != null)
            {
                return GetExceptionDetailTemplate(dvm, fe);
            }
            // Items that are not an ExceptionDialogViewModel, or containers that are not a
            // FrameworkElement, get no template from this selector.
            return null;
        }

        private DataTemplate GetExceptionDetailTemplate(ExceptionDialogViewModel item, FrameworkElement fe)
        {
            DataTemplate template = null;
            Exception exception = item.Message.Exception;

            // A message without an exception skips the timeout check and goes straight to the
            // default template.
            if (exception != null)
            {
                if (IsTimeoutException(exception))
                {
                    template = GetTemplateByName(fe, "TimeOutExceptionTemplate");
                }
            }

            if (template == null)
            {
                template = GetTemplateByName(fe, "DefaultExceptionTemplate");
            }

            return template;
        }

        private bool IsTimeoutException(Exception ex)
        {
            var sqlEx = GetExceptionOrInnerOfType<SqlException>(ex);

            // Only the first SqlException found in the chain is checked. An inner SqlException
            // below it is not examined.
            if (sqlEx != null && (sqlEx.Number == -2 || sqlEx.Number == 11))
            {
                return true;
            }

            return false;
        }

        private T GetExceptionOrInnerOfType<T>(Exception ex) where T : Exception
        {
            var e = ex;
            var loopCount = 0;
            while (e != null)
            {
                var result = e as T;
                if (result != null)
                {
                    return result;
                }
                e = e.InnerException;
                // Bounds the walk: with loopCount rising from 0, the loop breaks after checking
                // the exception at depth 20, so at most 21 exceptions are tested.
                if (loopCount >= 20)
                {
                    break;
                }
                loopCount += 1;
            }
            return null;
        }

        private DataTemplate GetTemplateByName(FrameworkElement fe, string name)
        {
            // FindResource searches upward from fe through its resource scopes and throws when the
            // key is missing, so both template keys must be reachable from the container.
            return (DataTemplate)fe.FindResource(name);
        }
    }
}
