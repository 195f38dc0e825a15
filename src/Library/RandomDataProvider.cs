/*
 * Streams bytes from a USB HID device into a bounded queue on a background task and hands them out
 * sixteen at a time as Guids. Start must be called before GetGuid, or GetGuid blocks waiting for
 * data that never arrives.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using HidSharp;

namespace HIDRNG.Library
{
    public interface IRandomDataProvider : IDisposable
    {
        int AvailableDataCount { get; }

        void Start();

        Guid GetGuid();
    }

    public class RandomDataProvider : IRandomDataProvider
    {
        /// <summary>
        /// Bounded at 4096 bytes: once it is full, Add in the read loop blocks until GetGuid
        /// consumes some.
        /// </summary>
        private BlockingCollection<byte> data = new BlockingCollection<byte>(4096);
        private HidStream stream = DeviceList.Local.GetHidDeviceOrNull(0x16C0, 0x05DF).Open();

        public int AvailableDataCount
        {
            get
            {
                return this.data.Count;
            }
        }

        public static IRandomDataProvider Create()
        {
            return new RandomDataProvider();
        }

        public void Start()
        {
            Task.Run(this.ReadLoop);
        }

        private void ReadLoop()
        {
            byte[] report = new byte[65];
            while (true)
            {
                int count = this.stream.Read(report, 0, report.Length);
                // Byte 0 is the report id.
                for (int i = 1; i < count; i++)
                {
                    this.data.Add(report[i]);
                }
            }
        }

        public Guid GetGuid()
        {
            // Blocks until 16 bytes are queued and removes them, so no two calls share bytes.
            return new Guid(this.data.GetConsumingEnumerable().Take(16).ToArray());
        }

        public void Dispose()
        {
            this.stream.Dispose();
        }
    }
}
