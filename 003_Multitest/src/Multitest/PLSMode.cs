/*
 * Internal two-value choice between Sample and Average modes.
 */
namespace Multitest {
    internal enum PLSMode
    {
        Sample,
        Average
    };
}
