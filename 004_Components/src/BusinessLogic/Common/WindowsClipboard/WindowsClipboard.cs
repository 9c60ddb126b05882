/*
 * Exposes the WPF System.Windows.Clipboard through the IWindowsClipboard service, so callers can
 * set text on it or clear it without referring to WPF directly.
 */
using Components.ViewModel.Common.Services;

namespace BusinessLogic.Common.WindowsClipboard
{
    public class WindowsClipboard : Components.ViewModel.Common.Services.IWindowsClipboard
    {
        public WindowsClipboard() { }

        public void SetText(string text)
        {
            System.Windows.Clipboard.SetText(text);
        }

        public void Clear()
        {
            System.Windows.Clipboard.Clear();
        }
    }
}
