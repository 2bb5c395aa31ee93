/*
 * Resizes and repaints the main window's eight-channel control panel at three zoom levels, and
 * switches the panel in and out of analog mode. The zoomIndex field (0, 1 or 2) is the shared
 * state. The zoom menu handlers step it within that range and then call SmallForm, MidForm or
 * LargeForm, which move and resize every control and pick images sized for that level. The paint
 * handler, the analog mode handler and the two button image helpers also read zoomIndex, so it
 * must be updated before any of them run. Toggling analog mode resets all eight intensity controls
 * to zero and sends per-channel and combined command strings through WriteLine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LightBridge.Properties;

namespace LightBridge
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Draws the wave label for the picture box in white at its top-left corner. The box's Tag
        /// selects the entry in waves, so each wave box needs a Tag that converts to a valid index;
        /// Convert.ToInt32 gives 0 for a null Tag. The font size follows zoomIndex: 8, 10 or 12
        /// points for levels 0, 1 and 2, and 8 points for any other value.
        /// </summary>
        private void pictureBoxWave_Paint(object sender, PaintEventArgs e)
        {
            var index = Convert.ToInt32(((PictureBox) sender).Tag);
            Font font;
            // Level 2 draws the label at y = 3; every other level, including the default, draws it
            // at y = 1.
            switch (zoomIndex)
            {
                case 0:
                    font = new Font("Arial", 8f);
                    e.Graphics.DrawString(waves[index].Label, font, Brushes.White, new Point(2, 1));
                    break;
                case 1:
                    font = new Font("Arial", 10f);
                    e.Graphics.DrawString(waves[index].Label, font, Brushes.White, new Point(2, 1));
                    break;
                case 2:
                    font = new Font("Arial", 12f);
                    e.Graphics.DrawString(waves[index].Label, font, Brushes.White, new Point(2, 3));
                    break;
                default:
                    font = new Font("Arial", 8f);
                    e.Graphics.DrawString(waves[index].Label, font, Brushes.White, new Point(2, 1));
                    break;
            }
            // The font is created on every paint call, so it is disposed once drawing ends. Every
            // branch of the switch, default included, assigns it, so it is never unassigned here.
            font.Dispose();
        }

        /// <summary>
        /// Applies the state of the analog mode checkbox to all eight channels. When checked, the
        /// intensity bars and up-downs are disabled and zeroed, the channel checkboxes are hidden
        /// and the on/off button is hidden. When unchecked, the same controls are re-enabled and
        /// zeroed, the channel checkboxes are shown unticked, the sequence labels are hidden and
        /// the on/off button returns to its OFF state. Neither sender nor e is read, which lets
        /// lblAnalog_Click call it with nulls.
        /// </summary>
        private void chkAnalogMode_Click(object sender, EventArgs e)
        {
            try
            {
                // Both branches loop over indexes 0 to 7, so waveBoxes, WaveOff, intensityBars,
                // intensityUpdowns, channelSelection, waves and, in the second branch, seqLabels
                // must each hold at least eight entries.
                if (chkAnalogMode.Checked)
                {
                    for (var i = 0; i < 8; i++)
                    {
                        // Each wave box takes the matching entry of WaveOff by index.
                        waveBoxes[i].Image = WaveOff[i];

                        intensityBars[i].Enabled = false;
                        // Thumb and checkbox images come in three sizes matching zoomIndex. Level
                        // 0, or any value other than 1 or 2, falls to the 16-pixel default. The
                        // analog checkbox image is assigned on every pass, with the same result
                        // for each i.
                        switch (this.zoomIndex)
                        {
                            case 1:
                                intensityBars[i].ThumbImage = Resources.circle18Grey;
                                chkAnalogMode.Image = Resources.Checkbox20x20Selected;
                                break;
                            case 2:
                                intensityBars[i].ThumbImage = Resources.circle20Grey;
                                chkAnalogMode.Image = Resources.Checkbox24x24Selected;
                                break;
                            default:
                                intensityBars[i].ThumbImage = Resources.circle16Grey;
                                chkAnalogMode.Image = Resources.Checkbox_ON;
                                break;
                        }

                        // Bar and up-down values are zeroed for every channel, whatever they held
                        // before.
                        intensityBars[i].Value = 0;

                        intensityUpdowns[i].Enabled = false;
                        channelSelection[i].Visible = false;
                        intensityUpdowns[i].Value = 0;

                        // Builds a four-character string from 'A', 'N', the wave's Channel
                        // character and a trailing 'N', and passes it to WriteLine. For example, a
                        // Channel of 'C' gives "ANCN". One such line is written per channel, in
                        // index order 0 to 7.
                        WriteLine(new string(new[] {'A', 'N', waves[i].Channel, 'N'}));
                    }

                    // After the eight per-channel lines, one combined line is written. Its fixed
                    // text is joined from eight constant pieces at compile time.
                    WriteLine("CSSASN000" + "BSN000" + "CSN000"
                              + "DSN000" + "ESN000" + "FSN000" + "GSN000" + "HSN000");

                    // The on/off button is hidden in this state rather than disabled; the else
                    // branch makes it visible and enabled again.
                    btnOnOff.Visible = false;
                }
                else
                {
                    for (var i = 0; i < 8; i++)
                    {
                        intensityBars[i].Enabled = true;
                        // Same size selection as in the checked branch, but with the coloured
                        // thumbs and unticked checkbox images, because every channel checkbox is
                        // also cleared in this pass.
                        switch (this.zoomIndex)
                        {
                            case 1:
                                intensityBars[i].ThumbImage = Resources.circle18;
                                chkAnalogMode.Image = Resources.Checkbox20x20Unselected;
                                channelSelection[i].Image = Resources.Checkbox20x20Unselected;
                                break;
                            case 2:
                                intensityBars[i].ThumbImage = Resources.circle20;
                                chkAnalogMode.Image = Resources.Checkbox24x24Unselected;
                                channelSelection[i].Image = Resources.Checkbox24x24Unselected;
                                break;
                            default:
                                intensityBars[i].ThumbImage = Resources.circle16;
                                chkAnalogMode.Image = Resources.Checkbox_OFF;
                                channelSelection[i].Image = Resources.Checkbox_OFF;
                                break;
                        }
                        intensityBars[i].Value = 0;

                        intensityUpdowns[i].Enabled = true;
                        intensityUpdowns[i].Value = 0;
                        channelSelection[i].Visible = true;
                        channelSelection[i].Enabled = true;
                        // Clearing Checked keeps the state in line with the unticked image set
                        // above. The layout methods later pick the checkbox image from Checked, so
                        // the two must agree.
                        channelSelection[i].Checked = false;

                        // Sequence labels are hidden only on leaving analog mode; the checked
                        // branch leaves them as they are.
                        seqLabels[i].Visible = false;

                        // Same four-character pattern as in the checked branch, but ending in 'F'
                        // instead of 'N'.
                        WriteLine(new string(new[] {'A', 'N', waves[i].Channel, 'F'}));
                    }

                    // Combined line written once after the per-channel lines, mirroring the one
                    // sent when analog mode is turned on.
                    WriteLine("CSSAXF000" + "BXF000" + "CXF000"
                              + "DXF000" + "EXF000" + "FXF000" + "GXF000" + "HXF000");

                    btnOnOff.Enabled = true;
                    btnOnOff.Visible = true;
                    // _onButtonType must be set before OnButtonUpdateImage runs, because that
                    // method reads it together with zoomIndex to choose the image and size.
                    this._onButtonType = OnButtonType.OFF;
                    OnButtonUpdateImage();
                }
            }
            catch (Exception ex)
            {
                // An exception whose Message is exactly "com" is swallowed, and any controls
                // already changed earlier in the loop stay as they are. Any other exception is
                // thrown again as a new plain Exception that carries only the message, so the
                // original exception type is not kept.
                if (ex.Message != "com") throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Lets the label act as part of the checkbox. It flips Checked itself and then runs the
        /// same handler, which reads Checked to choose its branch.
        /// </summary>
        private void lblAnalog_Click(object sender, EventArgs e)
        {
            chkAnalogMode.Checked = !chkAnalogMode.Checked;
            chkAnalogMode_Click(null, null);
        }

        /// <summary>
        /// Steps zoomIndex down by one and lays the form out again. At level 0 it returns at once,
        /// so the index never goes below 0. From 2 it goes to 1 and calls MidForm; from 1 it goes
        /// to 0 and calls SmallForm.
        /// </summary>
        private void toolStripMenuItemZoomOut_Click(object sender, EventArgs e)
        {
            if (this.zoomIndex <= 0) return;

            // The index is decremented before the layout method runs because the layout methods
            // call OnButtonUpdateImage and ClearButtonUpdateImage, which read zoomIndex.
            --this.zoomIndex;
            switch (this.zoomIndex)
            {
                case 0:
                    SmallForm();
                    break;
                case 1:
                    MidForm();
                    break;
            }
        }

        /// <summary>
        /// Mirror of zoom out. At level 2 it returns at once, so the index never exceeds 2. From 0
        /// it goes to 1 and calls MidForm; from 1 it goes to 2 and calls LargeForm.
        /// </summary>
        private void toolStripMenuItemZoomIn_Click(object sender, EventArgs e)
        {
            if (this.zoomIndex >= 2) return;

            ++this.zoomIndex;
            switch (this.zoomIndex)
            {
                case 1:
                    MidForm();
                    break;
                case 2:
                    LargeForm();
                    break;
            }
        }

        /// <summary>
        /// Lays out every control for zoom level 0 using fixed pixel positions, sizes and font
        /// sizes. The form is 320 by 274 pixels and the eight channel columns are 37 pixels apart.
        /// </summary>
        private void SmallForm()
        {
            //Size
            this.SuspendLayout();
            base.Width = 320;
            base.Height = 274;

            //ToolStrip
            pnlMenu.Height = 22;
            // The top icon and the four tool strip items use 22-pixel squares, matching the
            // 22-pixel menu panel height set above.
            picTopIcon.Width = 22;
            picTopIcon.Height = 22;
            picTopIcon.Image = Resources.Icon22x22No_Border;

            // Each font is rebuilt from the control's current family with only the size changed,
            // so a family set elsewhere is kept.
            toolStripMenuItemFile.Font = new Font(toolStripMenuItemFile.Font.FontFamily, 9.75f);
            toolStripMenuItemTools.Font = new Font(toolStripMenuItemTools.Font.FontFamily, 9.75f);
            toolStripDropDownButtonMode.Font = new Font(toolStripDropDownButtonMode.Font.FontFamily, 9.75f);
            // The mode drop-down gets a fixed width that scales with the level: 90 here, 108 at
            // level 1 and 135 at level 2.
            toolStripDropDownButtonMode.Width = 90;

            toolStripMenuItemZoomOut.Width = 22;
            toolStripMenuItemZoomOut.Height = 22;
            toolStripMenuItemZoomOut.Image = Resources.Minus;

            toolStripMenuItemZoomIn.Width = 22;
            toolStripMenuItemZoomIn.Height = 22;
            toolStripMenuItemZoomIn.Image = Resources.Plus;

            toolStripMenuItemMinimize.Width = 22;
            toolStripMenuItemMinimize.Height = 22;

            toolStripMenuItemClose.Width = 22;
            toolStripMenuItemClose.Height = 22;

            //Wave bars
            for (var i = 0; i < 8; i++)
            {
                // Column i starts at x = 6 + 37*i, so column 0 is at 6 and column 7 at 265. Column
                // 7's 32-pixel-wide bar ends at 297, just left of lblPercent at 298. The up-down
                // sits 3 pixels further left and is 4 pixels wider; the checkbox is inset 8
                // pixels.
                intensityBars[i].Bounds = new Rectangle(new Point(6 + 37*i, 31), new Size(32, 100));
                // The thumb colour is chosen from pnlBasic.Enabled, not from chkAnalogMode or from
                // the bar's own Enabled flag.
                if (pnlBasic.Enabled)
                {
                    intensityBars[i].ThumbImage = Resources.circle16;
                }
                else
                {
                    intensityBars[i].ThumbImage = Resources.circle16Grey;
                }
                waveBoxes[i].Bounds = new Rectangle(new Point(6 + 37*i, 5), new Size(32, 16));
                intensityUpdowns[i].Bounds = new Rectangle(new Point(3 + 37*i, 137), new Size(36, 20));
                intensityUpdowns[i].Font = new Font(intensityUpdowns[i].Font.FontFamily, 8.25f);
                channelSelection[i].Bounds = new Rectangle(new Point(14 + 37*i, 160), new Size(17, 16));
                // The checkbox image is picked from Checked, so a ticked channel keeps its tick
                // across zoom changes.
                if (channelSelection[i].Checked)
                {
                    channelSelection[i].Image = Resources.Checkbox_ON;
                }
                else
                {
                    channelSelection[i].Image = Resources.Checkbox_OFF;
                }
                seqLabels[i].Location = new Point(32 + 37*i, 163);
                seqLabels[i].Font = new Font(seqLabels[i].Font.FontFamily, 8.25f);
            }
            lblPercent.Location = new Point(298, 141);
            lblPercent.Font = new Font(lblPercent.Font.FontFamily, 8.25f);

            //Demo Form
            pnlDemo.Bounds = new Rectangle(new Point(125, 180), new Size(127, 47));
            // The demo controls take lblPercent's font family, which was just given an 8.25-point
            // font above.
            rdDemoPulse.Font = new Font(lblPercent.Font.FontFamily, 8.25f);
            rdDemoPulse.Location = new Point(3, 3);
            rdDemoRamp.Font = new Font(lblPercent.Font.FontFamily, 8.25f);
            rdDemoRamp.Location = new Point(3, 24);
            lblInterval.Font = new Font(lblPercent.Font.FontFamily, 8.25f);
            lblInterval.Location = new Point(61, 5);
            udDemoInterval.Font = new Font(lblPercent.Font.FontFamily, 8.25f);
            udDemoInterval.Location = new Point(61, 22);
            udDemoInterval.Width = 60;

            //Analog Mode
            chkAnalogMode.Bounds = new Rectangle(new Point(125, 192), new Size(17, 16));
            // The analog checkbox image likewise follows its Checked state, here at the 16-pixel
            // size.
            chkAnalogMode.Image = chkAnalogMode.Checked ? Resources.Checkbox_ON : Resources.Checkbox_OFF;

            lblAnalog.Location = new Point(146, 193);
            lblAnalog.Font = new Font(lblAnalog.Font.FontFamily, 8.25f);

            //On Button
            btnOnOff.Location = new Point(13, 189);
            // Called after the move because the button's image and size depend on zoomIndex, which
            // the zoom handlers have already updated. The same holds for ClearButtonUpdateImage
            // below.
            OnButtonUpdateImage();

            //Clear Button
            btnClear.Location = new Point(55, 189);
            ClearButtonUpdateImage();

            //Info Button
            btnInfo.Location = new Point(275, 185);

            // The close item takes lblAnalog's family at 8.25 points, smaller than the 9.75 points
            // given to the other menu entries.
            toolStripMenuItemClose.Font = new Font(lblAnalog.Font.FontFamily, 8.25f);

            // ResumeLayout applies all the size and position changes made since SuspendLayout.
            this.ResumeLayout();
        }

        /// <summary>
        /// Lays out the form for zoom level 1: 384 by 328 pixels, 26-pixel tool strip items and
        /// columns 44 pixels apart, using the 20x20 checkbox and 18-pixel thumb images.
        /// </summary>
        private void MidForm()
        {
            //Size
            this.SuspendLayout();
            base.Width = 384;
            base.Height = 328;

            //ToolStrip
            pnlMenu.Height = 26;
            picTopIcon.Width = 26;
            picTopIcon.Height = 26;
            picTopIcon.Image = Resources.Icon26x26No_Border;

            toolStripMenuItemFile.Font = new Font(toolStripMenuItemFile.Font.FontFamily, 11.7f);
            toolStripMenuItemTools.Font = new Font(toolStripMenuItemTools.Font.FontFamily, 11.7f);
            toolStripDropDownButtonMode.Font = new Font(toolStripDropDownButtonMode.Font.FontFamily, 11.7f);
            toolStripDropDownButtonMode.Width = 108;

            toolStripMenuItemZoomOut.Width = 26;
            toolStripMenuItemZoomOut.Height = 26;
            toolStripMenuItemZoomOut.Image = Resources.Minus26x26;

            toolStripMenuItemZoomIn.Width = 26;
            toolStripMenuItemZoomIn.Height = 26;
            toolStripMenuItemZoomIn.Image = Resources.Plus26x26;

            toolStripMenuItemMinimize.Width = 26;
            toolStripMenuItemMinimize.Height = 26;

            toolStripMenuItemClose.Width = 26;
            toolStripMenuItemClose.Height = 26;

            //Wave bars
            for (var i = 0; i < 8; i++)
            {
                // Column 7 starts at 8 + 44*7 = 316, and its 38-pixel bar ends at 354, left of
                // lblPercent at 357.
                intensityBars[i].Bounds = new Rectangle(new Point(8 + 44*i, 37), new Size(38, 120));
                if (pnlBasic.Enabled)
                {
                    intensityBars[i].ThumbImage = Resources.circle18;
                }
                else
                {
                    intensityBars[i].ThumbImage = Resources.circle18Grey;
                }
                waveBoxes[i].Bounds = new Rectangle(new Point(8 + 44*i, 6), new Size(38, 19));
                intensityUpdowns[i].Bounds = new Rectangle(new Point(4 + 44*i, 164), new Size(43, 24));
                intensityUpdowns[i].Font = new Font(intensityUpdowns[i].Font.FontFamily, 9.9f);
                // The checkbox is inset 9 pixels from the bar's x and shares the y of the sequence
                // label at 192.
                channelSelection[i].Bounds = new Rectangle(new Point(17 + 44*i, 192), new Size(21, 19));
                if (channelSelection[i].Checked)
                {
                    channelSelection[i].Image = Resources.Checkbox20x20Selected;
                }
                else
                {
                    channelSelection[i].Image = Resources.Checkbox20x20Unselected;
                }
                seqLabels[i].Location = new Point(38 + 44*i, 192);
                seqLabels[i].Font = new Font(seqLabels[i].Font.FontFamily, 9.9f);
            }
            lblPercent.Location = new Point(357, 169);
            lblPercent.Font = new Font(lblPercent.Font.FontFamily, 9.9f);

            //Demo Form
            pnlDemo.Bounds = new Rectangle(new Point(150, 216), new Size(152, 56));
            rdDemoPulse.Font = new Font(lblPercent.Font.FontFamily, 9.9f);
            rdDemoPulse.Location = new Point(4, 4);
            rdDemoRamp.Font = new Font(lblPercent.Font.FontFamily, 9.9f);
            rdDemoRamp.Location = new Point(4, 29);
            lblInterval.Font = new Font(lblPercent.Font.FontFamily, 9.9f);
            lblInterval.Location = new Point(73, 6);
            udDemoInterval.Font = new Font(lblPercent.Font.FontFamily, 9.9f);
            udDemoInterval.Location = new Point(73, 26);
            udDemoInterval.Width = 72;

            //Analog Mode
            chkAnalogMode.Bounds = new Rectangle(new Point(150, 230), new Size(21, 19));
            chkAnalogMode.Image = chkAnalogMode.Checked ? Resources.Checkbox20x20Selected : Resources.Checkbox20x20Unselected;
            lblAnalog.Location = new Point(175, 231);
            lblAnalog.Font = new Font(lblAnalog.Font.FontFamily, 9.9f);

            //On Button
            btnOnOff.Location = new Point(17, 227);
            // Refreshed after the move so the button takes its 40-pixel image and size for level
            // 1.
            OnButtonUpdateImage();

            //Clear Button
            btnClear.Location = new Point(66, 227);
            ClearButtonUpdateImage();

            //Info Button
            btnInfo.Location = new Point(330, 230);

            toolStripMenuItemClose.Font = new Font(lblAnalog.Font.FontFamily, 9.9f);

            this.ResumeLayout();
        }

        /// <summary>
        /// Lays out the form for zoom level 2: 480 by 410 pixels, 32-pixel tool strip items and
        /// columns 55 pixels apart, using the 24x24 checkbox and 20-pixel thumb images.
        /// </summary>
        private void LargeForm()
        {
            //Size
            this.SuspendLayout();
            base.Width = 480;
            base.Height = 410;

            //ToolStrip
            pnlMenu.Height = 32;
            picTopIcon.Width = 32;
            picTopIcon.Height = 32;
            picTopIcon.Image = Resources.NoBorder32x32;

            toolStripMenuItemFile.Font = new Font(toolStripMenuItemFile.Font.FontFamily, 14.6f);
            toolStripMenuItemTools.Font = new Font(toolStripMenuItemTools.Font.FontFamily, 14.6f);
            toolStripDropDownButtonMode.Font = new Font(toolStripDropDownButtonMode.Font.FontFamily, 14.6f);
            toolStripDropDownButtonMode.Width = 135;

            toolStripMenuItemZoomOut.Width = 32;
            toolStripMenuItemZoomOut.Height = 32;
            toolStripMenuItemZoomOut.Image = Resources.Minus32x32;

            toolStripMenuItemZoomIn.Width = 32;
            toolStripMenuItemZoomIn.Height = 32;
            toolStripMenuItemZoomIn.Image = Resources.Plus32x32;

            toolStripMenuItemMinimize.Width = 32;
            toolStripMenuItemMinimize.Height = 32;

            toolStripMenuItemClose.Width = 32;
            toolStripMenuItemClose.Height = 32;

            //Wave bars
            for (var i = 0; i < 8; i++)
            {
                // Column 7's bar starts at 9 + 55*7 = 394 and ends at 442, left of lblPercent at
                // 447.
                intensityBars[i].Bounds = new Rectangle(new Point(9 + 55*i, 55), new Size(48, 145));
                if (pnlBasic.Enabled)
                {
                    intensityBars[i].ThumbImage = Resources.circle20;
                }
                else
                {
                    intensityBars[i].ThumbImage = Resources.circle20Grey;
                }

                // Here the wave box starts at 6 + 55*i, 3 pixels left of its bar. In the two
                // smaller layouts, bar and wave box share the same x.
                waveBoxes[i].Bounds = new Rectangle(new Point(6 + 55*i, 8), new Size(48, 24));
                intensityUpdowns[i].Bounds = new Rectangle(new Point(5 + 55*i, 208), new Size(54, 30));
                intensityUpdowns[i].Font = new Font(intensityUpdowns[i].Font.FontFamily, 12.375f);
                channelSelection[i].Bounds = new Rectangle(new Point(21 + 55*i, 238), new Size(25, 24));
                if (channelSelection[i].Checked)
                {
                    channelSelection[i].Image = Resources.Checkbox24x24Selected;
                }
                else
                {
                    channelSelection[i].Image = Resources.Checkbox24x24Unselected;
                }
                seqLabels[i].Location = new Point(48 + 55*i, 240);
                seqLabels[i].Font = new Font(seqLabels[i].Font.FontFamily, 12.375f);
            }
            lblPercent.Location = new Point(447, 211);
            lblPercent.Font = new Font(lblPercent.Font.FontFamily, 12.375f);

            //Demo Form
            pnlDemo.Bounds = new Rectangle(new Point(187, 270), new Size(190, 71));
            rdDemoPulse.Font = new Font(lblPercent.Font.FontFamily, 12.375f);
            rdDemoPulse.Location = new Point(5, 5);
            rdDemoRamp.Font = new Font(lblPercent.Font.FontFamily, 12.375f);
            rdDemoRamp.Location = new Point(5, 36);
            lblInterval.Font = new Font(lblPercent.Font.FontFamily, 12.375f);
            lblInterval.Location = new Point(91, 6);
            udDemoInterval.Font = new Font(lblPercent.Font.FontFamily, 12.375f);
            udDemoInterval.Location = new Point(91, 33);
            udDemoInterval.Width = 90;

            //Analog Mode
            chkAnalogMode.Bounds = new Rectangle(new Point(187, 288), new Size(25, 24));
            chkAnalogMode.Image = chkAnalogMode.Checked ? Resources.Checkbox24x24Selected : Resources.Checkbox24x24Unselected;
            lblAnalog.Location = new Point(219, 290);
            lblAnalog.Font = new Font(lblAnalog.Font.FontFamily, 12.375f);

            //On Button
            btnOnOff.Location = new Point(20, 284);
            OnButtonUpdateImage();

            //Clear Button
            btnClear.Location = new Point(83, 284);
            ClearButtonUpdateImage();

            //Info Button
            btnInfo.Location = new Point(413, 290);

            toolStripMenuItemClose.Font = new Font(lblAnalog.Font.FontFamily, 12.375f);

            this.ResumeLayout();
        }

        /// <summary>
        /// Sets btnOnOff's image and square size from two inputs. _onButtonType picks the picture
        /// set, and zoomIndex picks the size: 32, 40 or 48 pixels for levels 0, 1 and 2. For
        /// example, ON at level 1 gives ON40x40 and a 40 by 40 button. A zoomIndex other than 1 or
        /// 2 takes the 32-pixel default, and a button type not listed here leaves the button
        /// unchanged.
        /// </summary>
        private void OnButtonUpdateImage()
        {
            switch (this._onButtonType)
            {
                case OnButtonType.OFF:
                    switch (this.zoomIndex)
                    {
                        case 1:
                            this.btnOnOff.Image = Resources.OFF40x40;
                            this.btnOnOff.Size = new Size(40, 40);
                            break;
                        case 2:
                            this.btnOnOff.Image = Resources.OFF48x48;
                            this.btnOnOff.Size = new Size(48, 48);
                            break;
                        default:
                            this.btnOnOff.Image = Resources.OFF32x32;
                            this.btnOnOff.Size = new Size(32, 32);
                            break;
                    }
                    break;
                case OnButtonType.ON:
                    switch (this.zoomIndex)
                    {
                        case 1:
                            this.btnOnOff.Image = Resources.ON40x40;
                            this.btnOnOff.Size = new Size(40, 40);
                            break;
                        case 2:
                            this.btnOnOff.Image = Resources.ON48x48;
                            this.btnOnOff.Size = new Size(48, 48);
                            break;
                        default:
                            this.btnOnOff.Image = Resources.ON32x32;
                            this.btnOnOff.Size = new Size(32, 32);
                            break;
                    }
                    break;
                case OnButtonType.BLACK_READY:
                    switch (this.zoomIndex)
                    {
                        case 1:
                            this.btnOnOff.Image = Resources.ReadyBlack40x40;
                            this.btnOnOff.Size = new Size(40, 40);
                            break;
                        case 2:
                            this.btnOnOff.Image = Resources.ReadyBlack48x48;
                            this.btnOnOff.Size = new Size(48, 48);
                            break;
                        default:
                            this.btnOnOff.Image = Resources.READYBLACK32x32;
                            this.btnOnOff.Size = new Size(32, 32);
                            break;
                    }
                    break;
                case OnButtonType.BLUE_READAY:
                    switch (this.zoomIndex)
                    {
                        case 1:
                            this.btnOnOff.Image = Resources.Ready40x40;
                            this.btnOnOff.Size = new Size(40, 40);
                            break;
                        case 2:
                            this.btnOnOff.Image = Resources.Ready48x48;
                            this.btnOnOff.Size = new Size(48, 48);
                            break;
                        default:
                            this.btnOnOff.Image = Resources.READY32x32;
                            this.btnOnOff.Size = new Size(32, 32);
                            break;
                    }
                    break;
                case OnButtonType.STOP:
                    switch (this.zoomIndex)
                    {
                        case 1:
                            this.btnOnOff.Image = Resources.STOP40x40;
                            this.btnOnOff.Size = new Size(40, 40);
                            break;
                        case 2:
                            this.btnOnOff.Image = Resources.Stop48x48;
                            this.btnOnOff.Size = new Size(48, 48);
                            break;
                        default:
                            this.btnOnOff.Image = Resources.STOP32x32;
                            this.btnOnOff.Size = new Size(32, 32);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the clear button to the same 32, 40 or 48 pixel square as btnOnOff for the current
        /// zoomIndex, so both buttons scale together.
        /// </summary>
        private void ClearButtonUpdateImage()
        {
            switch (this.zoomIndex)
            {
                case 1:
                    this.btnClear.Image = Resources.ClearBlue40x40;
                    this.btnClear.Size = new Size(40, 40);
                    break;
                case 2:
                    this.btnClear.Image = Resources.ClearBlue48x48;
                    this.btnClear.Size = new Size(48, 48);
                    break;
                default:
                    this.btnClear.Image = Resources.CLEAR32x32;
                    this.btnClear.Size = new Size(32, 32);
                    break;
            }
        }

        /// <summary>
        /// When disposing is true, disposes the components container if one was created. In every
        /// case it then lets the base Form release its window and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
