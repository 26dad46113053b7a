using System.Collections.Generic;

namespace com.welvidex.feecalc.busobj
{
    /// <summary>
    /// The fleet's weight groups: the maximum gross weight declared for each group number in each
    /// jurisdiction.
    /// </summary>
    public class WeightGroupBase
    {
        private readonly Dictionary<string, int> weights = new Dictionary<string, int>();

        public int getWeight(int weightGroupNumber, string jurisdiction)
        {
            return weights[weightGroupNumber + "/" + jurisdiction];
        }

        public void setWeight(int weightGroupNumber, string jurisdiction, int weight)
        {
            weights[weightGroupNumber + "/" + jurisdiction] = weight;
        }
    }
}
