//Заглушка (stand-in) пространства System.Data.OleDb для Mono, компилируется в программу вне Windows.
//Провайдер Microsoft.Jet.OLEDB.4.0 есть только в Windows, поэтому работа с файлом .xls из
//"Data Source=" передается пакету NPOI (HSSFWorkbook), со смыслом Jet: первая строка листа - заголовок,
//SELECT * FROM [Лист$] читает строки под ней, INSERT INTO [Лист$] VALUES (...) добавляет строку из
//значений параметров, которая попадает в файл при закрытии соединения. Только члены, которые вызывает Form1.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private string filePath;
        private HSSFWorkbook workbook;
        //Были добавлены строки: файл переписывается при закрытии
        internal bool Changed;

        public OleDbConnection(string connectionString)
        {
            filePath = connectionString.Split(';').First(s => s.StartsWith("Data Source=")).Substring("Data Source=".Length);
        }
        //Файл, которого нет, или не .xls - исключение, как у Jet
        public void Open()
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read)) workbook = new HSSFWorkbook(stream);
        }
        public void Close()
        {
            if (!Changed) return;
            using (FileStream stream = new FileStream(filePath, FileMode.Create)) workbook.Write(stream);
            Changed = false;
        }
        public void Dispose()
        {
            Close();
        }
        //Лист, названный в запросе как [Имя$]
        internal ISheet Sheet(string commandText)
        {
            int start = commandText.IndexOf('[') + 1;
            string name = commandText.Substring(start, commandText.IndexOf("$]") - start);
            ISheet sheet = workbook.GetSheet(name);
            if (sheet == null) throw new InvalidOperationException("Could not find the object '" + name + "$'.");
            return sheet;
        }
    }

    public class OleDbParameter
    {
        public object Value { get; set; }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string parameterName, OleDbType dbType)
        {
            OleDbParameter parameter = new OleDbParameter();
            Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand : IDisposable
    {
        private string commandText;
        private OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }
        public OleDbParameterCollection Parameters { get; private set; }
        //INSERT: строка значений параметров под последней строкой листа, пустое значение - пустая ячейка
        public int ExecuteNonQuery()
        {
            ISheet sheet = connection.Sheet(commandText);
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            for (int i = 0; i < Parameters.Count; i++)
            {
                string value = Convert.ToString(Parameters[i].Value);
                if (value != string.Empty) row.CreateCell(i).SetCellValue(value);
            }
            connection.Changed = true;
            return 1;
        }
        //SELECT: строки под заголовком
        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(connection.Sheet(commandText));
        }
        public void Dispose()
        {
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private ISheet sheet;
        private int row;

        internal OleDbDataReader(ISheet sheet)
        {
            this.sheet = sheet;
            IRow header = sheet.GetRow(0);
            FieldCount = (header == null) ? 0 : header.LastCellNum;
        }
        public int FieldCount { get; private set; }
        public bool Read()
        {
            row++;
            return row <= sheet.LastRowNum;
        }
        //Пустая ячейка - DBNull, число - double, иначе строка
        public object this[int ordinal]
        {
            get
            {
                IRow current = sheet.GetRow(row);
                ICell cell = (current == null) ? null : current.GetCell(ordinal);
                if ((cell == null) || (cell.CellType == CellType.Blank)) return DBNull.Value;
                if (cell.CellType == CellType.Numeric) return cell.NumericCellValue;
                return cell.ToString();
            }
        }
        public void Dispose()
        {
        }
    }
}
