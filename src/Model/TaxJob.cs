/*
 * Plain record of a job entry tied to a company and a job group and function, holding only
 * settable strings that stay null until assigned.
 */
namespace HomeTaxMaster.Model
{
    public class TaxJob
    {
        public string uuid { get; set; }
        public string companyno { get; set; }
        public string companyname { get; set; }
        public string jobgroup { get; set; }
        public string jobgroupname { get; set; }
        public string jobfunction { get; set; }
        public string jobfunctionname { get; set; }
        public string tinfo { get; set; }
        public string incno { get; set; }
    }
}
