/*
 * Holds the scheme name WebHelper puts before its token in the Authorization header.
 */
namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    public static class Scheme {
        public const string Bearer = "Bearer";
    }
}
