// Stands in for the CAD system (CATIA V5): the running-object lookup by ProgId that
// Marshal.GetActiveObject("CATIA.Application") did on Windows (.NET 10 has no such call). By
// default a plain in-memory CATIA stand-in answers as running; a caller (a test) registers another
// one, or revokes it to have no CAD system running.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CatiaV5
{
    public static class RunningObjects
    {
        public const string CatiaProgId = "CATIA.Application";

        // MK_E_UNAVAILABLE, what the running object table answers for a ProgId nobody registered
        private const int OperationUnavailable = unchecked((int)0x800401E3);

        private static readonly Dictionary<string, object> Objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { CatiaProgId, new StandInApplication() }
        };

        public static object GetActiveObject(string progId)
        {
            lock (Objects)
            {
                if (Objects.TryGetValue(progId, out var running))
                {
                    return running;
                }
            }

            throw new COMException("Operation unavailable: no running object for " + progId + ".", OperationUnavailable);
        }

        public static void Register(string progId, object running)
        {
            lock (Objects)
            {
                Objects[progId] = running;
            }
        }

        public static void Revoke(string progId)
        {
            lock (Objects)
            {
                Objects.Remove(progId);
            }
        }
    }
}
