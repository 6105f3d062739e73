/*
 * Drives a device over a serial port and mirrors its 40-character display and keypad in a window.
 * Every request is a 12-byte frame ending in a checksum, and replies are 12 or 45 bytes. Send
 * writes a frame and waits for the DataReceived handler to assemble and checksum a reply into the
 * shared answer field; lockSend makes all exchanges take turns. Worker threads poll the display,
 * emulate key presses, move tables between device flash, the Form2 grid and Excel sheets, and run
 * a DAC calibration view, updating controls through BeginInvoke. Each worker resets its own
 * "Close" event on entry and sets it on exit; CloseConnectionThread raises threadExit and waits
 * for all of them before closing the port.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace GALTAVO
{
    /// <summary>
    /// Holds the serial port, the request/reply protocol, every worker thread body and the UI
    /// handlers; worker threads reach the UI through SelfRefForm1 and the *Interface methods.
    /// </summary>
    public class Form1 : Form
    {
        //Описатель и данные COM-порта
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Guards bufferRead, which is written both by the DataReceived handler on a pool thread
        /// and by Send, Disconnect and the handler's own reset; every access to bufferRead in this
        /// class takes this lock.
        /// </summary>
        private static object lockBufferRead = new object();
        /// <summary>
        /// Null means no pending bytes: Concat treats a null source as empty, so the handler can
        /// append without a separate first-chunk case.
        /// </summary>
        private byte[] bufferRead = null;   //Массив, по записи в который формируется пришедшее сообщение по COM-порту
        private static object lockAnswer = new object();
        /// <summary>
        /// Filled only by the DataReceived handler after a checksum passes, so it always holds
        /// exactly 12 or 45 bytes; Send copies it out and sets it back to null, so each reply is
        /// consumed once.
        /// </summary>
        private byte[] answer = null;       //Массив полного пришедшего сообщения по COM-порту
        /// <summary>
        /// Held for the whole of Send, including up to three write-and-wait attempts, so requests
        /// from the display poll, key presses, table threads and calibration never interleave on
        /// the wire.
        /// </summary>
        private static object lockSend = new object();
        /// <summary>
        /// Manual-reset, so once the handler sets it, it stays set until Send resets it after
        /// taking the reply; Send waits on it together with threadExit.
        /// </summary>
        private ManualResetEvent newAnswer = new ManualResetEvent(false);   //Событие об успешной передачи фрейма в COM-порт и готовности приема сообщения ответного
        //Директория приложения
        private string applicationPath = string.Empty;
        //Внутренние интерфейсные параметры формы приложения
        public interfaceParametrsForm1 interfaceParametrsForm1 = new interfaceParametrsForm1();
        //Данные состояния прибора
        public DeviceParametrs devParametrs = new DeviceParametrs();
        /// <summary>
        /// Guards CurrentMode, CurrentActive and CurrentValue of devParametrs: ParseDisplayBuffer
        /// writes all three inside one lock, and readers take a snapshot inside the lock so they
        /// never see a mix of old and new values.
        /// </summary>
        public static object lockMode = new object();
        //Состояние открытых окон
        public bool showForm2;
        /// <summary>
        /// These flags tell CloseConnectionThread which extra views to close when the connection
        /// ends; EnterCallibration and label2_MouseUp set them, and the close paths clear them.
        /// </summary>
        public bool showCallibration;
        //Сигналы отключения потоков
        private ManualResetEvent threadExit = new ManualResetEvent(false);
        /// <summary>
        /// Setting this wakes ReadDisplayBufferThread before its poll period ends, so the screen is
        /// re-read right after a key press that the device accepted; threadExit above is the
        /// shutdown signal that every loop and Send check.
        /// </summary>
        private ManualResetEvent readDisplayBufferRefresh = new ManualResetEvent(false);
        //Сигналы закрытия потоков
        private ManualResetEvent readDisplayBufferClose = new ManualResetEvent(true);
        /// <summary>
        /// The "Close" events start signaled, meaning the matching worker is not running; each
        /// worker resets its event on entry and sets it on every exit path, and
        /// CloseConnectionThread waits for all of them to be set again.
        /// </summary>
        private ManualResetEvent initDeviceClose = new ManualResetEvent(true);
        private ManualResetEvent clearTempDirectoryClose = new ManualResetEvent(true);
        private ManualResetEvent buttonPressClose = new ManualResetEvent(true);
        /// <summary>
        /// Starts unsignaled; mouse-up and key-up handlers set it to end the repeating loop of
        /// ButtonPressType1Thread, and the down handlers reset it before starting that thread.
        /// </summary>
        private ManualResetEvent buttonPressExit = new ManualResetEvent(false);
        /// <summary>
        /// Same running/finished convention as the private Close events, but declared public.
        /// </summary>
        public ManualResetEvent readTableClose = new ManualResetEvent(true);
        public ManualResetEvent writeTableClose = new ManualResetEvent(true);
        public ManualResetEvent openTableClose = new ManualResetEvent(true);
        public ManualResetEvent saveTableClose = new ManualResetEvent(true);
        /// <summary>
        /// Reset by EnterCallibration while it runs; CloseConnectionThread waits up to 2 s for it.
        /// </summary>
        private ManualResetEvent enterCallibrationClose = new ManualResetEvent(true);
        private ManualResetEvent readCallibrationValueClose = new ManualResetEvent(true);
        /// <summary>
        /// QuitCallibration sets this to end the ReadCallibrationValue loop; that thread resets it
        /// on entry so a previous exit request cannot stop a new session.
        /// </summary>
        private ManualResetEvent readCallibrationValueExit = new ManualResetEvent(false);
        private ManualResetEvent writeCallibrationValueClose = new ManualResetEvent(true);
        private ManualResetEvent quitCallibrationClose = new ManualResetEvent(true);
        //Доступ к функциям из формы Form2, и обратно
        public static Form1 SelfRefForm1 { get; set; }
        /// <summary>
        /// Stores table mode and table number from an object array; both elements must be boxed
        /// ints, otherwise the unboxing cast throws.
        /// </summary>
        public void ReadDataForm2(object[] data)
        {
            devParametrs.TableMode = (int)data[0];
            devParametrs.CurrentTable = (int)data[1];
        }
        //Список интерфейсных делегатов
        public delegate void ConnectInterface_Delegate();
        /// <summary>
        /// Each delegate type matches the signature of one *Interface method; worker threads wrap
        /// those methods in them for BeginInvoke, and the methods wrap themselves again for Invoke
        /// when called off the UI thread.
        /// </summary>
        public delegate void DisconnectInterface_Delegate();
        public delegate void FormTitle_Delegate(string _text);
        public delegate void MessageBox_Delegate(string _text, string _title);
        public delegate void LabelText_Delegate(Label _label, string _text);
        public delegate void LabelEnable_Delegate(Label _label, int _mode);
        public delegate void TextBoxText_Delegate(TextBox _textBox, string _text);
        public delegate void Callibration_Delegate(int _mode);
        public delegate void TextBoxColor_Delegate(TextBox _textBox1, TextBox _textBox2, Color _color1, Color _color2);
        public delegate void PanelBounds_Delegate(Panel _panel, int _x, int _y);
        public delegate void Display_Delegate(byte[] displayBuffer);

        //Возвращает конкатенацию переданных в функцию массива байтов и нового сообщения
        private byte[] Concat(byte[] source, byte[] data)
        {
            // With a null source the data array itself is returned, not a copy; otherwise a new
            // array holds source followed by data, e.g. source {1,2} and data {3} give {1,2,3}.
            if (source != null)
            {
                byte[] concat = new byte[source.Length + data.Length];

                for (int i = 0; i < source.Length; i++)
                {
                    concat[i] = source[i];
                }
                for (int i = 0; i < data.Length; i++)
                {
                    concat[i + source.Length] = data[i];
                }
                return concat;
            }
            return data;
        }
        //Вычисление контрольной суммы
        private byte GetCRC(byte[] msg)
        {
            // Adds every byte except the last with 8-bit wraparound and returns the
            // two's-complement negation, so a frame whose last byte holds this value sums to zero
            // modulo 256. Example: bytes 0x01, 0x02 and a checksum slot give sum 3, result 0xFD,
            // and 0x01+0x02+0xFD = 0x100.
            byte crc = 0;

            // The last byte is left out, so the same call both fills the checksum slot of an
            // outgoing frame and recomputes the expected value for a received one, whatever that
            // slot holds.
            for (int i = 0; i < msg.Length - 1; i++)
            {
                crc += msg[i];
            }
            // Negating promotes crc to int; the unchecked cast keeps only the low 8 bits, e.g. -3
            // becomes 0xFD.
            crc = unchecked((byte)(-crc));

            return crc;
        }
        //Открытие COM-порта
        private bool Connect(string portName)
        {
            // Settings are fixed at 19200 baud, 8 data bits, no parity, two stop bits and no
            // handshake; any exception while configuring or opening, such as a port already in
            // use, makes the method return false instead of throwing.
            try
            {
                serialPort.PortName = portName;
                serialPort.BaudRate = 19200;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.Two;
                serialPort.DataBits = 8;
                serialPort.Handshake = System.IO.Ports.Handshake.None;
                serialPort.Encoding = Encoding.ASCII;
                //Снятие прежней подписки, чтобы при повторном подключении обработчик не добавлялся второй раз
                serialPort.DataReceived -= new SerialDataReceivedEventHandler(serialPort_DataReceived);
                // Together with the removal just above, this keeps exactly one subscription, so
                // every received chunk is appended to bufferRead once.
                serialPort.DataReceived += new
                    SerialDataReceivedEventHandler(serialPort_DataReceived);
                // Driver buffer sizes are set before Open.
                serialPort.ReadBufferSize = 4096;
                serialPort.WriteBufferSize = 2048;

                // Open is the last step, so the handler is attached before any byte can arrive.
                serialPort.Open();
            }
            catch
            {
                return false;
            }

            return true;
        }
        //Закрытие COM-порта
        private bool Disconnect()
        {
            // Clears both reply fields under their locks before flushing and closing, so a partial
            // or unread frame from this session cannot be taken as a reply after reconnecting. A
            // port that is already closed counts as success; false comes only from an exception in
            // the cleanup calls.
            if (serialPort.IsOpen)
            {
                try
                {
                    lock (lockAnswer) answer = null;
                    lock (lockBufferRead) bufferRead = null;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Close();
                }
                catch
                {
                    return false;
                }
            }
            else return true;

            return true;
        }
        //Обновление списка доступных COM-портов в интерактивном компоненте COM-портов
        private void RefreshPort(ComboBox comboBox)
        {
            // Fills the list with port names ordered by the number after the last 'M' in each
            // name, e.g. COM10 and COM3 are listed as COM3, COM10; if any such suffix fails to
            // parse, all names are added unsorted and the method returns.
            comboBox.Items.Clear();

            string[] PortName = SerialPort.GetPortNames();
            int[] PortNumber = new int[PortName.Length];
            Int32 k = 0, p = 0;

            for (int i = 0; i < PortName.Length; i++)
            {
                // Scans each name from its end for the last 'M' and takes everything after it as
                // the number; k advances only for names where an 'M' was found.
                for (int j = PortName[i].Length - 1; j >= 0; j--)
                {
                    if (PortName[i][j] == 'M')
                    {
                        char[] numberChars = new char[PortName[i].Length - j - 1];
                        for (int m = 0; m < numberChars.Length; m++)
                        {
                            numberChars[m] = PortName[i][j + m + 1];
                        }

                        try
                        {
                            PortNumber[k] = Int32.Parse(new string(numberChars));
                        }
                        catch
                        {
                            for (int m = 0; m < PortName.Length; m++)
                            {
                                comboBox.Items.Add(PortName[m]);
                            }

                            return;
                        }

                        k++;
                        break;
                    }
                }
            }

            // Walks candidate numbers 0 to 255 in order, adding the first name whose parsed number
            // equals the candidate, and stops early once p shows every name has been placed.
            for (int q = 0; q < 256; q++)
            {
                for (int i = 0; i < PortName.Length; i++)
                {
                    if (PortNumber[i] == q)
                    {
                        comboBox.Items.Add(PortName[i]);
                        p++;
                        break;
                    }
                }
                if (p == PortName.Length) break;
            }
        }
        //Обработчик прерывания по добавлению в буфер данных сообщения
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on a serial-port thread, not the UI thread; it reads every byte the driver
            // holds now and appends them to bufferRead, because one reply can arrive split across
            // several events.
            try
            {
                //Чтение из буфера
                int BytesToRead = serialPort.BytesToRead;
                byte[] message = new byte[BytesToRead];

                for (int i = 0; i < BytesToRead; i++)
                {
                    message[i] = (byte)serialPort.ReadByte();
                }
                //Добавление к ранее принятому сообщению
                lock (lockBufferRead)
                {
                    bufferRead = Concat(bufferRead, message);
                    // From here on the combined buffer is examined through the local reference,
                    // outside the lock.
                    message = bufferRead;
                }
                //Обработка сообщения
                //Сообщение имеет длину не менее 12 байт
                if (message.Length >= 12)
                {
                    //Сообщение имеет длину менее 45 байт
                    if (message.Length < 45)
                    {
                        // A buffer of 12 to 44 bytes is tested as a 12-byte frame made of its
                        // first 12 bytes.
                        byte[] subMessage = new byte[12];
                        for (int i = 0; i < 12; i++)
                        {
                            subMessage[i] = message[i];
                        }
                        byte CRC = GetCRC(subMessage);
                        //Проверка правильности контрольной суммы
                        if (subMessage[11] == CRC)
                        {
                            // On a checksum match the frame becomes the answer and the whole
                            // receive buffer is dropped, including any bytes after the 12th; on a
                            // mismatch nothing is cleared and later chunks keep being appended.
                            lock (lockAnswer) answer = subMessage;
                            lock (lockBufferRead) bufferRead = null;
                            // Set only after answer is stored, so Send, once woken, finds the
                            // frame in place.
                            newAnswer.Set();
                        }
                    }
                    //Сообщение имеет длину больше 45 байт
                    else
                    {
                        // At 45 bytes or more the first 45 are tested as a long frame;
                        // ReadDisplayBuffer is the caller that requires this length.
                        byte[] subMessage = new byte[45];
                        for (int i = 0; i < 45; i++)
                        {
                            subMessage[i] = message[i];
                        }
                        byte CRC = GetCRC(subMessage);
                        //Проверка правильности контрольной суммы
                        if (subMessage[44] == CRC)
                        {
                            // As with short frames, a good checksum publishes the frame, discards
                            // everything received after it and signals Send.
                            lock (lockAnswer) answer = subMessage;
                            lock (lockBufferRead) bufferRead = null;
                            newAnswer.Set();
                        }
                    }
                }
            }
            catch
            {}
        }
        //Отправка команд, с учетом контроля скорости проверки данных
        private bool Send(byte[] msg, int timeSpan, out byte[] data)
        {
            // Returns true only when a reply's status byte (second to last) equals 2; the out
            // array starts as 12 zero bytes, so callers indexing into it on a false result read
            // zeros. Up to three write-and-wait attempts are made.
            lock (lockSend)
            {
                data = new byte[12];

                //Была вызвана функция отключения
                if (threadExit.WaitOne(TimeSpan.Zero)) return false;

                //Несколько попыток
                for (int i = 0; i < 3; i++)
                {
                    // Each attempt starts with an empty receive buffer, so stray bytes from a
                    // previous attempt cannot combine with the new reply.
                    lock (lockBufferRead) bufferRead = null;

                    try
                    {
                        //Запись в COM-порт
                        serialPort.Write(msg, 0, msg.Length);
                    }
                    catch
                    {
                        //Вывод ошибки записи в COM-порт
                        IAsyncResult func_Result;
                        // A write failure shows a message on the UI thread, waits at most
                        // TimeSpanAsyncResult ms for it, then starts CloseConnectionThread on its
                        // own thread and gives up with no further attempts.
                        func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка отправки данных в COM-порт", "Внимание" });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        //Закрытие порта
                        Thread thread = new Thread(CloseConnectionThread);
                        thread.IsBackground = true;
                        thread.Name = "Close Connection Thread";
                        // Closing runs on a new thread because CloseConnectionThread waits for the
                        // Close events of the workers, including the one calling Send; run inline,
                        // it would be waiting for its own exit.
                        thread.Start();
                        return false;
                    }

                    //Массив событий для поиска событий об отключении от COM-порта или успешном прочтении ответа
                    ManualResetEvent[] waitSend = new ManualResetEvent[] { threadExit, newAnswer };

                    //Ожижание события об завершении приема, или события об отключении от прибора
                    int WaitSend = WaitHandle.WaitAny(waitSend, TimeSpan.FromMilliseconds(timeSpan));

                    //Событие отключения необходимо завершить работу с функцией
                    if (WaitSend == 0)
                    {
                        // WaitAny returns the lowest signaled index, so threadExit (index 0) wins
                        // over a reply arriving at the same moment; pending data is dropped and
                        // false returned.
                        lock (lockAnswer) answer = null;
                        lock (lockBufferRead) bufferRead = null;
                        return false;
                    }
                    //Прибор ответил
                    else if (WaitSend == 1)
                    {
                        // The reply is taken and cleared under the lock, and newAnswer is reset
                        // afterwards, so the next attempt or the next Send waits for a fresh frame
                        // rather than seeing this one again.
                        lock (lockAnswer)
                        {
                            data = answer;
                            answer = null;
                        }
                        lock (lockBufferRead) bufferRead = null;
                        newAnswer.Reset();

                        // The status byte is tested in a fixed order: 1 means busy, 2 means
                        // success, then bits 3, 4, 5 and 6 are checked one by one. With status
                        // 0x28 (bits 3 and 5) only the range message applies. Values matching none
                        // of these (e.g. 0 or 4) fall through and the frame is sent again.
                        if ((data.Length == 12) || (data.Length == 45))
                        {
                            int length = data.Length;
                            //Ошибка контроля скорости ответа прибора (прибор занят)
                            if (data[length-2] == 1)
                            {
                                // Error messages appear only on the third attempt (i == 2), so a
                                // busy or rejected command is silently retried twice first; these
                                // MessageBox calls run on the calling worker thread, not through
                                // BeginInvoke.
                                if (i == 2)
                                {
                                    //Вывод ошибки
                                    MessageBox.Show("Невозможно выполнить команду, прибор занят", "Внимание", MessageBoxButtons.OK);
                                }
                            }
                            //Прибор успешно выполнил команду
                            else if (data[length-2] == 2)
                            {
                                // Success ends Send immediately; the caller reads its fields from
                                // the out array.
                                return true;
                            }
                            //Ошибка допустимого диапазона команд/параметров записи
                            else if (((data[length-2] >> 3) & 1) == 1)
                            {
                                if (i == 2)
                                {
                                    //Вывод ошибки
                                    MessageBox.Show("Указанный адрес/значение выходит за диапазон допустимых значений", "Внимание", MessageBoxButtons.OK);
                                }
                            }
                            //Неизвестная команда
                            else if (((data[length-2] >> 4) & 1) == 1)
                            {
                                if (i == 2)
                                {
                                    //Вывод ошибки
                                    MessageBox.Show("Неизвестная команда", "Внимание", MessageBoxButtons.OK);
                                }
                            }
                            //Ошибка контрольной суммы в сообщении (нужно повторить отправку)
                            else if (((data[length-2] >> 5) & 1) == 1)
                            {
                                if (i == 2)
                                {
                                    //Вывод ошибки
                                    MessageBox.Show("Неверное значение контрольной суммы", "Внимание", MessageBoxButtons.OK);
                                }
                            }
                            //Ошибка в структуре сообщения (нужно повторить отправку)
                            else if (((data[length-2] >> 6) & 1) == 1)
                            {
                                if (i == 2)
                                {
                                    //Вывод ошибки
                                    MessageBox.Show("Ошибка структуры кадра", "Внимание", MessageBoxButtons.OK);
                                }
                            }
                        }
                    }
                    //Таймаут ожидания
                    else
                    {
                        // Timeout: any partial frame is discarded before the next attempt; after
                        // the third timeout the user is told and the connection is closed from a
                        // separate thread, for the same reason as in the write-failure branch.
                        lock (lockAnswer) answer = null;
                        lock (lockBufferRead) bufferRead = null;
                        //Прибор не ответил
                        if (i == 2)
                        {
                            //Вывод ошибки неответа прибора
                            IAsyncResult func_Result;
                            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Устройство не отвечает", "Внимание" });
                            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                            //Закрытие порта
                            Thread thread = new Thread(CloseConnectionThread);
                            thread.IsBackground = true;
                            thread.Name = "Close Connection Thread";
                            thread.Start();
                        }
                    }
                }
            }

            // Reached after three attempts without a status of 2.
            return false;
        }
        //Сообщения
        private bool GetRevision()
        {
            // Request frames share one layout: bytes 0 and 1 and byte 9 are the same in every
            // builder here, bytes 2 and 3 carry table/cell or address, bytes 4 to 7 carry a value,
            // byte 8 a format, byte 10 is the byte that differs between the request types, and
            // byte 11 is the checksum.
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = 0x00;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x01;
            // The checksum is computed last, after every other byte has its final value.
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                // The revision is taken from reply bytes 4 to 7, each byte cast straight to a
                // char; ConnectInterface shows it in the title and ParseRevision turns it into a
                // number.
                char[] ver = new char[4];

                for (int i = 0; i < 4; i++)
                {
                    ver[i] = (char)rx[i + 4];
                }
                devParametrs.Revision = new string(ver);
                return true;
            }
            return false;
        }
        private bool WriteDACU(byte[] value, out byte status)
        {
            // Sends the two DAC bytes in frame bytes 4 and 5 in the order the caller gives them;
            // WriteCallibrationValue passes BitConverter output, which follows machine byte order.
            // The reply's byte 3 is returned as status, and that caller treats 1 as accepted.
            status = 0;
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = value[0];
            tx[5] = value[1];
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x06;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                status = rx[3];
                return true;
            }
            return false;
        }
        private bool WriteDACI(byte[] value, out byte status)
        {
            // Same frame and reply handling as WriteDACU, differing only in request byte 10; used
            // for the current-mode DAC.
            status = 0;
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = value[0];
            tx[5] = value[1];
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x07;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                status = rx[3];
                return true;
            }
            return false;
        }
        private bool ReadDACI(out ushort value)
        {
            // Rebuilds the value with byte 5 as the high byte and byte 4 as the low byte, e.g.
            // rx[4] = 0x34 and rx[5] = 0x12 give 0x1234; on failure value stays 0.
            value = 0;
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = 0x00;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x08;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                value = (ushort)((rx[5] << 8) + rx[4]);
                return true;
            }
            return false;
        }
        private bool ReadDACU(out ushort value) 
        {
            // Same decoding as ReadDACI with a different request byte 10; used for the
            // voltage-mode DAC.
            value = 0;
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = 0x00;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x09;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                value = (ushort)((rx[5] << 8) + rx[4]);
                return true;
            }
            return false;
        }
        private bool ReadFLASH(byte[] address, out byte[] value)
        {
            // Copies the two address bytes into frame bytes 2 and 3 and returns reply bytes 4 to 7
            // unchanged; on failure the out array stays four zero bytes.
            value = new byte[4];
            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = address[0];
            tx[3] = address[1];
            tx[4] = 0x00;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x13;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                for (int i = 4; i < 8; i++)
                {
                    value[i - 4] = rx[i];
                }

                return true;
            }
            return false;
        }
        private bool WriteFLASHU(int tab, int cell, float valueU, int format)
        {
            // Table and cell are truncated to one byte each by the casts; the float goes out as
            // its four BitConverter bytes in bytes 4 to 7, and format goes in byte 8, where the
            // Excel import paths pass 0 for "В" and 1 for "мВ".
            byte[] valueBytes = BitConverter.GetBytes(valueU);

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = (byte)tab;
            tx[3] = (byte)cell;
            for (int i = 4; i < 8; i++)
            {
                tx[i] = valueBytes[i - 4];
            }
            tx[8] = (byte)format;
            tx[9] = 0x20;
            tx[10] = 0x14;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                return true;
            }
            return false;
        }
        private bool WriteFLASHI(int tab, int cell, float valueI)
        {
            // Like WriteFLASHU but byte 8 is always zero, so current values carry no format.
            byte[] valueBytes = BitConverter.GetBytes(valueI);

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = (byte)tab;
            tx[3] = (byte)cell;
            for (int i = 4; i < 8; i++)
            {
                tx[i] = valueBytes[i - 4];
            }
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x15;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                return true;
            }
            return false;
        }
        private bool ReadFLASHU(int tab, int cell, out object[] value)
        {
            // Returns {text, band}: four 0xFF bytes yield the marker "пусто" with band 0;
            // otherwise the bytes are read as a float and formatted with three decimals in
            // invariant culture (bytes 00 00 80 3F on a little-endian machine give "1.000") and
            // the band comes from reply byte 8.
            value = new object[2] { string.Empty, 0 };

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = (byte)tab;
            tx[3] = (byte)cell;
            for (int i = 4; i < 9; i++)
            {
                tx[i] = 0x00;
            }
            tx[9] = 0x20;
            tx[10] = 0x16;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                byte[] valueBytes = new byte[4];
                for (int i = 4; i < 8; i++)
                {
                    valueBytes[i - 4] = rx[i];
                }
                //Пустое поле
                if ((valueBytes[0] == 0xFF) && (valueBytes[1] == 0xFF) && (valueBytes[2] == 0xFF) && (valueBytes[3] == 0xFF))
                {
                    value[0] = "пусто";
                    value[1] = 0;
                }
                //Нормальное преобразование байт в дробное число
                else
                {
                    try
                    {
                        value[0] = BitConverter.ToSingle(valueBytes, 0).ToString("F3", CultureInfo.InvariantCulture);
                        value[1] = (int)rx[8];
                    }
                    catch
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        private bool ReadFLASHI(int tab, int cell, out string value)
        {
            // Same request shape and decoding as ReadFLASHU, returning only the text, since
            // current cells have no band byte.
            value = string.Empty;

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = (byte)tab;
            tx[3] = (byte)cell;
            for (int i = 4; i < 9; i++)
            {
                tx[i] = 0x00;
            }
            tx[9] = 0x20;
            tx[10] = 0x17;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                byte[] valueBytes = new byte[4];
                for (int i = 4; i < 8; i++)
                {
                    valueBytes[i - 4] = rx[i];
                }
                //Пустое поле
                if ((valueBytes[0] == 0xFF) && (valueBytes[1] == 0xFF) && (valueBytes[2] == 0xFF) && (valueBytes[3] == 0xFF))
                {
                    value = "пусто";
                }
                //Нормальное преобразование байт в дробное число
                else
                {
                    try
                    {
                        value = BitConverter.ToSingle(valueBytes, 0).ToString("F3", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        private bool EmulButtonPress(byte button, out byte status)
        {
            // The key code goes in byte 4 and the reply's byte 4 comes back as status; callers
            // treat status 1 as a change on the device screen and request an immediate display
            // refresh.
            status = 0;

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = button;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x18;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx))
            {
                status = rx[4];
                return true;
            }
            return false;
        }
        private bool ReadDisplayBuffer(out byte[] displayBuffer)
        {
            // Needs the long 45-byte reply, so a 12-byte answer is rejected even when Send
            // succeeds; bytes 2 to 41 of the reply become the 40-position screen, indices 0 to 19
            // for the first row and 20 to 39 for the second.
            displayBuffer = new byte[40];

            byte[] tx = new byte[12];
            tx[0] = 0xCA;
            tx[1] = 0x35;
            tx[2] = 0x00;
            tx[3] = 0x00;
            tx[4] = 0x00;
            tx[5] = 0x00;
            tx[6] = 0x00;
            tx[7] = 0x00;
            tx[8] = 0x00;
            tx[9] = 0x20;
            tx[10] = 0x1C;
            tx[11] = GetCRC(tx);

            byte[] rx;

            if (Send(tx, 500, out rx) && (rx.Length >= 45))
            {
                for (int i = 0; i < 40; i++)
                {
                    displayBuffer[i] = rx[i+2];
                }
                return true;
            }
            return false;
        }
        //Вывод данных приложения и управление состоянием приложения
        private bool ParseRevision(string revisionString, out float revision)
        {
            // Keeps only digits, '.' and ','; both separators become the invariant "." and all
            // other characters are dropped. Example: "v2.6a" becomes "2.6" and parses to 2.6;
            // "2.6.1" keeps both dots, fails to parse and returns false, as does a string with no
            // digits.
            string parseRevisionString = string.Empty;
            revision = 0;

            for (int i = 0; i < revisionString.Length; i++)
            {
                if ((revisionString[i] == '.') || (revisionString[i] == ',') || ((revisionString[i] >= '0') && (revisionString[i] <= '9')))
                {
                    if ((revisionString[i] == '.') || (revisionString[i] == ','))
                    {
                        parseRevisionString = parseRevisionString + CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
                    }
                    else
                    {
                        parseRevisionString = parseRevisionString + revisionString[i];
                    }
                }
            }
            try
            {
                revision = float.Parse(parseRevisionString, CultureInfo.InvariantCulture);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Derives the device state from the screen bytes. Inside lockMode all three fields first
        /// get the sentinel -256, so anything not recognised below stays -256. CurrentActive
        /// becomes 3, 4 or 5 for three fixed screen patterns, and otherwise reflects the row
        /// holding the value.
        /// </summary>
        private void ParseDisplayBuffer(byte[] displayBuffer)
        {
            if (displayBuffer.Length >= 40)
            {
                lock (lockMode)
                {
                    devParametrs.CurrentMode = -256;
                    devParametrs.CurrentActive = -256;
                    devParametrs.CurrentValue = -256;

                    //Калибровка
                    if ((displayBuffer[0] == 80) && (displayBuffer[1] == 101) && (displayBuffer[2] == 182))
                    {
                        // Active state 3 is what ReadCallibrationValue, WriteCallibrationValue and
                        // the mouse wheel path require; CurrentMode is then chosen by byte 20 and
                        // stays -256 for other values.
                        devParametrs.CurrentActive = 3;

                        if (displayBuffer[20] == 85) devParametrs.CurrentMode = 0;
                        else if (displayBuffer[20] == 73) devParametrs.CurrentMode = 1;
                    }
                    else if ((displayBuffer[0] == 67) && (displayBuffer[1] == 111) && (displayBuffer[2] == 120))
                    {
                        devParametrs.CurrentActive = 4;
                    }
                    else if ((displayBuffer[20] == 32) && (displayBuffer[21] == 32) && (displayBuffer[22] == 32))
                    {
                        // Three spaces (ASCII 32) at positions 20 to 22 give state 5, which the
                        // Enter and Esc keys accept.
                        devParametrs.CurrentActive = 5;
                    }
                    else
                    {
                        //Сила тока (значение во второй строке)
                        if (displayBuffer[19] == 67)
                        {
                            // When byte 19 has this value, the number is on the second row and
                            // byte 39 sets CurrentActive: 0 or 1 for two fixed values, or 2 for a
                            // digit at 39 with a '-' (45) at 37.
                            devParametrs.CurrentMode = 1;

                            if (displayBuffer[39] == 72) devParametrs.CurrentActive = 0;
                            else if (displayBuffer[39] == 80) devParametrs.CurrentActive = 1;
                            else if (((displayBuffer[39] >= 48) && (displayBuffer[39] <= 57)) && (displayBuffer[37] == 45)) devParametrs.CurrentActive = 2;
                            string s = string.Empty;
                            // Collects ASCII digits (48 to 57), '-' (45) and '.' (46) from
                            // position 22 up to the first other byte. Example: "-1.250 " yields
                            // "-1.250" and CurrentValue -1.25; an empty or malformed result fails
                            // to parse, leaving CurrentValue at -256 while mode and state remain
                            // set.
                            for (int i = 22; i < 39; i++)
                            {
                                if ((((displayBuffer[i] >= 48) && (displayBuffer[i] <= 57)) || (displayBuffer[i] == 45) || (displayBuffer[i] == 46)))
                                {
                                    if (displayBuffer[i] == 46)
                                    {
                                        s = s + '.';
                                    }
                                    else
                                    {
                                        s = s + (char)displayBuffer[i];
                                    }
                                }
                                else break;
                            }
                            try
                            {
                                devParametrs.CurrentValue = float.Parse(s, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                return;
                            }
                        }
                        //Напряжение (значение в первой строке)
                        else if (displayBuffer[39] == 67)
                        {
                            // Mirror image of the branch above: the marker is at 39, the value is
                            // on the first row (positions 2 to 18), and byte 19 selects
                            // CurrentActive by the same rules.
                            devParametrs.CurrentMode = 0;

                            if (displayBuffer[19] == 72) devParametrs.CurrentActive = 0;
                            else if (displayBuffer[19] == 80) devParametrs.CurrentActive = 1;
                            else if (((displayBuffer[19] >= 48) && (displayBuffer[19] <= 57)) && (displayBuffer[17] == 45)) devParametrs.CurrentActive = 2;
                            string s = string.Empty;
                            for (int i = 2; i < 19; i++)
                            {
                                if ((((displayBuffer[i] >= 48) && (displayBuffer[i] <= 57)) || (displayBuffer[i] == 45) || (displayBuffer[i] == 46)))
                                {
                                    if (displayBuffer[i] == 46)
                                    {
                                        s = s + '.';
                                    }
                                    else
                                    {
                                        s = s + (char)displayBuffer[i];
                                    }
                                }
                                else break;
                            }
                            try
                            {
                                devParametrs.CurrentValue = float.Parse(s, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
        //Редактирование строки ввода
        public bool FormatWriteValue(string source, out float value)
        {
            // Turns user or spreadsheet text into a float, accepting ',' or '.' as separator and
            // truncating (not rounding) to four decimal places. Example: "3,141592" becomes
            // "3.141592", is cut to "3.1415" and parsed; "12.5" has only one decimal, so the whole
            // string is parsed as-is. Any parse failure returns false with value 0.
            value = 0;
            string valueString = string.Empty;

            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] == '.' || source[i] == ',')
                {
                    valueString = valueString + CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
                }
                else
                {
                    valueString = valueString + source[i];
                }
            }

            // The search stops one separator length before the end, since a separator in the last
            // position has no digits after it to cut.
            for (int i = 0; i < valueString.Length - CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.Length; i++)
            {
                for (int j = 0; j < CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.Length; j++)
                {
                    if (valueString[i + j] != CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[j]) break;

                    if (j == CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.Length - 1)
                    {
                        // Counts the characters after the separator; four or fewer means nothing
                        // needs cutting, so the inner loop ends and the search continues.
                        if ((valueString.Length - CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.Length - i) <= 4) break;

                        string cutValueString = string.Empty;
                        // Keeps everything up to the separator plus four digits: for "3.141592"
                        // the separator is at i = 1, so 1 + 1 + 4 = 6 characters, "3.1415", are
                        // kept.
                        for (int k = 0; k < i + CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator.Length + 4; k++)
                        {
                            cutValueString = cutValueString + valueString[k];
                        }
                        valueString = cutValueString;

                        try
                        {
                            value = float.Parse(valueString, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
            try
            {
                value = float.Parse(valueString, CultureInfo.InvariantCulture);
            }
            catch
            {
                return false;
            }

            return true;
        }
        private void ReadDisplayBufferThread()
        {
            // Polls the device screen until shutdown or a failed read. Each pass waits up to
            // DisplayRefresh ms or until a key press requests a refresh. A failed
            // ReadDisplayBuffer also ends the loop, after Send has already reported the failure
            // and, on timeouts, started closing.
            readDisplayBufferClose.Reset();
            //Массив событий для поиска событий об закрытии потока, обновлении 
            ManualResetEvent[] readDisplay = new ManualResetEvent[] { threadExit, readDisplayBufferRefresh };
            int readDisplayIndex;
            byte[] displayBuffer;
            IAsyncResult func_Result;
    
            while (true)
            {
                readDisplayIndex = WaitHandle.WaitAny(readDisplay, TimeSpan.FromMilliseconds(interfaceParametrsForm1.DisplayRefresh));
                // Index 0 is threadExit; since WaitAny returns the lowest signaled index, shutdown
                // wins over a refresh request that is also pending.
                if (readDisplayIndex == 0) break;
                // The refresh request is cleared before reading, so it causes one extra read
                // instead of repeated back-to-back polls.
                readDisplayBufferRefresh.Reset();
                if (ReadDisplayBuffer(out displayBuffer)) 
                {
                    //Вывод данных с экрана прибора на форму ПК
                    func_Result = SelfRefForm1.BeginInvoke(new Display_Delegate(DisplayInterface), new object[] { displayBuffer });
                    // The screen is drawn before it is parsed; both use the same buffer, so the
                    // displayed text and the derived state come from one reply.
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    //Парсинг данных
                    ParseDisplayBuffer(displayBuffer);
                }
                else break;
            }

            readDisplayBufferClose.Set();
        }
        private void ButtonPressType0Thread(Object obj)
        {
            // Sends one key press; obj must be a boxed int, which is cast to the byte key code.
            // The on-screen panels and keys pass codes 0 and 2, 4, 6, 8 to 15.
            buttonPressClose.Reset();

            byte status;
            int button = (int)obj;

            //Нажатие на кнопку
            if (EmulButtonPress((byte)button, out status))
            {
                // Status 1 wakes the display poll, so the result of the key appears without
                // waiting for the next poll period.
                if (status == 1) readDisplayBufferRefresh.Set();
            }

            buttonPressClose.Set();
        }
        private void ButtonPressType1Thread(Object obj)
        {
            // Repeats a key press for as long as it is held: do/while sends at least one press
            // even if the release came first, then presses about every 450 ms plus exchange time
            // until buttonPressExit or threadExit is set. Only codes 1, 3, 5 and 7 send anything;
            // any other code just sleeps and loops.
            buttonPressClose.Reset();
            int button = (int)obj;
            byte status = 0;
            //Массив событий для поиска событий об закрытии потока, обновления экрана
            ManualResetEvent[] quitButton1Exit = new ManualResetEvent[] { buttonPressExit, threadExit };

            do
            {
                switch (button)
                {
                    case 1:
                        if (EmulButtonPress(1, out status))
                        {
                            if (status == 1) readDisplayBufferRefresh.Set();
                        }
                        else
                        {
                            // A failed press ends the loop right away and marks the thread
                            // finished, since Send has already reported the error.
                            buttonPressClose.Set();
                            return;
                        }
                        break;
                    case 3:
                        if (EmulButtonPress(3, out status))
                        {
                            if (status == 1) readDisplayBufferRefresh.Set();
                        }
                        else
                        {
                            buttonPressClose.Set();
                            return;
                        }
                        break;
                    case 5:
                        if (EmulButtonPress(5, out status))
                        {
                            if (status == 1) readDisplayBufferRefresh.Set();
                        }
                        else
                        {
                            buttonPressClose.Set();
                            return;
                        }
                        break;
                    case 7:
                        if (EmulButtonPress(7, out status))
                        {
                            if (status == 1) readDisplayBufferRefresh.Set();
                        }
                        else
                        {
                            buttonPressClose.Set();
                            return;
                        }
                        break;
                }
                // Sets the repeat interval; the exit check below runs only after this sleep, so a
                // release is noticed up to 450 ms late.
                Thread.Sleep(TimeSpan.FromMilliseconds(450));
            }
            while (WaitHandle.WaitAny(quitButton1Exit, TimeSpan.Zero) == WaitHandle.WaitTimeout);

            buttonPressClose.Set();
        }
        private void InitDeviceThread()
        {
            // Connect sequence: clears the temp folder in parallel, opens the port picked in the
            // combo box, and reads the revision to check the device answers. Only then does it
            // switch the UI to the connected state and start the display poll. The cleanup thread
            // reports through its own Close event.
            initDeviceClose.Reset();
            IAsyncResult func_Result;
            //Обновление служебной директории программы
            Thread thread = new Thread(ClearTempDirectory);
            thread.IsBackground = true;
            thread.Name = "Clear Temp Directory Thread";
            thread.Start();
            //Открытие COM-порта
            if (Connect(comboBox1.Items[interfaceParametrsForm1.ComboBox1Index].ToString()))
            {
                
                //Чтение версии ПО прибора
                if (GetRevision())
                {
                    //Проинициализировать интерфейс программы
                    func_Result = SelfRefForm1.BeginInvoke(new ConnectInterface_Delegate(ConnectInterface), new object[] { });
                    // The display poll starts only after the connected-state UI has been applied
                    // or the wait has timed out.
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    //Запуск потока чтения экрана прибора и отображения данных на состояние прибора
                    Thread readDisplayBufferThread = new Thread(ReadDisplayBufferThread);
                    readDisplayBufferThread.IsBackground = true;
                    readDisplayBufferThread.Name = "Read Display Buffer of Device";
                    readDisplayBufferThread.Start();
                }
                //Версия ПО прибора не прочитана: закрытие COM-порта
                else Disconnect();
            }
            else
            {
                //Вывод ошибки
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка открытия COM-порта", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                // initDeviceClose is set on every exit path so CloseConnectionThread never waits
                // on a finished init.
                initDeviceClose.Set();
            }
            initDeviceClose.Set();
            return;
        }
        private void CloseConnectionThread()
        {
            // Tears down a connection: raises threadExit so Send and every worker loop stop, then
            // waits on each Close event in turn with 1 to 3 s limits. Because of &&, the first one
            // still unset after its limit skips the rest; in the worst case this waits 26 s before
            // the restart message.
            IAsyncResult func_Result;

            threadExit.Set();
            if (initDeviceClose.WaitOne(TimeSpan.FromSeconds(1)) && clearTempDirectoryClose.WaitOne(TimeSpan.FromSeconds(1))
                && readDisplayBufferClose.WaitOne(TimeSpan.FromSeconds(3)) && buttonPressClose.WaitOne(TimeSpan.FromSeconds(1))
                && openTableClose.WaitOne(TimeSpan.FromSeconds(3)) && readTableClose.WaitOne(TimeSpan.FromSeconds(3))
                && writeTableClose.WaitOne(TimeSpan.FromSeconds(3)) && saveTableClose.WaitOne(TimeSpan.FromSeconds(3))
                && enterCallibrationClose.WaitOne(TimeSpan.FromSeconds(2)) && readCallibrationValueClose.WaitOne(TimeSpan.FromSeconds(2))
                && writeCallibrationValueClose.WaitOne(TimeSpan.FromSeconds(2)) && quitCallibrationClose.WaitOne(TimeSpan.FromSeconds(2)))
            {
                // The port is closed only after every worker has reported it has finished, so no
                // thread is still writing to it; open windows are closed before the main UI
                // returns to the disconnected state.
                if (Disconnect())
                {
                    //Закрытие формы Form2
                    if (showForm2)
                    {
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.FormClose_Delegate(Form2.SelfRefForm2.FormCloseInterface), new object[] { });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        // Form2 is closed through its own static reference and close delegate,
                        // then the flag is cleared so the next teardown does not try again.
                        showForm2 = false;
                    }
                    //Закрытие формы калибровки
                    if (showCallibration)
                    {
                        func_Result = SelfRefForm1.BeginInvoke(new Callibration_Delegate(CallibrationInterface), new object[] { 0 });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        showCallibration = false;
                    }
                    //Изменить интерфейс
                    func_Result = SelfRefForm1.BeginInvoke(new DisconnectInterface_Delegate(DisconnectInterface), new object[] { });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                }
                else
                {
                    //Вывод ошибки
                    func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка закрытия COM-порта", "Внимание" });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                }
                // threadExit is reset on both paths; left set, every later Send would return false
                // immediately and new workers would exit at once.
                threadExit.Reset();
                return;
            }
            //Вывод ошибки
            MessageBox.Show("Возникла ошибка, перезапустите программу", "Внимание", MessageBoxButtons.OK);
            threadExit.Reset();
            return;
        }
        //Потоки для работы с таблицами
        public void ReadTable(Object obj)
        {
            // Fills the Form2 grid for one table: disables its controls, clears the rows for the
            // chosen mode, then reads cells 1 to 10 of CurrentTable one request each. Voltage mode
            // uses ReadFLASHU with its band, other modes ReadFLASHI with band 0. The first failed
            // read re-enables the controls and stops.
            readTableClose.Reset();
            IAsyncResult func_Result;
            object[] value;
            ReadTableStruct struct_temp = (ReadTableStruct)obj;
            //Блокировка внопок
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Очистка таблицы для заполнения
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataClear_Delegate(Form2.SelfRefForm2.TableDataClearInterface), new object[] { struct_temp.Mode });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Чтение таблицы
            for (sbyte i = 0; i < 10; i++)
            {
                //Режим напряжения
                if (struct_temp.Mode == 0)
                {
                    // Device cells are addressed 1 to 10 while the control arrays are indexed 0 to
                    // 9, hence i + 1 here and i below.
                    if (ReadFLASHU(struct_temp.CurrentTable, i + 1, out value))
                    {
                        //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value[0], value[1] });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    }
                    else
                    {
                        //Разблокирование кнопок
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        readTableClose.Set();
                        return;
                    }
                }
                //Режим тока
                else
                {
                    string value1 = string.Empty;

                    if (ReadFLASHI(struct_temp.CurrentTable, i + 1, out value1))
                    {
                        //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value1, 0 });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    }
                    else
                    {
                        //Разблокирование кнопок
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        readTableClose.Set();
                        return;
                    }
                }
            }
            //Разблокирование кнопок
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            readTableClose.Set();
            return;
        }
        public void WriteTable(Object obj)
        {
            // Writes one edited cell: disables its text box, writes the value to flash, shows
            // success or error colour for 800 ms, then restores the default colour and re-enables
            // the box. On success the grid shows the value that was sent, formatted with three
            // decimals, not a value read back from the device.
            writeTableClose.Reset();
            IAsyncResult func_Result;
            WriteTableStruct struct_temp = (WriteTableStruct)obj;
            bool value = false;
            //Блокировка выбранного поля ввода
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TextBoxEnabled_Delegate(Form2.SelfRefForm2.TextBoxEnabledInterface), new object[] { struct_temp.TextBoxValue1, 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Сохранение во флэш-память
            if (struct_temp.Mode == 0)
            {
                // Voltage cells also send the band as the format byte; current cells have none.
                if (WriteFLASHU(struct_temp.CurrentTable, struct_temp.CurrentCell, struct_temp.Value, struct_temp.Band)) value = true;
            }
            else
            {
                if (WriteFLASHI(struct_temp.CurrentTable, struct_temp.CurrentCell, struct_temp.Value)) value = true;
            }
            //Сохранение удачно
            if (value)
            {
                //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBoxValue1, struct_temp.TextBoxValue2, struct_temp.ComboBox, struct_temp.LabelBand, struct_temp.Mode, struct_temp.Value.ToString("F3", CultureInfo.InvariantCulture), struct_temp.Band });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Раскрашивание поля ввода
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TextBoxBackColor_Delegate(Form2.SelfRefForm2.TextBoxBackColorInterface), new object[] { struct_temp.TextBoxValue1, interfaceParametrsForm1.SuccessColor });
            }
            else
            {
                //Раскрашивание поля ввода
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TextBoxBackColor_Delegate(Form2.SelfRefForm2.TextBoxBackColorInterface), new object[] { struct_temp.TextBoxValue1, interfaceParametrsForm1.ErrorColor });
            }
            func_Result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(interfaceParametrsForm1.TimeSpanAsyncResult));
            // The colour feedback stays visible for this fixed pause before being reset.
            Thread.Sleep(TimeSpan.FromMilliseconds(800));
            //Возврат раскраски
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TextBoxBackColor_Delegate(Form2.SelfRefForm2.TextBoxBackColorInterface), new object[] { struct_temp.TextBoxValue1, interfaceParametrsForm1.DefaultColor });
            func_Result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(interfaceParametrsForm1.TimeSpanAsyncResult));
            //Разблокирование выбранного поля ввода
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TextBoxEnabled_Delegate(Form2.SelfRefForm2.TextBoxEnabledInterface), new object[] { struct_temp.TextBoxValue1, 1 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            writeTableClose.Set();
        }
        public void SaveTable(Object obj)
        {
            // Exports the ten cells of one table to Excel: copies the template Data/base.xls to
            // Data/Temp under a name of the form temp_HH-mm-ss__dd-MM-yyyy.xls, inserts ten
            // value/band rows, then moves the result to the chosen path. Two saves in the same
            // second collide on that name, the copy throws and the error message is shown.
            saveTableClose.Reset();
            IAsyncResult func_Result;
            DateTime date = DateTime.Now;
            string fileName = "temp_" + date.Hour.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Minute.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Second.ToString("00", CultureInfo.InvariantCulture) + "__" + date.Day.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Month.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Year.ToString(CultureInfo.InvariantCulture) + ".xls";
            SaveTableStruct struct_temp = (SaveTableStruct)obj;

            try
            {
                // File.Copy without overwrite fails if the temporary name already exists, which
                // ends the save with a file-operation message.
                File.Copy(applicationPath + "Data/base.xls", applicationPath + "Data/Temp/" + fileName);
            }
            catch
            {
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка выполнения файловых операций", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                saveTableClose.Set();
                return;
            }
    
            OleDbConnection connection = null;
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + applicationPath + "Data/Temp/" + fileName + ";Extended Properties=Excel 8.0;";
                connection = new OleDbConnection(connectionString);
                connection.Open();

                // OLE DB uses positional parameters, so the order of the two Add calls, not their
                // names, decides which column receives each value.
                OleDbCommand command = new OleDbCommand("INSERT INTO [Лист1$] VALUES (@value, @band)", connection);
                command.Parameters.Add("@value", OleDbType.Char);
                command.Parameters.Add("@band", OleDbType.Char);
                for (int i = 0; i < 10; i++)
                {
                    // The empty-cell marker from ReadFLASHU/ReadFLASHI is written as an empty
                    // string, so the sheet has blank cells where flash was empty.
                    if (struct_temp.Values[i] == "пусто") command.Parameters[0].Value = string.Empty;
                    else command.Parameters[0].Value = struct_temp.Values[i];
                    command.Parameters[1].Value = struct_temp.Band[i];
                    command.ExecuteNonQuery();
                }

                command.Dispose();
                connection.Close();
                connection.Dispose();

                // Only after the connection is closed is the finished file moved to the user's
                // path; if that path already exists, File.Move throws and the temporary file is
                // deleted in the catch below.
                File.Move(applicationPath + "Data/Temp/" + fileName, struct_temp.FilePath);
            }
            catch
            {
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Попытка удаления временного файла
                try
                {
                    if (connection != null) connection.Dispose();
                    File.Delete(applicationPath + "Data/Temp/" + fileName);
                    saveTableClose.Set();
                    return;
                }
                catch
                {
                    saveTableClose.Set();
                    return;
                }
            }
            //Вывод сообщения об успешном сохранении
            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные успешно сохранены", "Внимание" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            saveTableClose.Set();
        }
        public void SaveAllTable(Object obj)
        {
            // Exports all 10 tables of the current mode into one sheet. It first reads 100 cells
            // into Value/Band in table-major order, index j = (table-1)*10 + (cell-1), and then
            // writes 10 rows of 20 columns. Reading everything first means a device failure leaves
            // no half-written file. It shares saveTableClose with SaveTable.
            saveTableClose.Reset();
            int j = 0;
            // Exactly 10 tables by 10 cells; j is advanced only on successful reads, and any
            // failed read aborts the whole export.
            string[] Value = new string[100];
            string[] Band = new string[100];
            IAsyncResult func_Result;
            SaveAllTableStruct struct_temp = (SaveAllTableStruct)obj;
            DateTime date = DateTime.Now;
            string fileName = "temp_" + date.Hour.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Minute.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Second.ToString("00", CultureInfo.InvariantCulture) + "__" + date.Day.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Month.ToString("00", CultureInfo.InvariantCulture) + "-" + date.Year.ToString(CultureInfo.InvariantCulture) + ".xls";
            //Блокировка вкладки
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            
            //Режим напряжения
            if (struct_temp.Mode == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    for (int m = 0; m < 10; m++)
                    {
                        object[] value1;

                        if (ReadFLASHU(i + 1, m + 1, out value1))
                        {
                            if ((string)value1[0] == "пусто")
                            {
                                Value[j] = "";
                            }
                            else
                            {
                                Value[j] = (string)value1[0];
                            }
                            // Band 0 becomes "В" and any other value "мВ"; these strings are
                            // exactly what OpenTable and OpenAllTable accept on import.
                            if ((int)value1[1] == 0)
                            {
                                Band[j] = "В";
                            }
                            else
                            {
                                Band[j] = "мВ";
                            }
                            j++;
                        }
                        else
                        {
                            //Разблокировать панель
                            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                            saveTableClose.Set();
                            return;
                        }
                    }
                }
            }
            //Режим тока
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    for (int m = 0; m < 10; m++)
                    {
                        string value1;

                        if (ReadFLASHI(i + 1, m + 1, out value1))
                        {
                            if (value1 == "пусто")
                            {
                                Value[j] = "";
                            }
                            else
                            {
                                Value[j] = value1;
                            }
                            // Current cells are always labelled "мА", the only unit the
                            // current-mode import accepts.
                            Band[j] = "мА";
                            j++;
                        }
                        else
                        {
                            //Разблокировать панель
                            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                            saveTableClose.Set();
                            return;
                        }
                    }
                }
            }
            try
            {
                // The all-tables export starts from its own template, Data/baseAll.xls.
                File.Copy(applicationPath + "Data/baseAll.xls", applicationPath + "Data/Temp/" + fileName);
            }
            catch
            {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка выполнения файловых операций", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                saveTableClose.Set();
                return;
            }
            //Открытие файла
            OleDbConnection connection;
            try
            {
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + applicationPath + "Data/Temp/" + fileName + ";Extended Properties=Excel 8.0;";
                connection = new OleDbConnection(connectionString);
                connection.Open();
            }
            catch
            {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Попытка удаления временного файла
                try
                {
                    File.Delete(applicationPath + "Data/Temp/" + fileName);
                    saveTableClose.Set();
                    return;
                }
                catch
                {
                    saveTableClose.Set();
                    return;
                }
            }
            // Twenty positional parameters: value and band for tables 1 to 10 in that order.
            OleDbCommand command = new OleDbCommand("INSERT INTO [Лист1$] VALUES (@value1, @band1, @value2, @band2, @value3, @band3, @value4, @band4, @value5, @band5, @value6, @band6, @value7, @band7, @value8, @band8, @value9, @band9, @value10, @band10)", connection);
            command.Parameters.Add("@value1", OleDbType.Char);
            command.Parameters.Add("@band1", OleDbType.Char);
            command.Parameters.Add("@value2", OleDbType.Char);
            command.Parameters.Add("@band2", OleDbType.Char);
            command.Parameters.Add("@value3", OleDbType.Char);
            command.Parameters.Add("@band3", OleDbType.Char);
            command.Parameters.Add("@value4", OleDbType.Char);
            command.Parameters.Add("@band4", OleDbType.Char);
            command.Parameters.Add("@value5", OleDbType.Char);
            command.Parameters.Add("@band5", OleDbType.Char);
            command.Parameters.Add("@value6", OleDbType.Char);
            command.Parameters.Add("@band6", OleDbType.Char);
            command.Parameters.Add("@value7", OleDbType.Char);
            command.Parameters.Add("@band7", OleDbType.Char);
            command.Parameters.Add("@value8", OleDbType.Char);
            command.Parameters.Add("@band8", OleDbType.Char);
            command.Parameters.Add("@value9", OleDbType.Char);
            command.Parameters.Add("@band9", OleDbType.Char);
            command.Parameters.Add("@value10", OleDbType.Char);
            command.Parameters.Add("@band10", OleDbType.Char);
            //Сохранить в файл таблицы
            try
            {
                // Row i is cell i+1, and column pair t-1 is table t, so Value[i + 10*(t-1)] lands
                // in parameters 2(t-1) and 2(t-1)+1. Example: table 3, cell 7 was stored at j = 26
                // and is written in row 6 to parameters 4 and 5.
                for (int i = 0; i < 10; i++)
                {
                    command.Parameters[0].Value = Value[i];
                    command.Parameters[1].Value = Band[i];
                    command.Parameters[2].Value = Value[i + 10];
                    command.Parameters[3].Value = Band[i + 10];
                    command.Parameters[4].Value = Value[i + 20];
                    command.Parameters[5].Value = Band[i + 20];
                    command.Parameters[6].Value = Value[i + 30];
                    command.Parameters[7].Value = Band[i + 30];
                    command.Parameters[8].Value = Value[i + 40];
                    command.Parameters[9].Value = Band[i + 40];
                    command.Parameters[10].Value = Value[i + 50];
                    command.Parameters[11].Value = Band[i + 50];
                    command.Parameters[12].Value = Value[i + 60];
                    command.Parameters[13].Value = Band[i + 60];
                    command.Parameters[14].Value = Value[i + 70];
                    command.Parameters[15].Value = Band[i + 70];
                    command.Parameters[16].Value = Value[i + 80];
                    command.Parameters[17].Value = Band[i + 80];
                    command.Parameters[18].Value = Value[i + 90];
                    command.Parameters[19].Value = Band[i + 90];
                    command.ExecuteNonQuery();
                }
                command.Dispose();
                connection.Close();
                connection.Dispose();
            }
            catch
            {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Попытка удаления временного файла
                try
                {
                    connection.Dispose();
                    File.Delete(applicationPath + "Data/Temp/" + fileName);
                    saveTableClose.Set();
                    return;
                }
                catch
                {
                    saveTableClose.Set();
                    return;
                }
            }
            try
            {
                // As in SaveTable, the move to the user's path happens only after the connection
                // is disposed, and a failure deletes the temporary copy.
                File.Move(applicationPath + "Data/Temp/" + fileName, struct_temp.FilePath);
            }
            catch
            {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки записи файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные не сохранены", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Попытка удаления временного файла
                try
                {
                    File.Delete(applicationPath + "Data/Temp/" + fileName);
                    saveTableClose.Set();
                    return;
                }
                catch
                {
                    saveTableClose.Set();
                    return;
                }
            }
            //Разблокировать панель
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Вывод сообщения об успешном сохранении
            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Данные успешно сохранены", "Внимание" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            saveTableClose.Set();
        }
        public void OpenTable(Object obj)
        {
            // Imports one table from the first sheet of an Excel file. Rows are read into strings
            // first, then the first 10 become cells 1 to 10 of CurrentTable. A row is written only
            // if its value passes FormatWriteValue and its unit matches the mode. The number of
            // cells written is reported, or a failure message if none were.
            openTableClose.Reset();
            IAsyncResult func_Result;
            int count = 0;

            OpenTableStruct struct_temp = (OpenTableStruct)obj;
            //Блокировка вкладки
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);

            List<List<string>> listValue;
            OleDbConnection connection;

            //Открытие файла
            try
            {
                // The connection string sets no header option, so the provider's default decides
                // whether the first sheet row is returned as data or used as column names.
                connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + struct_temp.FilePath + ";Extended Properties=Excel 8.0;");
                connection.Open();         
            }
	        catch
	        {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки открытия файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка открытия файла", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                openTableClose.Set();
                return;
	        }
            //Чтение таблиц
            try
            {
                // Every field is turned into a string; empty Excel cells come back as DBNull,
                // whose ToString is an empty string, and those fail FormatWriteValue and are
                // skipped.
                OleDbCommand command = new OleDbCommand("SELECT * FROM [Лист1$]", connection);
 
                OleDbDataReader dr = command.ExecuteReader();
                listValue = new List<List<string>>();

                while (dr.Read()) 
                {
                    List<string> temp = new List<string>();
                    for (int i = 0; i < dr.FieldCount; i++) 
                    {
                        temp.Add(dr[i].ToString());                       
                    }
                    listValue.Add(temp);
                }

                command.Dispose();
                dr.Dispose();
                connection.Close();
                connection.Dispose();
            }
            catch
            {
                //Закрытие файла
                connection.Dispose();
                //Разблокировать вкладку
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка считывания данных с файла", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                openTableClose.Set();
                return;
            }
            //Обработка считанных данных
            for (int i = 0; i < listValue.Count; i++)
            {             
                //Выход из потока
                if (threadExit.WaitOne(TimeSpan.Zero))
                {
                    //Разблокировать вкладку
                    func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    //Вывод ошибки
                    func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция не выполнена", "Внимание" });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    openTableClose.Set();
                    return;
                }
                // Only the first ten rows are used; extra rows are ignored.
                if (i == 10) break;
                //Количество заполненых полей в строке == 2
                if (listValue[i].Count >= 2)
                {
                    float value;
                    if (FormatWriteValue(listValue[i][0], out value))
                    {
                        //Режим напряжения
                        if (struct_temp.Mode == 0)
                        {   
                            // Voltage rows need the unit "В" (format 0) or "мВ" (format 1); any
                            // other unit, in any mode, leaves the cell untouched without a
                            // message.
                            if (listValue[i][1] == "В")
                            {
                                if (WriteFLASHU(struct_temp.CurrentTable, (i + 1), value, 0))
                                {
                                    count++;
                                    //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                    func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 0 });
                                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                }
                            }
                            else if (listValue[i][1] == "мВ")
                            {
                                if (WriteFLASHU(struct_temp.CurrentTable, (i + 1), value, 1))
                                {
                                    count++;
                                    //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                    func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 1 });
                                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                }
                            }
                        }
                        //Режим тока
                        else if (struct_temp.Mode == 1)
                        {
                            // Current rows are accepted only with unit "мА".
                            if (listValue[i][1] == "мА")
                            {
                                if (WriteFLASHI(struct_temp.CurrentTable, (i + 1), value))
                                {
                                    count++;
                                    //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                    func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 0 });
                                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                }
                            }
                        }
                    }
                }
            }
            //Разблокировать вкладку
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Вывод результата
            if (count == 0) func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция не выполнена", "Внимание" });
            else func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция закончена, сохранено значений: " + count.ToString(CultureInfo.InvariantCulture), "Внимание" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            openTableClose.Set();
            return;
        }
        public void OpenAllTable(Object obj)
        {
            // Inverse of SaveAllTable: row i maps to cell i+1, and columns j and j+1 hold the
            // value and unit for table j/2 + 1, for at most 10 tables. Every accepted cell is
            // written to flash, but only those of CurrentTable are shown in the Form2 grid. It
            // reuses OpenTableStruct and openTableClose.
            openTableClose.Reset();
            IAsyncResult func_Result;
            int count = 0;

            OpenTableStruct struct_temp = (OpenTableStruct)obj;
            //Блокировка вкладки
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);

            List<List<string>> listValue;
            OleDbConnection connection;

            //Открытие файла
            try
            {
                connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + struct_temp.FilePath + ";Extended Properties=Excel 8.0;");
                connection.Open();
            }
            catch
            {
                //Разблокировать панель
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки открытия файла
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка открытия файла", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                openTableClose.Set();
                return;
            }
            //Чтение таблиц
            try
            {
                OleDbCommand command = new OleDbCommand("SELECT * FROM [Лист1$]", connection);

                OleDbDataReader dr = command.ExecuteReader();
                listValue = new List<List<string>>();
              
                while (dr.Read())
                {
                    List<string> temp = new List<string>();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        temp.Add(dr[i].ToString());
                    }
                    listValue.Add(temp);
                }

                command.Dispose();
                dr.Dispose();
                connection.Close();
                connection.Dispose();
            }
            catch
            {
                //Закрытие файла
                connection.Dispose();
                //Разблокировать вкладку
                func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                //Вывод ошибки
                func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка считывания данных с файла", "Внимание" });
                func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                openTableClose.Set();
                return;
            }
            //Обработка считанных данных
            for (int i = 0; i < listValue.Count; i++)
            {
                // At most ten rows, matching ten cells per table.
                if (i == 10) break;
                // The bound rounds the field count down to an even number, so a trailing odd
                // column without a unit is ignored; j == 20 below stops after ten tables. Example:
                // row 6, columns 4 and 5 go to table 3, cell 7.
                for (int j = 0; j < (listValue[i].Count / 2) * 2; j += 2)
                {
                    //Выход из потока
                    if (threadExit.WaitOne(TimeSpan.Zero))
                    {
                        //Разблокировать вкладку
                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        //Вывод ошибки
                        func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция не выполнена", "Внимание" });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        openTableClose.Set();
                        return;
                    }
                    if (j == 20) break;
                    float value;
                    if (FormatWriteValue(listValue[i][j], out value))
                    {
                        //Режим напряжения
                        if (struct_temp.Mode == 0)
                        {
                            if (listValue[i][j + 1] == "В")
                            {
                                if (WriteFLASHU((j / 2) + 1, (i + 1), value, 0))
                                {
                                    count++;
                                    // Grid controls exist only for the table open in Form2, so
                                    // other tables are written without any on-screen update.
                                    if (((j / 2) + 1) == struct_temp.CurrentTable)
                                    {
                                        //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 0 });
                                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                    }
                                }
                            }
                            else if (listValue[i][j + 1] == "мВ")
                            {
                                if (WriteFLASHU((j / 2) + 1, (i + 1), value, 1))
                                {
                                    count++;
                                    if (((j / 2) + 1) == struct_temp.CurrentTable)
                                    {
                                        //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 1 });
                                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                    }
                                }
                            }
                        }
                        //Режим тока
                        else if (struct_temp.Mode == 1)
                        {
                            if (listValue[i][j + 1] == "мА")
                            {
                                if (WriteFLASHI((j / 2) + 1, (i + 1), value))
                                {
                                    count++;
                                    if (((j / 2) + 1) == struct_temp.CurrentTable)
                                    {
                                        //Вывод параметров на формы (ячейка, группа ячеек, група ячеек с назначением)
                                        func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataOut_Delegate(Form2.SelfRefForm2.TableDataOutInterface), new object[] { struct_temp.TextBox1[i], struct_temp.TextBox2[i], struct_temp.ComboBox[i], struct_temp.Label[i], struct_temp.Mode, value.ToString("F3", CultureInfo.InvariantCulture), 0 });
                                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //Разблокировать вкладку
            func_Result = Form2.SelfRefForm2.BeginInvoke(new Form2.TableDataEnable_Delegate(Form2.SelfRefForm2.TableDataEnableInterface), new object[] { 1 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            //Вывод результата
            if (count == 0) func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция не выполнена", "Внимание" });
            else func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Операция закончена, сохранено значений: " + count.ToString(CultureInfo.InvariantCulture), "Внимание" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            openTableClose.Set();
            return;
        }
        private void ClearTempDirectory()
        {
            // Deletes every file in Data/Temp, which SaveTable and SaveAllTable use for
            // intermediate copies; the first failure stops the loop, leaving later files in place,
            // and the Close event is set either way.
            clearTempDirectoryClose.Reset();

            try
            {
                string[] files = Directory.GetFiles(applicationPath + "Data/Temp");
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                clearTempDirectoryClose.Set();
            }
            catch
            {
                clearTempDirectoryClose.Set();
            }
        }
        //Потоки для работы с калибровкой
        public void EnterCallibration()
        {
            // Sends key code 16, which none of the on-screen keys use; only a status of 1 switches
            // the form into the calibration layout, sets showCallibration and starts the DAC
            // reader thread. Any other outcome shows an entry-failure message.
            enterCallibrationClose.Reset();
            IAsyncResult func_Result;
            byte status;
            //Нажатие на кнопку входа в режим калибровки
            if (EmulButtonPress(16, out status))
            {
                if (status == 1)
                {
                    //Открыть форму калибровки
                    func_Result = SelfRefForm1.BeginInvoke(new Callibration_Delegate(CallibrationInterface), new object[] { 1 });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    showCallibration = true;
                    //Запустить поток чтения данных ЦАП
                    Thread thread = new Thread(ReadCallibrationValue);
                    thread.IsBackground = true;
                    thread.Name = "Read DAC Value Thread";
                    thread.Start();
                    enterCallibrationClose.Set();
                    return;
                }
            }
            func_Result = SelfRefForm1.BeginInvoke(new MessageBox_Delegate(MessageBoxInterface), new object[] { "Ошибка входа в режим калибровки", "Внимание" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            enterCallibrationClose.Set();
            return;
        }
        public void QuitCallibration()
        {
            // Asks the reader loop to stop and waits up to 1 s each for the reader and any pending
            // DAC write, then restores the normal layout; no device request is sent here.
            quitCallibrationClose.Reset();
   
            readCallibrationValueExit.Set();
            readCallibrationValueClose.WaitOne(TimeSpan.FromSeconds(1));
            writeCallibrationValueClose.WaitOne(TimeSpan.FromSeconds(1));

            IAsyncResult func_Result;
            //Закрыть форму калибровки
            func_Result = SelfRefForm1.BeginInvoke(new Callibration_Delegate(CallibrationInterface), new object[] { 0 });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            showCallibration = false;
            quitCallibrationClose.Set();
        }
        public void ReadCallibrationValue()
        {
            // Shows both DAC values in hexadecimal once, e.g. 0x1A3 as "1A3", then every 300 ms
            // reads the DAC for the current mode and highlights its box while the parsed screen
            // shows calibration state 3. It stops on threadExit or readCallibrationValueExit.
            readCallibrationValueClose.Reset();
            readCallibrationValueExit.Reset();
            IAsyncResult func_Result;

            ushort value = 0;
            //Массив событий для поиска событий об закрытии или другого потока, значение которого можно записать в ЦАП
            ManualResetEvent[] readCallibration = new ManualResetEvent[] { threadExit, readCallibrationValueExit };
            int readValue, mode, active;

            //Запись значения ЦАП на экран
            if (ReadDACU(out value)) func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox2, value.ToString("X", CultureInfo.InvariantCulture) });
            else func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox2, "ошибка" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            if (ReadDACI(out value)) func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox3, value.ToString("X", CultureInfo.InvariantCulture) });
            else func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox3, "ошибка" });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
            
            while (true)
            {
                readValue = WaitHandle.WaitAny(readCallibration, TimeSpan.FromMilliseconds(300));
                // Any signaled event ends the loop; only a timeout (WaitTimeout) goes on to the
                // next read.
                if ((readValue == 0) || (readValue == 1)) break;
                // A snapshot under the lock keeps mode and state consistent with each other, since
                // the display poll may rewrite them at any time.
                lock (lockMode)
                {
                    mode = devParametrs.CurrentMode;
                    active = devParametrs.CurrentActive;
                }
                //Режим напряжения
                if ((active == 3) && (mode == 0))
                {
                    //Запись значения ЦАП на экран
                    if (ReadDACU(out value)) func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox2, value.ToString("X", CultureInfo.InvariantCulture) });
                    else func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox2, "ошибка" });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    //Раскрашивание полей ввода
                    func_Result = SelfRefForm1.BeginInvoke(new TextBoxColor_Delegate(TextBoxColorInterface), new object[] { textBox2, textBox3, interfaceParametrsForm1.SuccessColor, interfaceParametrsForm1.DefaultColor });
                    func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                }
                //Режим тока
                else if (active == 3)
                {
                    if (mode == 1)
                    {
                        //Запись значения ЦАП на экран
                        if (ReadDACI(out value)) func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox3, value.ToString("X", CultureInfo.InvariantCulture) });
                        else func_Result = SelfRefForm1.BeginInvoke(new TextBoxText_Delegate(TextBoxTextInterface), new object[] { textBox3, "ошибка" });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                        //Раскрашивание полей ввода
                        func_Result = SelfRefForm1.BeginInvoke(new TextBoxColor_Delegate(TextBoxColorInterface), new object[] { textBox2, textBox3, interfaceParametrsForm1.DefaultColor, interfaceParametrsForm1.SuccessColor });
                        func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
                    }
                }
            }
            readCallibrationValueClose.Set();
        }
        public void WriteCallibrationValue(Object _obj)
        {
            // Applies one wheel step to the DAC of the current mode: reads it, adds the signed
            // step, writes it back and, if the device returns status 1, turns the on-screen knob.
            // Nothing happens unless the parsed screen is in calibration state 3 with mode 0 or 1.
            writeCallibrationValueClose.Reset();
            int mode, active;
            ushort value;
            byte status = 0;
            byte[] value1;
            int param = (int)_obj;

            lock (lockMode)
            {
                mode = devParametrs.CurrentMode;
                active = devParametrs.CurrentActive;
            }
            //Режим напряжения
            if ((active == 3) && (mode == 0))
            {
                //Чтение значения ЦАП
                if (ReadDACU(out value))
                {
                    //Прибавить/вычесть к значению
                    value = (ushort)(value + param);
                    // The sum is cast back to ushort, so it wraps: 5 + (-10) becomes 65531, and
                    // 65530 + 10 becomes 4. BitConverter then gives the two bytes in machine
                    // order, low byte first on little-endian machines, matching how ReadDACU
                    // rebuilds the value.
                    value1 = BitConverter.GetBytes(value);
                    //Запись значения ЦАП
                    if (WriteDACU(value1, out status) && (status == 1))
                    {
                        //Сдвинуть кольцо повторка на +-2,5 градуса
                        ValcoderInterface(param);
                    }
                }
            }
            //Режим тока
            else if ((active == 3) && (mode == 1))
            {
                //Чтение значения ЦАП
                if (ReadDACI(out value))
                {
                    //Прибавить/вычесть к значению
                    value = (ushort)(value + param);
                    value1 = BitConverter.GetBytes(value);
                    //Запись значения ЦАП
                    if (WriteDACI(value1, out status) && (status == 1))
                    {
                        //Сдвинуть кольцо повторка на +-2,5 градуса
                        ValcoderInterface(param);
                    }
                }
            }
            writeCallibrationValueClose.Set();
        }
        //Вывод данных интерфейса про калибровки
        private Panel[] panelDisplay = new Panel[40];
        //Вывод фактического значения ЦАПа на круговой регулятор
        private void ValcoderInterface(int _param)
        {
            // Turns the knob indicator panel18 along a circle of radius R around (X0, Y0) by 2.5
            // degrees per call; positive steps increase the angle, zero or negative steps decrease
            // it. Example from Alfa = 0: +2.5 degrees is about 0.0436 rad, giving x = 60 +
            // 48*0.999 ≈ 107.95 → 107 and y = 60 + 48*0.0436 ≈ 62.09 → 62.
            if (_param > 0)
            {
                interfaceParametrsForm1.Alfa += 2.5 * (Math.PI / 180);
                // Past a full turn the angle restarts at 0 (and below 0 at 2π), keeping Alfa
                // within 0 to 2π.
                if (interfaceParametrsForm1.Alfa > (2 * Math.PI)) interfaceParametrsForm1.Alfa = 0;
            }
            else
            {
                interfaceParametrsForm1.Alfa -= 2.5 * (Math.PI / 180);
                if (interfaceParametrsForm1.Alfa < 0) interfaceParametrsForm1.Alfa = (2 * Math.PI);
            }
            // The casts to int in the call below truncate these coordinates toward zero.
            double x = interfaceParametrsForm1.X0 + interfaceParametrsForm1.R * Math.Cos(interfaceParametrsForm1.Alfa);
            double y = interfaceParametrsForm1.Y0 + interfaceParametrsForm1.R * Math.Sin(interfaceParametrsForm1.Alfa);
            IAsyncResult func_Result;
            func_Result = SelfRefForm1.BeginInvoke(new PanelBounds_Delegate(PanelBoundsInterface), new object[] { panel18, (int)x, (int)y });
            func_Result.AsyncWaitHandle.WaitOne(interfaceParametrsForm1.TimeSpanAsyncResult);
        }
        //Изменить интерфейс при подключении к COM-порту и отключении от него
        private void ConnectInterface()
        {
            // Called through BeginInvoke, so normally already on the UI thread; the Invoke branch
            // covers direct calls from a worker.
            if (SelfRefForm1.InvokeRequired)
            {
                ConnectInterface_Delegate func = new ConnectInterface_Delegate(ConnectInterface);
                this.Invoke(func, new object[] { });
                return;
            }
            // label1's text is also the connection state: label1_MouseUp connects when it reads
            // "Подключение" and disconnects otherwise.
            label1.Text = "Отключение";
            SelfRefForm1.Text = "Конфигуратор ElleDor-201И [02.01.0000/21.03.2017] [Подключен/rev." + devParametrs.Revision + "]";
            comboBox1.Enabled = false;
            panel1.Enabled = true;
            panel2.Enabled = true;
            panel3.Enabled = true;
            panel4.Enabled = true;
            panel5.Enabled = true;
            panel6.Enabled = true;
            panel7.Enabled = true;
            panel8.Enabled = true;
            panel9.Enabled = true;
            panel10.Enabled = true;
            panel11.Enabled = true;
            panel12.Enabled = true;
            panel13.Enabled = true;
            panel14.Enabled = true;
            panel15.Enabled = true;
            panel16.Enabled = true;
            float revision;
            // The tables link (label2) is enabled only when the revision parses to 2.6 or higher;
            // an unparsable revision keeps it disabled.
            if (ParseRevision(devParametrs.Revision, out revision))
            {
                if (revision >= 2.6f) label2.Enabled = true;
                else label2.Enabled = false;
            }
            else label2.Enabled = false;
            label3.Enabled = true;
        }
        private void DisconnectInterface()
        {
            if (SelfRefForm1.InvokeRequired)
            {
                DisconnectInterface_Delegate func = new DisconnectInterface_Delegate(DisconnectInterface);
                this.Invoke(func, new object[] { });
                return;
            }
            // Restores the connect caption that label1_MouseUp checks, and blanks all 40 screen
            // cells.
            label1.Text = "Подключение";
            SelfRefForm1.Text = "Конфигуратор ElleDor-201И [02.01.0000/21.03.2017] [Отключен]";
            label2.Enabled = false;
            for (int i = 0; i < panelDisplay.Length; i++)
            {
                // Only the reference is cleared here; images are disposed by DisplayInterface when
                // it replaces them.
                panelDisplay[i].BackgroundImage = null;
            }
            comboBox1.Enabled = true;
            panel1.Enabled = false;
            panel2.Enabled = false;
            panel3.Enabled = false;
            panel4.Enabled = false;
            panel5.Enabled = false;
            panel6.Enabled = false;
            panel7.Enabled = false;
            panel8.Enabled = false;
            panel9.Enabled = false;
            panel10.Enabled = false;
            panel11.Enabled = false;
            panel12.Enabled = false;
            panel13.Enabled = false;
            panel14.Enabled = false;
            panel15.Enabled = false;
            panel16.Enabled = false;
            label3.Enabled = false;
        }
        private void CallibrationInterface(int _mode)
        {
            // Mode 0 restores the designer layout of the calibration controls, hides them and
            // shrinks the form by 165 px; any other mode grows it by 165 px, moves the controls
            // into the new space and shows them. Each grow must be matched by one shrink to return
            // to the designer size.
            if (panel17.InvokeRequired)
            {
                Callibration_Delegate func = new Callibration_Delegate(CallibrationInterface);
                this.Invoke(func, new object[] { _mode });
                return;
            }
            //Режим выхода из калибровки
            if (_mode == 0)
            {
                // The calibration link is re-enabled on exit and disabled on entry.
                label3.Enabled = true;
                textBox1.Visible = false;
                label4.Visible = false;
                textBox2.Visible = false;
                label5.Visible = false;
                textBox3.Visible = false;
                label6.Visible = false;
                panel17.Visible = false;
                panel18.Visible = false;
                panel19.Visible = false;
                //Возвращение размеров панели шагов
                panel17.Left = 12;
                // These positions and sizes match the values set in InitializeComponent, so
                // leaving calibration returns the controls to their designer layout.
                panel17.Top = 69;
                panel17.Width = 73;
                panel17.Height = 62;
                panel19.Left = 12;
                panel19.Top = 28;
                //Сдвиг объектов формы
                textBox1.Left = 12;
                textBox1.Top = 140;
                textBox2.Left = 12;
                textBox2.Top = 166;
                // Clearing the DAC value boxes means a new session never shows stale readings.
                textBox2.Text = string.Empty;
                textBox3.Left = 12;
                textBox3.Top = 192;
                textBox3.Text = string.Empty;
                label4.Left = 121;
                label4.Top = 143;
                label5.Left = 121;
                label5.Top = 169;
                label6.Left = 121;
                label6.Top = 195;
                //Сдвиг высоты формы
                SelfRefForm1.Height -= 165;
                return;
            }
            label3.Enabled = false;
            //Сдвиг высоты формы
            SelfRefForm1.Height += 165;
            //Размер панели шагов
            panel17.Height = 150;
            panel17.Width = 150;
            //Сдвиг объектов формы
            panel17.Top = 220;
            panel17.Left = 473;
            textBox1.Left = 343;
            textBox1.Top = 235;
            label4.Left = 341;
            label4.Top = 220;
            textBox2.Left = 343;
            textBox2.Top = 285;
            label5.Left = 341;
            label5.Top = 270;
            textBox3.Left = 343;
            textBox3.Top = 335;
            label6.Left = 341;
            label6.Top = 320;
            //Сдвиг панели закрытия калибровки
            panel19.Left = 634;
            panel19.Top = 220;

            textBox1.Visible = true;
            label4.Visible = true;
            textBox2.Visible = true;
            label5.Visible = true;
            textBox3.Visible = true;
            label6.Visible = true;
            panel17.Visible = true;
            panel18.Visible = true;
            panel19.Visible = true;
            // Gives panel18, the knob indicator, the input focus once the calibration controls are
            // visible.
            panel18.Focus();
        }
        private void DisplayInterface(byte[] displayBuffer)
        {
            // Draws each of the 40 positions from an image file named after the byte's decimal
            // value, e.g. byte 65 loads Data/Image/Font/65.png; bytes up to 32 and 128 to 159 are
            // shown blank. Any exception, such as a missing image file, stops the loop, leaving
            // the rest of the screen unchanged.
            if (SelfRefForm1.InvokeRequired)
            {
                Display_Delegate func = new Display_Delegate(DisplayInterface);
                this.Invoke(func, new object[] { displayBuffer });
                return;
            }
            for (int i = 0; i < panelDisplay.Length; i++)
            {
                try
                {
                    //Прежнее изображение символа освобождается после замены
                    Image image = panelDisplay[i].BackgroundImage;
                    //Заполнение регистра индикатора
                    if ((displayBuffer[i] > 32 && displayBuffer[i] < 128) || (displayBuffer[i] > 159))
                    {
                        panelDisplay[i].BackgroundImage = Image.FromFile(applicationPath + "Data/Image/Font/" + displayBuffer[i].ToString(CultureInfo.InvariantCulture) + ".png");
                    }
                    else
                    {
                        panelDisplay[i].BackgroundImage = null;
                    }
                    // The previous image is disposed only after the panel holds its replacement,
                    // so the panel never refers to a disposed image.
                    if (image != null) image.Dispose();
                }
                catch
                {
                    break;
                }
            }
        }
        private void FormTitleInterface(string _text)
        {
            // Same pattern as the other *Interface helpers: re-run on the UI thread through a
            // synchronous Invoke, then change the control there.
            if (SelfRefForm1.InvokeRequired)
            {
                FormTitle_Delegate func = new FormTitle_Delegate(FormTitleInterface);
                this.Invoke(func, new object[] { _text });
                return;
            }
            SelfRefForm1.Text = _text;
        }
        private void MessageBoxInterface(string _text, string _title)
        {
            // MessageBox.Show blocks until dismissed, so callers that BeginInvoke this and wait
            // TimeSpanAsyncResult ms carry on after that timeout while the box is still open.
            if (SelfRefForm1.InvokeRequired)
            {
                MessageBox_Delegate func = new MessageBox_Delegate(MessageBoxInterface);
                this.Invoke(func, new object[] { _text, _title });
                return;
            }
            MessageBox.Show(_text, _title, MessageBoxButtons.OK);
        }
        private void LabelTextInterface(Label _label, string _text)
        {
            // Invoke is used here, not BeginInvoke, so by the time this returns from a worker
            // thread the label already shows the new text.
            if (_label.InvokeRequired)
            {
                LabelText_Delegate func = new LabelText_Delegate(LabelTextInterface);
                this.Invoke(func, new object[] { _label, _text });
                return;
            }
            _label.Text = _text;
        }
        private void LabelEnableInterface(Label _label, int _mode)
        {
            // Mode 1 enables the label; any other value disables it.
            if (_label.InvokeRequired)
            {
                LabelEnable_Delegate func = new LabelEnable_Delegate(LabelEnableInterface);
                this.Invoke(func, new object[] { _label, _mode });
                return;
            }
            if (_mode == 1)
            {
                _label.Enabled = true;
            }
            else
            {
                _label.Enabled = false;
            }
        }
        private void TextBoxTextInterface(TextBox _textBox, string _text)
        {
            // Used by the calibration reader for the DAC value boxes, from a worker thread.
            if (_textBox.InvokeRequired)
            {
                TextBoxText_Delegate func = new TextBoxText_Delegate(TextBoxTextInterface);
                this.Invoke(func, new object[] { _textBox, _text });
                return;
            }
            _textBox.Text = _text;
        }
        private void TextBoxColorInterface(TextBox _textBox1, TextBox _textBox2, Color _color1, Color _color2)
        {
            // InvokeRequired is tested on the first box only; both boxes are set together on the
            // UI thread.
            if (_textBox1.InvokeRequired)
            {
                TextBoxColor_Delegate func = new TextBoxColor_Delegate(TextBoxColorInterface);
                this.Invoke(func, new object[] { _textBox1, _textBox2, _color1, _color2 });
                return;
            }
            _textBox1.BackColor = _color1;
            _textBox2.BackColor = _color2;
        }
        private void PanelBoundsInterface(Panel _panel, int _x, int _y)
        {
            // Moves the panel's top-left corner to the given point; ValcoderInterface uses it for
            // the knob indicator.
            if (_panel.InvokeRequired)
            {
                PanelBounds_Delegate func = new PanelBounds_Delegate(PanelBoundsInterface);
                this.Invoke(func, new object[] { _panel, _x, _y });
                return;
            }
            _panel.Left = _x;
            _panel.Top = _y;
        }
        //Формирование интерфейса формы Формы Form1 и загрузка настроек интерфейса
        public Form1()
        {
            // SelfRefForm1 is a static reference to this form, which worker threads use for
            // BeginInvoke; it must be assigned before any worker starts, and a later instance
            // would replace it.
            InitializeComponent();
            SelfRefForm1 = this;
            //Загрузка ресурсов программы
            applicationPath = AppDomain.CurrentDomain.BaseDirectory;
            // The wheel handler is attached here rather than in InitializeComponent; it acts only
            // while calibration is shown.
            this.MouseWheel += new MouseEventHandler(Form1_MouseWheel);
            //Установка параметров интерфейса      
            interfaceParametrsForm1.ComboBox1Index = -1;
            // Every worker-to-UI call waits at most 800 ms for completion, and the display is
            // polled every 150 ms.
            interfaceParametrsForm1.TimeSpanAsyncResult = 800;
            interfaceParametrsForm1.DisplayRefresh = 150;
            interfaceParametrsForm1.DefaultColor = Color.White;
            interfaceParametrsForm1.ErrorColor = Color.FromArgb(0xFF, 0x55, 0x55);
            interfaceParametrsForm1.SuccessColor = Color.FromArgb(0xCE, 0xEB, 0xF4);
            interfaceParametrsForm1.Alfa = 0;
            // Centre (60, 60) and radius 48 fix the circle on which ValcoderInterface places the
            // knob indicator.
            interfaceParametrsForm1.R = 48;
            interfaceParametrsForm1.X0 = 60;
            interfaceParametrsForm1.Y0 = 60;
            //Установка параметров устройства
            devParametrs.TableMode = 0;
            devParametrs.CurrentTable = 1;
            //Вывод панелей регистра индикатора
            int h = 0, v = 0;
            for (int i = 0; i < 20; i++)
            {
                panelDisplay[i] = new Panel();
                panelDisplay[i].Parent = this;
                panelDisplay[i].BackColor = Color.FromArgb(0xAE, 0xCB, 0xA5);
                panelDisplay[i].SetBounds(118 + h, 80 + v, 13, 21);
                panelDisplay[i].Show();
                h += 13;
            }
            v += 25;
            h = 0;
            for (int i = 20; i < 40; i++)
            {
                panelDisplay[i] = new Panel();
                panelDisplay[i].Parent = this;
                panelDisplay[i].BackColor = Color.FromArgb(0xAE, 0xCB, 0xA5);
                // The second row's y is 76 + 25 = 101, i.e. 21 px below the first row at 80.
                panelDisplay[i].SetBounds(118 + h, 76 + v, 13, 21);
                panelDisplay[i].Show();
                h += 13;
            }
        }
        //Обработчики интерфейса
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is allowed only when no table read, write, save or open is running;
            // otherwise it is cancelled. The teardown runs synchronously here, and Disconnect
            // treats an already-closed port as success.
            if (readTableClose.WaitOne(TimeSpan.Zero) && writeTableClose.WaitOne(TimeSpan.Zero) && saveTableClose.WaitOne(TimeSpan.Zero) && openTableClose.WaitOne(TimeSpan.Zero))
            {
                CloseConnectionThread();
                return;
            }
            e.Cancel = true;
            return;
        }
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // The port list is rebuilt every time the drop-down opens, so ports added after
            // start-up appear.
            RefreshPort(comboBox1);
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen index; InitDeviceThread reads the port name through it.
            interfaceParametrsForm1.ComboBox1Index = comboBox1.SelectedIndex;
        }
        private void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            // Any typed text is replaced by the selected port name or the placeholder, so the box
            // only ever shows a real choice.
            if (interfaceParametrsForm1.ComboBox1Index == -1)
            {
                comboBox1.Text = "COM-порт";
                return;
            }
            comboBox1.Text = comboBox1.Items[interfaceParametrsForm1.ComboBox1Index].ToString();
        }
        private void label1_MouseEnter(object sender, EventArgs e)
        {
            // Hover and press colours make the label look like a link.
            label1.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
        }
        private void label1_MouseLeave(object sender, EventArgs e)
        {
            label1.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            label1.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label1_MouseUp(object sender, MouseEventArgs e)
        {
            // label1 is a connect/disconnect toggle driven by its own text. Both actions run on
            // new threads because they wait on serial replies and thread events that would
            // otherwise block the UI thread.
            label1.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Нажатие на кнопку "Подключение"
            if (label1.Text == "Подключение")
            {
                //Проверка на выбор COM-порта
                if (interfaceParametrsForm1.ComboBox1Index != -1)
                {
                    //Запустить поток чтения данных
                    Thread thread = new Thread(InitDeviceThread);
                    thread.IsBackground = true;
                    thread.Name = "Initialization Device";
                    thread.Start();
                }
                //Вывод ошибки
                else
                {
                    MessageBox.Show("Выберите COM-порт", "Внимание", MessageBoxButtons.OK);
                }
                return;
            }
            //Нажатие на кнопку "Отключение"
            Thread thread1 = new Thread(CloseConnectionThread);
            // Disconnect runs off the UI thread since CloseConnectionThread can wait up to 26 s
            // and calls back into the UI.
            thread1.IsBackground = true;
            thread1.Name = "Close Connection Thread";
            thread1.Start();
        }
        private void label2_MouseEnter(object sender, EventArgs e)
        {
            label2.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
        }
        private void label2_MouseLeave(object sender, EventArgs e)
        {
            label2.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            label2.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label2_MouseUp(object sender, MouseEventArgs e)
        {
            label2.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
            //Отисовка формы Form2
            Form2 form2Temp = new Form2();
            // Opening the tables window disables its link, preventing a second copy;
            // CloseConnectionThread closes the window and clears showForm2.
            form2Temp.Owner = this;
            form2Temp.Show();
            showForm2 = true;
            label2.Enabled = false;
            // The current table mode and table number are passed as boxed ints to the callback, in
            // the order ReadDataForm2 also expects.
            object[] temp = new object[] { devParametrs.TableMode, devParametrs.CurrentTable };
            //Передача параметров прибора в форму Form2
            CallBackInterface.callBackEventHandler(temp);
        }
        private void label3_MouseEnter(object sender, EventArgs e)
        {
            label3.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);
        }
        private void label3_MouseLeave(object sender, EventArgs e)
        {
            label3.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label3_MouseDown(object sender, MouseEventArgs e)
        {
            label3.ForeColor = Color.FromArgb(0, 0, 0);
        }
        private void label3_MouseUp(object sender, MouseEventArgs e)
        {
            label3.ForeColor = Color.FromArgb(0x7C, 0xC8, 0xE3);

            // Calibration entry runs on a worker because it sends a key press and waits for the
            // reply.
            Thread thread = new Thread(EnterCallibration);
            thread.IsBackground = true;
            thread.Name = "Enter Callibration Thread";
            thread.Start();
        }
        private void panel19_MouseDown(object sender, MouseEventArgs e)
        {
            // Image.FromFile keeps the file open while the image is in use; the pressed and
            // released images are swapped on every click.
            panel19.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/quit_button_click.png");
        }
        private void panel19_MouseUp(object sender, MouseEventArgs e)
        {
            panel19.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/quit_button.png");

            // Leaving calibration also runs on a worker, because QuitCallibration waits up to 2 s
            // for the reader and writer threads.
            Thread thread = new Thread(QuitCallibration);
            thread.IsBackground = true;
            thread.Name = "Quit Callibration Thread";
            thread.Start();
        }
        private void panel5_MouseDown(object sender, MouseEventArgs e)
        {
            // Single-press keys map panels to codes: panel5→0, 7→2, 9→4, 11→6, 13→8, 15→9, 14→10,
            // 16→11, 4→12, 3→13, 2→14, 1→15; the repeat keys panel6, 8, 10, 12 use 1, 3, 5, 7.
            panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button_click.png");
            //Создание потока отправки команды нажатия кнопки 1
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(0);
        }
        private void panel5_MouseUp(object sender, MouseEventArgs e)
        {
            panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button.png");
        }
        private void panel6_MouseDown(object sender, MouseEventArgs e)
        {
            // A repeating key starts only when no press thread is running (buttonPressClose set);
            // buttonPressExit is reset before Start so the new loop does not see the release of a
            // previous press.
            if (buttonPressClose.WaitOne(TimeSpan.Zero))
            {
                panel6.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/2_button_click.png");
                //Создание потока отправки числа нажатий кнопки 2
                Thread thread = new Thread(ButtonPressType1Thread);
                thread.IsBackground = true;
                thread.Name = "Button Press Thread";
                buttonPressExit.Reset();
                thread.Start(1);
            }
        }
        private void panel6_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the key ends the repeat loop after its current press and sleep.
            buttonPressExit.Set();
            panel6.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/2_button.png");
        }
        private void panel7_MouseDown(object sender, MouseEventArgs e)
        {
            panel7.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/3_button_click.png");
            //Создание потока отправки команды нажатия кнопки 3
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(2);
        }
        private void panel7_MouseUp(object sender, MouseEventArgs e)
        {
            panel7.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/3_button.png");
        }
        private void panel8_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonPressClose.WaitOne(TimeSpan.Zero))
            {
                panel8.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/4_button_click.png");
                //Создание потока отправки числа нажатий кнопки 4
                Thread thread = new Thread(ButtonPressType1Thread);
                thread.IsBackground = true;
                thread.Name = "Button Press Thread";
                buttonPressExit.Reset();
                thread.Start(3);
            }
        }
        private void panel8_MouseUp(object sender, MouseEventArgs e)
        {
            buttonPressExit.Set();
            panel8.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/4_button.png");
        }
        private void panel9_MouseDown(object sender, MouseEventArgs e)
        {
            panel9.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/5_button_click.png");
            //Создание потока отправки команды нажатия кнопки 5
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(4);
        }
        private void panel9_MouseUp(object sender, MouseEventArgs e)
        {
            panel9.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/5_button.png");
        }
        private void panel10_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonPressClose.WaitOne(TimeSpan.Zero))
            {
                panel10.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/6_button_click.png");
                //Создание потока отправки числа нажатий кнопки 6
                Thread thread = new Thread(ButtonPressType1Thread);
                thread.IsBackground = true;
                thread.Name = "Button Press Thread";
                buttonPressExit.Reset();
                thread.Start(5);
            }
        }
        private void panel10_MouseUp(object sender, MouseEventArgs e)
        {
            buttonPressExit.Set();
            panel10.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/6_button.png");
        }
        private void panel11_MouseDown(object sender, MouseEventArgs e)
        {
            panel11.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/7_button_click.png");
            //Создание потока отправки команды нажатия кнопки 7
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(6);
        }
        private void panel11_MouseUp(object sender, MouseEventArgs e)
        {
            panel11.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/7_button.png");
        }
        private void panel12_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonPressClose.WaitOne(TimeSpan.Zero))
            {
                panel12.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/8_button_click.png");
                //Создание потока отправки числа нажатий кнопки 8
                Thread thread = new Thread(ButtonPressType1Thread);
                thread.IsBackground = true;
                thread.Name = "Button Press Thread";
                buttonPressExit.Reset();
                thread.Start(7);
            }
        }
        private void panel12_MouseUp(object sender, MouseEventArgs e)
        {
            buttonPressExit.Set();
            panel12.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/8_button.png");
        }
        private void panel13_MouseDown(object sender, MouseEventArgs e)
        {
            panel13.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/9_button_click.png");
            //Создание потока отправки команды нажатия кнопки 9
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(8);
        }
        private void panel13_MouseUp(object sender, MouseEventArgs e)
        {
            panel13.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/9_button.png");
        }
        private void panel14_MouseDown(object sender, MouseEventArgs e)
        {
            panel14.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/shift_button_click.png");
            //Создание потока отправки команды нажатия кнопки sh
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(10);
        }
        private void panel14_MouseUp(object sender, MouseEventArgs e)
        {
            panel14.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/shift_button.png");
        }
        private void panel15_MouseDown(object sender, MouseEventArgs e)
        {
            panel15.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/0_button_click.png");
            //Создание потока отправки команды нажатия кнопки 0
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(9);
        }
        private void panel15_MouseUp(object sender, MouseEventArgs e)
        {
            panel15.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/0_button.png");
        }
        private void panel16_MouseDown(object sender, MouseEventArgs e)
        {
            panel16.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/mode_button_click.png");
            //Создание потока отправки команды нажатия кнопки mode
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(11);
        }
        private void panel16_MouseUp(object sender, MouseEventArgs e)
        {
            panel16.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/mode_button.png");
        }
        private void panel4_MouseDown(object sender, MouseEventArgs e)
        {
            panel4.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/UI_button_click.png");
            //Создание потока отправки команды нажатия кнопки U/I
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(12);
        }
        private void panel4_MouseUp(object sender, MouseEventArgs e)
        {
            panel4.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/UI_button.png");
        }
        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            panel3.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/save_button_click.png");
            //Создание потока отправки команды нажатия кнопки save
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(13);
        }
        private void panel3_MouseUp(object sender, MouseEventArgs e)
        {
            panel3.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/save_button.png");
        }
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            panel2.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/tab_button_click.png");
            //Создание потока отправки команды нажатия кнопки tab
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(14);
        }
        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            panel2.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/tab_button.png");
        }
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            panel1.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/menu_button_click.png");
            //Создание потока отправки команды нажатия кнопки menu
            Thread thread = new Thread(ButtonPressType0Thread);
            thread.IsBackground = true;
            thread.Name = "Button Press Thread";
            thread.Start(15);
        }
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            panel1.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/menu_button.png");
        }
        //Обработчики клавиатурных команд для управления прибором
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // The keys array only filters: KeyData must equal one entry exactly, so keys with
            // Shift, Ctrl or Alt never match. Each key then mirrors an on-screen panel and is
            // ignored while that panel is disabled, i.e. while not connected.
            KeyEventArgs[] keys = new KeyEventArgs[]
            {
                new KeyEventArgs(Keys.NumPad0),
                new KeyEventArgs(Keys.NumPad1),
                new KeyEventArgs(Keys.NumPad2),
                new KeyEventArgs(Keys.NumPad3),
                new KeyEventArgs(Keys.NumPad4),
                new KeyEventArgs(Keys.NumPad5),
                new KeyEventArgs(Keys.NumPad6),
                new KeyEventArgs(Keys.NumPad7),
                new KeyEventArgs(Keys.NumPad8),
                new KeyEventArgs(Keys.NumPad9),
                new KeyEventArgs(Keys.Subtract),
                new KeyEventArgs(Keys.Decimal),
                new KeyEventArgs(Keys.Enter),
                new KeyEventArgs(Keys.Escape),
                new KeyEventArgs(Keys.T),
                new KeyEventArgs(Keys.M),
                new KeyEventArgs(Keys.U),
                new KeyEventArgs(Keys.I),
            };

            for (int i = 0; i < keys.Length; i++)
            {
                // Each key appears once in the array, so the switch runs at most once per event.
                if (e.KeyData == keys[i].KeyData)
                {
                    switch (e.KeyData)
                    {
                        //Нажатие Num0
                        case Keys.NumPad0:
                            if (panel15.Enabled == false) break;
                            panel15.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/0_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 0
                            Thread thread = new Thread(ButtonPressType0Thread);
                            thread.IsBackground = true;
                            thread.Name = "Button Press Thread";
                            thread.Start(9);
                            break;
                        //Нажатие Num1
                        case Keys.NumPad1:
                            if (panel5.Enabled == false) break;
                            panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 1
                            Thread thread1 = new Thread(ButtonPressType0Thread);
                            thread1.IsBackground = true;
                            thread1.Name = "Button Press Thread";
                            thread1.Start(0);
                            break;
                        //Нажатие Num2
                        case Keys.NumPad2:
                            // Repeat keys also require buttonPressClose, so OS key auto-repeat
                            // cannot start a second repeat thread while one is running.
                            if ((panel6.Enabled == false) || (buttonPressClose.WaitOne(TimeSpan.Zero) == false)) break;
                            panel6.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/2_button_click.png");
                            //Создание потока отправки числа нажатий кнопки 2
                            Thread thread2 = new Thread(ButtonPressType1Thread);
                            thread2.IsBackground = true;
                            thread2.Name = "Button Press Thread";
                            buttonPressExit.Reset();
                            thread2.Start(1);
                            break;
                        //Нажатие Num3
                        case Keys.NumPad3:
                            if (panel7.Enabled == false) break;
                            panel7.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/3_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 3
                            Thread thread3 = new Thread(ButtonPressType0Thread);
                            thread3.IsBackground = true;
                            thread3.Name = "Button Press Thread";
                            thread3.Start(2);
                            break;
                        //Нажатие Num4
                        case Keys.NumPad4:
                            if ((panel8.Enabled == false) || (buttonPressClose.WaitOne(TimeSpan.Zero) == false)) break;
                            panel8.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/4_button_click.png");
                            //Создание потока отправки числа нажатий кнопки 4
                            Thread thread4 = new Thread(ButtonPressType1Thread);
                            thread4.IsBackground = true;
                            thread4.Name = "Button Press Thread";
                            buttonPressExit.Reset();
                            thread4.Start(3);
                            break;
                        //Нажатие Num5
                        case Keys.NumPad5:
                            if (panel9.Enabled == false) break;
                            panel9.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/5_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 5
                            Thread thread5 = new Thread(ButtonPressType0Thread);
                            thread5.IsBackground = true;
                            thread5.Name = "Button Press Thread";
                            thread5.Start(4);
                            break;
                        //Нажатие Num6
                        case Keys.NumPad6:
                            if ((panel10.Enabled == false) || (buttonPressClose.WaitOne(TimeSpan.Zero) == false)) break;
                            panel10.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/6_button_click.png");
                            //Создание потока отправки числа нажатий кнопки 6
                            Thread thread6 = new Thread(ButtonPressType1Thread);
                            thread6.IsBackground = true;
                            thread6.Name = "Button Press Thread";
                            buttonPressExit.Reset();
                            thread6.Start(5);
                            break;
                        //Нажатие Num7
                        case Keys.NumPad7:
                            if (panel11.Enabled == false) break;
                            panel11.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/7_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 7
                            Thread thread7 = new Thread(ButtonPressType0Thread);
                            thread7.IsBackground = true;
                            thread7.Name = "Button Press Thread";
                            thread7.Start(6);
                            break;
                        //Нажатие Num8
                        case Keys.NumPad8:
                            if ((panel12.Enabled == false) || (buttonPressClose.WaitOne(TimeSpan.Zero) == false)) break;
                            panel12.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/8_button_click.png");
                            //Создание потока отправки числа нажатий кнопки 8
                            Thread thread8 = new Thread(ButtonPressType1Thread);
                            thread8.IsBackground = true;
                            thread8.Name = "Button Press Thread";
                            buttonPressExit.Reset();
                            thread8.Start(7);
                            break;
                        //Нажатие Num9
                        case Keys.NumPad9:
                            if (panel13.Enabled == false) break;
                            panel13.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/9_button_click.png");
                            //Создание потока отправки команды нажатия кнопки 9
                            Thread thread9 = new Thread(ButtonPressType0Thread);
                            thread9.IsBackground = true;
                            thread9.Name = "Button Press Thread";
                            thread9.Start(8);
                            break;
                        //Нажатие NumSub
                        case Keys.Subtract:
                            if (panel16.Enabled == false) break;
                            panel16.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/mode_button_click.png");
                            //Создание потока отправки команды нажатия кнопки SUB
                            Thread thread10 = new Thread(ButtonPressType0Thread);
                            thread10.IsBackground = true;
                            thread10.Name = "Button Press Thread";
                            thread10.Start(11);
                            break;
                        //Нажатие NumDecimal
                        case Keys.Decimal:
                            if (panel14.Enabled == false) break;
                            panel14.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/shift_button_click.png");
                            //Создание потока отправки команды нажатия кнопки SH
                            Thread thread11 = new Thread(ButtonPressType0Thread);
                            thread11.IsBackground = true;
                            thread11.Name = "Button Press Thread";
                            thread11.Start(10);
                            break;
                        //Нажатие Enter
                        case Keys.Return:
                            // Enter sends the save key (13) only in guarded states, and otherwise
                            // does nothing.
                            if (panel3.Enabled == false) break;
                            //Пробелтка для невозможности сохранения в очищенный буфер
                            int active, mode;
                            float value;
                            lock (lockMode)
                            {
                                active = devParametrs.CurrentActive;
                                mode = devParametrs.CurrentMode;
                                value = devParametrs.CurrentValue;
                            }
                            // Allowed when the parsed screen shows state 0 in mode 0 or 1 with a
                            // nonzero value, or state 5. Example: mode 0, state 0, value 1.5 sends
                            // the key; the same screen showing 0 does not.
                            if ((((mode == 0) || (mode == 1)) && ((active == 0) && (value != 0))) || (active == 5))
                            {
                                panel3.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/save_button_click.png");
                                //Создание потока отправки команды нажатия кнопки ENTER
                                Thread thread12 = new Thread(ButtonPressType0Thread);
                                thread12.IsBackground = true;
                                thread12.Name = "Button Press Thread";
                                thread12.Start(13);
                            }
                            break;
                        //Нажатие Esc
                        case Keys.Escape:
                            if (panel5.Enabled == false) break;
                            int active1;
                            lock (lockMode)
                            {
                                active1 = devParametrs.CurrentActive;
                            }
                               
                            // Esc sends code 0, the same as NumPad1, but only in states 4 and 5.
                            if ((active1 == 4) || (active1 == 5))
                            {
                                panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button_click.png");
                                //Создание потока отправки команды нажатия кнопки Esc
                                Thread thread13 = new Thread(ButtonPressType0Thread);
                                thread13.IsBackground = true;
                                thread13.Name = "Button Press Thread";
                                thread13.Start(0);
                            }
                            break;
                        //Нажатие t
                        case Keys.T:
                            if (panel2.Enabled == false) break;
                            panel2.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/tab_button_click.png");
                            //Создание потока отправки команды нажатия кнопки tab
                            Thread thread14 = new Thread(ButtonPressType0Thread);
                            thread14.IsBackground = true;
                            thread14.Name = "Button Press Thread";
                            thread14.Start(14);
                            break;
                        //Нажатие m
                        case Keys.M:
                            if (panel1.Enabled == false) break;
                            panel1.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/menu_button_click.png");
                            //Создание потока отправки команды нажатия кнопки menu
                            Thread thread15 = new Thread(ButtonPressType0Thread);
                            thread15.IsBackground = true;
                            thread15.Name = "Button Press Thread";
                            thread15.Start(15);
                            break;
                        //Нажатие u или i
                        case Keys.U:
                        case Keys.I:
                            if (panel4.Enabled == false) break;
                            panel4.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/UI_button_click.png");
                            //Создание потока отправки команды нажатия кнопки u/i
                            Thread thread16 = new Thread(ButtonPressType0Thread);
                            thread16.IsBackground = true;
                            thread16.Name = "Button Press Thread";
                            thread16.Start(12);
                            break;
                    }
                }
            }
        }
        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
            // Mirrors KeyDown with the same filter: restores the released image and, for the four
            // repeat keys, sets buttonPressExit to end the repeat loop; Esc restores panel5
            // because it shares that key's image.
            KeyEventArgs[] keys = new KeyEventArgs[]
            {
                new KeyEventArgs(Keys.NumPad0),
                new KeyEventArgs(Keys.NumPad1),
                new KeyEventArgs(Keys.NumPad2),
                new KeyEventArgs(Keys.NumPad3),
                new KeyEventArgs(Keys.NumPad4),
                new KeyEventArgs(Keys.NumPad5),
                new KeyEventArgs(Keys.NumPad6),
                new KeyEventArgs(Keys.NumPad7),
                new KeyEventArgs(Keys.NumPad8),
                new KeyEventArgs(Keys.NumPad9),
                new KeyEventArgs(Keys.Subtract),
                new KeyEventArgs(Keys.Decimal),
                new KeyEventArgs(Keys.Enter),
                new KeyEventArgs(Keys.Escape),
                new KeyEventArgs(Keys.T),
                new KeyEventArgs(Keys.M),
                new KeyEventArgs(Keys.U),
                new KeyEventArgs(Keys.I),
            };

            for (int i = 0; i < keys.Length; i++)
            {
                if (e.KeyData == keys[i].KeyData)
                {
                    switch (e.KeyData)
                    {
                        //Отжатие Num0
                        case Keys.NumPad0:
                            panel15.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/0_button.png");
                            break;
                        //Отжатие Num1
                        case Keys.NumPad1:
                            panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button.png");
                            break;
                        //Отжатие Num2
                        case Keys.NumPad2:
                            buttonPressExit.Set();
                            panel6.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/2_button.png");
                            break;
                        //Отжатие Num3
                        case Keys.NumPad3:
                            panel7.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/3_button.png");
                            break;
                        //Отжатие Num4
                        case Keys.NumPad4:
                            buttonPressExit.Set();
                            panel8.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/4_button.png");
                            break;
                        //Отжатие Num5
                        case Keys.NumPad5:
                            panel9.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/5_button.png");
                            break;
                        //Отжатие Num6
                        case Keys.NumPad6:
                            buttonPressExit.Set();
                            panel10.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/6_button.png");
                            break;
                        //Отжатие Num7
                        case Keys.NumPad7:
                            panel11.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/7_button.png");
                            break;
                        //Отжатие Num8
                        case Keys.NumPad8:
                            buttonPressExit.Set();
                            panel12.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/8_button.png");
                            break;
                        //Отжатие Num9
                        case Keys.NumPad9:
                            panel13.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/9_button.png");
                            break;
                        //Отжатие NumSub
                        case Keys.Subtract:
                            panel16.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/mode_button.png");
                            break;
                        //Отжатие NumDecimal
                        case Keys.Decimal:
                            panel14.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/shift_button.png");
                            break;
                        //Отжатие Enter
                        case Keys.Return:
                            panel3.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/save_button.png");
                            break;
                        //Отжатие Esc
                        case Keys.Escape:
                            panel5.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/1_button.png");
                            break;
                        //Отжатие t
                        case Keys.T:
                            panel2.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/tab_button.png");
                            break;
                        //Отжатие m
                        case Keys.M:
                            panel1.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/menu_button.png");
                            break;
                        //Отжатие u или i
                        case Keys.U:
                        case Keys.I:
                            panel4.BackgroundImage = Image.FromFile(applicationPath + "Data/Image/UI_button.png");
                            break;
                    }
                }
            }
        }
        //Обработчик вращения колеса мыши для управления ЦАП
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only active while calibration is shown: the step size comes from the read-only
            // textBox1 (1, 10 or 100) and the wheel direction gives the sign, e.g. step 10 with a
            // negative Delta gives -10. Each wheel event starts its own write thread.
            if (showCallibration == true)
            {
                int param;
                try
                {
                    param = Int32.Parse(textBox1.Text);
                }
                catch
                {
                    return;
                }
                if (e.Delta < 0)
                {
                    param *= (-1);
                }
                Thread thread = new Thread(WriteCallibrationValue);
                thread.IsBackground = true;
                thread.Name = "Write New DAC Value Thread";
                thread.Start(param);
            }
        }
        //Обработчик клика по панели шагов для изменения размера шага
        private void panel17_MouseClick(object sender, MouseEventArgs e)
        {
            // Each click cycles the step 1 → 10 → 100 → 1; text outside these three values is left
            // unchanged.
            int step;
            try
            {
                step = Int32.Parse(textBox1.Text);
            }
            catch
            {
                return;
            }
            switch (step)
            {
                case 1: { textBox1.Text = "10"; }
                        break;
                case 10: { textBox1.Text = "100"; }
                        break;
                case 100: { textBox1.Text = "1"; }
                        break;
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer components container before the base form cleanup.
        /// </summary>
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
        /// Designer layout: every keypad panel starts disabled and the calibration controls start
        /// hidden; ConnectInterface and CallibrationInterface change these at run time. KeyPreview
        /// lets Form1_KeyDown/KeyUp see keys before the focused control, and the 735×213 client
        /// size is the base that calibration grows by 165 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel17.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(522, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(119, 21);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Text = "COM-порт";
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.TextUpdate += new System.EventHandler(this.comboBox1_TextUpdate);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(654, 166);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(35, 35);
            this.panel1.TabIndex = 4;
            this.toolTip1.SetToolTip(this.panel1, "Вход в меню настроек [M]");
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.Enabled = false;
            this.panel2.Location = new System.Drawing.Point(654, 125);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(35, 35);
            this.panel2.TabIndex = 5;
            this.toolTip1.SetToolTip(this.panel2, "Выбор режима: программирование, прямой набор, таблицы [T]");
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Enabled = false;
            this.panel3.Location = new System.Drawing.Point(654, 84);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(35, 35);
            this.panel3.TabIndex = 6;
            this.toolTip1.SetToolTip(this.panel3, "Сохранение текущего значения в память прибора [Enter]");
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            this.panel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseUp);
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Enabled = false;
            this.panel4.Location = new System.Drawing.Point(654, 43);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(35, 35);
            this.panel4.TabIndex = 7;
            this.toolTip1.SetToolTip(this.panel4, "Генератор напряжения/генератор тока [U/I]");
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseDown);
            this.panel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseUp);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel5.Enabled = false;
            this.panel5.Location = new System.Drawing.Point(472, 45);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(31, 31);
            this.panel5.TabIndex = 8;
            this.toolTip1.SetToolTip(this.panel5, "Ввод значения [NumPad1]/Выход из режима сохранения значения в таблице [Esc]");
            this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel5_MouseDown);
            this.panel5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel5_MouseUp);
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel6.BackgroundImage")));
            this.panel6.Enabled = false;
            this.panel6.Location = new System.Drawing.Point(530, 41);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(38, 34);
            this.panel6.TabIndex = 9;
            this.toolTip1.SetToolTip(this.panel6, "Ввод значения/точная перестройка генерируемой величины [NumPad2]");
            this.panel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel6_MouseDown);
            this.panel6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel6_MouseUp);
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel7.BackgroundImage")));
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel7.Enabled = false;
            this.panel7.Location = new System.Drawing.Point(594, 45);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(31, 31);
            this.panel7.TabIndex = 10;
            this.toolTip1.SetToolTip(this.panel7, "Ввод значения [NumPad3]");
            this.panel7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseDown);
            this.panel7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel7_MouseUp);
            // 
            // panel8
            // 
            this.panel8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel8.BackgroundImage")));
            this.panel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel8.Enabled = false;
            this.panel8.Location = new System.Drawing.Point(470, 82);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(34, 39);
            this.panel8.TabIndex = 11;
            this.toolTip1.SetToolTip(this.panel8, "Ввод значения/грубая перестройка генерируемой величины [NumPad4]");
            this.panel8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel8_MouseDown);
            this.panel8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel8_MouseUp);
            // 
            // panel9
            // 
            this.panel9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel9.BackgroundImage")));
            this.panel9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel9.Enabled = false;
            this.panel9.Location = new System.Drawing.Point(532, 86);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(32, 32);
            this.panel9.TabIndex = 12;
            this.toolTip1.SetToolTip(this.panel9, "Ввод значения/запись установленного значения в таблицу [NumPad5]");
            this.panel9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel9_MouseDown);
            this.panel9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel9_MouseUp);
            // 
            // panel10
            // 
            this.panel10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel10.BackgroundImage")));
            this.panel10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel10.Enabled = false;
            this.panel10.Location = new System.Drawing.Point(593, 82);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(34, 39);
            this.panel10.TabIndex = 13;
            this.toolTip1.SetToolTip(this.panel10, "Ввод значения/грубая перестройка генерируемой величины [NumPad6]");
            this.panel10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel10_MouseDown);
            this.panel10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel10_MouseUp);
            // 
            // panel11
            // 
            this.panel11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel11.BackgroundImage")));
            this.panel11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel11.Enabled = false;
            this.panel11.Location = new System.Drawing.Point(471, 127);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(31, 31);
            this.panel11.TabIndex = 14;
            this.toolTip1.SetToolTip(this.panel11, "Ввод значения [NumPad7]");
            this.panel11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel11_MouseDown);
            this.panel11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel11_MouseUp);
            // 
            // panel12
            // 
            this.panel12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel12.BackgroundImage")));
            this.panel12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel12.Enabled = false;
            this.panel12.Location = new System.Drawing.Point(530, 129);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(38, 34);
            this.panel12.TabIndex = 15;
            this.toolTip1.SetToolTip(this.panel12, "Ввод значения/точная перестройка генерируемой величины [NumPad8]");
            this.panel12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel12_MouseDown);
            this.panel12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel12_MouseUp);
            // 
            // panel13
            // 
            this.panel13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel13.BackgroundImage")));
            this.panel13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel13.Enabled = false;
            this.panel13.Location = new System.Drawing.Point(595, 127);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(30, 31);
            this.panel13.TabIndex = 16;
            this.toolTip1.SetToolTip(this.panel13, "Ввод значения [NumPad9]");
            this.panel13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel13_MouseDown);
            this.panel13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel13_MouseUp);
            // 
            // panel14
            // 
            this.panel14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel14.BackgroundImage")));
            this.panel14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel14.Enabled = false;
            this.panel14.Location = new System.Drawing.Point(472, 168);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(30, 31);
            this.panel14.TabIndex = 17;
            this.toolTip1.SetToolTip(this.panel14, "Ввод значения/выбор типа термопары [Кнопка Del на цифровой клавиатуре]");
            this.panel14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel14_MouseDown);
            this.panel14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel14_MouseUp);
            // 
            // panel15
            // 
            this.panel15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel15.BackgroundImage")));
            this.panel15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel15.Enabled = false;
            this.panel15.Location = new System.Drawing.Point(533, 168);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(30, 31);
            this.panel15.TabIndex = 18;
            this.toolTip1.SetToolTip(this.panel15, "Ввод значения/управление режимом термокомпенсации [NumPad0]");
            this.panel15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel15_MouseDown);
            this.panel15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel15_MouseUp);
            // 
            // panel16
            // 
            this.panel16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel16.BackgroundImage")));
            this.panel16.Enabled = false;
            this.panel16.Location = new System.Drawing.Point(595, 168);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(31, 31);
            this.panel16.TabIndex = 19;
            this.toolTip1.SetToolTip(this.panel16, "Ввод значения/Выбор режима: измерение внешнего тока или напряжения, эмуляция терм" +
        "опар [-]");
            this.panel16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel16_MouseDown);
            this.panel16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel16_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(647, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Подключение";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseEnter += new System.EventHandler(this.label1_MouseEnter);
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Enabled = false;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Работа с таблицами";
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.label2.MouseEnter += new System.EventHandler(this.label2_MouseEnter);
            this.label2.MouseLeave += new System.EventHandler(this.label2_MouseLeave);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label2_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Enabled = false;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(121, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Калибровка";
            this.label3.Visible = false;
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            this.label3.MouseEnter += new System.EventHandler(this.label3_MouseEnter);
            this.label3.MouseLeave += new System.EventHandler(this.label3_MouseLeave);
            this.label3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label3_MouseUp);
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(151)))), ((int)(((byte)(148)))));
            this.panel17.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel17.BackgroundImage")));
            this.panel17.Controls.Add(this.panel18);
            this.panel17.Location = new System.Drawing.Point(12, 69);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(73, 62);
            this.panel17.TabIndex = 23;
            this.toolTip1.SetToolTip(this.panel17, "Изменение шага калибровки [ЛКМ]/Прокрутка [Scroll]");
            this.panel17.Visible = false;
            this.panel17.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel17_MouseClick);
            // 
            // panel18
            // 
            this.panel18.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel18.BackgroundImage")));
            this.panel18.Location = new System.Drawing.Point(108, 60);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(30, 30);
            this.panel18.TabIndex = 24;
            this.panel18.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(12, 140);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 24;
            this.textBox1.Text = "1";
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Location = new System.Drawing.Point(12, 166);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(100, 20);
            this.textBox2.TabIndex = 25;
            this.textBox2.Visible = false;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.White;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Location = new System.Drawing.Point(12, 192);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(100, 20);
            this.textBox3.TabIndex = 26;
            this.textBox3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(121, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Шаг:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(121, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Значение U:";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(121, 195);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Значение I:";
            this.label6.Visible = false;
            // 
            // panel19
            // 
            this.panel19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel19.BackgroundImage")));
            this.panel19.Location = new System.Drawing.Point(12, 28);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(56, 35);
            this.panel19.TabIndex = 30;
            this.toolTip1.SetToolTip(this.panel19, "Выход из режима калибровки");
            this.panel19.Visible = false;
            this.panel19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel19_MouseDown);
            this.panel19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel19_MouseUp);
            // 
            // Form1
            // 	
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(200)))), ((int)(((byte)(227)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(735, 213);
            this.Controls.Add(this.panel19);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel16);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Конфигуратор ElleDor-201И [02.01.0000/21.03.2017] [Отключен]";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            this.panel17.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls used by the handlers and worker callbacks above.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel19;
        /// <summary>
        /// label2 is the only control declared public.
        /// </summary>
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
