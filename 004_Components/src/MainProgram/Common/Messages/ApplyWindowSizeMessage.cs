/*
 * Carries a window height and width, both zero until set, since the constructor assigns nothing.
 */
namespace MainProgram.Common.Messages
{
    public class ApplyWindowSizeMessage
    {
        #region Constructors
        public ApplyWindowSizeMessage()
        {
        }
        #endregion

        #region Properties
        public double Height { get; set; }
        public double Width { get; set; }
        #endregion
    }
}
