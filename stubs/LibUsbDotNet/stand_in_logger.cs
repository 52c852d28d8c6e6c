// Stand-in loggers (a device is not rebuilt): the attached loggers and their readings come from the file
// named by DATALOGGER_LOGGERS, one logger a line of key=value pairs; no file (or no line) = no logger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public class stand_in_logger
    {
        internal const int vid = 0x0483, pid = 0x5750;
        static Dictionary<string, stand_in_logger> by_serial = new Dictionary<string, stand_in_logger>();

        // 记录仪保存的内容 (按序列号, 进程内): 配置 192 字节, 行程信息, 商标
        public byte[] config = new byte[192];
        public MemoryStream trip = new MemoryStream(), logo = new MemoryStream();
        string serial;
        Dictionary<string, string> kv;
        Queue<byte[]> replies = new Queue<byte[]>();

        // 测试用: 某序列号记录仪保存的内容 (未连接过则为 null)
        public static stand_in_logger stored(string serial) => by_serial.TryGetValue(serial, out var l) ? l : null;

        internal static UsbRegDeviceList list()
        {
            var all = new UsbRegDeviceList();
            string f = Environment.GetEnvironmentVariable("DATALOGGER_LOGGERS");
            if (!File.Exists(f)) return all;
            foreach (string line in File.ReadAllLines(f))
            {
                if (line.Trim() == "") continue;
                var kv = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s.Split('=')).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
                string serial = kv.ContainsKey("serial") ? kv["serial"] : "SS" + (all.Count + 1).ToString("0000000");
                if (!by_serial.TryGetValue(serial, out var l)) by_serial[serial] = l = new stand_in_logger();
                l.serial = serial;
                l.kv = kv;
                l.replies.Clear();
                all.Add(new UsbRegistry { logger = l });
            }
            return all;
        }

        int get(string key, int def) => kv.TryGetValue(key, out var s) ? int.Parse(s) : def;

        internal ErrorCode read(byte[] buf, out int len)
        {
            len = 0;
            // No queued reply gives IoTimedOut at once in this stub, with no wait. LibUsbDotNet's
            // endpoint Read first waits up to its timeout.
            if (replies.Count == 0) return ErrorCode.IoTimedOut;
            byte[] r = replies.Dequeue();
            len = Math.Min(r.Length, buf.Length);
            Array.Copy(r, buf, len);
            return ErrorCode.None;
        }

        // 报文: 0 report id, 1 cmd, 2 expand_id, 3..6 addr, 7..8 len, 9 error_code, 13.. 数据
        internal void write(byte[] r)
        {
            byte cmd = r[1], ex = r[2];
            int addr = BitConverter.ToInt32(r, 3), len = BitConverter.ToUInt16(r, 7);
            byte[] a = new byte[65];
            Array.Copy(r, a, 9);
            if (cmd == 16 && ex == 19) info(a);
            else if (cmd == 16) { Array.Clear(config, 0, 192); trip.SetLength(0); logo.SetLength(0); }
            else if (cmd == 1) Array.Copy(r, 13, config, addr, len);
            else if (cmd == 6 || cmd == 18)
            {
                MemoryStream m = cmd == 6 ? trip : logo;
                m.Position = addr;
                m.Write(r, 13, len);
            }
            else if (cmd == 2)
            {
                for (int i = 0; i < 192; i += 50)
                {
                    byte[] b = (byte[])a.Clone();
                    Array.Copy(config, i, b, 13, Math.Min(50, 192 - i));
                    replies.Enqueue(b);
                }
                return;
            }
            else a[9] = 1;  // 未知命令
            replies.Enqueue(a);
        }

        // 硬件信息 (命令 16, expand_id 19): 键, 数据偏移, 字节数, 缺省 (一个正常的多次性记录仪)
        void info(byte[] a)
        {
            DateTime now = DateTime.Now, today = DateTime.UtcNow;
            var fields = new (string key, int at, int size, int def)[] {
                ("tiny", 22, 1, 0), ("mcu", 23, 1, 134), ("rtd", 24, 1, 0), ("crystal", 25, 1, 0),
                ("light", 26, 1, 0), ("light_data", 27, 1, 0), ("flash", 34, 1, 0), ("temp", 36, 4, 250),
                ("rtd_error", 40, 1, 0), ("hum", 42, 2, 500), ("vol", 44, 2, 360), ("ver", 46, 1, 2),
                ("error", 47, 1, 0), ("fyear", 48, 1, today.Year % 100), ("fmonth", 49, 1, today.Month),
                ("fday", 50, 1, today.Day), ("battery", 51, 1, 0), ("used", 52, 1, 0), ("single", 53, 1, 0),
                ("points", 54, 2, 16000), ("logo", 56, 1, 0) };
            foreach (var f in fields) Array.Copy(BitConverter.GetBytes(get(f.key, f.def)), 0, a, f.at, f.size);
            int t = get("temp", 250);
            if (t < 0) BitConverter.GetBytes(-t | 0x8000).CopyTo(a, 36);
            for (int i = 0; i < 9; i++) a[13 + i] = (byte)(i < serial.Length ? serial[i] : ' ');
            byte[] rtc = { (byte)(now.Year % 100), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
            rtc.CopyTo(a, 28);
        }
    }
}
