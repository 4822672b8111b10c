/*
 * Draws four random bytes and maps them into the half-open range from minValue up to, but not
 * including, maxValue.
 */
using System;
using System.Security.Cryptography;

namespace TORSATRA.Utils
{
    /// <summary>Random integers from the cryptographic random number generator.</summary>
    public class CryptoRandom
    {
        private readonly RandomNumberGenerator generator = RandomNumberGenerator.Create();

        public int Next(int minValue, int maxValue)
        {
            if (minValue >= maxValue)
                return minValue;
            var bytes = new byte[4];
            lock (generator)
                generator.GetBytes(bytes);
            // The range is a long because maxValue minus minValue can exceed int. Next(10, 13)
            // gives a range of 3, so a drawn 7 yields 10 + 7 % 3 = 11.
            long range = (long)maxValue - minValue;
            return (int)(minValue + BitConverter.ToUInt32(bytes, 0) % range);
        }
    }
}
