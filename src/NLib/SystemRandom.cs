using System;

namespace NLib
{
    public static class SystemRandom
    {
        private static readonly Random s_random = new Random();

        /// <summary>
        /// A whole number from min to max, both included, so a reward range "min ~ max" can pay
        /// either end.
        /// </summary>
        public static int range(int min, int max)
        {
            return (int)s_random.NextInt64(min, (long)max + 1);
        }
    }
}
