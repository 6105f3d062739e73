/*
 * Exercises the main window and the tables window against the Device class, which answers frames
 * written to the port, and checks both what the user sees and the device's stored state. Most
 * tests start from App.Connect, App.Home or App.Tables, raise handlers through App.Raise and wait
 * with App.Until, because handlers run on the window's thread and answers arrive through
 * DataReceived on a pool thread. The last group calls private methods such as
 * serialPort_DataReceived, Send and ParseDisplayBuffer directly, to pin down the rules that the
 * user actions rest on. Tests run one at a time on the window that App keeps.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GALTAVO.Tests
{
    //Работа с прибором (заглушкой) из главного окна и окна таблиц
    public class DeviceTests
    {
        //Нажатие и отпускание клавиши, удержанной 100 мс, как это делает человек
        static void KeyStroke(Form1 form, Keys key)
        {
            // Each handler is raised only after the previous one has started; the closing 400 ms
            // gives the key's effect time to reach devParametrs before the caller asserts.
            App.Raise(form, "Form1_KeyDown", form, new KeyEventArgs(key));
            Thread.Sleep(100);
            App.Raise(form, "Form1_KeyUp", form, new KeyEventArgs(key));
            Thread.Sleep(400);
        }

        /// <summary>
        /// The window is disconnected first so the port list can be opened. The drop-down lists
        /// what GetPortNames returns, and a typed name that is not in the list is undone by
        /// comboBox1_TextUpdate, which puts COM1 back.
        /// </summary>
        [Fact]
        public void PortListShowsCom1AndRefusesTyping()
        {
            Form1 form = App.Disconnect();
            ComboBox comboBox1 = App.Field<ComboBox>(form, "comboBox1");

            App.Raise(form, "comboBox1_DropDown", comboBox1, EventArgs.Empty);
            App.Until(() => App.Ui(form, () => comboBox1.Items.Count) == 1);
            Assert.Equal("COM1", App.Ui(form, () => comboBox1.Items[0].ToString()));
            form.Invoke(new Action(() => { comboBox1.SelectedIndex = 0; comboBox1.Text = "COM7"; }));
            App.Raise(form, "comboBox1_TextUpdate", comboBox1, EventArgs.Empty);
            App.Until(() => App.Ui(form, () => comboBox1.Text) == "COM1");
        }

        /// <summary>
        /// A fresh Start has no port chosen, so the first click on label1 only shows a message; the
        /// file written into Data/Temp must be gone after a real connect.
        /// </summary>
        [Fact]
        public void ConnectAsksForPortThenConnectsAndEmptiesTemp()
        {
            Form1 form = App.Start();
            Label label1 = App.Field<Label>(form, "label1");
            string temp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Temp", "old.xls");
            File.WriteAllText(temp, "old");

            App.Raise(form, "label1_MouseUp", label1, App.Click);
            Assert.Equal("Выберите COM-порт", App.Message());
            App.Connect();

            Assert.Equal("Отключение", App.Ui(form, () => label1.Text));
            Assert.True(App.Ui(form, () => form.label2.Enabled));
            for (int i = 1; i <= 16; i++) Assert.True(App.Ui(form, () => App.Field<Panel>(form, "panel" + i).Enabled));
            Assert.False(File.Exists(temp));
        }

        /// <summary>
        /// ReadDisplayBuffer fills an out parameter, which reflection hands back in args[0]. The 40
        /// bytes are the two 20-character lines, and each panel has an image exactly when its byte
        /// is not a space (32).
        /// </summary>
        [Fact]
        public void DisplayPanelsFollowDeviceDisplay()
        {
            Form1 form = App.Home();
            Panel[] panelDisplay = App.Field<Panel[]>(form, "panelDisplay");
            object[] args = { null };
            App.Call(form, "ReadDisplayBuffer", args);
            byte[] display = (byte[])args[0];
            Thread.Sleep(400);

            for (int i = 0; i < 40; i++)
                Assert.Equal(display[i] != 32, App.Ui(form, () => panelDisplay[i].BackgroundImage) != null);
        }

        /// <summary>
        /// Each keypad panel gets MouseDown, then a wait until its pressed image appears, then
        /// MouseUp.
        /// </summary>
        [Fact]
        public void KeypadPanelsSendTheirKeysAndShowPressedImage()
        {
            Form1 form = App.Home();
            //Панели цифр 1, 3, 5, 7, 9, 0, точка и минус
            foreach (string panel in new[] { "panel5", "panel7", "panel9", "panel11", "panel13", "panel15", "panel14", "panel16" })
            {
                Panel control = App.Field<Panel>(form, panel);
                Image before = App.Ui(form, () => control.BackgroundImage);
                App.Raise(form, panel + "_MouseDown", control, App.Click);
                App.Until(() => App.Ui(form, () => control.BackgroundImage) != before);
                App.Raise(form, panel + "_MouseUp", control, App.Click);
                Thread.Sleep(400);
            }
            // Typing 1, 3, 5, 7, 9, 0, point and minus gives -135790: the point with nothing after
            // it leaves the number whole, and the minus sets the sign.
            Assert.Equal(-135790f, form.devParametrs.CurrentValue);
            //Цифры 2, 4, 6, 8 повторяются, пока панель нажата
            App.Home();
            foreach (string panel in new[] { "panel6", "panel8", "panel10", "panel12" })
            {
                Panel control = App.Field<Panel>(form, panel);
                App.Raise(form, panel + "_MouseDown", control, App.Click);
                // panel6 is held for 1200 ms, long enough for its digit to repeat, and the other
                // three for 100 ms, one digit each, so the value reads three or more 2s followed
                // by 468.
                Thread.Sleep(panel == "panel6" ? 1200 : 100);
                App.Raise(form, panel + "_MouseUp", control, App.Click);
                Thread.Sleep(500);
            }
            Assert.Matches("^2{3,}468$", form.devParametrs.CurrentValue.ToString("F0"));
            //tab, U/I, меню и сохранение (выход из меню)
            foreach (Tuple<string, Func<int>, int> press in new[]
            {
                Tuple.Create("panel2", (Func<int>)(() => form.devParametrs.CurrentActive), 1),
                Tuple.Create("panel4", (Func<int>)(() => form.devParametrs.CurrentMode), 1),
                Tuple.Create("panel1", (Func<int>)(() => form.devParametrs.CurrentActive), 5),
                Tuple.Create("panel3", (Func<int>)(() => form.devParametrs.CurrentActive), 1),
            })
            {
                // Only MouseDown is raised for these panels, with a null sender. The CurrentActive
                // values match the screens in the ParseDisplayBuffer test: 1 for a value line
                // ending in 'P', 5 for MENU.
                App.Raise(form, press.Item1 + "_MouseDown", null, App.Click);
                Thread.Sleep(400);
                Assert.Equal(press.Item3, press.Item2());
            }
        }

        /// <summary>
        /// Esc and Enter on the home screen change nothing. After typing, Enter gives state 4, the
        /// 'Cox.'/'Ta6l.' screen, and Esc leaves it; Enter in state 1 is ignored, while Enter on
        /// MENU (5) returns to 1.
        /// </summary>
        [Fact]
        public void KeyboardSendsKeysEnterAndEscOnlyWhereDisplayAllows()
        {
            Form1 form = App.Home();

            KeyStroke(form, Keys.Escape);
            KeyStroke(form, Keys.Enter);
            Assert.Equal(0, form.devParametrs.CurrentActive);
            Assert.Equal(0f, form.devParametrs.CurrentValue);
            // Keys 4, 0, point, 5 and minus give -40.5, so a minus typed last still negates the
            // value.
            foreach (Keys key in new[] { Keys.NumPad4, Keys.NumPad0, Keys.Decimal, Keys.NumPad5, Keys.Subtract })
                KeyStroke(form, key);
            Assert.Equal(-40.5f, form.devParametrs.CurrentValue);
            KeyStroke(form, Keys.Enter);
            Assert.Equal(4, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.Escape);
            Assert.Equal(0, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.T);
            Assert.Equal(1, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.Enter);
            Assert.Equal(1, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.M);
            Assert.Equal(5, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.Enter);
            Assert.Equal(1, form.devParametrs.CurrentActive);
            KeyStroke(form, Keys.U);
            Assert.Equal(1, form.devParametrs.CurrentMode);
            KeyStroke(form, Keys.I);
            Assert.Equal(0, form.devParametrs.CurrentMode);
        }

        /// <summary>
        /// label3 opens calibration: the panel shows DacU and DacI in hex, and the display goes to
        /// state 3, the 'Pe¶.' screen.
        /// </summary>
        [Fact]
        public void CalibrationShowsDacsWheelMovesDacStepCyclesQuitCloses()
        {
            Form1 form = App.Home();
            TextBox textBox1 = App.Field<TextBox>(form, "textBox1");
            TextBox textBox2 = App.Field<TextBox>(form, "textBox2");
            TextBox textBox3 = App.Field<TextBox>(form, "textBox3");
            Panel panel17 = App.Field<Panel>(form, "panel17");
            Panel panel18 = App.Field<Panel>(form, "panel18");
            ushort dacU = Device.DacU;

            App.Raise(form, "label3_MouseUp", null, App.Click);
            App.Until(() => App.Ui(form, () => panel17.Visible && textBox3.Text != string.Empty));
            Assert.Equal(Device.DacU.ToString("X"), App.Ui(form, () => textBox2.Text));
            Assert.Equal(Device.DacI.ToString("X"), App.Ui(form, () => textBox3.Text));
            Point dial = App.Ui(form, () => panel18.Location);
            App.Until(() => form.devParametrs.CurrentActive == 3);

            // A wheel notch of +120 adds one to DacU and moves panel18. After one click on panel17
            // the step shows 10, so a notch of -120 gives dacU + 1 - 10 = dacU - 9.
            App.Raise(form, "Form1_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
            App.Until(() => Device.DacU == (ushort)(dacU + 1));
            App.Until(() => App.Ui(form, () => panel18.Location) != dial);
            App.Raise(form, "panel17_MouseClick", panel17, App.Click);
            App.Until(() => App.Ui(form, () => textBox1.Text) == "10");
            App.Raise(form, "Form1_MouseWheel", form, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            App.Until(() => Device.DacU == (ushort)(dacU - 9));
            App.Until(() => App.Ui(form, () => textBox2.Text) == Device.DacU.ToString("X"));
            // Two more clicks bring the step back to 1, so the step cycles through three values.
            App.Raise(form, "panel17_MouseClick", panel17, App.Click);
            App.Raise(form, "panel17_MouseClick", panel17, App.Click);
            App.Until(() => App.Ui(form, () => textBox1.Text) == "1");

            // panel19 ends calibration: the panel hides and showCallibration clears.
            App.Raise(form, "panel19_MouseUp", null, App.Click);
            App.Until(() => !App.Ui(form, () => panel17.Visible) && !form.showCallibration);
        }

        /// <summary>
        /// label2 stays disabled while Form2 is open.
        /// </summary>
        [Fact]
        public void TablesWindowReadsSwitchesWritesAndGivesModeBack()
        {
            Form2 form2 = App.Tables();
            Form1 form = Form1.SelfRefForm1;
            ComboBox comboBox1 = App.Field<ComboBox>(form2, "comboBox1");
            RadioButton radioButton2 = App.Field<RadioButton>(form2, "radioButton2");
            TextBox[] textBox1 = App.Field<TextBox[]>(form2, "TextBox1");
            TextBox[] textBox2 = App.Field<TextBox[]>(form2, "TextBox2");
            Label[] label = App.Field<Label[]>(form2, "Label");
            Assert.False(App.Ui(form, () => form.label2.Enabled));

            //Смена таблицы и режима читает другую таблицу
            form2.Invoke(new Action(() => comboBox1.SelectedIndex = 6));
            // Combo index 6 is table 7, and the radio button switches to TableMode 1. Each change
            // reads the table again, so textBox2 must match the device's mode 1, table 7 cells.
            App.Raise(form2, "TableMode_Changed", comboBox1, EventArgs.Empty);
            App.Until(() => form.devParametrs.CurrentTable == 7);
            form2.Invoke(new Action(radioButton2.PerformClick));
            App.Until(() => form.devParametrs.TableMode == 1);
            Thread.Sleep(200);
            App.Until(() => form.readTableClose.WaitOne(0));
            for (int i = 0; i < 10; i++) Assert.Equal(App.Cell(1, 7, i + 1), App.Ui(form2, () => textBox2[i].Text));
            Assert.True(App.Ui(form2, () => label[0].Visible));

            //Enter записывает ячейку, текст не число не пишет ничего
            form2.Invoke(new Action(() => { textBox1[2].Text = "3,25"; textBox1[3].Text = "три"; }));
            // '3,25' with a comma is written and read back as 3.250. 'три' is not a number, so its
            // box turns the error color and cell 4 keeps its old value.
            string cell4 = App.Cell(1, 7, 4);
            App.Raise(form2, "TextBox1_KeyDown", textBox1[2], new KeyEventArgs(Keys.Enter));
            App.Raise(form2, "TextBox1_KeyDown", textBox1[3], new KeyEventArgs(Keys.Enter));
            App.Until(() => App.Ui(form2, () => textBox2[2].Text) == "3.250");
            Assert.Equal("3.250", App.Cell(1, 7, 3));
            App.Until(() => App.Ui(form2, () => textBox1[2].BackColor) == form.interfaceParametrsForm1.SuccessColor);
            App.Until(() => App.Ui(form2, () => textBox1[3].BackColor) == form.interfaceParametrsForm1.ErrorColor);
            // Once both the write and the color reset have ended, the failed box is white again.
            App.Until(() => form.writeTableClose.WaitOne(0) && App.Field<ManualResetEvent>(form2, "textBoxBackColorClose").WaitOne(0));
            Assert.Equal(Color.White, App.Ui(form2, () => textBox1[3].BackColor));
            Assert.Equal(cell4, App.Cell(1, 7, 4));

            //Закрытие возвращает ссылку; новое окно открывается с тем же режимом и таблицей
            form2.Invoke(new Action(form2.Close));
            // Closing Form2 gives label2 back, and a new Form2 opens on the same mode and table.
            App.Until(() => App.Ui(form, () => form.label2.Enabled) && !form.showForm2);
            form2 = App.Tables();
            Assert.True(App.Ui(form2, () => App.Field<RadioButton>(form2, "radioButton2").Checked));
            Assert.Equal(6, App.Ui(form2, () => App.Field<ComboBox>(form2, "comboBox1").SelectedIndex));
            form2.Invoke(new Action(form2.Close));
        }

        /// <summary>
        /// Disconnecting with the tables window open closes that window, empties every display
        /// panel, disables the link and the keypad, and leaves the port's IsOpen false.
        /// </summary>
        [Fact]
        public void DisconnectClosesPortEmptiesDisplayAndClosesTables()
        {
            Form2 form2 = App.Tables();
            Form1 form = Form1.SelfRefForm1;
            Panel[] panelDisplay = App.Field<Panel[]>(form, "panelDisplay");

            App.Disconnect();

            App.Until(() => form2.IsDisposed);
            Assert.Equal("Подключение", App.Ui(form, () => App.Field<Label>(form, "label1").Text));
            Assert.All(panelDisplay, panel => Assert.Null(App.Ui(form, () => panel.BackgroundImage)));
            Assert.False(App.Ui(form, () => form.label2.Enabled || App.Field<Panel>(form, "panel5").Enabled));
            object serialPort = App.Field<object>(form, "serialPort");
            Assert.False((bool)serialPort.GetType().GetProperty("IsOpen").GetValue(serialPort));
        }

        /// <summary>
        /// While a table write runs, writeTableClose is reset and Close leaves the main window
        /// open; once the event is set again, Close disposes the window and the port ends up
        /// closed.
        /// </summary>
        [Fact]
        public void MainWindowRefusesToCloseWhileTableWriteRuns()
        {
            Form2 form2 = App.Tables();
            Form1 form = Form1.SelfRefForm1;
            TextBox[] textBox1 = App.Field<TextBox[]>(form2, "TextBox1");
            object serialPort = App.Field<object>(form, "serialPort");

            form2.Invoke(new Action(() => textBox1[0].Text = "1"));
            App.Raise(form2, "TextBox1_KeyDown", textBox1[0], new KeyEventArgs(Keys.Enter));
            App.Until(() => !form.writeTableClose.WaitOne(0));
            form.BeginInvoke(new Action(form.Close));
            Thread.Sleep(300);
            Assert.False(form.IsDisposed);

            App.Until(() => form.writeTableClose.WaitOne(0));
            form.BeginInvoke(new Action(form.Close));
            App.Until(() => form.IsDisposed);
            Assert.False((bool)serialPort.GetType().GetProperty("IsOpen").GetValue(serialPort));
        }

        //Правила, на которых стоят работы с прибором
        [Fact]
        public void DataReceivedTakesAnswerOnlyWithRightCrc()
        {
            // The window is disconnected so that no device answer overwrites bufferRead or answer
            // while the handler is called directly with null arguments.
            Form1 form = App.Disconnect();
            ManualResetEvent newAnswer = App.Field<ManualResetEvent>(form, "newAnswer");

            foreach (int length in new[] { 12, 45 })
            {
                byte[] message = new byte[length];
                message[0] = 0xCA;
                message[1] = 0x35;
                // The last byte makes the byte sum of the frame zero modulo 256: 0xCA + 0x35 =
                // 0xFF, -0xFF as a byte is 0x01, and 0xFF + 0x01 = 0x100. This first frame adds 1
                // to that byte, so newAnswer must stay unset.
                message[length - 1] = unchecked((byte)(-(0xCA + 0x35) + 1));
                // Clone keeps the stored buffer apart from the later change to message.
                App.Set(form, "bufferRead", message.Clone());
                App.Call(form, "serialPort_DataReceived", null, null);
                Assert.False(newAnswer.WaitOne(0));

                message[length - 1] = unchecked((byte)(-(0xCA + 0x35)));
                App.Set(form, "bufferRead", message.Clone());
                App.Call(form, "serialPort_DataReceived", null, null);
                Assert.True(newAnswer.WaitOne(0));
                // Frames of both 12 and 45 bytes are taken, and answer equals the frame.
                Assert.Equal(message, App.Field<byte[]>(form, "answer"));
                newAnswer.Reset();
                App.Set(form, "answer", null);
            }
        }

        [Fact]
        public void SendReportsEachDeviceStatus()
        {
            Form1 form = App.Connect();
            Func<byte[], bool> send = tx =>
            {
                // Byte 11 gets the negated sum of bytes 0 to 10, the same zero-sum rule as above.
                tx[11] = unchecked((byte)(-tx.Take(11).Sum(b => b)));
                object[] args = { tx, 500, null };
                return (bool)App.Call(form, "Send", args);
            };
            Func<byte[], string> refused = tx =>
            {
                bool result = true;
                // A refused Send shows a modal message box, so it runs on its own thread while
                // this thread reads and closes the box.
                Thread thread = new Thread(() => result = send(tx));
                thread.Start();
                string text = App.Message();
                thread.Join();
                Assert.False(result);
                return text;
            };

            Assert.True(send(new byte[] { 0xCA, 0x35, 0, 0, 0, 0, 0, 0, 0, 0x20, 0x01, 0 }));
            Assert.Equal("Неизвестная команда", refused(new byte[] { 0xCA, 0x35, 0, 0, 0, 0, 0, 0, 0, 0x20, 0x30, 0 }));
            Assert.Equal("Указанный адрес/значение выходит за диапазон допустимых значений", refused(new byte[] { 0xCA, 0x35, 11, 1, 0, 0, 0, 0, 0, 0x20, 0x16, 0 }));
            // Byte 11 is left at 0, so the sum is 0x120, which is not 0 modulo 256, and the
            // reported status is the checksum error.
            Thread bad = new Thread(() => App.Call(form, "Send", new byte[] { 0xCA, 0x35, 0, 0, 0, 0, 0, 0, 0, 0x20, 0x01, 0 }, 500, null));
            bad.Start();
            Assert.Equal("Неверное значение контрольной суммы", App.Message());
            bad.Join();

            App.Disconnect();
            // After disconnecting, Send fails at the port and reports that failure.
            Thread closed = new Thread(() => send(new byte[12]));
            closed.Start();
            Assert.Equal("Ошибка отправки данных в COM-порт", App.Message());
            closed.Join();
        }

        static byte[] Screen(string line1, string line2)
        {
            return (line1.PadRight(20) + line2.PadRight(20)).Select(c => (byte)c).ToArray();
        }

        [Fact]
        public void ParseDisplayBufferReadsEachState()
        {
            Form1 form = App.Disconnect();
            Action<byte[], int, int> state = (display, active, mode) =>
            {
                App.Call(form, "ParseDisplayBuffer", display);
                Assert.Equal(active, form.devParametrs.CurrentActive);
                Assert.Equal(mode, form.devParametrs.CurrentMode);
            };

            state(Screen("Pe\u00B6.", "U=1F4"), 3, 0);
            state(Screen("Pe\u00B6.", "I=1F4"), 3, 1);
            state(Screen("Cox. 5", "Ta6l. 1"), 4, -256);
            state(Screen("MENU", "   1-9"), 5, -256);
            state(Screen("U=12.5".PadRight(19) + "H", "t=20.0".PadRight(19) + "C"), 0, 0);
            Assert.Equal(12.5f, form.devParametrs.CurrentValue);
            state(Screen("U=7".PadRight(19) + "P", "t=20.0".PadRight(19) + "C"), 1, 0);
            state(Screen("U=7".PadRight(17) + "-05", "t=20.0".PadRight(19) + "C"), 2, 0);
            state(Screen("t=20.0".PadRight(19) + "C", "I=-0.25".PadRight(19) + "P"), 1, 1);
            Assert.Equal(-0.25f, form.devParametrs.CurrentValue);
            state(Screen("t=20.0".PadRight(19) + "C", "I=3".PadRight(17) + "-05"), 2, 1);
        }

        /// <summary>
        /// WriteCallibrationValue changes nothing outside calibration. After the key-16 press it
        /// adds its argument to DacU, and after a key-12 press it subtracts 3 from DacI without
        /// touching DacU, so it reaches only the value of the current mode.
        /// </summary>
        [Fact]
        public void CallibrationValueIsWrittenOnlyInCalibrationToItsMode()
        {
            Form1 form = App.Home();
            ushort dacU = Device.DacU, dacI = Device.DacI;

            App.Call(form, "WriteCallibrationValue", 5);
            Assert.Equal(dacU, Device.DacU);
            App.Key(form, 16);
            App.Call(form, "WriteCallibrationValue", 5);
            Assert.Equal((ushort)(dacU + 5), Device.DacU);
            App.Key(form, 12);
            App.Call(form, "WriteCallibrationValue", -3);
            Assert.Equal((ushort)(dacI - 3), Device.DacI);
            Assert.Equal((ushort)(dacU + 5), Device.DacU);
            App.Key(form, 0);
        }
    }
}
