/*
 * Finds USB loggers matching one vendor/product pair through LibUsbDotNet and opens endpoint 1 on
 * each for reading and writing. It then asks each logger for its hardware information with command
 * 16, expand_id 19. Each reply is laid over hid_read and summarized into static per-slot tables
 * that all instances share. HidHandle is a 1-based slot number that picks which device
 * usb_write_cmd and usb_read_data use. usb_connect begins with Dispose, so every reconnect closes
 * all devices and rebuilds the slots from zero.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace datalogger
{
    // 记录仪 USB 通讯. 报文 65 字节: 0 report id(0), 1 cmd, 2 expand_id, 3..6 addr(小端), 7..8 len(小端),
    // 9 error_code(回复), 10..12 保留, 13..64 数据.
    public unsafe class usb
    {
        /// <summary>
        /// At most 16 slots are filled, and only registry entries whose Vid and Pid equal these two
        /// values are opened.
        /// </summary>
        const int max = 16, vid = 0x0483, pid = 0x5750;
        public static int TS_HidHandle_nums, TS_HidHandle_index;
        public static int[] a_TS_HidHandle = new int[max];  // 句柄 = 槽号 + 1, 0 = 无
        /// <summary>
        /// Per-slot results of the last usb_connect, indexed by handle minus 1; Dispose does not
        /// clear them, so only slots below TS_HidHandle_nums are current.
        /// </summary>
        public static string[] TS_deviceDeviceType = strs(), TS_deviceEn = strs(), TS_deviceCn = strs(), TS_deviceBatType = strs(), TS_deviceLogo = strs();
        public static ushort[] TS_deviceMaxPoints = new ushort[max];
        public static byte[] TS_deviceSingleUse = new byte[max];
        // battery_model 与 logo 编号对应的名称
        static readonly string[] bat_names = { "ER14250", "ER14250H", "CR2032", "LR03", "2*ER14250H" };
        static readonly string[] logo_names = { "", "Evreno", "IXDANIA", "ZallaVan-ZALVIZA", "Seldenix" };
        /// <summary>
        /// Slot n holds the open device and its endpoint 1 reader and writer, reached through
        /// HidHandle - 1.
        /// </summary>
        static UsbDevice[] devs = new UsbDevice[max];
        static UsbEndpointReader[] readers = new UsbEndpointReader[max];
        static UsbEndpointWriter[] writers = new UsbEndpointWriter[max];

        public int HidHandle;
        public hid_config s_hid_config, s_back_hid_config;
        public hid_read s_hid_read;

        static string[] strs() => Enumerable.Repeat("", max).ToArray();

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct time_set { public byte year, month, day, hour, min, sec; }

        /// <summary>
        /// With Pack = 1 this is 1 + 4 + 1 + 2 = 8 bytes, which is why alarm1, alarm2 and alarm3
        /// sit 8 bytes apart at offsets 52, 60 and 68.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct alarm_set { public byte alarm_type; public uint alarm_delay_sec; public byte alarm_mode; public ushort alarm_temp; }

        // 配置 192 字节 (命令 1 写入, 命令 2 读回)
        [StructLayout(LayoutKind.Explicit)]
        public struct hid_config
        {
            /// <summary>
            /// buf spans all 192 bytes and overlaps every named field, so the whole config can be
            /// copied as raw bytes while the fields read or write parts of it in place.
            /// </summary>
            [FieldOffset(0)] public fixed byte buf[192];
            [FieldOffset(0)] public fixed byte eto_msg[4];
            [FieldOffset(4)] public fixed byte device_id[9];
            [FieldOffset(16)] public uint wakeup_interval_sec;
            [FieldOffset(20)] public ushort record_multi;
            [FieldOffset(24)] public uint record_cycle_sec;
            [FieldOffset(28)] public ushort start_delay_multi;
            [FieldOffset(30)] public fixed byte time_zone[8];
            [FieldOffset(38)] public time_set s_time_set;
            [FieldOffset(44)] public byte lan;
            [FieldOffset(45)] public byte start_type;
            [FieldOffset(46)] public byte manual_stop_disable;
            [FieldOffset(47)] public byte bitSets;
            [FieldOffset(48)] public byte usb_stop_disable;
            [FieldOffset(49)] public byte restart_enable;
            [FieldOffset(50)] public byte temp_type;
            [FieldOffset(52)] public alarm_set alarm1;
            [FieldOffset(60)] public alarm_set alarm2;
            [FieldOffset(68)] public alarm_set alarm3;
            [FieldOffset(76)] public byte password_len;
            [FieldOffset(77)] public fixed byte a_password[8];
            [FieldOffset(85)] public byte csv_symbol;
            [FieldOffset(86)] public ushort record_points;
            [FieldOffset(88)] public ushort image_len;
            [FieldOffset(90)] public ushort image_width;
            [FieldOffset(92)] public ushort image_height;
            [FieldOffset(94)] public ushort msg_len;
            [FieldOffset(96)] public ushort msg_csvLen;
        }

        // 回复报文; 数据区为硬件信息 (命令 16, expand_id 19)
        [StructLayout(LayoutKind.Explicit)]
        public struct hid_read
        {
            /// <summary>
            /// buf covers the whole report, so a received report copied into it lines up with the
            /// offsets of the fields below.
            /// </summary>
            [FieldOffset(0)] public fixed byte buf[65];
            [FieldOffset(9)] public byte error_code;
            [FieldOffset(13)] public fixed byte serial_number[9];
            [FieldOffset(22)] public byte isTiny;
            [FieldOffset(23)] public byte mcu_soft_version;
            [FieldOffset(24)] public byte rtd_type;
            [FieldOffset(25)] public byte crystal;
            [FieldOffset(26)] public byte light_state;
            [FieldOffset(27)] public byte light_data;
            [FieldOffset(28)] public time_set s_rtc;
            [FieldOffset(34)] public byte flash;
            /// <summary>
            /// Sign encoding example: -5.3 ℃ arrives as 53 | 0x8000 = 0x8035, while +5.3 ℃ arrives
            /// as 53.
            /// </summary>
            [FieldOffset(36)] public int temp;  // 0.1 ℃, 负值 = 绝对值 | 0x8000
            [FieldOffset(40)] public byte rtd_error_code;
            [FieldOffset(42)] public short hum;  // 0.1 %
            [FieldOffset(44)] public ushort vol;  // 0.01 V
            [FieldOffset(46)] public byte version;
            [FieldOffset(47)] public byte error;
            [FieldOffset(48)] public byte factory_year;
            [FieldOffset(49)] public byte factory_month;
            [FieldOffset(50)] public byte factory_day;
            [FieldOffset(51)] public byte battery_model;
            [FieldOffset(52)] public byte pdf_is_ok;
            [FieldOffset(53)] public byte single_use;
            [FieldOffset(54)] public ushort max_points;
            [FieldOffset(56)] public byte logo;
        }

        // 打开所有记录仪, 读取硬件信息填表, 第一个为当前; 返回个数
        public int usb_connect()
        {
            Dispose();
            byte[] r = new byte[65];
            uint num = 0;
            foreach (UsbRegistry reg in UsbDevice.AllDevices)
            {
                UsbDevice dev;
                // Skips entries once 16 slots are taken, entries with another vendor or product
                // id, and any that fail to open.
                if (TS_HidHandle_nums == max || reg.Vid != vid || reg.Pid != pid || !reg.Open(out dev)) continue;
                int n = TS_HidHandle_nums;
                devs[n] = dev;
                readers[n] = dev.OpenEndpointReader(ReadEndpointID.Ep01);
                writers[n] = dev.OpenEndpointWriter(WriteEndpointID.Ep01);
                // The count rises before probing because open() accepts HidHandle only up to
                // TS_HidHandle_nums; without it the probe write would be refused.
                TS_HidHandle_nums++;
                HidHandle = n + 1;
                // Sends an empty payload with length 50, then waits up to 2000 ms for the reply;
                // any failure closes the device and gives its slot to the next match.
                if (!usb_write_cmd(16, 19, 0, 50, new byte[65], ref num) || !usb_read_data(r, 65, ref num, 2000))
                {
                    dev.Close();
                    TS_HidHandle_nums--;
                    continue;
                }
                a_TS_HidHandle[n] = n + 1;
                // fixed pins this object's buffer while Marshal.Copy writes the 65 reply bytes
                // into it.
                fixed (byte* p = s_hid_read.buf) Marshal.Copy(r, 0, (IntPtr)p, 65);
                hid_read h = s_hid_read;
                // The first two serial bytes become the type text, e.g. bytes 'A' and 'B' give
                // "AB".
                TS_deviceDeviceType[n] = "" + (char)h.serial_number[0] + (char)h.serial_number[1];
                TS_deviceMaxPoints[n] = h.max_points;
                TS_deviceSingleUse[n] = h.single_use;
                // Codes past the end of a name table map to "", e.g. battery_model 5 with five
                // names.
                TS_deviceBatType[n] = h.battery_model < bat_names.Length ? bat_names[h.battery_model] : "";
                TS_deviceLogo[n] = h.logo < logo_names.Length ? logo_names[h.logo] : "";
                TS_deviceEn[n] = h.single_use == 1 ? "Temp(Single-use)" : "Temp(Multi-use)";
                TS_deviceCn[n] = h.single_use == 1 ? "温度(单次性使用)" : "温度(多次性使用)";
            }
            TS_HidHandle_index = 0;
            // The first device becomes current; when none was found, Dispose had cleared this
            // entry, so HidHandle is 0 and open() is false.
            HidHandle = a_TS_HidHandle[0];
            return TS_HidHandle_nums;
        }

        bool open() => HidHandle > 0 && HidHandle <= TS_HidHandle_nums;

        public bool usb_write_cmd(byte cmd, byte expand_id, uint addr, ushort len, byte[] data, ref uint num)
        {
            if (!open()) return false;
            byte[] rep = new byte[65];
            rep[1] = cmd;
            rep[2] = expand_id;
            BitConverter.GetBytes(addr).CopyTo(rep, 3);
            BitConverter.GetBytes(len).CopyTo(rep, 7);
            // The payload goes after the 13-byte header and is cut to 52 bytes, the room left in a
            // 65-byte report.
            Array.Copy(data, 0, rep, 13, Math.Min(data.Length, 52));
            int n;
            bool ok = writers[HidHandle - 1].Write(rep, 1000, out n) == ErrorCode.None;
            num = (uint)n;
            return ok;
        }

        public bool usb_read_data(byte[] buf, uint len, ref uint num, int timeout)
        {
            int n = 0;
            // Fails when the handle is out of range, the read errors or times out, or no bytes
            // arrive; num gets the reported count, or 0 when the handle is not open.
            bool ok = open() && readers[HidHandle - 1].Read(buf, timeout, out n) == ErrorCode.None && n > 0;
            num = (uint)n;
            return ok;
        }

        public void Dispose()
        {
            // Closes only the slots below the count, then zeroes the handle table, the count and
            // this instance's HidHandle.
            for (int i = 0; i < TS_HidHandle_nums; i++) devs[i].Close();
            Array.Clear(a_TS_HidHandle, 0, max);
            TS_HidHandle_nums = HidHandle = 0;
        }
    }
}
