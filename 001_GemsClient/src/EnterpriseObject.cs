/*
 * A ClientObject subtype that adds nothing; its constructor only calls the base one.
 */
namespace Gems.Client
{
    public class EnterpriseObject : ClientObject
    {
        public EnterpriseObject() : base() { }
    }

}
