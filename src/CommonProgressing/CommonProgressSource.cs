/*
 * Progress sources with explicit values: Msi is 0, Communicator is 1.
 */
namespace CommonProgressing
{
    public enum CommonProgressSource
    {
        Msi = 0,
        Communicator = 1
    }
}
