/*
 * Wraps a single PairedDevice, which stays null until it is set.
 */
namespace Gems.Client
{
    class TryPairDevice
    {
        public PairedDevice Device { get; set; }
    }

}
