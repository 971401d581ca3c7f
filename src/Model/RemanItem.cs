/*
 * Carries six settable string fields for one record, with no defaults or validation, so each stays
 * null until assigned.
 */
namespace HomeTaxMaster.Model
{
    public class RemanItem
    {
        public string Month { get; set; }
        public string AgentNo { get; set; }
        public string AgentCompanyNo { get; set; }
        public string AgentName { get; set; }
        public string Name { get; set; }
        public string Partner { get; set; }
    }
}
