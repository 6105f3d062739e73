//Заглушка (stand-in) калибратора: прибора здесь нет, поэтому заглушка SerialPort передает кадры сюда.
//Один прибор на процесс, его память живет, пока работает программа. Отвечает по протоколу, который
//использует Form1 (см. README): версия, таблицы FLASH, ЦАП U и I, экран 2x20 символов и клавиатура.
using System;
using System.Globalization;
using System.Linq;

namespace GALTAVO
{
    public static class Device
    {
        private static object lockDevice = new object();
        //Таблицы: [режим 0 - U, 1 - I, (таблица - 1) * 10 + ячейка - 1, байты 0..3 - значение, 4 - диапазон]
        public static readonly byte[,,] Flash = NewFlash();
        public static ushort DacU;
        public static ushort DacI;
        //Состояние экрана: режим 0 - U, 1 - I; набранное значение; буква ввода; экран
        //(0 - генератор, 1 - сохранение, 2 - меню, 3 - калибровка)
        private static int mode;
        private static string typed = string.Empty;
        private static char entry = 'H';
        private static int screen;

        private static byte[,,] NewFlash()
        {
            byte[,,] flash = new byte[2, 100, 5];
            for (int m = 0; m < 2; m++)
                for (int c = 0; c < 100; c++)
                    for (int k = 0; k < 5; k++) flash[m, c, k] = 0xFF;
            return flash;
        }
        private static byte CRC(byte[] msg)
        {
            byte crc = 0;
            for (int i = 0; i < msg.Length - 1; i++) crc += msg[i];
            return unchecked((byte)(-crc));
        }
        //Ответ прибора на кадр из 12 байт
        public static byte[] Answer(byte[] tx)
        {
            lock (lockDevice)
            {
                byte[] rx = new byte[12];
                Array.Copy(tx, rx, 10);
                rx[10] = 2;
                if (tx[11] != CRC(tx)) rx[10] = 0x20;
                else switch (tx[10])
                {
                    case 0x01:
                        for (int i = 0; i < 4; i++) rx[4 + i] = (byte)"2.60"[i];
                        break;
                    case 0x06:
                        DacU = BitConverter.ToUInt16(tx, 4);
                        rx[3] = 1;
                        break;
                    case 0x07:
                        DacI = BitConverter.ToUInt16(tx, 4);
                        rx[3] = 1;
                        break;
                    case 0x08:
                        BitConverter.GetBytes(DacI).CopyTo(rx, 4);
                        break;
                    case 0x09:
                        BitConverter.GetBytes(DacU).CopyTo(rx, 4);
                        break;
                    case 0x14:
                    case 0x15:
                    case 0x16:
                    case 0x17:
                        if ((tx[2] < 1) || (tx[2] > 10) || (tx[3] < 1) || (tx[3] > 10))
                        {
                            rx[10] = 0x08;
                            break;
                        }
                        //Запись (0x14 U, 0x15 I) или чтение (0x16 U, 0x17 I) ячейки со значением и диапазоном
                        int m = (tx[10] - 0x14) % 2, cell = (tx[2] - 1) * 10 + tx[3] - 1;
                        for (int k = 0; k < 5; k++)
                        {
                            if (tx[10] < 0x16) Flash[m, cell, k] = tx[4 + k];
                            else rx[4 + k] = Flash[m, cell, k];
                        }
                        break;
                    case 0x18:
                        byte[] before = Display();
                        Press(tx[4]);
                        rx[4] = (byte)(before.SequenceEqual(Display()) ? 0 : 1);
                        break;
                    case 0x1C:
                        rx = new byte[45];
                        Array.Copy(tx, rx, 2);
                        Display().CopyTo(rx, 2);
                        rx[42] = tx[10];
                        rx[43] = 2;
                        break;
                    default:
                        rx[10] = 0x10;
                        break;
                }
                rx[rx.Length - 1] = CRC(rx);
                return rx;
            }
        }
        //Экран: две строки по 20 символов в кодах прибора
        private static byte[] Display()
        {
            string value = (typed == string.Empty) ? "0" : typed;
            string other = "t=20.0".PadRight(19) + "C";
            string line1, line2;

            switch (screen)
            {
                case 1:
                    line1 = "Cox. " + value;
                    line2 = "Ta6l. 1";
                    break;
                case 2:
                    line1 = "MENU";
                    line2 = "   1-9";
                    break;
                case 3:
                    line1 = "Pe\u00B6. DAC";
                    line2 = ((mode == 0) ? "U=" : "I=") + ((mode == 0) ? DacU : DacI).ToString("X", CultureInfo.InvariantCulture);
                    break;
                default:
                    line1 = (mode == 0) ? "U=" + value.PadRight(17) + entry : other;
                    line2 = (mode == 1) ? "I=" + value.PadRight(17) + entry : other;
                    break;
            }
            return (line1.PadRight(20) + line2.PadRight(20)).Select(c => (byte)c).ToArray();
        }
        //Нажатие кнопки: 0..8 - цифры 1..9, 9 - 0, 10 - точка, 11 - минус, 12 - U/I, 13 - ввод,
        //14 - буква ввода, 15 - меню, 16 - калибровка
        private static void Press(byte key)
        {
            float value;
            bool nonZero = float.TryParse(typed, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && (value != 0);

            if (screen == 0)
            {
                if ((key <= 10) && (typed.Length < 16) && ((key != 10) || !typed.Contains("."))) typed += "1234567890."[key];
                else if (key == 11) typed = typed.StartsWith("-") ? typed.Substring(1) : "-" + typed;
                else if (key == 12)
                {
                    mode = 1 - mode;
                    typed = string.Empty;
                }
                else if ((key == 13) && nonZero) screen = 1;
                else if (key == 14) entry = (entry == 'H') ? 'P' : 'H';
                else if (key == 15) screen = 2;
                else if (key == 16) screen = 3;
            }
            else if (screen == 1)
            {
                //Сохранение значения в первую пустую ячейку таблицы 1 текущего режима
                if (key == 13)
                {
                    for (int cell = 0; cell < 10; cell++)
                    {
                        if (Flash[mode, cell, 0] == 0xFF && Flash[mode, cell, 1] == 0xFF && Flash[mode, cell, 2] == 0xFF && Flash[mode, cell, 3] == 0xFF)
                        {
                            byte[] bytes = BitConverter.GetBytes(value);
                            for (int k = 0; k < 4; k++) Flash[mode, cell, k] = bytes[k];
                            Flash[mode, cell, 4] = 0;
                            break;
                        }
                    }
                    typed = string.Empty;
                    screen = 0;
                }
                else if (key == 0) screen = 0;
            }
            else if (screen == 2)
            {
                if ((key == 13) || (key == 0)) screen = 0;
            }
            else
            {
                if (key == 12) mode = 1 - mode;
                else if (key == 0) screen = 0;
            }
        }
    }
}
