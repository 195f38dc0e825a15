// Stands in for the USB random number generator and the HidSharp calls that reach it.
using System.IO;
using System.Security.Cryptography;

namespace HidSharp
{
    public class DeviceList
    {
        public static DeviceList Local = new DeviceList();

        /// <summary>
        /// Ignores both IDs and never gives null, unlike HidSharp when no device matches.
        /// </summary>
        public HidDevice GetHidDeviceOrNull(int vendorID, int productID)
        {
            return new HidDevice();
        }
    }

    public class HidDevice
    {
        public HidStream Open()
        {
            return new HidStream();
        }
    }

    public class HidStream : MemoryStream
    {
        private RNGCryptoServiceProvider generator = new RNGCryptoServiceProvider();

        public override int Read(byte[] buffer, int offset, int count)
        {
            this.generator.GetBytes(buffer, offset, count);
            return count;
        }
    }
}
