using System.Collections.Generic;

namespace com.welvidex.feecalc.dto
{
    /// <summary>
    /// The parts of one vehicle's fee calculation, under HandCalcKeys, in the order they were
    /// first written. The service type is the service this vehicle undergoes in the supplement.
    /// </summary>
    public class VehicleFeeResponse
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly List<string> keys = new List<string>();
        private string serviceType;

        public void set(string key, string value)
        {
            if (!values.ContainsKey(key))
                keys.Add(key);
            values[key] = value;
        }

        /// <summary>The value written under the key, or null when none was.</summary>
        public string get(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public IList<string> getKeys() { return keys.AsReadOnly(); }

        public string getServiceType() { return serviceType; }
        public void setServiceType(string serviceType) { this.serviceType = serviceType; }
    }
}
