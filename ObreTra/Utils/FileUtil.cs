/*
 * Moves one-column lists of doubles between text files and arrays, and searches such a list.
 * Reading and writing both use one value per line, so an array written by WriteDataToFile reads
 * back through ReadDataFromFile with the same length.
 */
namespace ObreTra.Utils
{
    public class FileUtil
    {
        /// <summary>
        /// 从内置定标表读取信号功率
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static double[] ReadDataFromFile(string filePath)
        {
            // A missing file returns null rather than an empty array, so callers must check for
            // null.
            if (!System.IO.File.Exists(filePath)) return null;

            var lines = System.IO.File.ReadAllLines(filePath);
            var res = new double[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                // Each line is parsed in the current culture's number format. A blank or
                // non-numeric line becomes 0 instead of being skipped, so element i always comes
                // from line i.
                if (double.TryParse(lines[i], out var val))
                {
                    res[i] = val;
                }
                else
                {
                    res[i] = 0;
                }
            }
            return res;
        }

        /// <summary>
        /// 往指定文件写数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool WriteDataToFile(double[] data, string filePath)
        {
            if (data == null)
                return false;
            // The StreamWriter below replaces any existing content, so the file ends up holding
            // only the given values.
            if (!System.IO.File.Exists(filePath))
                System.IO.File.Create(filePath).Dispose();
            try
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath))
                {
                    foreach (var d in data)
                    {
                        writer.WriteLine(d);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取大于等于 input 的第一个数
        /// </summary>
        /// <param name="numbers"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static double GetFirstGreaterNumber(double[] numbers, double input)
        {
            // Returns the first value in array order that is at least input. That is the smallest
            // such value only when the array is sorted ascending: for { 1, 5, 3 } and input 2 it
            // returns 5.
            foreach (double number in numbers)
            {
                if (number >= input)
                {
                    return number;
                }
            }
            // double.MinValue means no element qualified, which includes an empty array.
            return double.MinValue;
        }
    }
}
