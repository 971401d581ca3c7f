namespace HomeTaxMaster
{
    /// <summary>
    /// One client from Form7's client list; Name (the representative) is the key slips are matched on.
    /// </summary>
    public class CustomerInfoItem
    {
        public string Companyname { get; set; }
        public string Name { get; set; }
        public string Companyno { get; set; }
        public string Jumin1 { get; set; }
    }
}
