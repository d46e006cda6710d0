using System;
using System.Windows.Forms;
using Xunit;

namespace LogSerial.Tests
{
    /// <summary>
    /// Drives the window as the program builds it, finding its controls by name.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private readonly Form1 m_Form = new Form1();

        public Form1Tests()
        {
            m_Form.Show();
        }

        public void Dispose()
        {
            if (!m_Form.IsDisposed)
            {
                Click("buttonExit");
            }
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)m_Form.Controls.Find(name, true)[0];
        }

        private void Click(string name)
        {
            Find<Button>(name).PerformClick();
        }

        [Fact]
        public void OpensWithOnlyStartEnabledAndExitCloses()
        {
            Assert.True(Find<Button>("buttonStart").Enabled);
            Assert.False(Find<Button>("buttonStop").Enabled);
            Assert.False(Find<TextBox>("textBoxPathName").Enabled);
            Assert.False(Find<Button>("buttonFileName").Enabled);
            Click("buttonExit");
            Assert.True(m_Form.IsDisposed);
        }
    }
}
