/*
 * Groups a year-month and a company with an item string array that stays null until assigned.
 */
namespace HomeTaxMaster.Model
{
    public class WoncheonItem
    {
        public string YearMonth { get; set; }
        public string CompanyName { get; set; }
        public string CompanyNo { get; set; }
        public string[] Items { get; set; }
    }
}
