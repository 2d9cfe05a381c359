using System;
using System.Linq;
using System.Reflection;

namespace BRITETO.Printer
{
    /// <summary>
    /// Prints, for each model named on the command line, the GlobalConst lists that hold it as a
    /// whole entry.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            FieldInfo[] lists = typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (string model in args)
            {
                string[] names = lists
                    .Where(list => model.Length > 0 && ((string)list.GetValue(null)).Split(',').Contains(model))
                    .Select(list => list.Name)
                    .ToArray();
                Console.WriteLine(names.Length > 0
                    ? model + ": " + string.Join(", ", names)
                    : model + ": not a known model");
            }
        }
    }
}
