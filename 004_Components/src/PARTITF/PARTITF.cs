/*
 * Declares a COM interface for angular pattern spacing and the circular pattern modes as integer
 * constants.
 */
namespace PARTITF
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("629953B8-6745-11D1-A27F-0000F87546FD"), ComImport]
    public interface AngularRepartition : Repartition
    {
        /// <summary>
        /// Count and spacing come back as parameter objects, not plain numbers, so values are read
        /// or changed through those objects.
        /// </summary>
        [DispId(0x60050000)]
        KnowledgewareTypeLib.IntParam InstancesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60060000)]
        KnowledgewareTypeLib.Angle AngularSpacing { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The circular pattern modes of the type library.
    /// </summary>
    public enum CatCircularPatternParameters
    {
        /// <summary>
        /// The values are explicit so the integers passed to the server keep these exact numbers if
        /// members are reordered.
        /// </summary>
        catInstancesandAngularSpacing = 0,
        catCompleteCrown = 1,
        catUnequalAngularSpacing = 2
    }
}
