/*
 * Two enumerations used as selector values.
 */
namespace ComplexNumbers
{
    public enum TypeS2P : int
    {
        /// <summary>
        /// dB is fixed at 0, so MA is 1 and RI is 2.
        /// </summary>
        dB = 0, MA, RI
    }
    public enum TypeWindow
    {
        Empty, Haming, Nuttall, Kaiser
    }
}
