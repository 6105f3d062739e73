/*
 * Shows a ten-row editor for one device table, numbered 1 to 10, in voltage or current mode, and
 * hands every read, write, open and save to a background thread running a Form1 method. Each start
 * method copies the mode, the 1-based table number and the row controls or their texts into a
 * parameter object on the UI thread before the thread starts. Worker threads update the form
 * through the public Interface methods, which move the call onto the UI thread with Invoke. Form1
 * selects mode and table through CallBackEventHandler, and closing is refused while any of Form1's
 * four wait handles or the highlight handle is unsignaled.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace GALTAVO
{
    /// <summary>
    /// The constructor overwrites SelfRefForm2 and the CallBackInterface handler, so both always
    /// point at the newest instance.
    /// </summary>
    public class Form2 : Form
    {
        //Внутренние интерфейсные параметры формы Form2
        InterfaceParametrsForm2 interfaceParametrsForm2 = new InterfaceParametrsForm2();
        //Строки таблицы: значение для записи, значение в приборе, диапазон напряжения, единица тока
        private TextBox[] TextBox1 = new TextBox[10];
        /// <summary>
        /// Index i of all four arrays is row i, which the device calls cell i + 1; TextBox1 is the
        /// editable value, TextBox2 a read-only copy set by TableDataOutInterface, and a row shows
        /// either ComboBox (voltage) or Label (current), never both.
        /// </summary>
        private TextBox[] TextBox2 = new TextBox[10];
        private ComboBox[] ComboBox = new ComboBox[10];
        private Label[] Label = new Label[10];
        //Сигнал закрытия потока подсветки поля ввода
        private ManualResetEvent textBoxBackColorClose = new ManualResetEvent(true);
        //Доступ к функциям из формы Form1, и обратно
        public static Form2 SelfRefForm2 { get; set; }
        //Список интерфейсных делегатов
        public delegate void FormClose_Delegate();
        /// <summary>
        /// Signatures match the Interface methods below, which pass themselves through these
        /// delegates to Control.Invoke when called off the UI thread.
        /// </summary>
        public delegate void TableDataEnable_Delegate(int _mode);
        public delegate void TableDataClear_Delegate(int _mode);
        public delegate void TableDataOut_Delegate(TextBox _textBox1, TextBox _textBox2, ComboBox _comboBox, Label _label, int _mode, string _value, int _band);
        public delegate void TextBoxEnabled_Delegate(TextBox _textBox, int _mode);
        public delegate void TextBoxBackColor_Delegate(TextBox _textBox, Color _color);

        //Обработчик вызова из формы Form1: выбор режима и таблицы, чтение таблицы
        private void CallBackEventHandler(object[] data)
        {
            // data[0] is the mode (0 voltage, 1 current) and data[1] the 1-based table, so table 3
            // selects index 2. Setting Checked and SelectedIndex in code raises neither Click nor
            // SelectionChangeCommitted, so TableMode_Changed does not run and the read is started
            // explicitly below.
            radioButton1.Checked = ((int)data[0] == 0);
            radioButton2.Checked = ((int)data[0] == 1);
            comboBox1.SelectedIndex = (int)data[1] - 1;
            ReadTableStart();
        }
        //Запуск потока чтения выбранной таблицы из прибора
        private void ReadTableStart()
        {
            ReadTableStruct struct_temp = new ReadTableStruct();
            // comboBox1 index 0 is table 1; before any selection SelectedIndex is -1 and the table
            // number becomes 0.
            struct_temp.CurrentTable = comboBox1.SelectedIndex + 1;
            struct_temp.Mode = radioButton1.Checked ? 0 : 1;
            // The worker receives the control arrays themselves, not copies of their text.
            struct_temp.TextBox1 = TextBox1;
            struct_temp.TextBox2 = TextBox2;
            struct_temp.ComboBox = ComboBox;
            struct_temp.Label = Label;

            // A background thread does not keep the process alive once the foreground threads end;
            // Start hands the parameter object to the ParameterizedThreadStart target.
            Thread thread = new Thread(Form1.SelfRefForm1.ReadTable);
            thread.IsBackground = true;
            thread.Name = "Read Table Thread";
            thread.Start(struct_temp);
        }
        //Запуск потока открытия файла таблицы (одной или всех)
        private void OpenTableStart(string filePath, ParameterizedThreadStart func, string threadName)
        {
            // func is Form1.OpenTable or Form1.OpenAllTable; both get the same parameter object
            // with the current table number and the row controls.
            OpenTableStruct struct_temp = new OpenTableStruct();
            struct_temp.FilePath = filePath;
            struct_temp.Mode = radioButton1.Checked ? 0 : 1;
            struct_temp.CurrentTable = comboBox1.SelectedIndex + 1;
            struct_temp.TextBox1 = TextBox1;
            struct_temp.TextBox2 = TextBox2;
            struct_temp.ComboBox = ComboBox;
            struct_temp.Label = Label;

            Thread thread = new Thread(func);
            thread.IsBackground = true;
            thread.Name = threadName;
            thread.Start(struct_temp);
        }
        //Запуск потока сохранения показанной таблицы в файл
        private void SaveTableStart(string filePath)
        {
            SaveTableStruct struct_temp = new SaveTableStruct();
            struct_temp.FilePath = filePath;
            struct_temp.Mode = radioButton1.Checked ? 0 : 1;
            struct_temp.CurrentTable = comboBox1.SelectedIndex + 1;
            struct_temp.Values = new string[10];
            struct_temp.Band = new string[10];
            // Texts are read here on the UI thread, since the save thread gets only strings; the
            // band is the ComboBox text ("В" or "мВ") in voltage mode and the Label text ("мА")
            // otherwise.
            for (int i = 0; i < 10; i++)
            {
                struct_temp.Values[i] = TextBox1[i].Text;
                if (struct_temp.Mode == 0) struct_temp.Band[i] = ComboBox[i].Text;
                else struct_temp.Band[i] = Label[i].Text;
            }

            Thread thread = new Thread(Form1.SelfRefForm1.SaveTable);
            thread.IsBackground = true;
            thread.Name = "Save Table Thread";
            thread.Start(struct_temp);
        }
        //Запуск потока сохранения всех таблиц режима в файл
        private void SaveAllTableStart(string filePath)
        {
            // Saving all tables of a mode needs only the path and mode, so no table number or row
            // data is passed.
            SaveAllTableStruct struct_temp = new SaveAllTableStruct();
            struct_temp.FilePath = filePath;
            struct_temp.Mode = radioButton1.Checked ? 0 : 1;

            Thread thread = new Thread(Form1.SelfRefForm1.SaveAllTable);
            thread.IsBackground = true;
            thread.Name = "Save All Table Thread";
            thread.Start(struct_temp);
        }
        //Подсветка поля ввода цветом ошибки и возврат цвета
        private void TextBoxBackColorThread(Object obj)
        {
            // While this event is reset Form2_FormClosing cancels closing; it is set again only
            // after the colour has been restored. The colour is set, held for 800 ms, then
            // returned to DefaultColor, each change queued on the UI thread with BeginInvoke and
            // waited for at most TimeSpanAsyncResult; a timed-out wait is not checked and the
            // sequence goes on.
            textBoxBackColorClose.Reset();
            IAsyncResult func_Result;
            textBoxBackColorStruct struct_temp = (textBoxBackColorStruct)obj;

            func_Result = SelfRefForm2.BeginInvoke(new TextBoxBackColor_Delegate(TextBoxBackColorInterface), new object[] { struct_temp.TextBox, struct_temp.TextBoxBackColor });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm2.TimeSpanAsyncResult);
            Thread.Sleep(TimeSpan.FromMilliseconds(800));
            func_Result = SelfRefForm2.BeginInvoke(new TextBoxBackColor_Delegate(TextBoxBackColorInterface), new object[] { struct_temp.TextBox, interfaceParametrsForm2.DefaultColor });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm2.TimeSpanAsyncResult);
            textBoxBackColorClose.Set();
        }
        //Изменить интерфейс формы из потоков
        public void FormCloseInterface()
        {
            // Called off the UI thread, the method re-enters itself through Invoke, which blocks
            // the caller until the UI thread has run it, then returns; on the UI thread it does
            // the work directly. The other Interface methods follow the same pattern.
            if (SelfRefForm2.InvokeRequired)
            {
                FormClose_Delegate func = new FormClose_Delegate(FormCloseInterface);
                this.Invoke(func, new object[] { });
                return;
            }
            SelfRefForm2.Close();
        }
        public void TableDataEnableInterface(int _mode)
        {
            if (panel1.InvokeRequired)
            {
                TableDataEnable_Delegate func = new TableDataEnable_Delegate(TableDataEnableInterface);
                this.Invoke(func, new object[] { _mode });
                return;
            }
            // _mode 1 enables and any other value disables; panel1 holds every control of the
            // form, so this also locks the mode buttons, table selector and file links.
            panel1.Enabled = (_mode == 1);
        }
        public void TableDataClearInterface(int _mode)
        {
            if (panel1.InvokeRequired)
            {
                TableDataClear_Delegate func = new TableDataClear_Delegate(TableDataClearInterface);
                this.Invoke(func, new object[] { _mode });
                return;
            }
            // Empties both value columns of all ten rows; mode 0 shows the band selectors, mode 1
            // the mA labels, and any other value hides both.
            for (int i = 0; i < 10; i++)
            {
                TextBox1[i].Text = string.Empty;
                TextBox2[i].Text = string.Empty;
                //Режим напряжения: диапазон В/мВ, режим тока: мА
                ComboBox[i].Visible = (_mode == 0);
                Label[i].Visible = (_mode == 1);
            }
        }
        public void TableDataOutInterface(TextBox _textBox1, TextBox _textBox2, ComboBox _comboBox, Label _label, int _mode, string _value, int _band)
        {
            if (_textBox1.InvokeRequired)
            {
                TableDataOut_Delegate func = new TableDataOut_Delegate(TableDataOutInterface);
                this.Invoke(func, new object[] { _textBox1, _textBox2, _comboBox, _label, _mode, _value, _band });
                return;
            }
            // Both columns get the same text. In voltage mode _band is an index into {"В", "мВ"};
            // setting it raises ComboBox_SelectedIndexChanged, which stores it, and a value below
            // -1 or above 1 makes SelectedIndex throw ArgumentOutOfRangeException.
            _textBox1.Text = _value;
            _textBox2.Text = _value;
            if (_mode == 0) _comboBox.SelectedIndex = _band;
        }
        public void TextBoxEnabledInterface(TextBox _textBox, int _mode)
        {
            if (_textBox.InvokeRequired)
            {
                TextBoxEnabled_Delegate func = new TextBoxEnabled_Delegate(TextBoxEnabledInterface);
                this.Invoke(func, new object[] { _textBox, _mode });
                return;
            }
            // The box is enabled only for _mode 1.
            _textBox.Enabled = (_mode == 1);
        }
        public void TextBoxBackColorInterface(TextBox _textBox, Color _color)
        {
            if (_textBox.InvokeRequired)
            {
                TextBoxBackColor_Delegate func = new TextBoxBackColor_Delegate(TextBoxBackColorInterface);
                this.Invoke(func, new object[] { _textBox, _color });
                return;
            }
            _textBox.BackColor = _color;
        }
        //Формирование интерфейса формы Form2 и загрузка настроек интерфейса
        public Form2()
        {
            // Form1.SelfRefForm1 must already be set, since its interface parameters are read
            // below.
            InitializeComponent();
            SelfRefForm2 = this;
            CallBackInterface.callBackEventHandler = new CallBackInterface.callBackEvent(CallBackEventHandler);
            //Установка параметров интерфейса, как у формы Form1
            interfaceParametrsForm1 parametrsForm1 = Form1.SelfRefForm1.interfaceParametrsForm1;
            interfaceParametrsForm2.TimeSpanAsyncResult = parametrsForm1.TimeSpanAsyncResult;
            interfaceParametrsForm2.ErrorColor = parametrsForm1.ErrorColor;
            interfaceParametrsForm2.SuccessColor = parametrsForm1.SuccessColor;
            interfaceParametrsForm2.DefaultColor = parametrsForm1.DefaultColor;
            //Вывод строк таблицы
            for (int i = 0; i < 10; i++)
            {
                // Row i sits at y = 40 + 26 * i, so row 0 is at 40 and row 9 at 274, ending at 294
                // above the file links at 305; columns start at x 12, 120 and 228, and the label
                // sits 3 pixels lower to line up with the text.
                TextBox1[i] = new TextBox();
                TextBox1[i].Parent = panel1;
                TextBox1[i].SetBounds(12, 40 + 26 * i, 100, 20);
                // Enter in the editable column starts a write of that row.
                TextBox1[i].KeyDown += new KeyEventHandler(TextBox1_KeyDown);
                TextBox2[i] = new TextBox();
                TextBox2[i].Parent = panel1;
                TextBox2[i].SetBounds(120, 40 + 26 * i, 100, 20);
                TextBox2[i].ReadOnly = true;
                ComboBox[i] = new ComboBox();
                ComboBox[i].Parent = panel1;
                ComboBox[i].SetBounds(228, 40 + 26 * i, 50, 21);
                ComboBox[i].DropDownStyle = ComboBoxStyle.DropDownList;
                ComboBox[i].Items.AddRange(new object[] { "В", "мВ" });
                // The first band is selected before the handler is attached, so this start-up
                // value does not reach the stored indices.
                ComboBox[i].SelectedIndex = 0;
                ComboBox[i].SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                Label[i] = new Label();
                Label[i].Parent = panel1;
                Label[i].AutoSize = true;
                Label[i].Location = new Point(228, 43 + 26 * i);
                Label[i].Text = "мА";
                Label[i].Visible = false;
            }
        }
        //Обработчики интерфейса
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // WaitOne with TimeSpan.Zero only tests whether each handle is signaled, without
            // blocking, and all five must be. Otherwise closing is cancelled; when allowed,
            // Form1's showForm2 flag is cleared and its label2 re-enabled.
            if (Form1.SelfRefForm1.readTableClose.WaitOne(TimeSpan.Zero) && Form1.SelfRefForm1.writeTableClose.WaitOne(TimeSpan.Zero) && Form1.SelfRefForm1.openTableClose.WaitOne(TimeSpan.Zero) && Form1.SelfRefForm1.saveTableClose.WaitOne(TimeSpan.Zero) && textBoxBackColorClose.WaitOne(TimeSpan.Zero))
            {
                Form1.SelfRefForm1.showForm2 = false;
                Form1.SelfRefForm1.label2.Enabled = true;
                return;
            }
            e.Cancel = true;
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the selected table index in the interface parameters; this also runs when the
            // index is set in code.
            interfaceParametrsForm2.ComboBox1Index = comboBox1.SelectedIndex;
        }
        //Смена таблицы или режима пользователем
        private void TableMode_Changed(object sender, EventArgs e)
        {
            // Runs on comboBox1 SelectionChangeCommitted and on either radio button's Click, where
            // Checked is already updated; clicking the button that is already checked also rereads
            // the table. Form1 gets {mode, 1-based table}, the same layout CallBackEventHandler
            // receives.
            Form1.SelfRefForm1.ReadDataForm2(new object[] { radioButton1.Checked ? 0 : 1, comboBox1.SelectedIndex + 1 });
            ReadTableStart();
        }
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = ((ComboBox)sender).SelectedIndex;
            // Row i stores its band in ComboBox(i + 2)Index, as ComboBox1Index holds the table
            // selector: row 0 goes to ComboBox2Index, row 9 to ComboBox11Index.
            switch (Array.IndexOf(ComboBox, sender))
            {
                case 0: interfaceParametrsForm2.ComboBox2Index = index; break;
                case 1: interfaceParametrsForm2.ComboBox3Index = index; break;
                case 2: interfaceParametrsForm2.ComboBox4Index = index; break;
                case 3: interfaceParametrsForm2.ComboBox5Index = index; break;
                case 4: interfaceParametrsForm2.ComboBox6Index = index; break;
                case 5: interfaceParametrsForm2.ComboBox7Index = index; break;
                case 6: interfaceParametrsForm2.ComboBox8Index = index; break;
                case 7: interfaceParametrsForm2.ComboBox9Index = index; break;
                case 8: interfaceParametrsForm2.ComboBox10Index = index; break;
                case 9: interfaceParametrsForm2.ComboBox11Index = index; break;
            }
        }
        //Запись значения ячейки в прибор по нажатию Enter
        private void TextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // Row index from the sender; the device cell is i + 1.
            int i = Array.IndexOf(TextBox1, sender);
            float value;

            // When FormatWriteValue accepts the text and yields a float, a write thread gets the
            // row's controls, table, cell, value and mode, with a band only in voltage mode.
            if (Form1.SelfRefForm1.FormatWriteValue(TextBox1[i].Text, out value))
            {
                WriteTableStruct struct_temp = new WriteTableStruct();
                struct_temp.TextBoxValue1 = TextBox1[i];
                struct_temp.TextBoxValue2 = TextBox2[i];
                struct_temp.ComboBox = ComboBox[i];
                struct_temp.LabelBand = Label[i];
                struct_temp.CurrentTable = comboBox1.SelectedIndex + 1;
                struct_temp.CurrentCell = i + 1;
                struct_temp.Value = value;
                struct_temp.Mode = radioButton1.Checked ? 0 : 1;
                if (struct_temp.Mode == 0) struct_temp.Band = ComboBox[i].SelectedIndex;

                Thread thread = new Thread(Form1.SelfRefForm1.WriteTable);
                thread.IsBackground = true;
                thread.Name = "Write Table Thread";
                thread.Start(struct_temp);
                return;
            }
            //Ошибка формата значения
            textBoxBackColorStruct struct_color = new textBoxBackColorStruct();
            // Text that FormatWriteValue rejects flashes the box in ErrorColor on a separate
            // thread, so the UI thread is not held for the 800 ms pause.
            struct_color.TextBox = TextBox1[i];
            struct_color.TextBoxBackColor = interfaceParametrsForm2.ErrorColor;

            Thread thread1 = new Thread(TextBoxBackColorThread);
            thread1.IsBackground = true;
            thread1.Name = "TextBox Back Color Thread";
            thread1.Start(struct_color);
        }
        /// <summary>
        /// The hover colour equals the form's background (124, 200, 227); pressing turns the text
        /// black and release restores the hover colour, so the labels behave as links.
        /// </summary>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
        }
        private void label_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            ((Label)sender).ForeColor = Color.FromArgb(0, 0, 0);
        }
        /// <summary>
        /// Runs when any mouse button is released over the label; cancelling the dialog starts
        /// nothing.
        /// </summary>
        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            label1.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Нажатие на кнопку "Открыть таблицу"
            if (openFileDialog1.ShowDialog() == DialogResult.OK) OpenTableStart(openFileDialog1.FileName, Form1.SelfRefForm1.OpenTable, "Open Table Thread");
        }
        private void label2_MouseUp(object sender, MouseEventArgs e)
        {
            label2.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Нажатие на кнопку "Сохранить таблицу"
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) SaveTableStart(saveFileDialog1.FileName);
        }
        /// <summary>
        /// Shares openFileDialog1 with label1 but starts Form1.OpenAllTable.
        /// </summary>
        private void label3_MouseUp(object sender, MouseEventArgs e)
        {
            label3.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Нажатие на кнопку "Открыть все таблицы"
            if (openFileDialog1.ShowDialog() == DialogResult.OK) OpenTableStart(openFileDialog1.FileName, Form1.SelfRefForm1.OpenAllTable, "Open All Table Thread");
        }
        /// <summary>
        /// Shares saveFileDialog1 with label2 but saves every table of the current mode.
        /// </summary>
        private void label4_MouseUp(object sender, MouseEventArgs e)
        {
            label4.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Нажатие на кнопку "Сохранить все таблицы"
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) SaveAllTableStart(saveFileDialog1.FileName);
        }

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// comboBox1 starts with no item selected and radioButton1 (voltage) checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            this.comboBox1.Location = new System.Drawing.Point(12, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(50, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.TableMode_Changed);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(80, 11);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabIndex = 2;
            this.radioButton1.Text = "Напряжение";
            this.radioButton1.Click += new System.EventHandler(this.TableMode_Changed);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(190, 11);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "Ток";
            this.radioButton2.Click += new System.EventHandler(this.TableMode_Changed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(12, 305);
            this.label1.Name = "label1";
            this.label1.Text = "Открыть таблицу";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
            this.label1.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.label1.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(150, 305);
            this.label2.Name = "label2";
            this.label2.Text = "Сохранить таблицу";
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
            this.label2.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.label2.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label2_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(12, 328);
            this.label3.Name = "label3";
            this.label3.Text = "Открыть все таблицы";
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
            this.label3.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.label3.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            this.label3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label3_MouseUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(150, 328);
            this.label4.Name = "label4";
            this.label4.Text = "Сохранить все таблицы";
            this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_MouseDown);
            this.label4.MouseEnter += new System.EventHandler(this.label_MouseEnter);
            this.label4.MouseLeave += new System.EventHandler(this.label_MouseLeave);
            this.label4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label4_MouseUp);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Таблицы (*.xls)|*.xls";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Таблицы (*.xls)|*.xls";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(200)))), ((int)(((byte)(227)))));
            this.ClientSize = new System.Drawing.Size(292, 355);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.Text = "Работа с таблицами";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
