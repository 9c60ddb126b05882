using System.Windows.Controls;

namespace MainProgram.Common.ExceptionHandler.ExceptionDetail
{
    public partial class TimeOutExceptionView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Designer support requires this constructor to call InitializeComponent.
        /// </summary>
        public TimeOutExceptionView()
        {
            // Dieser Aufruf ist für den Designer erforderlich.
            InitializeComponent();
        }

        #endregion
    }
}
