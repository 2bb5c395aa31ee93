/*
 * Drives a serial-attached eight-channel light unit from the main form. WMI queries find the unit
 * or its bootloader, OpenPort and ClosePort manage the port, and WriteLine and ReadLine carry
 * one-line commands and replies, turning any failure into an exception whose message is "com".
 * LoadUnitStatus runs a handshake, fills waves, lamp data and maximum currents, then rebuilds the
 * controls from the unit's reported state. The current mode lives in
 * toolStripDropDownButtonMode.Tag; the mode menu resets the unit and the controls, and the two
 * timers animate a demo or the status text. isControlInit is held true while controls are set in
 * bulk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LightBridge
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Runs one demo step per tick. The channel lit on the previous tick is switched off, then
        /// the current entry of demoChannels is pulsed on or ramped up and down, and demoChannel
        /// advances with wrap-around. Entries of demoChannels are indices into waves and into the
        /// per-channel control arrays.
        /// </summary>
        private void timerDemo_Tick(object sender, EventArgs e)
        {
            // We are trying to close the form. It is blocked for DoEvents. Terminate this operation.
            if (formClosing)
                return;
            try
            {
                // Gives the index of the entry lit on the previous tick, kept non-negative by
                // adding Count before the modulo: with three entries and demoChannel 0, (0 - 1 +
                // 3) % 3 = 2. demoChannels must hold at least one entry; with zero the modulo
                // throws DivideByZeroException, which the catch rethrows.
                int lastChannel = (demoChannel - 1 + demoChannels.Count) % demoChannels.Count;
                waveBoxes[demoChannels[lastChannel]].Image = WaveOff[demoChannels[lastChannel]];
                // DoEvents lets the picture box repaint before the blocking serial round trip that
                // follows.
                Application.DoEvents();
                string channel = "";
                // Commands are built from the wave's channel letter, so "C" + 'B' + "F" yields
                // "CBF". Each WriteLine blocks until the unit's one-line reply has been read.
                WriteLine("C" + waves[demoChannels[lastChannel]].Channel + "F");
                // Pulse mode only turns the next channel on and leaves it lit until the following
                // tick turns it off.
                if (rdDemoPulse.Checked)
                {
                    waveBoxes[demoChannels[demoChannel]].Image = WaveOn[demoChannels[demoChannel]];
                    Application.DoEvents();
                    WriteLine("C" + waves[demoChannels[demoChannel]].Channel + "N");
                }
                else
                {
                    // Ramp mode sets the intensity to 0000 before switching the channel on, so the
                    // ramp starts from zero rather than from the channel's previous level.
                    WriteLine("C" + waves[demoChannels[demoChannel]].Channel + "IX0000");
                    waveBoxes[demoChannels[demoChannel]].Image = WaveOn[demoChannels[demoChannel]];
                    Application.DoEvents();
                    channel = waves[demoChannels[demoChannel]].Channel + "";
                    WriteLine("C" + waves[demoChannels[demoChannel]].Channel + "N");
                    // Ramps up over 25 steps and back down over 25. Each value is the up-down
                    // setting times j times 0.4, so a setting of 100 gives 0, 40, ... 960 on the
                    // way up, sent as four digits such as "0960". Fractional results are rounded
                    // by the "0000" format: setting 33 at j = 1 gives 13.2, sent as "0013".
                    for (int j = 0; j < 25; j++)
                    {
                        WriteLine("C" + channel + "IX" + ((intensityUpdowns[demoChannels[demoChannel]].Value * j * 4 / 10).ToString("0000")));
                        // Each step sleeps about interval/100 ms using integer steps. Interval
                        // 1000 gives (int)(1000 * 50 / 100) = 500, then 500 / 50 = 10 ms, so the
                        // 50 steps add about 500 ms of sleep on top of the serial round trips.
                        System.Threading.Thread.Sleep((int)(udDemoInterval.Value * 50 / 100) / 50);
                    }
                    for (int j = 24; j >= 0; j--)
                    {
                        WriteLine("C" + channel + "IX" + ((intensityUpdowns[demoChannels[demoChannel]].Value * j * 4 / 10).ToString("0000")));
                        System.Threading.Thread.Sleep((int)(udDemoInterval.Value * 50 / 100) / 50);
                    }
                }
                // Advances only after the channel has been handled, so the next tick turns this
                // one off; the modulo wraps back to the first entry.
                demoChannel++;
                demoChannel %= demoChannels.Count;
            }
            catch (Exception ex)
            {
                // A "com" failure from WriteLine stops the demo instead of failing again on every
                // tick. Other exceptions are rethrown unchanged.
                if (ex.Message == "com")
                    timerDemo.Enabled = false;
                else
                    throw;
            }
        }

        /// <summary>
        /// Switches between Standard, Sequence and Demo when the picked menu item's Tag differs
        /// from the current mode; picking the current mode only closes the drop-down. Each branch
        /// resets all eight channels on the unit and in the controls, then sets the buttons, menus
        /// and timers for the new mode.
        /// </summary>
        private void toolStripMenuItemMode_Click(object sender, EventArgs e)
        {
            try
            {
                toolStripDropDownButtonMode.HideDropDown();
                // Tag on each menu item and on the drop-down button holds a Mode value. Both
                // unboxing casts throw if a Tag is missing or is not a Mode, and the catch
                // rethrows that as a plain Exception.
                if ((Mode)(((ToolStripMenuItem)sender).Tag) != (Mode)(toolStripDropDownButtonMode.Tag))
                {
                    toolStripDropDownButtonMode.Text = ((ToolStripMenuItem)sender).Text;
                    toolStripDropDownButtonMode.Tag = ((ToolStripMenuItem)sender).Tag;
                    toolStripDropDownButtonMode.ToolTipText = toolStripDropDownButtonMode.Text + " Mode";
                    // isControlInit stays true for the whole reset and is set false after the
                    // switch. A "com" failure jumps to the catch and leaves it true, with the
                    // button already showing the new mode.
                    isControlInit = true;
                    switch ((Mode)(toolStripDropDownButtonMode.Tag))
                    {
                        case Mode.Standard:
                            for (int i = 0; i < 8; i++)
                            {
                                waveBoxes[i].Image = WaveOff[i];
                                intensityBars[i].Enabled = true;
                                intensityBars[i].Value = 0;
                                intensityUpdowns[i].Enabled = true;
                                intensityUpdowns[i].Value = 0;

                                channelSelection[i].Enabled = true;
                                channelSelection[i].Visible = true;
                                channelSelection[i].Checked = false;
                                channelSelection[i].Image = Properties.Resources.Checkbox_OFF;
                                
                                // zoomIndex picks the image set. Value 1 uses circle18 and the
                                // 20x20 checkbox, 2 uses circle20 and the 24x24 checkbox, and any
                                // other value uses circle16 and Checkbox_OFF. The unselected
                                // images match the Checked = false set just above.
                                switch (zoomIndex)
                                {
                                    case 1:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle18;
                                        channelSelection[i].Image = Properties.Resources.Checkbox20x20Unselected;
                                        break;
                                    case 2:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle20;
                                        channelSelection[i].Image = Properties.Resources.Checkbox24x24Unselected;
                                        break;
                                    default:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle16;
                                        channelSelection[i].Image = Properties.Resources.Checkbox_OFF;
                                        break;
                                }
                                seqLabels[i].Visible = false;
                                
                                // Sent once per channel using the letters stored in waves, such as
                                // those LoadUnitStatus assigns.
                                WriteLine("AN" + waves[i].Channel + "F");
                                
                            }
                            // One CSS command carries eight six-character groups: a channel
                            // letter, then X, F and a three-digit 000 intensity. LoadUnitStatus
                            // reads the same layout back from CSS?. There, a second character
                            // other than 'S' counts as unselected and a third character other than
                            // 'N' counts as off.
                            WriteLine("CSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000");
                            pnlBasic.Enabled = true;
                            chkAnalogMode.Visible = true;
                            pnlDemo.Visible = false;
                            lblAnalog.Visible = chkAnalogMode.Visible;
                            chkAnalogMode.Checked = false;
                            chkAnalogMode.Image = Properties.Resources.Checkbox_OFF;
                            toolStripDropDownButtonMode.Enabled = true;
                            // Replaces the text copied from the menu item above with fixed labels.
                            toolStripDropDownButtonMode.Text = "Standard/TTL";
                            toolStripDropDownButtonMode.ToolTipText = "Standard Mode";
                            toolStripDropDownButtonMode.Tag = Mode.Standard;
                            btnClear.Visible = false;
                            btnOnOff.Enabled = true;
                            btnOnOff.Visible = true;
                            _onButtonType = OnButtonType.OFF;
                            OnButtonUpdateImage();
                            toolStripMenuItemSaveMode.Enabled = true;
                            toolStripMenuItemLoadMode.Enabled = true;
                            toolStripMenuItemConfigurator.Enabled = true;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = true;
                            // Neither timer runs in Standard mode, so the status text is cleared.
                            timerStatusRefresh.Enabled = false;
                            timerDemo.Enabled = false;
                            toolStripStatusLabelStatus.Text = "";
                            toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                            break;
                        // Sequence mode shows the per-channel sequence labels at "0", resets
                        // seqIndex and leaves btnOnOff disabled with its BLACK_READY image. Unlike
                        // Standard, it hides the analog checkbox and shows the clear button.
                        case Mode.Sequence:
                            for (int i = 0; i < 8; i++)
                            {
                                intensityBars[i].Enabled = true;
                                intensityBars[i].Value = 0;
                                intensityUpdowns[i].Enabled = true;
                                intensityUpdowns[i].Value = 0;
                                seqLabels[i].Visible = true;
                                seqLabels[i].Text = "0";
                                channelSelection[i].Checked = false;
                                channelSelection[i].Enabled = true;
                                channelSelection[i].Visible = true;
                                switch (zoomIndex)
                                {
                                    case 1:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle18;
                                        channelSelection[i].Image = Properties.Resources.Checkbox20x20Unselected;
                                        break;
                                    case 2:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle20;
                                        channelSelection[i].Image = Properties.Resources.Checkbox24x24Unselected;
                                        break;
                                    default:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle16;
                                        channelSelection[i].Image = Properties.Resources.Checkbox_OFF;
                                        break;
                                }
                                waveBoxes[i].Image = WaveOff[i];
                                WriteLine("AN" + waves[i].Channel + "F");
                            }
                            WriteLine("CSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000");
                            seqIndex = 0;
                            btnClear.Visible = true;
                            chkAnalogMode.Visible = false;
                            pnlDemo.Visible = false;
                            lblAnalog.Visible = chkAnalogMode.Visible;
                            ClearButtonUpdateImage();
                            btnOnOff.Enabled = false;
                            btnOnOff.Visible = true;
                            _onButtonType = OnButtonType.BLACK_READY;
                            OnButtonUpdateImage();
                            toolStripMenuItemSaveMode.Enabled = true;
                            toolStripMenuItemLoadMode.Enabled = true;
                            toolStripMenuItemConfigurator.Enabled = true;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = true;
                            toolStripDropDownButtonMode.Tag = Mode.Sequence;
                            toolStripDropDownButtonMode.Text = "Sequence ";
                            toolStripDropDownButtonMode.ToolTipText = "Sequence  Mode";
                            timerStatusRefresh.Enabled = false;
                            timerDemo.Enabled = false;                          
                            toolStripStatusLabelStatus.Text = "";
                            toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                            break;
                        // Demo mode resets like Sequence but shows the demo panel and replaces
                        // demoChannels with an empty list. timerDemo is left off here, and it must
                        // stay off until entries are added, since timerDemo_Tick divides by the
                        // list's Count.
                        case Mode.Demo:
                            Application.DoEvents();
                            for (int i = 0; i < 8; i++)
                            {
                                intensityBars[i].Enabled = true;
                                intensityBars[i].Value = 0;
                                intensityUpdowns[i].Enabled = true;
                                intensityUpdowns[i].Value = 0;
                                seqLabels[i].Visible = true;
                                seqLabels[i].Text = "0";
                                channelSelection[i].Checked = false;
                                channelSelection[i].Enabled = true;
                                channelSelection[i].Visible = true;
                                switch (zoomIndex)
                                {
                                    case 1:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle18;
                                        channelSelection[i].Image = Properties.Resources.Checkbox20x20Unselected;
                                        break;
                                    case 2:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle20;
                                        channelSelection[i].Image = Properties.Resources.Checkbox24x24Unselected;
                                        break;
                                    default:
                                        intensityBars[i].ThumbImage = Properties.Resources.circle16;
                                        channelSelection[i].Image = Properties.Resources.Checkbox_OFF;
                                        break;
                                }
                                waveBoxes[i].Image = WaveOff[i];
                                WriteLine("AN" + waves[i].Channel + "F");
                            }
                            WriteLine("CSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000");
                            seqIndex = 0;
                            btnClear.Visible = true;
                            chkAnalogMode.Visible = false;
                            pnlDemo.Visible = true;
                            lblAnalog.Visible = chkAnalogMode.Visible;
                            ClearButtonUpdateImage();
                            btnOnOff.Enabled = false;
                            btnOnOff.Visible = true;
                            _onButtonType = OnButtonType.OFF;
                            OnButtonUpdateImage();
                            toolStripMenuItemSaveMode.Enabled = true;
                            toolStripMenuItemLoadMode.Enabled = true;
                            toolStripMenuItemConfigurator.Enabled = true;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = true;
                            timerStatusRefresh.Enabled = false;
                            timerDemo.Enabled = false;
                            toolStripStatusLabelStatus.Text = "";
                            toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                            demoChannels = new List<int>();
                            break;
                    }
                    isControlInit = false;
                }           
            }
            catch (Exception ex)
            {
                // Only "com" failures are swallowed. Anything else is rethrown as a new Exception
                // carrying just the message, so the original type and stack trace are lost.
                if (ex.Message != "com")
                    throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Pulse mode allows intervals down to 100, while ramp mode needs at least 1000. Raising
        /// Minimum above the current Value makes the NumericUpDown raise Value to match.
        /// </summary>
        private void rdDemoPulse_CheckedChanged(object sender, EventArgs e)
        {
            udDemoInterval.Minimum = rdDemoPulse.Checked ? 100 : 1000;
        }

        /// <summary>
        /// Animates the status text while in Sequence mode, using timerStatusRefresh.Tag as a
        /// counter from 0 to 14. The text changes at 0, 5 and 10, giving one, two and three dots,
        /// and stays as it is on the other ticks. Convert.ToInt32 turns a null Tag into 0, so the
        /// first tick starts the cycle.
        /// </summary>
        private void timerStatusRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                if ((Mode)(toolStripDropDownButtonMode.Tag) == Mode.Sequence)
                {
                    int index = Convert.ToInt32(timerStatusRefresh.Tag);
                    switch (index)
                    {
                        case 0:
                            toolStripStatusLabelStatus.Text = "Sequence is running.";
                            break;
                        case 5:
                            toolStripStatusLabelStatus.Text = "Sequence is running..";
                            break;
                        case 10:
                            toolStripStatusLabelStatus.Text = "Sequence is running...";
                            break;
                    }
                    index++;
                    index %= 15;
                    timerStatusRefresh.Tag = index;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "com")
                    throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reports whether any USB hub entry from GetUSBDevices has a description containing the
        /// DFU-mode text. The match is a case-sensitive substring test.
        /// </summary>
        private bool IsBootloaderFound()
        {
            List<USBDeviceInfo> usbDevices = GetUSBDevices();
            foreach (var usbDevice in usbDevices)
            {
                if (usbDevice.Description.Contains("STM Device in DFU Mode"))
                {
                    return true;
                }
            } 
            return false;
        }

        /// <summary>
        /// Looks for a PnP entity whose DeviceID contains both IDs and takes the port name from the
        /// parentheses in its Name. For example, "USB Serial Device (COM5)" gives "COM5". If
        /// several entries match, the last one wins. With no match, portName stays empty and the
        /// method returns false.
        /// </summary>
        private bool IsComPortAvailable(out string portName)
        {
            bool result = false;
            portName = "";
            // Win32_PnPEntity lists every Plug and Play device, so each one is inspected and
            // filtered by its DeviceID.
            using (var searcher = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
            {
                using (var ports = searcher.Get())
                foreach (var port in ports)
                {
                    string deviceID = port["DeviceID"].ToString();
                    // Both ID fragments must appear in the DeviceID; their order and position
                    // within it are not checked.
                    if (deviceID.Contains("0483") && deviceID.Contains("A080"))
                    {
                        string name = port["Name"].ToString();
                        // For "USB Serial Device (COM5)", "(" is at index 18 so n = 19, ")" is at
                        // 23, and Substring(19, 4) gives "COM5". A name without "(" gives n = 0.
                        int n = name.IndexOf("(") + 1;
                        int m = name.IndexOf(")");
                        // An entry whose name holds no port, such as the composite parent, is skipped.
                        if (n == 0 || m < n)
                            continue;
                        portName = name.Substring(n, m - n);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sends one command line and returns the unit's single-line reply with trailing CR and LF
        /// removed. SerialPort.WriteLine also appends the port's NewLine after the "\r\n" added
        /// here. Any exception, such as a timeout or a closed port, is replaced by an Exception
        /// whose message is "com", the text callers test for. Replies are consumed in order, so
        /// each command must be matched by exactly one reply line or later replies shift.
        /// </summary>
        private string WriteLine(string str)
        {
            try
            {
                serialPort.WriteLine(str + "\r\n");
                str = serialPort.ReadLine().TrimEnd(new char[] { '\r', '\n' });
            }
            catch (Exception)
            {
                throw new Exception("com");
            }
            return str;
        }

        /// <summary>
        /// Retries until Open succeeds. UnauthorizedAccessException, raised while another handle
        /// holds the port, leads to a 100 ms wait with DoEvents so the UI keeps painting. Any other
        /// exception leaves the method. There is no retry limit.
        /// </summary>
        private void OpenPort(string port)
        {
            while (true)
            {
                try
                {
                    serialPort.PortName = port;                
                    serialPort.Open();                
                }
                catch (System.UnauthorizedAccessException)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                break;
            }            
        }

        /// <summary>
        /// Closes the port, then polls every 10 ms until usbState is no longer UsbState.Com. The
        /// loop itself never changes usbState, so it returns only after other code updates that
        /// field. Exceptions from Close or the wait are discarded.
        /// </summary>
        private void ClosePort()
        {
            try
            {
                serialPort.Close();
                while (usbState == UsbState.Com)
                {
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads one line without sending anything first, with the same trimming and "com"
        /// conversion as WriteLine. LoadUnitStatus uses it to consume lines already waiting before
        /// its first command.
        /// </summary>
        private string ReadLine()
        {
            try
            {
                return serialPort.ReadLine().TrimEnd(new char[] { '\r', '\n' });
            }
            catch (Exception)
            {
                throw new Exception("com");
            }
        }

        /// <summary>
        /// Lists Win32_USBHub entries as USBDeviceInfo objects built from DeviceID, PNPDeviceID and
        /// Description. The searcher is disposed right after Get, while the returned collection is
        /// enumerated afterwards and then disposed explicitly. A null property stays null through
        /// the string cast.
        /// </summary>
        private List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();
            System.Management.ManagementObjectCollection collection;
            using (var searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_USBHub"))
            {
                collection = searcher.Get();
            }
            foreach (var device in collection)
            {
                devices.Add(new USBDeviceInfo(
                (string)device.GetPropertyValue("DeviceID"),
                (string)device.GetPropertyValue("PNPDeviceID"),
                (string)device.GetPropertyValue("Description")
                ));
            }
            collection.Dispose();
            return devices;
        }

        /// <summary>
        /// Reads the unit's identity and state and mirrors them into the form. Returns false when
        /// SYSTEM? reports 2, when the PASSREQ exchange does not end in "PASSED", or when any
        /// channel in the XM? reply is not "0". Returns true after a full load, and also when a
        /// "com" failure interrupts it, so true does not mean every step ran. Replies are cut at
        /// fixed offsets on the assumption that the expected prefix is present.
        /// </summary>
        private bool LoadUnitStatus()
        {
            try
            {
                // Two pending lines are consumed before the first command, so the ReadLine inside
                // the next WriteLine returns the SYSTEM? reply rather than older text.
                string lbContent = ReadLine();
                // Clear the buffer above the information string.
                lbContent = ReadLine();
                // The first six characters of the reply are dropped and the rest is parsed as an
                // integer. A non-numeric remainder throws FormatException, which the catch
                // rethrows as a plain Exception.
                lbContent = WriteLine("SYSTEM?").Substring(6);
                // The LightBridge has been in operation. Does not run initialization.
                if (Convert.ToInt32(lbContent) == 2)
                    return false;
                System.Threading.Thread.Sleep(100);
                // Handshake: the number after "PASSKEY:" is parsed as int, cast to uint and
                // squared, and the product is sent back after "PASSRTN:". For "PASSKEY:1234" the
                // reply is "PASSRTN:1522756". uint multiplication wraps in the default unchecked
                // context, so 70000 squared (4,900,000,000) is sent as 605032704.
                lbContent = WriteLine("PASSREQ");
                String originalString = lbContent.Substring("PASSKEY:".Length);
                uint originalValue = (uint) Convert.ToInt32(originalString);
                originalValue = originalValue * originalValue;
                lbContent = WriteLine("PASSRTN:" + originalValue);
                if (lbContent != "PASSED")
                    return false;
                lbContent = WriteLine("WINDOWTOP?");
                // Sets both the menu check and the form's TopMost from WINDOWTOP?, so the window
                // setting follows what the unit has stored.
                toolStripMenuItemTopMost.Checked = lbContent == "WINDOWTOPON";
                TopMost = toolStripMenuItemTopMost.Checked;
                
                // Query model and firmware version.
                lbContent = WriteLine("XMODEL");
                // Each identity reply is cut by the length of its prefix text; "XMODEL=" is 7
                // characters, so the value starts at index 7. The prefix itself is never compared.
                // The four values also build sysInfo as "Label: value" lines ending in CRLF.
                unitModel = lbContent.Substring("XMODEL=".Length);
                
                sysInfo = "Model: " + unitModel + "\r\n";
                lbContent = WriteLine("XVER");
                unitVersion = lbContent.Substring("XFW_VER=".Length);
                sysInfo = sysInfo + "Firmware Version: " + unitVersion + "\r\n";
                lbContent = WriteLine("XSERIAL");
                unitSerial = lbContent.Substring("XSERIAL:".Length);
                sysInfo = sysInfo + "Serial: " + unitSerial + "\r\n";
                lbContent = WriteLine("XPART");
                unitPartNumber = lbContent.Substring("XPART:".Length);
                sysInfo = sysInfo + "Part number: " + unitPartNumber + "\r\n";

                pnlBasic.Enabled = true;
                pnlBasicControls.Enabled = true;
                toolStripMenuItemSaveMode.Enabled = true;
                toolStripMenuItemLoadMode.Enabled = true;
                toolStripMenuItemConfigurator.Enabled = true;
                toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                toolStripMenuItemCopyDiag.Enabled = true;
                // Query the channel status.
                lbContent = WriteLine("XM?");
                // The XM? reply holds one status character per channel in its first eight
                // positions. Every one must be "0"; the first other value returns false with the
                // lamp arrays only partly filled.
                lamPartNumbers = new string[8];
                lamSerials = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    string status = lbContent.Substring(i, 1);
                    if (status == "0")
                    {
                        // Enabled as soon as one channel reports "0", even if a later channel
                        // makes the method return false.
                        timerMonitoring.Enabled = true;
                        // (char)(i + 65) is 'A' for i = 0 up to 'H' for i = 7, so channel 3 is
                        // queried as "XM0D?". The fourth comma-separated field of the reply
                        // becomes the wave's Label, which later decides the order of waves.
                        string query = "XM0" + ((char)(i + 65)).ToString() + "?";
                        string reply = WriteLine(query);
                        waves[i].Channel = (char)(i + 65);
                        waves[i].Label = reply.Split(new char[] { ',' })[3];
                        query = "LAMSN:" + ((char)(i + 65)).ToString() + "?";
                        reply = WriteLine(query);
                        // The lamp serial and part-number replies are cut after their prefix plus
                        // two more characters, which is index 8 for both "LAMSN:" and "LAMPN:".
                        reply = reply.Substring("LAMSN:".Length + 2);
                        lamSerials[i] = reply;
                        query = "LAMPN:" + ((char)(i + 65)).ToString() + "?";
                        reply = WriteLine(query);
                        reply = reply.Substring("LAMPN:".Length + 2);
                        lamPartNumbers[i] = reply;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Sorts waves by Label in descending string order, then the four swaps reverse the
                // array, leaving waves in ascending Label order. Labels compare as text, not
                // numbers, so "100" sorts before "90". Channel letters move with their Label, so
                // afterwards waves[i].Channel need not be 'A' + i.
                Array.Sort(
                waves,
                delegate (Wave x, Wave y)
                {
                    return y.Label.CompareTo(x.Label);
                }
                );
                Wave wave_tmp = waves[0];
                waves[0] = waves[7];
                waves[7] = wave_tmp;
                wave_tmp = waves[1];
                waves[1] = waves[6];
                waves[6] = wave_tmp;
                wave_tmp = waves[2];
                waves[2] = waves[5];
                waves[5] = wave_tmp;
                wave_tmp = waves[3];
                waves[3] = waves[4];
                waves[4] = wave_tmp;
                // CURRENTS is written straight to the port rather than through WriteLine, since it
                // is answered with eight lines that are read one per channel below. Errors here
                // are not converted to "com", so a port failure reaches the catch with its own
                // message and is rethrown.
                serialPort.WriteLine("CURRENTS\n");
                for (int i = 0; i < 8; i++)
                {
                    lbContent = serialPort.ReadLine();                    
                    // Each line is parsed from index 7 with the invariant culture, then scaled by
                    // 10 and truncated, so a remainder of "1.25" becomes 12. maxCurrent[i] follows
                    // the order of the lines.
                    maxCurrent[i] = (int)(Convert.ToSingle(lbContent.Substring(7), System.Globalization.CultureInfo.InvariantCulture) * 10);
                }
                toolStripMenuItemDemo.Enabled = true;
                toolStripMenuItemSequence.Enabled = true;
                toolStripMenuItemStandard.Enabled = true;
                pnlDemo.Visible = false;
                bool analogMode = false;
                // A channel whose "AN" + letter + "?" reply has 'N' at index 3 puts the whole unit
                // into analog handling; the scan stops at the first such channel.
                for (int i = 0; i < 8; i++)
                {
                    String tmp = WriteLine("AN" + waves[i].Channel.ToString() + "?");
                    if (tmp[3] == 'N')
                    {
                        analogMode = true;
                        break;
                    }
                }
                // Analog handling switches every channel to "N" on the unit, disables and greys
                // the intensity controls, and hides the channel checkboxes and the on/off and
                // clear buttons. It then sends a CSS line with "SN" in every group and returns
                // true without reading CSS?.
                if (analogMode)
                {
                    isControlInit = true;
                    pnlBasic.Enabled = true;
                    btnClear.Visible = false;
                    btnOnOff.Visible = false;                    
                    chkAnalogMode.Visible = true;
                    lblAnalog.Visible = chkAnalogMode.Visible;
                    toolStripMenuItemSaveMode.Enabled = true;
                    toolStripMenuItemLoadMode.Enabled = true;
                    toolStripMenuItemConfigurator.Enabled = true;
                    toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                    toolStripMenuItemCopyDiag.Enabled = true;
                    toolStripDropDownButtonMode.Enabled = true;
                    for (int i = 0; i < 8; i++)
                    {
                        waveBoxes[i].Image = WaveOff[i];
                        WriteLine("AN" + waves[i].Channel + "N");
                        intensityBars[i].Enabled = false;
                        switch (zoomIndex)
                        {
                            case 1:
                                intensityBars[i].ThumbImage = Properties.Resources.circle18Grey;
                                break;
                            case 2:
                                intensityBars[i].ThumbImage = Properties.Resources.circle20Grey;
                                break;
                            default:
                                intensityBars[i].ThumbImage = Properties.Resources.circle16Grey;
                                break;
                        }
                        intensityBars[i].Value = 0;
                        intensityUpdowns[i].Enabled = false;
                        intensityUpdowns[i].Value = 0;
                        channelSelection[i].Visible = false;
                    }
                    chkAnalogMode.Checked = true;
                    chkAnalogMode.Image = Properties.Resources.Checkbox_ON;
                    lblAnalog.Visible = chkAnalogMode.Visible;
                    timerStatusRefresh.Enabled = false;
                    timerDemo.Enabled = false;
                    toolStripStatusLabelStatus.Text = "";
                    toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                    WriteLine("CSSASN000BSN000CSN000DSN000ESN000FSN000GSN000HSN000");
                    isControlInit = false;
                    return true;
                }
                // CSS? answers with three leading characters, dropped here, followed by
                // six-character groups. In each group, index 1 is 'S' when selected, index 2 is
                // 'N' when on or a digit for the sequence step, and indices 3 to 5 hold a
                // three-digit intensity. For a group "AS2050", index 2 is '2', so the unit is
                // taken to be in Sequence mode.
                lbContent = WriteLine("CSS?").Substring(3);
                Mode mode = Mode.Standard;
                bool hasSelectedWave = false, hasAnalog = false;
                // The scan stops at the first group with a digit from 0 to 8 at index 2; even '0'
                // counts. Otherwise it notes groups holding "SF" or "SN" at indices 1 and 2.
                for (int i = 0; i < lbContent.Length; i += 6)
                {

                    if (lbContent[i + 2] >= '0' && lbContent[i + 2] <= '8')
                    {
                        mode = Mode.Sequence;
                        break;
                    }

                    else if (lbContent.Substring(i + 1, 2) == "SF")
                    {
                        hasSelectedWave = true;
                    }
                    else if (lbContent.Substring(i + 1, 2) == "SN")
                    {
                        hasAnalog = true;
                    }
                }
                // A reply that mixes "SF" and "SN" groups is reset to all unselected, off and 000.
                // lbContent is replaced by the same 48-character string without the "CSS" prefix,
                // so the Standard branch below reads the reset state at the same offsets.
                if (hasSelectedWave && hasAnalog)
                {
                    mode = Mode.Standard;
                    lbContent = "AXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000";
                    WriteLine("CSS" + lbContent);
                    MessageBox.Show("The LightBridge may run demo previously. " +
            "The unit is reset to 0% irradience and channel unselected.", "Possbile Demo Run Previously",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
                // isControlInit is raised before chkAnalogMode and the channel controls are set
                // from the reply, and lowered only at the end.
                isControlInit = true;
                chkAnalogMode.Checked = false;
                chkAnalogMode.Image = Properties.Resources.Checkbox_OFF;
                switch (mode)
                {
                    case Mode.Standard:
                        pnlBasic.Enabled = true;
                        toolStripDropDownButtonMode.Enabled = true;
                        toolStripDropDownButtonMode.Text = "Standard/TTL";
                        toolStripDropDownButtonMode.ToolTipText = "Standard Mode";
                        toolStripDropDownButtonMode.Tag = Mode.Standard;
                        bool channelsOn = false;
                        for (int i = 0; i < 8; i++)
                        {
                            // CHANNEL_MIRROR maps the i-th group of the reply to control slot j,
                            // so the reply's group order and the on-screen order can differ.
                            int j = CHANNEL_MIRROR[i];
                            waveBoxes[j].Image = lbContent[i * 6 + 2] == 'N' ? WaveOn[j] : WaveOff[j];
                            intensityBars[j].Enabled = true;

                            switch (zoomIndex)
                            {
                                case 1:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle18;
                                    channelSelection[j].Image = lbContent[i * 6 + 1] == 'S' ? Properties.Resources.Checkbox20x20Selected : Properties.Resources.Checkbox20x20Unselected;
                                    break;
                                case 2:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle20;
                                    channelSelection[j].Image = lbContent[i * 6 + 1] == 'S' ? Properties.Resources.Checkbox24x24Selected : Properties.Resources.Checkbox24x24Unselected;
                                    break;
                                default:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle16;
                                    channelSelection[j].Image = lbContent[i * 6 + 1] == 'S' ? Properties.Resources.Checkbox_ON : Properties.Resources.Checkbox_OFF;
                                    break;
                            }

                            // Intensity is the three digits at offset 3 of the group, so "050"
                            // gives 50. The up-down copies the bar's value so both show the same
                            // level.
                            intensityBars[j].Value = Convert.ToInt32(lbContent.Substring(i * 6 + 3, 3));
                            intensityUpdowns[j].Enabled = true;
                            intensityUpdowns[j].Value = intensityBars[j].Value;
                            channelSelection[j].Enabled = true;
                            channelSelection[j].Visible = true;
                            channelSelection[j].Checked = lbContent[i * 6 + 1] == 'S';

                            seqLabels[j].Visible = false;
                            // channelsOn becomes true if any group reports 'N'. It then sets both
                            // btnOnOff.Tag and the ON or OFF image.
                            channelsOn |= lbContent[i * 6 + 2] == 'N';
                        }
                        chkAnalogMode.Visible = true;
                        lblAnalog.Visible = chkAnalogMode.Visible;
                        btnClear.Visible = false;
                        btnOnOff.Enabled = true;
                        btnOnOff.Visible = true;
                        btnOnOff.Tag = channelsOn;
                        _onButtonType = channelsOn ? OnButtonType.ON : OnButtonType.OFF;
                        OnButtonUpdateImage();
                        toolStripMenuItemSaveMode.Enabled = true;
                        toolStripMenuItemLoadMode.Enabled = true;
                        toolStripMenuItemConfigurator.Enabled = true;
                        toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                        toolStripMenuItemCopyDiag.Enabled = true;
                        timerStatusRefresh.Enabled = false;
                        timerDemo.Enabled = false;
                        toolStripStatusLabelStatus.Text = "";
                        toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                        break;
                    // In Sequence mode, a group's index-2 digit is its step. A nonzero digit marks
                    // the channel selected and counts into seqIndex, so three nonzero groups leave
                    // seqIndex at 3. The checkboxes and mode button are disabled and the file,
                    // configurator and diagnostics menus are turned off, and the status timer
                    // starts its animation.
                    case Mode.Sequence:
                        pnlBasic.Enabled = true;
                        chkAnalogMode.Visible = false;
                        lblAnalog.Visible = chkAnalogMode.Visible;
                        toolStripDropDownButtonMode.Enabled = false;
                        toolStripDropDownButtonMode.Text = "Sequence ";
                        toolStripDropDownButtonMode.ToolTipText = "Sequence  Mode";
                        toolStripDropDownButtonMode.Tag = Mode.Sequence;
                        bool sequenceRunning = false;
                        seqIndex = 0;
                        for (int i = 0; i < 8; i++)
                        {
                            int j = CHANNEL_MIRROR[i];
                            waveBoxes[j].Image = WaveOff[j];

                            intensityBars[j].Enabled = true;
                            switch (zoomIndex)
                            {
                                case 1:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle18;
                                    channelSelection[j].Image = lbContent[i * 6 + 2] != '0' ? Properties.Resources.Checkbox20x20Selected : Properties.Resources.Checkbox20x20Unselected;
                                    break;
                                case 2:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle20;
                                    channelSelection[j].Image = lbContent[i * 6 + 2] != '0' ? Properties.Resources.Checkbox24x24Selected : Properties.Resources.Checkbox24x24Unselected;
                                    break;
                                default:
                                    intensityBars[j].ThumbImage = Properties.Resources.circle16;
                                    channelSelection[j].Image = lbContent[i * 6 + 2] != '0' ? Properties.Resources.Checkbox_ON : Properties.Resources.Checkbox_OFF;
                                    break;
                            }

                            intensityBars[j].Value = Convert.ToInt32(lbContent.Substring(i * 6 + 3, 3));
                            intensityUpdowns[j].Enabled = true;
                            intensityUpdowns[j].Value = intensityBars[j].Value;
                            channelSelection[j].Enabled = false;
                            channelSelection[j].Visible = true;
                            channelSelection[j].Checked = lbContent[i * 6 + 2] != '0';
                            seqLabels[j].Visible = true;
                            seqLabels[j].Text = lbContent[i * 6 + 2] + "";
                            if (lbContent[i * 6 + 2] != '0')
                            {
                                sequenceRunning = true;
                                seqIndex++;
                            }
                        }
                        btnClear.Visible = false;
                        ClearButtonUpdateImage();
                        btnOnOff.Enabled = true;
                        btnOnOff.Visible = true;
                        btnOnOff.Tag = true;
                        // STOP is shown only when at least one group had a nonzero step. When
                        // every step is '0', the button shows BLACK_READY even though the mode is
                        // Sequence.
                        _onButtonType = sequenceRunning ? OnButtonType.STOP : OnButtonType.BLACK_READY;
                        OnButtonUpdateImage();
                        
                        toolStripMenuItemSaveMode.Enabled = false;
                        toolStripMenuItemLoadMode.Enabled = false;
                        toolStripMenuItemConfigurator.Enabled = false;
                        toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                        toolStripMenuItemCopyDiag.Enabled = false;
                        timerStatusRefresh.Enabled = true;
                        timerDemo.Enabled = false;
                        
                        toolStripStatusLabelStatus.Text = "Seqence Running.";                        
                        break;
                }
                isControlInit = false;
                return true;
            }
            catch (Exception ex)
            {
                // Other exceptions are rethrown as a new Exception carrying only the message,
                // which drops the original type.
                if (ex.Message != "com")
                    throw new Exception(ex.Message);
                return true;
            }
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The relative path resolves against the process's current directory. Nothing happens
            // when the file is not found there.
            if (System.IO.File.Exists("usermanual.pdf"))
            {
                System.Diagnostics.Process.Start(@"usermanual.pdf");
            }
        }

        private void pnlBasic_MouseDown(object sender, MouseEventArgs e)
        {
            // Left-button drag moves the window: ReleaseCapture drops the mouse capture taken on
            // mouse-down, and sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the
            // press as one on the title bar.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            } 
        }

        private void picTopIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Same title-bar drag as pnlBasic_MouseDown, applied to the top icon.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        private void toolStripMenuItemTopMost_Click(object sender, EventArgs e)
        {
            // Applies the menu item's current Checked state to the form first, then stores it on
            // the unit as WINDOWTOPON or WINDOWTOPOFF; LoadUnitStatus compares the WINDOWTOP?
            // reply against the first of these. A "com" failure keeps the local setting.
            TopMost = toolStripMenuItemTopMost.Checked;
            try
            {
                WriteLine(toolStripMenuItemTopMost.Checked ? "WINDOWTOPON" : "WINDOWTOPOFF");
            }
            catch (Exception ex)
            {
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }
    }
}
