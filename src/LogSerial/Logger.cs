/*
 * Records bytes from a serial port into a file with a timestamp for each, or plays such a file
 * back to the port with the recorded spacing. Start opens the port and the file, then runs
 * recordSerial or playSerial on a background thread that reaches both through the Logger passed to
 * it; Stop ends the thread and releases both. Each record is five bytes: a millisecond offset from
 * the first recorded byte, low byte first, then the data byte. The repeat flag and the
 * first-timestamp state are static, so every Logger shares them.
 */
using System;
using System.Threading;
using System.IO;
using System.IO.Ports;

namespace LogSerial
{
    class Logger : IDisposable
    {
        private static bool m_bRepeat = false;
        private static bool m_bHaveFirstTimestamp = false;
        private static UInt32 m_dwFirstTimestamp = 0;

        private SerialPort m_SerialPort = null;
        private Stream m_logStream = null;

        private Thread m_pLoggerThread = null;

        public Logger()
        { }

        public enum Mode
        {
            ModeRecord,
            ModePlay,
        };

        public bool Started()
        {
            // A thread that is sleeping or blocked reports true here; one that has ended, false.
            return (m_pLoggerThread != null && m_pLoggerThread.IsAlive);
        }

        public bool Start(string sPortName, string sPathName, Mode mode, bool bRepeat)
        {
            // A session that ended by itself still holds its port and file until they are released.
            Stop();

            // The port is opened in both modes: Record reads from it and Play writes to it.
            m_SerialPort = new System.IO.Ports.SerialPort(sPortName, 456000);
            try
            {
                m_SerialPort.Open();

                // Record creates or truncates the file; Play needs it to exist, and a missing file
                // makes Start return false.
                m_logStream = new FileStream(sPathName, (mode == Mode.ModeRecord) ? FileMode.Create : FileMode.Open);
            }
            catch (Exception)
            {
                // Nothing is left open when the port or the file cannot be opened.
                closeSerialPort();
                return false;
            }

            m_bRepeat = bRepeat;

            m_pLoggerThread = new Thread((mode == Mode.ModeRecord) ? (ParameterizedThreadStart)recordSerial : playSerial);
            // A worker that Abort cannot reach (blocked in a read) does not keep the program alive.
            m_pLoggerThread.IsBackground = true;
            m_pLoggerThread.Start(this);

            return true;
        }

        public bool Stop()
        {
            // The worker is stopped before the port and the file it uses are released.
            stopThread();
            closeSerialPort();
            closeLogFile();
            return true;
        }

        private void closeSerialPort()
        {
            if (m_SerialPort != null && m_SerialPort.IsOpen)
            {
                m_SerialPort.Close();
            }
            m_SerialPort = null;
        }

        private void closeLogFile()
        {
            if (m_logStream != null)
            {
                m_logStream.Close();
                m_logStream = null;
            }
        }

        private void stopThread()
        {
            if (m_pLoggerThread != null)
            {
                m_pLoggerThread.Abort();
                m_pLoggerThread = null;
            }
        }

        private static void recordSerial(Object data)
        {
            if (data != null)
            {
                byte[] buffer = { 0, 0, 0, 0, 0 };
                // Resetting here makes the first byte of each recording stamp 0.
                m_bHaveFirstTimestamp = false;
                int nByte = ((Logger)data).m_SerialPort.ReadByte();
                // The tick is read right after each read returns, so it marks when that byte
                // arrived.
                UInt32 localdwTimestamp = Module1.GetTickCount();
                if (nByte >= 0)
                {
                    do
                    {
                        // Example: a first byte at tick 1000 and a later one at tick 1250 give 0
                        // and 250, and 250 is stored as FA 00 00 00.
                        UInt32 dwTimestamp = normalize(localdwTimestamp);
                        buffer[0] = (byte)dwTimestamp;
                        buffer[1] = (byte)(dwTimestamp >> 8);
                        buffer[2] = (byte)(dwTimestamp >> 16);
                        buffer[3] = (byte)(dwTimestamp >> 24);
                        buffer[4] = (byte)nByte;
                        ((Logger)data).m_logStream.Write(buffer, 0, 5);
                        nByte = ((Logger)data).m_SerialPort.ReadByte();
                        localdwTimestamp = Module1.GetTickCount();
                    } while (nByte >= 0);
                }
            }
        }

        private static void playSerial(Object data)
        {
            if (data != null)
            {
                byte[] buffer = { 0, 0, 0, 0, 0 };
                do
                {
                    ((Logger)data).m_logStream.Seek(0, SeekOrigin.Begin);
                    // Start tick of this pass; every byte in the pass is timed from it.
                    UInt32 tickCount = Module1.GetTickCount();
                    if (((Logger)data).m_logStream.Read(buffer, 0, 5) == 5)
                    {
                        do
                        {
                            // Recorded offset minus now, in unsigned arithmetic; adding the pass
                            // start tick next gives how long is left until the byte is due.
                            UInt32 dwTimestamp = ((((UInt32)buffer[3] << 8 | buffer[2]) << 8 | buffer[1]) << 8 | buffer[0]) - Module1.GetTickCount();
                            // Example: offset 250, pass started at 10000, now 10100 gives 250 -
                            // 10100 + 10000 = 150 ms to wait; a byte already late wraps round to a
                            // negative int.
                            int nWait = (int)(dwTimestamp + tickCount);
                            // Waits under 5 ms, and late bytes, skip the sleep and the byte is
                            // sent at once.
                            if (nWait >= 5)
                            {
                                Module1.Sleep((UInt32)nWait);
                            }
                            ((Logger)data).m_SerialPort.Write(buffer, 4, 1);
                        } while (((Logger)data).m_logStream.Read(buffer, 0, 5) == 5);
                    }
                } while (m_bRepeat);
            }
        }

        private static UInt32 normalize(UInt32 dwTimestamp)
        {
            if (!m_bHaveFirstTimestamp)
            {
                m_dwFirstTimestamp = dwTimestamp;
                m_bHaveFirstTimestamp = true;
            }
            // Unsigned subtraction keeps the offset right across a GetTickCount wrap, as long as
            // the recording is shorter than the wrap period.
            return dwTimestamp - m_dwFirstTimestamp;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
