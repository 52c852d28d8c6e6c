// Stand-in for LibUsbDotNet (not served here): only the members usb calls, written from their shapes;
// the devices listed are the stand-in loggers of stand_in_logger.cs.
using System.Collections.Generic;
using LibUsbDotNet.Main;

namespace LibUsbDotNet.Main
{
    public enum ErrorCode { None = 0, IoTimedOut }
    public enum ReadEndpointID : byte { Ep01 = 0x81 }
    public enum WriteEndpointID : byte { Ep01 = 0x01 }

    public class UsbRegDeviceList : List<UsbRegistry> { }

    public class UsbRegistry
    {
        internal stand_in_logger logger;
        public int Vid => stand_in_logger.vid;
        public int Pid => stand_in_logger.pid;
        public bool Open(out UsbDevice dev)
        {
            dev = new UsbDevice { logger = logger };
            return true;
        }
    }
}

namespace LibUsbDotNet
{
    public class UsbDevice
    {
        internal stand_in_logger logger;
        public static UsbRegDeviceList AllDevices => stand_in_logger.list();
        public UsbEndpointReader OpenEndpointReader(ReadEndpointID id) => new UsbEndpointReader { logger = logger };
        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID id) => new UsbEndpointWriter { logger = logger };
        public bool Close() => true;
    }

    public class UsbEndpointReader
    {
        internal stand_in_logger logger;
        public ErrorCode Read(byte[] buffer, int timeout, out int transferLength) => logger.read(buffer, out transferLength);
    }

    public class UsbEndpointWriter
    {
        internal stand_in_logger logger;
        /// <summary>
        /// This ignores the timeout and always returns None with the whole buffer counted as sent,
        /// whereas LibUsbDotNet can report timeouts, errors and partial transfers.
        /// </summary>
        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
        {
            logger.write(buffer);
            transferLength = buffer.Length;
            return ErrorCode.None;
        }
    }
}
