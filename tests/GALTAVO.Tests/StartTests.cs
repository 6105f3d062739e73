/*
 * Checks the main window right after App.Start: its title ends with the disconnected marker, and
 * panel1 to panel16 and label2 are all disabled. It also checks that FormatWriteValue accepts a
 * comma or a point as decimal separator, keeps four decimals and refuses text or empty input.
 */
using System.Windows.Forms;
using Xunit;

namespace GALTAVO.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsDisconnectedMainWindow()
        {
            Form1 form = App.Start();

            Assert.EndsWith("[Отключен]", App.Ui(form, () => form.Text));
            for (int i = 1; i <= 16; i++) Assert.False(App.Ui(form, () => App.Field<Panel>(form, "panel" + i).Enabled));
            Assert.False(App.Ui(form, () => form.label2.Enabled));
        }

        [Fact]
        public void FormatWriteValueTakesCommaOrPointCutsToFourDecimalsRefusesText()
        {
            Form1 form = App.Form1;
            float value;

            Assert.True(form.FormatWriteValue("1,5", out value));
            Assert.Equal(1.5f, value);
            Assert.True(form.FormatWriteValue("-2.5", out value));
            Assert.Equal(-2.5f, value);
            // 3,1234567 comes back as 3.1234, so digits past the fourth decimal are cut off rather
            // than rounded up to 3.1235.
            Assert.True(form.FormatWriteValue("3,1234567", out value));
            Assert.Equal(3.1234f, value);
            Assert.False(form.FormatWriteValue("abc", out value));
            Assert.False(form.FormatWriteValue(string.Empty, out value));
        }
    }
}
