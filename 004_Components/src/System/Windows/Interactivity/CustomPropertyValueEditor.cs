namespace System.Windows.Interactivity
{
    /// <summary>
    /// Editors for custom trigger properties.
    /// </summary>
    public enum CustomPropertyValueEditor
    {
        Element,
        Storyboard,
        StateName,
        ElementBinding,
        PropertyBinding
    }
}
