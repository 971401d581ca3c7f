namespace HomeTaxMaster
{
    /// <summary>
    /// The fields Form7 reads from one local-tax payment slip (지방소득세 납부서), all as printed.
    /// </summary>
    public class JiBangSeItem
    {
        public string Uuid { get; set; }
        public string Name { get; set; }
        public string Jumin1 { get; set; }
        public string City { get; set; }
        public string LocalIncomeTax { get; set; }
        public string Adjustment { get; set; }
        public string Total { get; set; }
        public string TaxBase { get; set; }
        public string Limit { get; set; }
        public string No { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
