/*
 * Drives an eight-channel light unit over a USB serial link and keeps the window's controls in
 * step with it. A background worker polls for a serial port or a bootloader and reports each
 * change to the UI thread, which opens or closes the port, resets the controls or shows the
 * firmware loader. Each column has a slider, an up-down, a selection box, a sequence label and a
 * picture, held in parallel arrays indexed by column, whose handlers send text commands through
 * WriteLine. The mode button's Tag and the bool in btnOnOff.Tag choose those commands, and presets
 * save and restore the settings as XML files.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using LightBridge.Properties;
using Fenvenor.DFU;

namespace LightBridge
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// States behind the on/off button's picture; each handler sets _onButtonType and then
        /// calls OnButtonUpdateImage. Sequence mode shows BLACK_READY while no column has a
        /// position, BLUE_READAY once one has and STOP while a sequence runs; Standard and Demo
        /// switch between OFF and ON.
        /// </summary>
        enum OnButtonType
        {
            OFF,
            ON,
            BLACK_READY,
            BLUE_READAY,
            STOP
        };

        /// <summary>
        /// Win32 message for a mouse press in the non-client area and the hit-test code for the
        /// title bar; sent together through SendMessage after ReleaseCapture, they make a drag move
        /// the window as if its caption were being dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HTCAPTION = 0x2;

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Column 0 to 7 of the window rises in wavelength, while the unit's channels A to H fall
        /// in it: CHANNEL_MIRROR maps a record index from the unit to its column.
        /// </summary>
        private readonly int[] CHANNEL_MIRROR = { 7, 6, 5, 4, 3, 2, 1, 0 };
        /// <summary>
        /// One Wave per GUI column. Its Channel letter goes into every command sent for that
        /// column, and its Label is the wavelength text shown by the configurator and blanked when
        /// the unit goes offline.
        /// </summary>
        private readonly Wave[] waves = new Wave[8];
        /// <summary>
        /// Column pictures listed by rising wavelength, matching columns 0 to 7; WaveOn is shown
        /// while a column's light is on and WaveOff otherwise.
        /// </summary>
        private readonly Bitmap[] WaveOff;
        private readonly Bitmap[] WaveOn;
        /// <summary>
        /// The control arrays are all indexed by GUI column, and the handlers read each control's
        /// Tag as that column index to reach the column's other controls.
        /// </summary>
        private readonly PictureBox[] waveBoxes;
        private readonly ColorSlider[] intensityBars;
        private readonly PercentageUpDown[] intensityUpdowns;
        private readonly CheckBox[] channelSelection;
        private readonly Label[] seqLabels;
        /// <summary>
        /// Maximum current per channel letter, with A at index 0; the configurator divides it by
        /// ten to show amperes, so a stored 15 reads as "1.5 A".
        /// </summary>
        private readonly int[] maxCurrent = new int[8];
        /// <summary>
        /// Lamp part numbers, like the serials below, are indexed by channel letter minus 'A',
        /// which is how the configurator reads them.
        /// </summary>
        private string[] lamPartNumbers;
        private string[] lamSerials;
        /// <summary>
        /// Diagnostic text that the menu copies to the clipboard; emptied when the unit goes
        /// offline.
        /// </summary>
        private string sysInfo = "";
        private string unitModel;
        private string unitVersion;
        private string unitSerial;
        private string unitPartNumber;
        /// <summary>
        /// Last state seen by the polling worker. It is volatile because the worker thread writes
        /// it and the UI thread compares each report against it.
        /// </summary>
        private volatile UsbState usbState = UsbState.Unknown;
        private OnButtonType _onButtonType = OnButtonType.OFF;
        /// <summary>
        /// Selects the image set: 1 picks circle18 with the Checkbox20x20 pictures, 2 picks
        /// circle20 with Checkbox24x24, and any other value picks circle16 with Checkbox_ON and
        /// Checkbox_OFF.
        /// </summary>
        private int zoomIndex;
        /// <summary>
        /// Count of sequence positions handed out, so the next selected column gets seqIndex + 1.
        /// btnClear resets it, and loading a Sequence or Demo preset recounts it from the stored
        /// positions.
        /// </summary>
        private int seqIndex;
        /// <summary>
        /// Set back to 0 each time a demo starts.
        /// </summary>
        private int demoChannel;
        /// <summary>
        /// Columns that take part in a demo, kept in the order of their sequence positions.
        /// </summary>
        private List<int> demoChannels = new List<int>();
        /// <summary>
        /// While true, intensityUpdown_ValueChanged ignores changes, so values assigned from code
        /// send no command of their own.
        /// </summary>
        private bool isControlInit;
        private bool formClosing;
        /// <summary>
        /// Set when the user asks for a firmware update; it is passed to the bootloader form when
        /// the unit later appears in Boot state.
        /// </summary>
        private bool firmwareUpdate;

        public FormMain()
        {
            InitializeComponent();

            // Each array lists the controls in column order, so index i in any of these arrays
            // belongs to the same column.
            waveBoxes = new[] { pictureBoxWave0, pictureBoxWave1, pictureBoxWave2, pictureBoxWave3, pictureBoxWave4, pictureBoxWave5, pictureBoxWave6, pictureBoxWave7 };
            intensityBars = new[] { colorSlider0, colorSlider1, colorSlider2, colorSlider3, colorSlider4, colorSlider5, colorSlider6, colorSlider7 };
            intensityUpdowns = new[] { percentageUpDown0, percentageUpDown1, percentageUpDown2, percentageUpDown3, percentageUpDown4, percentageUpDown5, percentageUpDown6, percentageUpDown7 };
            channelSelection = new[] { checkBoxSelection0, checkBoxSelection1, checkBoxSelection2, checkBoxSelection3, checkBoxSelection4, checkBoxSelection5, checkBoxSelection6, checkBoxSelection7 };
            seqLabels = new[] { lblSequence0, lblSequence1, lblSequence2, lblSequence3, lblSequence4, lblSequence5, lblSequence6, lblSequence7 };
            // Pictures are listed by rising wavelength, the column order that the CHANNEL_MIRROR
            // note describes.
            WaveOff = new[] { Resources.Wavelength365OFF, Resources.Wavelength435OFF, Resources.Wavelength470OFF, Resources.Wavelength500OFF, Resources.Wavelength550OFF, Resources.Wavelength580OFF, Resources.Wavelength635OFF, Resources.Wavelength740OFF };
            WaveOn = new[] { Resources.Wavelength365ON, Resources.Wavelength435ON, Resources.Wavelength470ON, Resources.Wavelength500ON, Resources.Wavelength550ON, Resources.Wavelength580ON, Resources.Wavelength635ON, Resources.Wavelength740ON };

            // The window starts in Standard mode with the light off. Handlers cast these Tags to
            // Mode and bool, so they need values before any click can arrive.
            toolStripDropDownButtonMode.Tag = Mode.Standard;
            btnOnOff.Tag = false;
            SmallForm();

            // The polling worker is started last, after every array exists, because its reports
            // drive handlers that index those arrays.
            backgroundWorkerComPortCheck.RunWorkerAsync();
        }

        /// <summary>
        /// Reads a Preset from an XML file and applies it. For the stored mode it sends each
        /// channel's start commands, then sets column controls, buttons, menus and timers to match.
        /// isControlInit stays true during all of this so that assigning up-down values does not
        /// send intensity commands of its own.
        /// </summary>
        private void toolStripMenuItemLoadMode_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = openFileDialog.ShowDialog(this);

                if (result != System.Windows.Forms.DialogResult.Cancel)
                {
                    // Deserialise the content of the file into a Preset
                        Preset preset = new Preset();
                        // FileMode.Open needs the file to exist; a missing or unreadable file
                        // throws, which reaches the catch below and is thrown again.
                        using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open))
                        {
                            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileStream);
                            // The serializer is built for the type of the empty Preset, which is
                            // then replaced by the deserialized instance.
                            var formatter = new System.Xml.Serialization.XmlSerializer(preset.GetType());
                            preset = (Preset)formatter.Deserialize(reader);
                        }

                        // Update the GUI to reflect the stored Preset
                        isControlInit = true;

                        // The stored mode selects one of four setups; a value that matches none of
                        // them leaves the controls as they were but still reports the load below.
                        switch (preset.mode)
                        {
                            // Standard: every column is enabled with the preset's intensity, the
                            // selection box follows SeqSel, sequence labels are hidden and the
                            // light starts off.
                            case Mode.Standard:

                                pnlBasic.Enabled = true;
                                pnlDemo.Visible = false;

                                toolStripDropDownButtonMode.Enabled = true;
                                toolStripDropDownButtonMode.Text = Mode.Standard.ToString() + "/TTL";
                                toolStripDropDownButtonMode.ToolTipText = Mode.Standard.ToString() + " Mode";
                                toolStripDropDownButtonMode.Tag = Mode.Standard;

                                for (int i = 0; i < 8; i++)
                                {
                                    // Four-character command of 'A', 'N', the column's channel
                                    // letter and 'F'; for channel 'C' it is "ANCF".
                                    char[] code = { 'A', 'N', waves[i].Channel, 'F' };
                                    WriteLine(new string(code));

                                    // A non-zero SeqSel marks the column as selected. For channel
                                    // 'C' with SeqSel 1 and intensity 45 the next line sends
                                    // "CSSCSF045"; with SeqSel 0 it sends "CSSCXF045".
                                    string SorX = preset.SeqSel[i] != 0 ? "SF" : "XF";

                                    WriteLine("CSS" + waves[i].Channel + SorX + preset.Intensity[i].ToString("000"));

                                    waveBoxes[i].Image = WaveOff[i];

                                    intensityBars[i].Enabled = true;

                                    // Only the image set depends on zoomIndex; the checkbox
                                    // picture always follows the preset's selection.
                                    switch (zoomIndex)
                                    {
                                        case 1:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle18;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox20x20Selected : LightBridge.Properties.Resources.Checkbox20x20Unselected;
                                            break;
                                        case 2:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle20;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox24x24Selected : LightBridge.Properties.Resources.Checkbox24x24Unselected;
                                            break;
                                        default:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle16;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
                                            break;
                                    }
                                    // The slider takes the preset value first and the up-down
                                    // copies it, so both show the same number.
                                    intensityBars[i].Value = preset.Intensity[i];

                                    intensityUpdowns[i].Enabled = true;
                                    intensityUpdowns[i].Value = intensityBars[i].Value;

                                    channelSelection[i].Enabled = true;
                                    channelSelection[i].Visible = true;
                                    channelSelection[i].Checked = preset.SeqSel[i] != 0;

                                    seqLabels[i].Visible = false;
                                }

                                btnClear.Visible = false;

                                btnOnOff.Visible = true;
                                btnOnOff.Enabled = true;
                                // After a load the light is always off; the user turns it on with
                                // the button.
                                btnOnOff.Tag = false;
                                _onButtonType = OnButtonType.OFF;
                                OnButtonUpdateImage();
                                chkAnalogMode.Checked = false;
                                chkAnalogMode.Visible = true;
                                chkAnalogMode.Image = LightBridge.Properties.Resources.Checkbox_OFF;
                                lblAnalog.Visible = chkAnalogMode.Visible;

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
                            // Analogue: sliders and up-downs are disabled and zeroed, selection
                            // boxes and the on/off button hidden, and the analogue box checked.
                            // The mode Tag is set to Standard here; saving later derives Analogue
                            // from the checked box.
                            case Mode.Analogue:
                                
                                pnlBasic.Enabled = true;
                                pnlDemo.Visible = false;

                                btnClear.Visible = false;

                                toolStripMenuItemSaveMode.Enabled = true;
                                toolStripMenuItemLoadMode.Enabled = true;
                                toolStripMenuItemConfigurator.Enabled = true;
                                toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                                toolStripMenuItemCopyDiag.Enabled = true;
                                toolStripDropDownButtonMode.Enabled = true;
                                toolStripDropDownButtonMode.Text = Mode.Standard.ToString() + "/TTL";
                                toolStripDropDownButtonMode.ToolTipText = Mode.Standard.ToString() + " Mode";
                                toolStripDropDownButtonMode.Tag = Mode.Standard;

                                for (int i = 0; i < 8; i++)
                                {
                                    // Same four-character form as above but ending in 'N', for
                                    // example "ANCN" for channel 'C'.
                                    char[] code = { 'A', 'N', waves[i].Channel, 'N' };
                                    WriteLine(new string(code));

                                    waveBoxes[i].Image = WaveOff[i];

                                    intensityBars[i].Enabled = false;
                                    switch (zoomIndex)
                                    {
                                        case 1: intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle18; break;
                                        case 2: intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle20; break;
                                        default: intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle16; break;
                                    }
                                    intensityBars[i].Value = 0;

                                    intensityUpdowns[i].Enabled = false;
                                    intensityUpdowns[i].Value = 0;

                                    channelSelection[i].Visible = false;

                                    seqLabels[i].Visible = false;
                                }

                                // One command naming every letter A to H, each followed by
                                // "SN000", sent after the per-channel commands.
                                WriteLine("CSSASN000BSN000CSN000DSN000ESN000FSN000GSN000HSN000");


                                timerStatusRefresh.Enabled = false;
                                timerDemo.Enabled = false;
                                btnOnOff.Visible = false;
                                btnClear.Visible = false;
                                chkAnalogMode.Visible = true;
                                chkAnalogMode.Checked = true;
                                chkAnalogMode.Image = LightBridge.Properties.Resources.Checkbox_ON;
                                lblAnalog.Visible = chkAnalogMode.Visible;

                                toolStripStatusLabelStatus.Text = "";
                                toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;

                                break;
                            // Sequence: controls as in Standard, but each label shows the column's
                            // stored position and seqIndex counts the positions in use, so a new
                            // click continues after them. With SeqSel {0,2,0,1,0,0,0,0} seqIndex
                            // ends at 2 and the next selected column gets 3.
                            case Mode.Sequence:

                                pnlBasic.Enabled = true;
                                pnlDemo.Visible = false;

                                chkAnalogMode.Visible = false;
                                lblAnalog.Visible = chkAnalogMode.Visible;

                                toolStripDropDownButtonMode.Enabled = true;
                                toolStripDropDownButtonMode.Text = Mode.Sequence.ToString() + " ";
                                toolStripDropDownButtonMode.ToolTipText = Mode.Sequence.ToString() + " " + " Mode";
                                toolStripDropDownButtonMode.Tag = Mode.Sequence;

                                bool onGoing = false;
                                // Reset before counting, so positions from an earlier selection do
                                // not carry over.
                                seqIndex = 0;
                                for (int i = 0; i < 8; i++)
                                {
                                    char[] code = { 'A', 'N', waves[i].Channel, 'F' };
                                    WriteLine(new string(code));

                                    waveBoxes[i].Image = WaveOff[i];

                                    intensityBars[i].Enabled = true;
                                    intensityBars[i].Value = preset.Intensity[i];
                                    switch (zoomIndex)
                                    {
                                        case 1:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle18;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox20x20Selected : LightBridge.Properties.Resources.Checkbox20x20Unselected;
                                            break;
                                        case 2:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle20;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox24x24Selected : LightBridge.Properties.Resources.Checkbox24x24Unselected;
                                            break;
                                        default:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle16;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
                                            break;
                                    }

                                    intensityUpdowns[i].Enabled = true;
                                    intensityUpdowns[i].Value = intensityBars[i].Value;

                                    channelSelection[i].Enabled = true;
                                    channelSelection[i].Visible = true;
                                    channelSelection[i].Checked = preset.SeqSel[i] != 0;

                                    seqLabels[i].Visible = true;
                                    // The label holds the stored position, "0" for a column
                                    // without one; the sequence command later reads its first
                                    // character.
                                    seqLabels[i].Text = preset.SeqSel[i].ToString();

                                    // onGoing records whether any column has a position; it
                                    // chooses BLUE_READAY for the button, otherwise BLACK_READY.
                                    onGoing |= (preset.SeqSel[i] != 0);
                                    if (preset.SeqSel[i] != 0)
                                        seqIndex++;
                                }

                                btnClear.Visible = true;
                                ClearButtonUpdateImage();

                                btnOnOff.Visible = true;
                                btnOnOff.Enabled = true;
                                btnOnOff.Tag = false;
                                _onButtonType = onGoing ? OnButtonType.BLUE_READAY : OnButtonType.BLACK_READY;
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

                            // Demo: set up like Sequence, plus the demo panel, the ramp or pulse
                            // choice and demoChannels rebuilt in position order.
                            case Mode.Demo:

                                pnlBasic.Enabled = true;
                                pnlDemo.Visible = true;

                                chkAnalogMode.Visible = false;
                                lblAnalog.Visible = chkAnalogMode.Visible;

                                toolStripDropDownButtonMode.Enabled = true;
                                toolStripDropDownButtonMode.Text = Mode.Demo.ToString();
                                toolStripDropDownButtonMode.ToolTipText = Mode.Demo.ToString() + " Mode";
                                toolStripDropDownButtonMode.Tag = Mode.Demo;

                                bool demoOnGoing = false;
                                // A fresh list is built so that columns from an earlier preset or
                                // selection are dropped.
                                demoChannels = new List<int>();
                                seqIndex = 0;
                                for (int i = 0; i < 8; i++)
                                {
                                    char[] code = { 'A', 'N', waves[i].Channel, 'F' };
                                    WriteLine(new string(code));

                                    waveBoxes[i].Image = WaveOff[i];

                                    intensityBars[i].Value = preset.Intensity[i];
                                    intensityBars[i].Enabled = true;
                                    switch (zoomIndex)
                                    {
                                        case 1:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle18;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox20x20Selected : LightBridge.Properties.Resources.Checkbox20x20Unselected;
                                            break;
                                        case 2:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle20;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox24x24Selected : LightBridge.Properties.Resources.Checkbox24x24Unselected;
                                            break;
                                        default:
                                            intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle16;
                                            channelSelection[i].Image = (preset.SeqSel[i] != 0) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
                                            break;
                                    }

                                    intensityUpdowns[i].Enabled = true;
                                    intensityUpdowns[i].Value = intensityBars[i].Value;

                                    channelSelection[i].Enabled = true;
                                    channelSelection[i].Visible = true;
                                    channelSelection[i].Checked = preset.SeqSel[i] != 0;

                                    seqLabels[i].Visible = true;
                                    seqLabels[i].Text = preset.SeqSel[i].ToString();

                                    demoOnGoing |= (preset.SeqSel[i] != 0);

                                    if (preset.SeqSel[i] != 0)
                                    {
                                        // demoChannels holds the columns; SeqSel is each one's
                                        // 1-based position, by which they are ordered below.
                                        demoChannels.Add(i);
                                        seqIndex++;
                                    }
                                }
                                // Orders the columns by stored position; with column 1 at position
                                // 2 and column 4 at position 1 the list becomes [4, 1].
                                demoChannels.Sort((a, b) => preset.SeqSel[a].CompareTo(preset.SeqSel[b]));
                                (preset.demoMode == DemoMode.Ramp ? rdDemoRamp : rdDemoPulse).Checked = true;

                                btnClear.Visible = true;
                                ClearButtonUpdateImage();

                                btnOnOff.Visible = true;
                                btnOnOff.Enabled = true;
                                btnOnOff.Tag = false;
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

                                break;
                        }

                        // Reached for every mode, including a mode that matched no case above.
                        toolStripStatusLabelStatus.Text = "Preset loaded: " + openFileDialog.FileName;
                        toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                        // Cleared only after all assignments, so the user's own later edits of the
                        // up-downs send commands again.
                        isControlInit = false;
                }
            }
            catch (Exception ex)
            {
                // An exception whose message is "com" is swallowed here, as in the other handlers;
                // any other is thrown again as a new Exception carrying the same message.
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes the current settings to an XML Preset that toolStripMenuItemLoadMode_Click can
        /// read back.
        /// </summary>
        private void toolStripMenuItemSaveMode_Click(object sender, EventArgs e)
        {
            // Any result other than OK, including Cancel, saves nothing.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // The analogue box tells Analogue from Standard, as the loader's Analogue branch expects.
            Mode mode = (Mode)toolStripDropDownButtonMode.Tag;
            if (mode == Mode.Standard && chkAnalogMode.Checked)
                mode = Mode.Analogue;
            Preset preset = new Preset(mode);
            for (int i = 0; i < 8; i++)
            {
                preset.Intensity[i] = intensityUpdowns[i].Value;
                // In Sequence and Demo the label's number is saved, so positions survive a round
                // trip; in the other modes only the selection is kept, as 1 or 0. Convert.ToInt32
                // expects the label to hold digits.
                preset.SeqSel[i] = (mode == Mode.Sequence || mode == Mode.Demo) ? Convert.ToInt32(seqLabels[i].Text) : (channelSelection[i].Checked ? 1 : 0);
            }
            // Stored in every mode, though only the Demo branch of the loader reads it.
            preset.demoMode = rdDemoPulse.Checked ? DemoMode.Pulse : DemoMode.Ramp;

            // FileMode.Create replaces an existing file of the same name.
            using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
            {
                new System.Xml.Serialization.XmlSerializer(preset.GetType()).Serialize(fileStream, preset);
            }
            toolStripStatusLabelStatus.Text = "Preset saved: " + saveFileDialog.FileName;
            toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
        }

        private void toolStripMenuItemMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void toolStripMenuItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripMenuItemCopyDiag_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(sysInfo);
        }

        /// <summary>
        /// Lists each column's lamp data in a message box. A column on channel 'C' gives letter 2,
        /// so the lamp arrays and maxCurrent are read at index 2 whichever column holds that
        /// channel.
        /// </summary>
        private void toolStripMenuItemConfigurator_Click(object sender, EventArgs e)
        {
            // The lamp data and currents are kept by the unit's channel letter, A to H.
            string text = "";
            for (int i = 0; i < 8; i++)
            {
                int letter = waves[i].Channel - 'A';
                text += waves[i].Label + " nm (channel " + waves[i].Channel + "): lamp part " + lamPartNumbers[letter]
                    + ", lamp serial " + lamSerials[letter] + ", max current " + (maxCurrent[letter] / 10m).ToString("0.0") + " A\n";
            }
            MessageBox.Show(text, "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void toolStripMenuItemUpgrateFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                // The unit restarts in its bootloader; the polling worker then finds it in Boot
                // state and ProgressChanged shows the loader.
                firmwareUpdate = true;
                WriteLine("DFU");
            }
            catch (Exception ex)
            {
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Closes the port only when the status line reads online, as the Com report sets it, then
        /// waits in 10 ms steps until the port reports closed. Any exception while closing is
        /// ignored so the window can still close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            formClosing = true;
            if (toolStripStatusLabelLine.Text.ToLower().Contains("online"))
            {
                try
                {
                    serialPort.Close();
                    while (serialPort.IsOpen)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Runs on the worker thread until cancellation is requested. It checks for the serial port
        /// first, then for the bootloader, and treats neither as Off; a report is raised only when
        /// the state changes, so a steady connection produces none.
        /// </summary>
        private void backgroundWorkerComPortCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!backgroundWorkerComPortCheck.CancellationPending)
            {
                string outputCom;
                // outputCom is the port name found by the first check; it travels with the report
                // as UserState.
                UsbState newUsbState = IsComPortAvailable(out outputCom) ? UsbState.Com : (IsBootloaderFound() ? UsbState.Boot : UsbState.Off);

                if (usbState != newUsbState)
                {
                    // usbState is written on the worker thread and then read in ProgressChanged on
                    // the UI thread. Each report carries its own state and port name, and the
                    // handler skips a report that a newer one has overtaken.
                    usbState = newUsbState;
                    //Handle events from the DoWork in the ProgressChanged event.
                    backgroundWorkerComPortCheck.ReportProgress((int)newUsbState, outputCom);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each report. The state cast back from ProgressPercentage must
        /// still equal usbState; if the worker has already moved on, this report is dropped and the
        /// newer one is handled instead.
        /// </summary>
        private void backgroundWorkerComPortCheck_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ((UsbState)e.ProgressPercentage != usbState)
                return;
            //Handle the ProgressChanged events, set different action groups.
            switch (usbState)
            {
                // Offline: closes the port, clears the diagnostics and returns every column to a
                // disabled, unselected state with grey thumbs and hidden labels.
                case UsbState.Off:
                    ClosePort();
                    sysInfo = "";
                    toolStripMenuItemUpgrateFirmware.Enabled = false;

                    pnlBasic.Enabled = false;
                    toolStripDropDownButtonMode.Enabled = false;

                    toolStripStatusLabelLine.Text = "Offline";
                    toolStripStatusLabelLine.Image = imageListStatus.Images[0];
                    toolStripStatusLabelStatus.Text = "";
                    toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;

                    toolStripMenuItemSaveMode.Enabled = false;
                    toolStripMenuItemLoadMode.Enabled = false;
                    toolStripMenuItemConfigurator.Enabled = false;
                    toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                    toolStripMenuItemCopyDiag.Enabled = false;
                    toolStripMenuItemDemo.Enabled = true;
                    toolStripMenuItemSequence.Enabled = false;
                    toolStripMenuItemStandard.Enabled = false;
                    timerStatusRefresh.Enabled = false;
                    timerDemo.Enabled = false;

                    for (int i = 0; i < 8; i++)
                    {
                        waves[i].Label = "";
                        waveBoxes[i].Image = WaveOff[i];
                        intensityBars[i].Enabled = false;
                        intensityBars[i].ThumbImage = LightBridge.Properties.Resources.circle16Grey;
                        intensityUpdowns[i].Enabled = false;
                        channelSelection[i].Enabled = false;
                        channelSelection[i].Visible = true;
                        channelSelection[i].Checked = false;
                        channelSelection[i].Image = (channelSelection[i].Checked) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
                        seqLabels[i].Visible = false;
                    }

                    break;
                // Online: opens the port named in the report and loads the unit's status before
                // the line shows Online.
                case UsbState.Com:
                    toolStripMenuItemUpgrateFirmware.Enabled = true;

                    OpenPort(Convert.ToString(e.UserState));
                    LoadUnitStatus();
                    toolStripStatusLabelLine.Text = "Online";
                    toolStripStatusLabelLine.Image = imageListStatus.Images[1];

                    break;
                // Bootloader: the main window hides while the loader runs as a modal dialog and
                // reappears when that dialog closes. DoEvents lets the hide take effect before the
                // dialog opens.
                case UsbState.Boot:
                    toolStripMenuItemUpgrateFirmware.Enabled = true;

                    toolStripStatusLabelLine.Text = "Firmware Update";
                    toolStripStatusLabelLine.Image = imageListStatus.Images[1];

                    Visible = false;
                    Application.DoEvents();

                    FormBootLoader formBootLoader = new FormBootLoader(firmwareUpdate);
                    formBootLoader.ShowDialog();
                    formBootLoader.Dispose();

                    Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Describes the current mode, or only warns when offline. The text comes from the mode
        /// Tag, so after an Analogue preset, which sets the Tag to Standard, the Standard text is
        /// shown.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            if (usbState == UsbState.Off)
            {
                MessageBox.Show("The device currently is offline\n", "Device Offline", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            switch ((Mode)toolStripDropDownButtonMode.Tag)
            {
                case Mode.Standard:

                    MessageBox.Show("Enables manual wavelength selection, irradiance control and ON/OFF control via USB.\n\nAutomated global ON / OFF control or individual channel ON / OFF can be achieved using TTL triggering.\n\nSelect Analogue to activate analogue mode.\n\nPlease read user manual for further details.", Mode.Standard.ToString() + "/TTL", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case Mode.Sequence:

                    MessageBox.Show("Sequence  enables sequential triggering of multiple channels using a single TTL signal (e.g. Camera exposure output trigger) attached to the global BNC.\n\nIdeal for simple implementation of high speed multi - wavelength imaging.\n", Mode.Sequence.ToString() + " Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                case Mode.Demo:

                    MessageBox.Show("For simple automated demonstration of the FenveNor Light Source.", Mode.Demo.ToString() + " Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                default:

                    MessageBox.Show("Invalid mode", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// Switches light or run state by mode. btnOnOff.Tag true means on or running; each branch
        /// sends its command, flips the Tag and sets the button picture.
        /// </summary>
        private void btnOnOff_Click(object sender, EventArgs e)
        {
            try
            {
                switch ((Mode)toolStripDropDownButtonMode.Tag)
                {
                    case Mode.Standard:
                        // Global off and on; only selected columns change picture.
                        if ((bool)btnOnOff.Tag) // push down to turn off
                        {
                            WriteLine("CSF"); // Global OFF
                            for (int i = 0; i < 8; i++)
                            {
                                if (channelSelection[i].Checked)
                                {
                                    waveBoxes[i].Image = WaveOff[i];
                                }
                            }
                            btnOnOff.Tag = false;
                            _onButtonType = OnButtonType.OFF;
                            OnButtonUpdateImage();

                        }
                        else
                        {
                            WriteLine("CSN"); // Global ON
                            for (int i = 0; i < 8; i++)
                            {
                                if (channelSelection[i].Checked)
                                {
                                    waveBoxes[i].Image = WaveOn[i];
                                }
                            }
                            btnOnOff.Tag = true;
                            _onButtonType = OnButtonType.ON;
                            OnButtonUpdateImage();
                        }
                        break;

                    // Starting a sequence locks the menus, the mode button and the selection boxes
                    // until the user stops it; stopping sends the global off and unlocks them.
                    case Mode.Sequence:
                        if ((bool)btnOnOff.Tag) // stop condition, back to standby
                        {
                            // timerStatusRefresh runs only while a sequence is running.
                            timerStatusRefresh.Enabled = false;
                            WriteLine("CSF");
                            toolStripMenuItemSaveMode.Enabled = true;
                            toolStripMenuItemLoadMode.Enabled = true;
                            toolStripMenuItemConfigurator.Enabled = true;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = true;
                            toolStripDropDownButtonMode.Enabled = true;
                            btnClear.Visible = true;
                            for (int i = 0; i < 8; i++)
                            {
                                channelSelection[i].Enabled = true;
                            }
                            btnOnOff.Tag = false;
                            _onButtonType = OnButtonType.BLUE_READAY;
                            OnButtonUpdateImage();
                            toolStripStatusLabelStatus.Text = "";
                            toolStripStatusLabelStatus.ToolTipText = toolStripStatusLabelStatus.Text;
                        }
                        else
                        {
                            // assemble fixed length sequential command
                            // first sort then go
                            string[] codes = new string[8];
                            // Each code is the channel letter, 'S', the first character of the
                            // column's position label and the intensity in three digits. Channel
                            // 'C' at position 2 with intensity 30 gives "CS2030"; an unselected
                            // column has label "0".
                            for (int i = 0; i < 8; i++)
                            {
                                codes[i] = new string(new char[] { waves[i].Channel, 'S', seqLabels[i].Text[0] }) + intensityUpdowns[i].Value.ToString("000");
                            }
                            // Sorting orders the codes by their leading channel letter, so the
                            // command lists channels alphabetically whatever the column order; it
                            // is "CSS" followed by all eight codes.
                            Array.Sort<string>(codes, StringComparer.InvariantCulture);
                            string command = "CSS";
                            for (int i = 0; i < 8; i++)
                            {
                                command += codes[i];

                            }
                            WriteLine(command);

                            toolStripMenuItemSaveMode.Enabled = false;
                            toolStripMenuItemLoadMode.Enabled = false;
                            toolStripMenuItemConfigurator.Enabled = false;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = false;
                            toolStripDropDownButtonMode.Enabled = false;
                            btnClear.Visible = false;
                            for (int i = 0; i < 8; i++)
                            {
                                channelSelection[i].Enabled = false;
                            }
                            btnOnOff.Tag = true;
                            _onButtonType = OnButtonType.STOP;
                            OnButtonUpdateImage();
                            toolStripStatusLabelStatus.Text = "Sequence is running.";
                            toolStripStatusLabelStatus.ToolTipText = "";
                            timerStatusRefresh.Enabled = true;
                        }
                        break;

                    // Starting a demo sends each selected channel its intensity and hands over to
                    // timerDemo, whose interval comes from udDemoInterval in milliseconds.
                    // Stopping turns the timer off, re-enables the demo panel, sends the global
                    // off and shows every column dark.
                    case Mode.Demo:
                        if ((bool)btnOnOff.Tag) // stop condition, back to standby
                        {
                            timerDemo.Enabled = false;
                            pnlDemo.Enabled = true;

                            WriteLine("CSF");
                            toolStripMenuItemSaveMode.Enabled = true;
                            toolStripMenuItemLoadMode.Enabled = true;
                            toolStripMenuItemConfigurator.Enabled = true;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = true;
                            toolStripDropDownButtonMode.Enabled = true;
                            btnClear.Visible = true;
                            for (int i = 0; i < 8; i++)
                            {
                                channelSelection[i].Enabled = true;
                                waveBoxes[i].Image = WaveOff[i];
                            }
                            btnOnOff.Tag = false;
                            _onButtonType = OnButtonType.OFF;
                            OnButtonUpdateImage();
                        }
                        else
                        {
                            toolStripMenuItemSaveMode.Enabled = false;
                            toolStripMenuItemLoadMode.Enabled = false;
                            toolStripMenuItemConfigurator.Enabled = false;
                            toolStripMenuItemTopMost.Enabled = toolStripMenuItemConfigurator.Enabled;
                            toolStripMenuItemCopyDiag.Enabled = false;
                            toolStripDropDownButtonMode.Enabled = false;
                            btnClear.Visible = false;
                            for (int i = 0; i < 8; i++)
                            {
                                channelSelection[i].Enabled = false;
                            }
                            btnOnOff.Tag = true;
                            _onButtonType = OnButtonType.ON;
                            OnButtonUpdateImage();

                            for (int i = 0; i < 8; i++)
                            {
                                if (channelSelection[i].Checked)
                                {
                                    char[] code = { 'C', waves[i].Channel, 'I', 'X' };
                                    // Intensity times ten in four digits: 45 becomes "0450" and
                                    // 100 becomes "1000".
                                    string lampPower = (intensityUpdowns[i].Value * 10).ToString("0000");
                                    WriteLine(new string(code) + lampPower);
                                }
                            }

                            demoChannel = 0;
                            pnlDemo.Enabled = false;
                            timerDemo.Interval = (int)udDemoInterval.Value;
                            timerDemo.Enabled = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Drops all sequence positions. The on/off button stays disabled until a selection box
        /// click assigns a new position and enables it again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            seqIndex = 0;
            btnOnOff.Enabled = false;

            switch ((Mode)toolStripDropDownButtonMode.Tag)
            {
                case Mode.Sequence:
                    _onButtonType = OnButtonType.BLACK_READY;
                    OnButtonUpdateImage();
                    break;

                case Mode.Demo:
                    _onButtonType = OnButtonType.OFF;
                    OnButtonUpdateImage();
                    break;
            }
            // A new list, so the next demo uses only columns chosen after the clear.
            demoChannels = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                seqLabels[i].Text = "0";
                channelSelection[i].Checked = false;
                channelSelection[i].Image = (channelSelection[i].Checked) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
            }
        }

        /// <summary>
        /// Scrolling moves the column's up-down to the same value and sends the intensity once.
        /// </summary>
        private void colorSlider_Scroll(object sender, ScrollEventArgs e)
        {
            ColorSlider cs = (ColorSlider)sender;
            // The slider's Tag is its column index.
            int guiIndex = Convert.ToInt32(cs.Tag);

            // isControlInit is set around the assignment so the up-down's change handler does not
            // send a second intensity command for the same scroll.
            isControlInit = true;
            intensityUpdowns[guiIndex].Value = cs.Value;
            isControlInit = false;

            ManualSetIntensity(guiIndex, cs.Value);
        }

        private void intensityUpdown_ValueChanged(object sender, EventArgs e)
        {
            // A value set from code while isControlInit is set, such as the slider's, is not sent
            // again.
            if (isControlInit)
                return;
            PercentageUpDown ud = (PercentageUpDown)sender;
            int guiIndex = Convert.ToInt32(ud.Tag);
            intensityBars[guiIndex].Value = ud.Value;
            ManualSetIntensity(guiIndex, ud.Value);
        }

        /// <summary>
        /// Sends a channel's intensity only when it takes effect: always in Standard, and in
        /// Sequence or Demo only while running; any other Tag value sends nothing. The command is
        /// 'C', the channel letter, 'I', 'X' and the intensity times ten in four digits, so 45 on
        /// channel 'C' gives "CCIX0450".
        /// </summary>
        private void ManualSetIntensity(int guiIndex, decimal intensity)
        {
            bool enabled = false;

            try
            {
                switch ((Mode)toolStripDropDownButtonMode.Tag)
                {
                    case Mode.Standard:
                        enabled = true;
                        break;
                    case Mode.Sequence:
                    case Mode.Demo:
                        enabled = (bool)btnOnOff.Tag;
                        break;
                }

                if (enabled) // only send intensity setting command when channel is ON
                {
                    char[] code = { 'C', waves[guiIndex].Channel, 'I', 'X' };
                    string lampPower = (intensity * 10).ToString("0000");

                    WriteLine(new string(code) + lampPower);
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// When Click fires, the box's Checked value has already toggled. Standard mode sends the
        /// new selection at once; Sequence and Demo give a newly checked box the next position and
        /// keep an assigned box checked.
        /// </summary>
        private void selectionCheckBox_Click(object sender, EventArgs e)
        {
            try
            {
                CheckBox chkBox = (CheckBox)sender;
                int guiIndex = Convert.ToInt32(chkBox.Tag);

                switch ((Mode)toolStripDropDownButtonMode.Tag)
                {
                    case Mode.Standard:
                        // Selected: sent with SN while the light is on and SF while it is off,
                        // both at the slider's value; for channel 'C' at 45 while on this is
                        // "CSSCSN045". Deselected: sent with XF and the picture goes dark.
                        if (chkBox.Checked)
                        {
                            chkBox.Image = LightBridge.Properties.Resources.Checkbox_ON;
                            if ((bool)btnOnOff.Tag)
                            {
                                waveBoxes[guiIndex].Image = WaveOn[guiIndex];
                                WriteLine("CSS" + waves[guiIndex].Channel + "SN" + intensityBars[guiIndex].Value.ToString("000"));
                            }
                            else
                            {
                                WriteLine("CSS" + waves[guiIndex].Channel + "SF" + intensityBars[guiIndex].Value.ToString("000"));
                            }
                        }
                        else
                        {
                            chkBox.Image = LightBridge.Properties.Resources.Checkbox_OFF;
                            waveBoxes[guiIndex].Image = WaveOff[guiIndex];
                            WriteLine("CSS" + waves[guiIndex].Channel + "XF" + intensityBars[guiIndex].Value.ToString("000"));
                        }
                        break;

                    case Mode.Sequence:
                        // Only a box without a position that has just been checked gets one. Any
                        // other click, such as one that tries to clear an assigned box, sets
                        // Checked back to true, so only btnClear removes positions.
                        if ((seqLabels[guiIndex].Text == "0") && (chkBox.Checked))
                        {
                            chkBox.Image = LightBridge.Properties.Resources.Checkbox_ON;
                            btnOnOff.Enabled = true;
                            _onButtonType = OnButtonType.BLUE_READAY;
                            OnButtonUpdateImage();
                            // Sequence positions are handed out in click order starting at 1.
                            // seqIndex counts the positions given, also those of a loaded preset.
                            seqLabels[guiIndex].Text = (seqIndex + 1).ToString();
                            seqIndex++;
                        }
                        else
                        {
                            chkBox.Checked = true;
                        }
                        break;

                    case Mode.Demo:
                        if ((seqLabels[guiIndex].Text == "0") && (chkBox.Checked))
                        {
                            chkBox.Image = LightBridge.Properties.Resources.Checkbox_ON;
                            btnOnOff.Enabled = true;
                            _onButtonType = OnButtonType.OFF;
                            OnButtonUpdateImage();
                            seqLabels[guiIndex].Text = (seqIndex + 1).ToString();
                            // demoChannels keeps the GUI indices in click order, as the preset
                            // loader does.
                            demoChannels.Add(guiIndex);
                            seqIndex++;
                        }
                        else
                        {
                            chkBox.Checked = true;
                        }
                        break;
                }

                // The picture is set again from the final Checked value and zoomIndex, replacing
                // any picture set in the branches above.
                switch (zoomIndex)
                {
                    case 1:
                        chkBox.Image = chkBox.Checked ? LightBridge.Properties.Resources.Checkbox20x20Selected : LightBridge.Properties.Resources.Checkbox20x20Unselected;
                        break;
                    case 2:
                        chkBox.Image = chkBox.Checked ? LightBridge.Properties.Resources.Checkbox24x24Selected : LightBridge.Properties.Resources.Checkbox24x24Unselected;
                        break;
                    default:
                        chkBox.Image = (chkBox.Checked) ? LightBridge.Properties.Resources.Checkbox_ON : LightBridge.Properties.Resources.Checkbox_OFF;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }
    }
}
