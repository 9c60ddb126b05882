/*
 * Internal wrapper carrying one whole DataTransferScheme instance.
 */
namespace Gems.Client {
    internal class SetTransferScheme {
        public DataTransferScheme DataTransferScheme {get; set;}
    }
}
