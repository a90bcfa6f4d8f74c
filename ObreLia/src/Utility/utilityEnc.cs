/*
 * Holds a single process-wide password string, null until some code assigns it.
 */
using System.Security.Cryptography;

namespace ObreLia.Utility
{
    public static class utilityEnc
    {
        public static string password;
    }
}
