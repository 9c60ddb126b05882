namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;

	// note: the name is historical because this is a Gems Cloud Object
    public class CloudObject : ClientObject {
		// Note, TimeStamp is to be used for Optimistic Concurrency

        public CloudObject() {
            // A new cloud object includes nothing for transfer, except the listed exceptions.
            TransferInclusion = new DataTransferInclusion();
            TransferInclusion.InclusionType = DataTransferInclusionType.NoneExcept;
        }
        public string CustomerNumber {get; set;}
        public string CustomerName {get; set;}
        public DataTransferInclusion TransferInclusion {get; set;} // used only by Gems Cloud/MongoDb

        /// <summary>
        /// Both CustomerNumber and ID form the key.
        /// </summary>
        public override Dictionary<string,string> GetKeyNameValuePairs() {
            return new Dictionary<string, string> {
                {"CustomerNumber", this.CustomerNumber},
                {"ID", this.ID}
            };
        }

        /// <summary>
        /// CustomerNumber is checked before ID, so the first error reported is about
        /// CustomerNumber.
        /// </summary>
        public override void ValidateKeys() {
            if(String.IsNullOrWhiteSpace(CustomerNumber)) {
                throw new System.Exception("CustomerNumber cannot be null or empty string");
            }
            if(String.IsNullOrWhiteSpace(ID)) {
                throw new System.Exception("ID cannot be null or empty string");
            }
        }
    }
}
