/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace HomeTaxMaster.Model
{
    public class HtWoncheon
    {
        public HtWoncheon()
        {
        }
    }
}
