/*
 * Sends a byte buffer to the USB device in packets of at most 50 bytes, moving the device address
 * forward by each packet's length, and after each write reads a 65-byte reply into
 * usb_class.s_hid_read.buf. The reply's error_code is cleared before the copy and checked after
 * it. A failed write, a failed read, a device error code or expand_id 20 stops the transfer and
 * returns 0. Error messages use strings chosen by worldwide_index.
 */
using System;


namespace datalogger {
    public partial class main_form: System.Windows.Forms.Form {
        #region usb

        /// <summary>
        /// Returns 1 only when every packet is written and answered without an error code,
        /// otherwise 0.
        /// </summary>
        public int write_data_to_device(byte cmd, byte[] buf_fp, ushort left_len_fp, UInt32 addr_fp, byte expand_id) {
            int i, n;
            UInt16 PacketLen, lastBlockSize;
            bool ok;
            UInt32 num = 0;
            int BlockCount;
            byte[] SendBuf = new byte[65];
            byte[] ReadBuf = new byte[65];
            
            // A zero length sends nothing and returns 0.
            if(left_len_fp != 0) {            
                // With 120 bytes this gives BlockCount 2 and lastBlockSize 20, so two 50-byte
                // packets go out and then one 20-byte packet; with 100 bytes the tail is 0 and
                // only two packets go out.
                BlockCount = left_len_fp / 50;
                PacketLen = 50;
                if(0 == left_len_fp % 50) lastBlockSize = 0;
                else lastBlockSize = (UInt16)(left_len_fp % 50);
                  
                for(i = 0; i < BlockCount; ++i) {
                    for(n = 0; n < 50; ++n) {
                        SendBuf[n] = buf_fp[n + i * 50];
                    }
                    // For cmd 1, the packet that ends the data gets expand_id 1. Here that is the
                    // last full block when the length is a multiple of 50; otherwise the tail
                    // block sets it.
                    if(cmd == 1 && 0 == lastBlockSize && i+1 == BlockCount) {
                        expand_id = 1;
                    }
                    ok = usb_class.usb_write_cmd(cmd, expand_id, addr_fp, PacketLen, SendBuf, ref num);
                    // The address moves forward before the result is checked; a failure returns at
                    // once, so the new address is not used after it.
                    addr_fp += PacketLen; 
                    if(ok == true) {

                        // cmd 16 with expand_id 0 waits up to 15000 ms for the reply; every other
                        // case waits 2000 ms.
                        if(cmd == 16 && 0 == expand_id) {
                            ok = usb_class.usb_read_data(ReadBuf, 65, ref num, 15000);
                            
                        }
                        else {
                            // With expand_id 20 no reply is read and 0 is returned after the first
                            // packet, even though the write succeeded.
                            if(expand_id == 20) {
                                return 0;
                            }
                            ok = usb_class.usb_read_data(ReadBuf, 65, ref num, 2000);
                        }
                        
                        if(ok == true) {
                            // Cleared first, so a nonzero value after the copy must come from the
                            // reply bytes.
                            usb_class.s_hid_read.error_code = 0;
                            unsafe {
                                // The pinned buffer receives all 65 reply bytes.
                                fixed(byte* read_ptr = usb_class.s_hid_read.buf) {
                                    for(n = 0; n < 65; ++n) {                                    
                                        read_ptr[n] = ReadBuf[n];
                                    }
                                }
                            }

                            if(usb_class.s_hid_read.error_code != 0) {                              
                                msgbox_error_show((waring_device_error_back_data_str[worldwide_index] + usb_class.s_hid_read.error_code), error_str[worldwide_index], sure_str[worldwide_index]);
                                return 0;
                            }
                        }
                        else {
                            // For cmd 32 a failed read ends the transfer without a message box.
                            if(cmd != 32) {
                                msgbox_error_show(waring_device_error_read_data_str[worldwide_index], error_str[worldwide_index], sure_str[worldwide_index]);
                            }
                            
                            return 0;
                        }
                    }
                    else {
                        msgbox_error_show(waring_device_error_write_data_str[worldwide_index], error_str[worldwide_index], sure_str[worldwide_index]);
                        return 0;
                    }
                }

                // The tail block holds the leftover bytes. It uses the same steps as a full block
                // but with shorter timeouts.
                if(0 != lastBlockSize) {
                    for(n = 0; n < lastBlockSize; ++n) {
                        SendBuf[n] = buf_fp[n + BlockCount * 50];
                    }
                    PacketLen = lastBlockSize;
                    // cmd 1 always marks the tail as the last packet.
                    if(cmd == 1) {
                        expand_id = 1;
                    }
                    ok = usb_class.usb_write_cmd(cmd, expand_id, addr_fp, PacketLen, SendBuf, ref num);
                    
                    if(ok == true) {
                        if(cmd == 16 && 0 == expand_id) {
                            // The tail waits up to 3000 ms here and 500 ms in the other case,
                            // compared with 15000 and 2000 for full blocks.
                            ok = usb_class.usb_read_data(ReadBuf, 65, ref num, 3000);
                           
                        }
                        else {
                            if(expand_id == 20) {
                                return 0;
                            }
                            ok = usb_class.usb_read_data(ReadBuf, 65, ref num, 500);
                            
                        }
                        
                        if(ok == true) {
                            usb_class.s_hid_read.error_code = 0;
                            unsafe {
                                fixed(byte* read_ptr = usb_class.s_hid_read.buf) {
                                    for(n = 0; n < 65; ++n) {
                                        read_ptr[n] = ReadBuf[n];
                                    }
                                }
                            }

                            if(usb_class.s_hid_read.error_code != 0) {
                                msgbox_error_show((waring_device_error_back_data_str[worldwide_index] + usb_class.s_hid_read.error_code), error_str[worldwide_index], sure_str[worldwide_index]);
                                                                
                                return 0;
                            }
                        }
                        else {
                            if(cmd != 32) {
                                msgbox_error_show(waring_device_error_read_data_str[worldwide_index], error_str[worldwide_index], sure_str[worldwide_index]);
                            }
                            return 0;
                        }
                    }    
                    else {
                        msgbox_error_show(waring_device_error_write_data_str[worldwide_index], error_str[worldwide_index], sure_str[worldwide_index]);
                        return 0;
                    }
                }    
            }
            else {
                return 0;
            }
            return 1;
            
        }
            
        #endregion
    }
}
