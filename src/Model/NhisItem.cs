/*
 * Plain data holder with one integer and three string properties, all settable.
 */
namespace HomeTaxMaster.Model
{
    public class NhisItem
    {
        public int IDX { get; set; }
        public string COMPANYNAME { get; set; }
        public string COMPANYMANAGENO { get; set; }
        public string GIHO { get; set; }
    }
}
