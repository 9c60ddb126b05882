/*
 * Carries no data; the type of the object is the whole request.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class HelpRequestMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HelpRequestMessage()
        {
        }
    }
}
