//Заглушка (stand-in) класса System.IO.Ports.SerialPort для Mono, компилируется в программу вне Windows.
//SerialPort из Mono не вызывает DataReceived и не открывает псевдотерминал (см. README), поэтому этот
//класс передает записанные кадры заглушке прибора (Device) и возвращает ее ответ через DataReceived.
//Только члены, которые использует Form1.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort
    {
        //Принятые от прибора байты
        private Queue<byte> input = new Queue<byte>();

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public int DataBits { get; set; }
        public Handshake Handshake { get; set; }
        public Encoding Encoding { get; set; }
        public int ReadBufferSize { get; set; }
        public int WriteBufferSize { get; set; }
        public bool IsOpen { get; private set; }
        public event SerialDataReceivedEventHandler DataReceived;

        //Единственный порт - порт заглушки прибора
        public static string[] GetPortNames()
        {
            return new string[] { "COM1" };
        }
        public void Open()
        {
            if (PortName != "COM1") throw new IOException("The port '" + PortName + "' does not exist.");
            IsOpen = true;
        }
        public void Close()
        {
            IsOpen = false;
            DiscardInBuffer();
        }
        public void DiscardInBuffer()
        {
            lock (input) input.Clear();
        }
        public void DiscardOutBuffer()
        {
        }
        public int BytesToRead
        {
            get { lock (input) return input.Count; }
        }
        public int ReadByte()
        {
            lock (input) return input.Dequeue();
        }
        //Кадр уходит прибору, его ответ ставится в очередь приема, DataReceived вызывается в другом потоке
        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            byte[] answer = GALTAVO.Device.Answer(buffer.Skip(offset).Take(count).ToArray());
            lock (input)
            {
                foreach (byte b in answer) input.Enqueue(b);
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null) handler(this, null);
            });
        }
    }
}
