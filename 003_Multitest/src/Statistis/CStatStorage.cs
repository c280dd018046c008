using System;

namespace Statistis
{
    public class CStatStorage
    {
        private SStatData stat;
        
        public CStatStorage()//Constructor
        {
            Reset();//Очистка статистики
        }

        public void AddValue(double Value)//Добавление измерения в набор
        {
            // NaN is dropped before any field changes, so it never counts toward n.
            if (double.IsNaN(Value)) return;//Нечисло не учитывается
            if (stat.n == 0)//Если это первое измерение
            {
                // The first value becomes the offset. The decimal sums a and b hold deviations
                // from it, so large readings with a small spread keep their precision. For 1000.1
                // and 1000.3, a = 0.2.
                stat.norm = Value;//Нормировка
                stat.min = Value;//Минимум
                stat.max = Value;//Максимум
                stat.a = (decimal)0;//Первый момент в нормированной смещенной выборке
                stat.b = (decimal)0;//Второй момент
                stat.lastTick = Environment.TickCount;//Время измерения
            }
            else//Если это не первое измерение
            {
                if (Value < stat.min) stat.min = Value;//Если меньше минимума, двинуть минимум
                if (Value > stat.max) stat.max = Value;//Если больше максимума, двинуть максимум
                stat.a += (decimal)(Value - stat.norm);//Добавить разность кидаемого значения и нормировки к сумме
                stat.b += (decimal)(Value - stat.norm) * (decimal)(Value - stat.norm);//Добавить разность, возведенную в квадрат, к сумме квадратов
                stat.interval = Environment.TickCount - stat.lastTick;//Вычислить интервал и сохранить его
                stat.lastTick = Environment.TickCount;
            }
            stat.n++;//Инкремент объема выборки       
        }

        public SStatInfo GetStatInfo()//Показать статистику
        {
            SStatInfo info = default(SStatInfo);//Елемент результата
            info.minimum = stat.n > 0 ? stat.min : double.NaN;//Минимум
            info.maximum = stat.n > 0 ? stat.max : double.NaN;//Максимум
            // The mean adds the offset back: 1000.1 + 0.2/2 = 1000.2.
            info.average = stat.n > 0 ? stat.norm + (double)(stat.a / (decimal)stat.n) : double.NaN;//Среднее
            // Min and max are NaN only when n is 0. The a == 0 branch avoids dividing b by a. The
            // last branch equals (b - a*a/n)/(n-1); for deviations 0 and 0.2, (0.04 - 0.02)/1 =
            // 0.02.
            if (double.IsNaN(info.minimum) || double.IsNaN(info.maximum))
                info.dispersion = double.NaN;//Дисперсия (если максимум или нимнимум = нечисло, то дисперся тоже нечисло)
            else if (stat.n == 1 || info.minimum == info.maximum)
                info.dispersion = 0;//Если 1 элемент или максимум=минимум, то дисперсии 0
            else if (stat.a == 0)
                info.dispersion = (double)(stat.b / (decimal)(stat.n - 1));//Сумма отклонений равна нулю
            else
                //*Дисперсия= отношение b/a может быть сколь угодно мало, но ненулевым, дальше идет вычитание, а дальше умножение, и в вычетаемом ошибки округления очень сильно ухудшают точность
                info.dispersion = (double)Math.Abs(stat.a / (decimal)(stat.n - 1) * (stat.b/stat.a - stat.a/(decimal)stat.n));

            info.SKO = stat.n>1?Math.Sqrt(info.dispersion):double.NaN;//СКО
            info.sample_size = stat.n;//Объем выборки
            // TickCount is in milliseconds, so dividing by 1000 gives seconds.
            info.interval = stat.n > 1 ? stat.interval/1000.0 : double.NaN;//Последний интервал
            return info;//Возврат результата
        }

        /// <summary>
        /// The sums are not cleared here; the next AddValue overwrites them because n is 0.
        /// </summary>
        public void Reset()//Очистка статистики
        {
            stat.n = 0;//Объем выборки ноль для новой выборки
            stat.min = double.PositiveInfinity;//Новый минимум плюс бесконечность
            stat.max = double.NegativeInfinity;//Новый максимум минусодин-бесконечность
            
            
        }
    }
}
