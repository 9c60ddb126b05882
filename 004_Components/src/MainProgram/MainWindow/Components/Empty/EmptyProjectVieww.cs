/*
 * Declares an empty public class with no members.
 */
namespace MainProgram.MainWindow.Components.Empty
{
    public class EmptyProjectVieww
    {
    }
}
