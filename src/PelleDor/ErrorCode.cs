/*
 * Result codes with explicit values from 2 down to -2; listing order is irrelevant.
 */
namespace PelleDor
{
    internal enum ErrorCode
    {
        IncompleteData = 2,
        NoShortcuts = 1,
        Success = 0,
        FatalError = -1,
        EmptyInputArgs = -2,
    }
}
