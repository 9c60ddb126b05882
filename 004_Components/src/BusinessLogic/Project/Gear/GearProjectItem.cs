/*
 * Wraps a gear project entity and, during construction, loads the tooth data named by the entity's
 * DataFullFileName through the tooth data DAO taken from the application's DAO factory. The loaded
 * tooth data is kept for the object's lifetime and exposed read-only, and IsBevelGear is derived
 * from its gear type.
 */
using BusinessLogic.Project.Base;
using DataAccess.Dao.Project.Gear;
using DataAccess.Entity.Project.Gear;
using DataAccess.Entity.Project.Gear.Tooth;
using System;
using System.Runtime.CompilerServices;

namespace BusinessLogic.Project.Gear
{
  public class GearProjectItem : BaseProjectEntityWrapper, IProjectItem
  {
    private GearProjectEntity _UnderlyingEntity;
    private ToothDataEntity _Tooth;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GearProjectItem(BaseProjectParameter baseParameter, GearProjectEntity entity) : base(baseParameter)
    {
      // Must be assigned before Initialize runs, because Initialize reads UnderlyingEntity to find
      // the file to load.
      _UnderlyingEntity = entity;
      _Tooth = null;
      Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Initialize()
    {
      _Tooth = ToothDao.Load(UnderlyingEntity.DataFullFileName);
    }

    public GearProjectEntity UnderlyingEntity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _UnderlyingEntity;
      }
    }

    public ToothDataEntity Tooth
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _Tooth;
      }
    }

    private IToothDataDao ToothDao
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return AppContext.ApplicationServices.DaoFactory.ToothDataDao;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsBevelGear()
    {
      bool result = default;
      // Reads Tooth.GearType, so it requires the load to have returned an entity rather than null.
      if (Tooth.GearType == GearTypeEnum.Bevel)
      {
        result = true;
      }
      else
      {
        result = false;
      }

      return result;
    }
  }
}
