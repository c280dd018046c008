/*
 * Builds a command line in which each added string is wrapped in double quotes and followed by a
 * space; a trailing backslash is doubled so it cannot escape the closing quote.
 */
namespace RenbeRex.Hospital.Updater.Plugin
{
    class ArgsBuilder
    {
        System.Text.StringBuilder _arg = new System.Text.StringBuilder();

        public ArgsBuilder()
        {
            _arg.Append("");
        }

        public void Add(string str)
        {
            if (str.EndsWith(@"\"))
            {
                str = str + @"\";
            }
            _arg.AppendFormat(@"""{0}""", str);
            _arg.Append(" ");
        }

        public override string ToString()
        {
            return _arg.ToString();
        }
    }
}
