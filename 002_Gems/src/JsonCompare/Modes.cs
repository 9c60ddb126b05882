/*
 * Enumerations choosing the kind of change and the output format.
 */
namespace JsonCompare
{
    public enum ChangeMode
    {
        Changed,
        Added,
        Removed
    }

    public enum OutputMode
    {
        Symbol,

        Detailed
    }
}
