/*
 * Carries one flag saying whether silent mode is switched on; it is false until set.
 */
namespace MainProgram.Common.Messages
{
    public class SilentModeMessage
    {
        private bool _SilentModeActivated;

        public bool SilentModeActivated
        {
            get
            {
                return this._SilentModeActivated;
            }
            set
            {
                this._SilentModeActivated = value;
            }
        }
    }
}
