/*
 * Contract for objects exposing a settable error message and SQL connection string.
 */
namespace Melvevex.DAL
{
    public interface IErrorShow
    {
        string ErrorMessage { get; set; }
        string SqlConnectStr { get; set; }
    }
}
