using System.Windows.Controls;

namespace MainProgram.Common.ExceptionHandler.ExceptionDetail
{
    public partial class DefaultExceptionView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Designer support requires this constructor to call InitializeComponent.
        /// </summary>
        public DefaultExceptionView()
        {
            // Dieser Aufruf ist für den Designer erforderlich.
            InitializeComponent();
        }

        #endregion
    }
}
