/*
 * Declares an empty Queue class in Melvevex.QueueCore with no members.
 */
namespace Melvevex.QueueCore
{
    public class Queue
    {
    }
}
