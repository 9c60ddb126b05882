/*
 * A new token always starts busy; IsBusy stays true until some code sets it to false. Tokens are
 * created through CloseApplicationRequestMessage.AddNewWaitBeforeCloseToken.
 */
namespace MainProgram.Common.Messages
{
    public class WaitForThreadBeforeCloseToken
    {
        private bool _IsBusy;

        public WaitForThreadBeforeCloseToken()
        {
            this.IsBusy = true;
        }

        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                this._IsBusy = value;
            }
        }
    }
}
