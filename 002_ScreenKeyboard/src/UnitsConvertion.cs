/// <summary>
/// Converts between SI decimal prefixes, from nano to giga plus the bare unit
/// (Coefficient.baseUnit), and maps each prefix to and from a power-of-ten exponent and to and from
/// Latin or Cyrillic prefix text. ConvertUnit supplies the scale factor between two prefixes, and
/// DefineOptimizeCoefficient uses it to normalise a value to base units before choosing the prefix
/// that suits its size.
/// </summary>
public static class UnitsConvertion
{
    public static double ConvertUnit(Coefficient from, Coefficient to)
    {
        // The factor starts at 1 so that baseUnit, which no case lists, leaves it unchanged in
        // both switches.
        double temp = 1;
        switch (from)
        {
            case Coefficient.n: temp = 0.000000001; break;
            case Coefficient.u: temp = 0.000001; break;
            case Coefficient.m: temp = 0.001; break;
            case Coefficient.k: temp = 1000; break;
            case Coefficient.M: temp = 1000000; break;
            case Coefficient.G: temp = 1000000000; break;
        }

        // Multiplies by the inverse of the target scale, so a value in from times the result gives
        // the value in to; for example, k to m gives 1000 * 1000 = 1e6.
        switch (to)
        {
            case Coefficient.n: temp *= 1000000000; break;
            case Coefficient.u: temp *= 1000000; break;
            case Coefficient.m: temp *= 1000; break;
            case Coefficient.k: temp *= 0.001; break;
            case Coefficient.M: temp *= 0.000001; break;
            case Coefficient.G: temp *= 0.000000001; break;
        }

        return temp;
    }

    public static Coefficient IntToCoefficient(int multiplier)
    {
        // The argument is a power of ten, and any exponent not listed here, such as 2 or 12, falls
        // back to baseUnit.
        switch (multiplier)
        {
            case 9: return Coefficient.G;
            case 6: return Coefficient.M;
            case 3: return Coefficient.k;
            case 0: return Coefficient.baseUnit;
            case -3: return Coefficient.m;
            case -6: return Coefficient.u;
            case -9: return Coefficient.n;
        }
        return Coefficient.baseUnit;
    }

    public static int CoefficientToInt(Coefficient c)
    {
        switch (c)
        {
            case Coefficient.G: return 9;
            case Coefficient.M: return 6;
            case Coefficient.k: return 3;
            case Coefficient.baseUnit: return 0;
            case Coefficient.m: return -3;
            case Coefficient.u: return -6;
            case Coefficient.n: return -9;
        }
        return 1;
    }

    public static Coefficient StringToCoefficient(string name)
    {
        //русская или английская - не важно. 
        //Если строка пустая или начинается не с русской/английской буквы - возвращаем 0
        char check = char.MinValue;
        // Null or empty input leaves check at char.MinValue, which reaches the default case and
        // yields baseUnit, so the later name[1] reads only run on a non-empty string.
        if(name != null && name.Length > 0)
            check = name[0];
        switch (check)
        {
            case 'n':
            case 'н': return Coefficient.n;
            case 'u':
            case 'µ': return Coefficient.u;
            // Case matters, so Latin 'm' is always milli and only 'M' is mega.
            case 'm':
                return Coefficient.m;
            case 'м': {
                    if (name.Length > 1 && name[1] == 'к') //это "мк"
                        return Coefficient.u;
                    return Coefficient.m;
                }
            case 'k':
            case 'к': return Coefficient.k;
            case 'M':
            case 'М': return Coefficient.M;
            case 'G': return Coefficient.G;
            case 'Г': {
                    // A leading 'Г' gives G unless a second character follows and it is
                    // 'ц'. This keeps "Гц" as the base unit.
                    if (name.Length == 1 || name[1] != 'ц') //это не "Гц"
                        return Coefficient.G;
                    return Coefficient.baseUnit;
                }
            default: return Coefficient.baseUnit;
        }
    }

    public static string CoefficientToString(Coefficient c, bool isRussian)
    {
        // baseUnit gets an empty string, so the prefix can be put in front of a unit name as it
        // is; Russian "мк" parses back to u through the second-character check above.
        switch (c)
        {
            case Coefficient.n: return isRussian ? "н" : "n";
            case Coefficient.u: return isRussian ? "мк" : "µ";
            case Coefficient.m: return isRussian ? "м" : "m";
            case Coefficient.k: return isRussian ? "к" : "k";
            case Coefficient.M: return isRussian ? "М" : "M";
            case Coefficient.G: return isRussian ? "Г" : "G";
        }
        return "";
    }

    public static Coefficient DefineOptimizeCoefficient(Coefficient c, double value)
    {
        // Converting to baseUnit multiplies by the scale of c only. With c = k and value = 2500,
        // this gives 2.5e6, so M is returned. The sign is dropped because only magnitude picks the
        // prefix, and zero falls through to n.
        double tempValue = value * ConvertUnit(c, Coefficient.baseUnit);
        if (tempValue < 0)
            tempValue *= -1;
        if (tempValue >= 1)
        {
            if (tempValue >= 1000000000) return Coefficient.G;
            if (tempValue >= 1000000) return Coefficient.M;
            if (tempValue >= 1000) return Coefficient.k;
            return Coefficient.baseUnit;
        }
        else
        {
            if (tempValue >= 0.001) return Coefficient.m;
            if (tempValue >= 0.000001) return Coefficient.u;
            return Coefficient.n;
        }
    }
};
