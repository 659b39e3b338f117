/*
 * Hashes a string's UTF-8 bytes with SHA-1 and returns the digest as uppercase hex, 40 characters
 * for 20 bytes. Any failure is logged at Error level and gives an empty string instead of an
 * exception.
 */
using System.Security.Cryptography;
using System.Text;
using Ralvorix.Core.Logging;

namespace Ralvorix.Core.Hashing
{
    public class Sha1Hasher
    {
        private ILogger logger;

        public Sha1Hasher(ILogger logger)
        {
            this.logger = logger;
        }

        public string GetSHA1(string text)
        {
            string result = "";
            var crypto = new SHA1CryptoServiceProvider();

            try
            {
                var hash = crypto.ComputeHash(Encoding.UTF8.GetBytes(text));
                foreach (var b in hash)
                {
                    // X2 gives two uppercase digits per byte, so byte 10 becomes "0A".
                    result += b.ToString("X2");
                }
            }
            catch (System.Exception ex)
            {
                logger.Log(Logging.LogLevel.Error, "Sha1 hash failed", ex);
            }
            finally
            {
                // Disposing in finally releases the provider whether hashing succeeds or fails.
                crypto.Dispose();
            }
            return result;
        }
    }
}
