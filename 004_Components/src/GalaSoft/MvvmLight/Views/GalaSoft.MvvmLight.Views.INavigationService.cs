namespace GalaSoft.MvvmLight.Views
{
    /// <summary>
    /// This interface is used to navigate to a specific
    /// page with a specific navigation style (a.k.a
    /// a "navigation transition"). It also supports
    /// navigation backwards using the GoBack method.
    /// <para>Before navigating, one must register each page
    /// with the NavigationService using the "Configure" method.</para>
    /// <para>Do not use this service if you are not using page navigation
    /// (e.g. Silverlight pages in a Frame).</para>
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Gets the key corresponding to the currently displayed
        /// view model (or null if no view model is displayed).
        /// </summary>
        string CurrentPageKey
        {
            // Null when no page is displayed, so callers must check for null before using the key.
            get;
        }

        /// <summary>
        /// If possible, discards the current page and displays the
        /// previous page on the navigation stack.
        /// </summary>
        void GoBack();

        /// <summary>
        /// Navigates to the page registered by the passed key.
        /// </summary>
        /// <remarks>
        /// Example of key: "FirstPage".
        /// </remarks>
        /// <param name="pageKey">The key corresponding to the page
        /// that should be displayed</param>
        void NavigateTo(string pageKey);

        /// <summary>
        /// Navigates to the page registered by the passed key
        /// and passes a navigation parameter to the new page.
        /// Note that the parameter can be passed only when the
        /// page is created (in other words the page cannot be already
        /// created).
        /// </summary>
        /// <remarks>
        /// Example of key: "FirstPage".
        /// </remarks>
        /// <param name="parameter">The parameter that should be passed to
        /// the new page.</param>
        /// <param name="pageKey">The key corresponding to the page
        /// that should be displayed</param>
        void NavigateTo(string pageKey, object parameter);
    }
}
