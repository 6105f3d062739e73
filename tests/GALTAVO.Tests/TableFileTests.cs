/*
 * Drives the table window Form2 through saving and loading .xls files read with NPOI. Each test
 * connects, writes known values into device memory through Form1's WriteFLASHU or WriteFLASHI, and
 * picks a mode and table. It then raises a save or open start handler with a fresh temporary path
 * and checks the reported message, the sheet contents and the values read back through App.Cell.
 * Sheet, Text and Band turn a saved sheet cell and its expected unit into text comparable with
 * App.Cell.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace GALTAVO.Tests
{
    //Открытие и сохранение таблиц в файлах .xls из окна таблиц
    public class TableFileTests
    {
        //Окно таблиц с выбранными пользователем режимом и таблицей
        static Form2 Table(int mode, int table)
        {
            Form2 form2 = App.Tables();
            Form1 form = Form1.SelfRefForm1;
            ComboBox comboBox1 = App.Field<ComboBox>(form2, "comboBox1");
            RadioButton radioButton = App.Field<RadioButton>(form2, (mode == 0) ? "radioButton1" : "radioButton2");
            // The selection and the click run through Invoke on the window's thread; the combo
            // index is zero-based, so table 3 selects item 2.
            form2.Invoke(new Action(() => { comboBox1.SelectedIndex = table - 1; radioButton.PerformClick(); }));
            // Waits until Form1's device parameters report the chosen mode and table, pauses
            // briefly, then waits until readTableClose is signalled with a zero timeout before
            // handing the window back.
            App.Until(() => (form.devParametrs.TableMode == mode) && (form.devParametrs.CurrentTable == table));
            Thread.Sleep(200);
            App.Until(() => form.readTableClose.WaitOne(0));
            return form2;
        }
        static ISheet Sheet(string path)
        {
            // Only sheet Лист1 is read, and the stream is closed once the workbook has been loaded
            // from it.
            using (FileStream stream = File.OpenRead(path)) return new HSSFWorkbook(stream).GetSheet("Лист1");
        }
        static string Text(ISheet sheet, int row, int column)
        {
            ICell cell = sheet.GetRow(row).GetCell(column);
            // A missing cell maps to "пусто", the same text Band compares App.Cell results with.
            return (cell == null) ? "пусто" : cell.StringCellValue;
        }
        static string Band(int mode, int table, int cell)
        {
            if (mode == 1) return "мА";
            // In mode 1 every cell is expected as мА; in mode 0 a cell is мВ only when slot 4 of
            // its Device.Flash entry is 1 and the cell is not empty, otherwise В. Example: table 3
            // cell 1 uses index (3-1)*10+1-1 = 20.
            return (Device.Flash[0, (table - 1) * 10 + cell - 1, 4] == 1) && (App.Cell(0, table, cell) != "пусто") ? "мВ" : "В";
        }
        static string TempFile()
        {
            // A new GUID name gives each test a file that does not exist yet, which the first save
            // in each test needs.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xls");
        }

        [Fact]
        public void SaveTableWritesShownCellsAndLeavesExistingFileAlone()
        {
            Form1 form = App.Connect();
            // Table 3 cell 1 gets 1.5 with last argument 1, cell 2 gets -2 with 0; the sheet below
            // expects 1.500 and мВ for the first.
            App.Call(form, "WriteFLASHU", 3, 1, 1.5f, 1);
            App.Call(form, "WriteFLASHU", 3, 2, -2f, 0);
            Form2 form2 = Table(0, 3);
            string path = TempFile();

            App.Raise(form2, "SaveTableStart", path);
            Assert.Equal("Данные успешно сохранены", App.Message());
            ISheet sheet = Sheet(path);
            // The last row index 10 matches cells 1 to 10 written on rows 1 to 10, with the value
            // in column 0 and the unit in column 1.
            Assert.Equal(10, sheet.LastRowNum);
            Assert.Equal("1.500", Text(sheet, 1, 0));
            Assert.Equal("мВ", Text(sheet, 1, 1));
            for (int cell = 1; cell <= 10; cell++)
            {
                Assert.Equal(App.Cell(0, 3, cell), Text(sheet, cell, 0));
                Assert.Equal(Band(0, 3, cell), Text(sheet, cell, 1));
            }

            // A second save to the same path is refused, and the file still has ten rows, so an
            // existing file is left unchanged.
            App.Raise(form2, "SaveTableStart", path);
            Assert.Equal("Данные не сохранены", App.Message());
            Assert.Equal(10, Sheet(path).LastRowNum);
            File.Delete(path);
            form2.Invoke(new Action(form2.Close));
        }

        [Fact]
        public void SaveAllTableWritesEveryCellOfTheModeAsRowsAndTablePairs()
        {
            Form1 form = App.Connect();
            App.Call(form, "WriteFLASHU", 10, 10, 0.125f, 1);
            Form2 form2 = Table(0, 1);
            string path = TempFile();

            App.Raise(form2, "SaveAllTableStart", path);
            Assert.Equal("Данные успешно сохранены", App.Message(20000));
            ISheet sheet = Sheet(path);
            Assert.Equal(10, sheet.LastRowNum);
            // Table t fills columns 2(t-1) and 2(t-1)+1, so table 10 cell 10 lands on row 10,
            // column 18.
            Assert.Equal("0.125", Text(sheet, 10, 18));
            for (int table = 1; table <= 10; table++)
                for (int cell = 1; cell <= 10; cell++)
                {
                    Assert.Equal(App.Cell(0, table, cell), Text(sheet, cell, 2 * (table - 1)));
                    Assert.Equal(Band(0, table, cell), Text(sheet, cell, 2 * (table - 1) + 1));
                }
            File.Delete(path);
            form2.Invoke(new Action(form2.Close));
        }

        [Fact]
        public void OpenTableWritesRowsOfTheModeIntoCurrentTable()
        {
            Form1 form = App.Connect();
            App.Call(form, "WriteFLASHU", 4, 3, 9f, 0);
            Form2 form2 = Table(0, 4);
            string path = TempFile();
            // Starts from Data/base.xls beside the test binaries and adds rows 1 to 4 to sheet
            // Лист1 with value and unit text.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "base.xls"), path);
            HSSFWorkbook workbook;
            using (FileStream stream = File.OpenRead(path)) workbook = new HSSFWorkbook(stream);
            // Only the comma and point rows are stored, hence the count of 2; the мА row leaves
            // cell 3 at the 9.000 written earlier.
            string[,] rows = { { "1,25", "В" }, { "2.5", "мВ" }, { "7", "мА" }, { "abc", "В" } };
            for (int i = 0; i < 4; i++)
            {
                IRow row = workbook.GetSheet("Лист1").CreateRow(i + 1);
                row.CreateCell(0).SetCellValue(rows[i, 0]);
                row.CreateCell(1).SetCellValue(rows[i, 1]);
            }
            using (FileStream stream = File.Create(path)) workbook.Write(stream);

            // Raise is given Form1.OpenTable as the thread start and a thread name, so the load
            // runs through that method.
            App.Raise(form2, "OpenTableStart", path, new ParameterizedThreadStart(form.OpenTable), "Open Table Thread");
            Assert.Equal("Операция закончена, сохранено значений: 2", App.Message());
            Assert.Equal("1.250", App.Cell(0, 4, 1));
            Assert.Equal("2.500", App.Cell(0, 4, 2));
            Assert.Equal("мВ", Band(0, 4, 2));
            Assert.Equal("9.000", App.Cell(0, 4, 3));
            Assert.Equal("2.500", App.Ui(form2, () => App.Field<TextBox[]>(form2, "TextBox2")[1].Text));
            Assert.Equal(1, App.Ui(form2, () => App.Field<ComboBox[]>(form2, "ComboBox")[1].SelectedIndex));

            // Replacing the file with plain text makes the same open end with the file-open error
            // message.
            File.WriteAllText(path, "не таблица");
            App.Raise(form2, "OpenTableStart", path, new ParameterizedThreadStart(form.OpenTable), "Open Table Thread");
            Assert.Equal("Ошибка открытия файла", App.Message());
            File.Delete(path);
            form2.Invoke(new Action(form2.Close));
        }

        [Fact]
        public void OpenAllTableBringsBackWhatSaveAllTableSaved()
        {
            Form1 form = App.Connect();
            // Mode 1 values are saved, overwritten with 8, then restored from the file by
            // OpenAllTable; only the message prefix is checked because the count covers every cell
            // in the file.
            App.Call(form, "WriteFLASHI", 2, 3, 4.5f);
            App.Call(form, "WriteFLASHI", 9, 10, 0.25f);
            Form2 form2 = Table(1, 2);
            string path = TempFile();
            App.Raise(form2, "SaveAllTableStart", path);
            Assert.Equal("Данные успешно сохранены", App.Message(20000));

            App.Call(form, "WriteFLASHI", 2, 3, 8f);
            App.Call(form, "WriteFLASHI", 9, 10, 8f);
            App.Raise(form2, "OpenTableStart", path, new ParameterizedThreadStart(form.OpenAllTable), "Open All Table Thread");
            Assert.StartsWith("Операция закончена, сохранено значений: ", App.Message(20000));

            Assert.Equal("4.500", App.Cell(1, 2, 3));
            Assert.Equal("0.250", App.Cell(1, 9, 10));
            // TextBox2[2] is the third cell of the shown table 2, so the window reflects the
            // restored value.
            Assert.Equal("4.500", App.Ui(form2, () => App.Field<TextBox[]>(form2, "TextBox2")[2].Text));
            File.Delete(path);
            form2.Invoke(new Action(form2.Close));
        }
    }
}
