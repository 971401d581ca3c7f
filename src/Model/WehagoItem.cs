/*
 * Holds one company's string values and two boolean flags, with nothing here linking or checking
 * the fields against each other.
 */
namespace HomeTaxMaster.Model
{
    public class WehagoItem
    {
        public string uuid { get; set; }
        public string companyname { get; set; }
        public string companyno { get; set; }
        public string gijangtype { get; set; }
        public string yuhyeong { get; set; }
        public bool isGani { get; set; }
        /// <summary>
        /// Starts explicitly false; isGani has no initializer but also starts false as a bool
        /// default.
        /// </summary>
        public bool isGaniFinished { get; set; } = false;
        public string val1 { get; set; }
        public string val2 { get; set; }
    }
}
