/*
 * Holds no data; only the type of the message carries meaning.
 */
namespace MainProgram.Common.Messages
{
    public class RestartApplicationMessage
    {
    }
}
