namespace MilaLia.Core.Extensions
{
    public static class Numbers
    {
        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        public static bool Between(this int value, int min, int max)
        {
            return value >= min && value <= max;
        }
    }
}
