/*
 * Cylindrical is 1 and Bevel is 2, so default(GearTypeEnum), which is zero, names neither value.
 */
namespace DataAccess.Entity.Project.Gear.Tooth
{
	public enum GearTypeEnum
	{
		Cylindrical = 1,
		Bevel = 2,
	}
}
