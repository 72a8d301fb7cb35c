/*
 * Declares an internal class ListCalc that has no members.
 */
namespace  DORLANIA.ListCalc
{
    class ListCalc
    {
    }
}
