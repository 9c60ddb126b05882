/*
 * Selects manufacturing information kinds: PartDescription is 0, ExportFile 1.
 */
namespace MainProgram.MainWindow.Components.Gear
{
    public enum ManufacturingInformationEnum
    {
        PartDescription,
        ExportFile
    }
}
