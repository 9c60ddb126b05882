/*
 * Internal wrapper carrying one whole ClientObjectRegistryEntry instance.
 */
namespace Gems.Client {
    internal class SetClientObjectEntry {
        public ClientObjectRegistryEntry ClientObjectRegistryEntry {get; set;}
    }
}
