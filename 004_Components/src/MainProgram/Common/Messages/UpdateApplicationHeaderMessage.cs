/*
 * Carries the current document name, which is fixed once the message is built. The parameterless
 * constructor leaves the name as an empty string instead of null.
 */
namespace MainProgram.Common.Messages
{
    public class UpdateApplicationHeaderMessage
    {
        private string _CurrentDocumentName = "";

        public UpdateApplicationHeaderMessage()
        {
        }

        public UpdateApplicationHeaderMessage(string currentDocumentNameValue)
        {
            this._CurrentDocumentName = currentDocumentNameValue;
        }

        public string CurrentDocumentName
        {
            get
            {
                return this._CurrentDocumentName;
            }
        }
    }
}
