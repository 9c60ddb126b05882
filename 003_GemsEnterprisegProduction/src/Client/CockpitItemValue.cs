namespace Gems.Enterprise.gProduction.Client
{
    public class CockpitItemValue
    {
        /// <summary>
        /// int.MinValue marks "no previous value", so a trend arrow should not be derived until
        /// LastValue has been set.
        /// </summary>
        public CockpitItemValue()
        {
            // Init to the minimum value for an integer to denote a last value of unknown.
            this.LastValue = int.MinValue;
        }

        // Properties
        public string ID { get; set; }
        public int Value { get; set; }
        public int LastValue { get; set; }	
    }
}
