/*
 * Holds a boolean result for a close request, and the result can be changed after construction.
 */
namespace Components.ViewModel.Messages
{
    public class CloseRequestMessage
    {
        private bool _Result;
        public bool Result 
        { 
            get => _Result; 
            set => _Result = value; 
        }
        /// <summary>
        /// Leaves Result at the bool default, false.
        /// </summary>
        public CloseRequestMessage() { }

        public CloseRequestMessage(bool result)
        {
            Result = result;
        }
    }
}
