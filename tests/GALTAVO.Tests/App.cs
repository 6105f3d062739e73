/*
 * Runs the WinForms program inside the test process and drives it as a user would. Start calls
 * Program.Main on its own STA thread, and every helper then reaches the window through
 * Form1.SelfRefForm1, sending reads and handler calls onto that window's thread. Field, Set and
 * Call reach private members by reflection, Until polls for asynchronous effects, and Message
 * reads and dismisses message boxes. Connect, Home and Tables build on each other to give tests a
 * known starting state.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

//Одно приложение на процесс: тесты идут по очереди
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALTAVO.Tests
{
    //Запуск программы как в Program.Main и действия пользователя через обработчики форм
    public static class App
    {
        /// <summary>
        /// Instance members of any visibility, so the helpers reach private fields and event
        /// handlers of the forms.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public static readonly MouseEventArgs Click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        //Mono дает домену тестов каталог без конечного '/', а пути программы (applicationPath + "Data/...")
        //ждут его, как при обычном запуске
        static App()
        {
            // The setup object is fetched through a non-public property and changed in place; as a
            // static constructor this runs once, before any helper is used.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
        }

        //Главное окно; новое, если прежнее закрыто
        public static Form1 Form1
        {
            // A closed window is disposed, so IsDisposed decides between reusing it and a fresh
            // Start.
            get
            {
                Form1 form = GALTAVO.Form1.SelfRefForm1;
                return ((form == null) || form.IsDisposed) ? Start() : form;
            }
        }
        //Закрыть прежнее окно и запустить Program.Main в своем потоке
        public static Form1 Start()
        {
            // The old window is closed on its own UI thread, and the wait keeps its SelfRefForm1
            // from being taken for the new one.
            Form1 old = GALTAVO.Form1.SelfRefForm1;
            if ((old != null) && !old.IsDisposed)
            {
                old.BeginInvoke(new Action(old.Close));
                Until(() => old.IsDisposed);
            }
            // STA is needed for the WinForms message loop; a background thread does not keep the
            // process alive after the tests end.
            MethodInfo main = typeof(Form1).Assembly.GetType("GALTAVO.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Thread thread = new Thread(() => main.Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Invoke needs a window handle, so the handle is awaited before the visibility check
            // runs on the UI thread.
            Until(() => (GALTAVO.Form1.SelfRefForm1 != old) && GALTAVO.Form1.SelfRefForm1.IsHandleCreated);
            Form1 form = GALTAVO.Form1.SelfRefForm1;
            Until(() => Ui(form, () => form.Visible));
            return form;
        }
        public static T Ui<T>(Control control, Func<T> func)
        {
            return (T)control.Invoke(func);
        }
        /// <summary>
        /// A member name missing on the runtime type makes GetField or GetMethod return null and
        /// the call throw.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }
        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, All).Invoke(target, args);
        }
        //Обработчик события в потоке окна; ждем только его начала (он может показать окно сообщения)
        public static void Raise(Control form, string handler, params object[] args)
        {
            // Only the handler's start is awaited, because a modal message box would hold back its
            // end; the test reads such a box with Message.
            ManualResetEvent started = new ManualResetEvent(false);
            form.BeginInvoke(new Action(() => { started.Set(); Call(form, handler, args); }));
            started.WaitOne();
        }
        /// <summary>
        /// The condition is checked before the first 50 ms sleep; with the default,
        /// TimeoutException comes once more than 8 s have passed.
        /// </summary>
        public static void Until(Func<bool> condition, int milliseconds = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) throw new TimeoutException("Условие не выполнено");
                Thread.Sleep(50);
            }
        }
        //Текст показанного окна сообщения; окно закрывается, как по OK
        public static string Message(int milliseconds = 8000)
        {
            // The assignment inside the condition keeps the matched box; waiting until it leaves
            // OpenForms lets the blocked handler go on before the caller's next step.
            Form box = null;
            Until(() => (box = Forms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null, milliseconds);
            string text = Field<string>(box, "msgbox_text");
            box.BeginInvoke(new Action(box.Close));
            Until(() => !Forms().Contains(box));
            return text;
        }
        static Form[] Forms()
        {
            // Copying OpenForms can throw while another thread changes it; an empty array just
            // makes Until poll again.
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }
        //Подключение к прибору через COM1, как пользователь
        public static Form1 Connect()
        {
            // Connect returns only once the title shows the connected state and CurrentActive has
            // moved off -256.
            Form1 form = Form1;
            Label label1 = Field<Label>(form, "label1");
            if (Ui(form, () => label1.Text) == "Отключение") return form;
            ComboBox comboBox1 = Field<ComboBox>(form, "comboBox1");
            Raise(form, "comboBox1_DropDown", comboBox1, EventArgs.Empty);
            form.Invoke(new Action(() => comboBox1.SelectedIndex = 0));
            Raise(form, "label1_MouseUp", label1, Click);
            Until(() => Ui(form, () => form.Text).EndsWith("[Подключен/rev.2.60]") && (form.devParametrs.CurrentActive != -256));
            return form;
        }
        public static Form1 Disconnect()
        {
            Form1 form = Form1;
            Label label1 = Field<Label>(form, "label1");
            if (Ui(form, () => label1.Text) == "Подключение") return form;
            Raise(form, "label1_MouseUp", label1, Click);
            Until(() => Ui(form, () => form.Text).EndsWith("[Отключен]"));
            return form;
        }
        //Нажатие кнопки прибора функцией Form1 и ожидание нового разбора экрана
        public static void Key(Form1 form, int key)
        {
            // Callers read devParametrs right after Key, relying on this pause.
            Call(form, "EmulButtonPress", (byte)key, null);
            Thread.Sleep(400);
        }
        //Прибор в генераторе напряжения, буква ввода 'H', ничего не набрано
        public static Form1 Home()
        {
            Form1 form = Connect();
            if (form.devParametrs.CurrentActive >= 3) Key(form, 0);
            Key(form, 12);
            Key(form, 12);
            if (form.devParametrs.CurrentMode == 1) Key(form, 12);
            if (form.devParametrs.CurrentActive == 1) Key(form, 14);
            return form;
        }
        //Окно таблиц, открытое ссылкой "Работа с таблицами"
        public static Form2 Tables()
        {
            // The pause lets the table read start before readTableClose is polled, so an event
            // still set from an earlier read does not end the wait at once.
            Form1 form = Connect();
            Form2 old = Form2.SelfRefForm2;
            if ((old != null) && !old.IsDisposed)
            {
                old.Invoke(new Action(old.Close));
                Until(() => old.IsDisposed);
            }
            Raise(form, "label2_MouseUp", form.label2, Click);
            Until(() => (Form2.SelfRefForm2 != old) && Form2.SelfRefForm2.IsHandleCreated);
            Thread.Sleep(200);
            Until(() => form.readTableClose.WaitOne(0));
            return Form2.SelfRefForm2;
        }
        //Ячейка таблицы в памяти прибора, как ее показывает программа
        public static string Cell(int mode, int table, int cell)
        {
            // Ten cells per table, four bytes each: table 7, cell 3 is row (7-1)*10+3-1 = 62. Four
            // 0xFF bytes give 'пусто'; any other bytes are read as a float and shown in invariant
            // form with three decimals, so 3.25 gives '3.250'.
            byte[] value = Enumerable.Range(0, 4).Select(k => Device.Flash[mode, (table - 1) * 10 + cell - 1, k]).ToArray();
            return value.All(b => b == 0xFF) ? "пусто" : BitConverter.ToSingle(value, 0).ToString("F3", CultureInfo.InvariantCulture);
        }
    }
}
