namespace Statistis
{
    // Структуры для статистики

    public struct SStatInfo 
    {
        public double minimum;
        public double maximum;
        public double average;
        public double dispersion;
        public double SKO;
        public double sample_size;
        public double interval;
    }

    /// <summary>
    /// Running sums for statistics; a and b are decimal so that long sums keep their precision.
    /// </summary>
    public struct SStatData
    {
        /// <summary>
        /// A scale factor applied to the samples.
        /// </summary>
        public double norm;
        public double min, max;
        public decimal a, b, c;                         // xi*xi, xi, xi+1*xi+1
        /// <summary>
        /// Dispersion is a/n minus (b/n) squared, so n must not be zero; for samples 1 and 3, a is
        /// 10, b is 4 and dispersion is 5 minus 4, giving 1.
        /// </summary>
        public int n;                                   // указывает число точек в выборке всего
        public int interval;                            // этот интервал может быть 
        public int lastTick;                            // переменной, фиксированной (как счётчики)
                                                        // точечной или как выборкой чего-либо
    }
}
