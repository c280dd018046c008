/*
 * Enum with three values: notAvaible, avaible and trial.
 */
namespace Multitest
{
    public enum EType
    {
        notAvaible,
        avaible,
        trial
    };
}
