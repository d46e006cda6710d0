/*
 * Tests drive the window through its own click handlers and control states, as a user would,
 * finding each control by its designer name. Serial traffic goes through the device path in the
 * SERIAL_PEER environment variable: bytes the test writes there are what the form records, and
 * bytes the form plays are read back from it. A log is a run of 5-byte records, a 4-byte UInt32
 * offset in milliseconds followed by one data byte. Each test gets a fresh form, shown in the
 * constructor and closed through Exit in Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
            // A test may already have closed the form; clicking Exit on a disposed form would
            // fail.
            if (!m_Form.IsDisposed)
            {
                Click("buttonExit");
            }
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; indexing [0] throws if no control has that name.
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

        [Fact]
        public void ChoosingAModeEnablesTheFileControls()
        {
            Find<RadioButton>("radioButtonPlay").Checked = true;
            Assert.True(Find<TextBox>("textBoxPathName").Enabled);
            Assert.True(Find<Button>("buttonFileName").Enabled);
        }

        [Fact]
        public void RecordWritesEachReceivedByteWithItsOffset()
        {
            string path = Path.GetTempFileName();
            Find<RadioButton>("radioButtonRecord").Checked = true;
            Assert.True(Find<TextBox>("textBoxPathName").Enabled);
            // A path below an existing file cannot be created, so starting must fail and leave
            // Start clickable for the retry.
            Find<TextBox>("textBoxPathName").Text = path + "/none";
            Click("buttonStart");
            Assert.Equal("Started Process Failed", Find<Label>("StatusInformation").Text);
            Find<TextBox>("textBoxPathName").Text = path;
            Click("buttonStart");
            Assert.Equal("Start Capturing LPEBLOG", Find<Label>("StatusInformation").Text);
            Assert.False(Find<Button>("buttonStart").Enabled);
            Assert.True(Find<Button>("buttonStop").Enabled);
            using (FileStream peer = new FileStream(Environment.GetEnvironmentVariable("SERIAL_PEER"), FileMode.Open))
            {
                peer.WriteByte(0x41);
                peer.Flush();
                Thread.Sleep(300);
                peer.WriteByte(0x42);
                peer.Flush();
                Thread.Sleep(300);
            }
            Click("buttonStop");
            Assert.True(Find<Button>("buttonStart").Enabled);
            byte[] log = File.ReadAllBytes(path);
            File.Delete(path);
            // Two records of 5 bytes each.
            Assert.Equal(10, log.Length);
            // The first byte is logged at offset 0, so offsets count from the first received byte.
            Assert.Equal(0u, BitConverter.ToUInt32(log, 0));
            Assert.Equal(0x41, log[4]);
            // The second byte followed a 300 ms sleep, so its offset must fall in a range around
            // 300 that allows for scheduling delay.
            Assert.InRange(BitConverter.ToUInt32(log, 5), 250u, 3000u);
            Assert.Equal(0x42, log[9]);
        }

        [Fact]
        public void PlaySendsEachByteAtItsOffsetAgainAndAgainUntilStop()
        {
            string path = Path.GetTempFileName();
            // 'A' at offset 0, then 'B' at offset 300 ms.
            File.WriteAllBytes(path, new byte[] { 0, 0, 0, 0, 0x41, 0x2C, 0x01, 0, 0, 0x42 });
            Find<RadioButton>("radioButtonPlay").Checked = true;
            Find<CheckBox>("checkBoxRepeat").Checked = true;
            Find<TextBox>("textBoxPathName").Text = path;
            FileStream peer = new FileStream(Environment.GetEnvironmentVariable("SERIAL_PEER"), FileMode.Open);
            BlockingCollection<int> received = new BlockingCollection<int>();
            // The reader thread ends when the stream ends; the blocking collection lets the test
            // wait for each byte with a timeout.
            new Thread(() => { int b; while ((b = peer.ReadByte()) >= 0) received.Add(b); }) { IsBackground = true }.Start();
            Click("buttonStart");
            Stopwatch watch = Stopwatch.StartNew();
            int[] bytes = new int[5];
            long[] times = new long[5];
            for (int i = 0; i < 5; i++)
            {
                // With Repeat on, the two records play as A, B, A, B, A; each byte must arrive
                // within 5 s.
                Assert.True(received.TryTake(out bytes[i], 5000));
                times[i] = watch.ElapsedMilliseconds;
            }
            // Stop comes while the third 'B' waits for its offset: it never arrives.
            Click("buttonStop");
            Assert.Equal(new[] { 0x41, 0x42, 0x41, 0x42, 0x41 }, bytes);
            // Each B follows its A by about the 300 ms difference in offsets.
            Assert.InRange(times[1] - times[0], 250, 3000);
            Assert.InRange(times[3] - times[2], 250, 3000);
            // After Stop, no further byte may come within a second.
            Assert.False(received.TryTake(out bytes[0], 1000));
            Assert.True(Find<Button>("buttonStart").Enabled);
            File.Delete(path);
        }

        [Fact]
        public void RecordAfterAnEndedPlayAndClosingTheWindowKeepsWhatArrived()
        {
            string path = Path.GetTempFileName();
            // Playing the empty log ends at once, holding the file until the next Start.
            Find<RadioButton>("radioButtonPlay").Checked = true;
            Find<TextBox>("textBoxPathName").Text = path;
            Click("buttonStart");
            Thread.Sleep(300);
            Find<RadioButton>("radioButtonRecord").Checked = true;
            Click("buttonStart");
            Assert.Equal("Start Capturing LPEBLOG", Find<Label>("StatusInformation").Text);
            using (FileStream peer = new FileStream(Environment.GetEnvironmentVariable("SERIAL_PEER"), FileMode.Open))
            {
                peer.WriteByte(0x41);
                peer.Flush();
                Thread.Sleep(300);
            }
            // Closing the window, rather than clicking Stop, must still keep the record already
            // written.
            m_Form.Close();
            // One record: offset 0 and the byte 'A'.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0x41 }, File.ReadAllBytes(path));
            File.Delete(path);
        }
    }
}
