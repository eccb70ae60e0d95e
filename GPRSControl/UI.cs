/*
 * Exposes one mutable static integer, OF, starting at 10.
 */
namespace GPRSControl
{
    public static class UI1
    {
        public static int OF = 10;
    }
}
