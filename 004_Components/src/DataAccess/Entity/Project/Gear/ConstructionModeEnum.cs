/*
 * Lists three construction modes: new part, appended on a shaft, or negative body.
 */
namespace DataAccess.Entity.Project.Gear
{
	public enum ConstructionModeEnum
	{
		NewPart,
		AppendOnShaft,
		NegativeBody
	}
}
