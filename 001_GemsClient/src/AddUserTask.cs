/*
 * Internal holder pairing a UserTask with a list of property names.
 */
namespace Gems.Client {
    using System.Collections.Generic;

    internal class AddUserTask {
        public UserTask UserTask {get; set;}
        public List<string> PropertyNames {get; set;}
    }
}
