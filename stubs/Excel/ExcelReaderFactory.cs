// Stand-in for ExcelDataReader 2.x (namespace Excel): the members the web site calls, handing on
// to ExcelDataReader 3.6.0, whose getters only cast. Here a cell is converted to the type asked
// for, so a numeric cell reads as text and a text cell as a number.
using System;
using System.Globalization;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        /// <summary>
        /// Kept for the 2.x callers. Read returns the header row first either way.
        /// </summary>
        bool IsFirstRowAsColumnNames { get; set; }

        bool Read();

        string GetString(int i);

        decimal GetDecimal(int i);

        int GetInt32(int i);
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new Reader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        }

        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new Reader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }

        private sealed class Reader : IExcelDataReader
        {
            private readonly ExcelDataReader.IExcelDataReader inner;

            public Reader(ExcelDataReader.IExcelDataReader reader)
            {
                inner = reader;
            }

            public bool IsFirstRowAsColumnNames { get; set; }

            public bool Read()
            {
                return inner.Read();
            }

            public string GetString(int i)
            {
                return Convert.ToString(inner.GetValue(i), CultureInfo.InvariantCulture);
            }

            public decimal GetDecimal(int i)
            {
                return Convert.ToDecimal(inner.GetValue(i), CultureInfo.InvariantCulture);
            }

            public int GetInt32(int i)
            {
                return Convert.ToInt32(inner.GetValue(i), CultureInfo.InvariantCulture);
            }

            public void Dispose()
            {
                inner.Dispose();
            }
        }
    }
}
