/*
 * Holds a numbered card with front and back text, set through the constructor and still writable
 * afterward.
 */
namespace HomeTaxMaster.Model
{
    public class HomeTaxCard
    {
        public HomeTaxCard(int no, string f, string b)
        {
            NO = no;
            Front = f;
            Back = b;
        }
        public int NO { get; set; }
        public string Front { get; set; }
        public string Back { get; set; }
    }
}
