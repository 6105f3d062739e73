/*
 * Declares plain value types that bundle settings and arguments for two forms and for table open,
 * read, write and save routines, plus a static delegate slot for a callback. None of the types
 * contain logic beyond field access, so their meaning is set entirely by the code that fills and
 * reads them. Because they are structs, passing or assigning one copies its fields, while any
 * TextBox, ComboBox, Label or array it holds is shared by reference.
 */
namespace GALTAVO
{
    #region Структуры данных

    /// <summary>
    /// Holds Form2 settings: eleven combo box selection indexes, a timing value and three status
    /// colors. Edits made to a copy of this struct do not reach the instance it was copied from.
    /// </summary>
    public struct InterfaceParametrsForm2//Параметры интерфейса формы2
    {
        /// <summary>
        /// A default-constructed instance leaves every index at 0 and every color at Color.Empty.
        /// </summary>
        private int _comboBox1Index;//Сохраняем индекс элемента ComboBox,в пользу Form2
        private int _comboBox2Index;         
        private int _comboBox3Index;
        private int _comboBox4Index;
        private int _comboBox5Index;
        private int _comboBox6Index;
        private int _comboBox7Index;
        private int _comboBox8Index;
        private int _comboBox9Index;
        private int _comboBox10Index;
        private int _comboBox11Index;
        private int _timeSpanAsyncResult;
        private System.Drawing.Color _errorColor;
        private System.Drawing.Color _successColor;
        private System.Drawing.Color _defaultColor;

        /// <summary>
        /// The setter stores any int, negative or zero included, without checking it.
        /// </summary>
        public int TimeSpanAsyncResult
        {
            get { return _timeSpanAsyncResult; }
            set { _timeSpanAsyncResult = value; }
        }

        public System.Drawing.Color ErrorColor
        {
            get { return _errorColor; }
            set { _errorColor = value; }
        }

        public System.Drawing.Color SuccessColor
        {
            get { return _successColor; }
            set { _successColor = value; }
        }

        public System.Drawing.Color DefaultColor
        {
            get { return _defaultColor; }
            set { _defaultColor = value; }
        }

        /// <summary>
        /// The index properties do no range check, so a value like -1 is kept as is and any bounds
        /// check falls to the reader.
        /// </summary>
        public int ComboBox1Index
        {
            get { return _comboBox1Index; }
            set { _comboBox1Index = value; }
        }
        public int ComboBox2Index
        {
            get { return _comboBox2Index; }
            set { _comboBox2Index = value; }
        }
        public int ComboBox3Index
        {
            get { return _comboBox3Index; }
            set { _comboBox3Index = value; }
        }
        public int ComboBox4Index
        {
            get { return _comboBox4Index; }
            set { _comboBox4Index = value; }
        }
        public int ComboBox5Index
        {
            get { return _comboBox5Index; }
            set { _comboBox5Index = value; }
        }
        public int ComboBox6Index
        {
            get { return _comboBox6Index; }
            set { _comboBox6Index = value; }
        }
        public int ComboBox7Index
        {
            get { return _comboBox7Index; }
            set { _comboBox7Index = value; }
        }
        public int ComboBox8Index
        {
            get { return _comboBox8Index; }
            set { _comboBox8Index = value; }
        }
        public int ComboBox9Index
        {
            get { return _comboBox9Index; }
            set { _comboBox9Index = value; }
        }
        public int ComboBox10Index
        {
            get { return _comboBox10Index; }
            set { _comboBox10Index = value; }
        }
        public int ComboBox11Index
        {
            get { return _comboBox11Index; }
            set { _comboBox11Index = value; }
        }

    }

    /// <summary>
    /// Pairs a TextBox with a color. Copying this struct copies the color, but both copies still
    /// point to the same TextBox control.
    /// </summary>
    public struct textBoxBackColorStruct
    {
        private System.Windows.Forms.TextBox _textBox;
        private System.Drawing.Color _textBoxBackColor;

        public System.Windows.Forms.TextBox TextBox
        {
            get { return _textBox; }
            set { _textBox = value; }
        }

        public System.Drawing.Color TextBoxBackColor
        {
            get { return _textBoxBackColor; }
            set { _textBoxBackColor = value; }
        }
    }

    /// <summary>
    /// Holds one shared callback slot for the whole program, since the class is static.
    /// </summary>
    public static class CallBackInterface//Связь с управляющим ПО и форма2
    {
        //Обратный вызов
        public delegate void callBackEvent(object[] data);
        /// <summary>
        /// This is a public field, not an event, so any code can replace or invoke it. It is null
        /// until assigned, and invoking it then throws NullReferenceException. Handlers can be
        /// chained with +=.
        /// </summary>
        public static callBackEvent callBackEventHandler;//Делегат обработчика событий управляющего ПО 
    }

    /// <summary>
    /// Exposes public fields with no properties, so values are written and read directly with no
    /// checks. Revision defaults to null.
    /// </summary>
    public struct DeviceParametrs//Параметры устройства
    {
        public string Revision;
        public int	CurrentActive;
        public int  CurrentMode;
        public float CurrentValue;
        public int TableMode;
        public int CurrentTable;
    }

    /// <summary>
    /// The control arrays are references, so copies of this struct share the same arrays and
    /// controls. They are null unless assigned.
    /// </summary>
    public struct OpenTableStruct//Параметры
    {
        public string FilePath;
        public int Mode;
        public int CurrentTable;
        public System.Windows.Forms.TextBox[] TextBox1;
        public System.Windows.Forms.TextBox[] TextBox2;
        public System.Windows.Forms.ComboBox[] ComboBox;
        public System.Windows.Forms.Label[] Label;
    }

    /// <summary>
    /// Carries the same controls and table selection as OpenTableStruct, without a file path.
    /// </summary>
    public struct ReadTableStruct//Параметры функции ReadTable
    {
        public int CurrentTable;
        public int Mode;
        public System.Windows.Forms.TextBox[] TextBox1;
        public System.Windows.Forms.TextBox[] TextBox2;
        public System.Windows.Forms.ComboBox[] ComboBox;
        public System.Windows.Forms.Label[] Label;
    }

    public struct SaveAllTableStruct//Параметры
    {
        public string FilePath;         
        public int Mode;
    }

    /// <summary>
    /// Values and Band are separate arrays, and nothing here ties their lengths together.
    /// </summary>
    public struct SaveTableStruct//Параметры
    {
        public string FilePath;
        public string[] Values;
        public string[] Band;
        public int CurrentTable;
        public int Mode;
    }

    /// <summary>
    /// Refers to single controls rather than arrays, plus one cell position and a float value with
    /// an int band.
    /// </summary>
    public struct WriteTableStruct//Параметры функции WriteTable
    {            
        public System.Windows.Forms.TextBox TextBoxValue1;
        public System.Windows.Forms.TextBox TextBoxValue2;
        public System.Windows.Forms.ComboBox ComboBox;
        public System.Windows.Forms.Label LabelBand;        
        public int CurrentTable;
        public int CurrentCell;  
        public float Value;
        public int Band;
        public int Mode;
    }

    /// <summary>
    /// Holds the Form1 settings as public fields, unlike the property-based Form2 struct.
    /// </summary>
    public struct interfaceParametrsForm1//Параметры интерфейса формы1
    {            
        public System.Drawing.Color ErrorColor;
        public System.Drawing.Color SuccessColor;
        public System.Drawing.Color DefaultColor;
        public int ComboBox1Index;//Сохраняем индекс элемента ComboBox,в пользу Form2
        public int TimeSpanAsyncResult;

        public int DisplayRefresh;//Обновление экрана
        public int X0;
        public int Y0;
        public int R;
        public double Alfa;
    }
    #endregion
}
