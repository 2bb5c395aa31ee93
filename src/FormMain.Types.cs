/*
 * Nested helper types for the main form: a read-only holder of three USB device strings, enums for
 * USB link state, output mode and demo pattern, and a Preset value grouping a mode, demo pattern
 * and two per-slot arrays.
 */
using System;
using System.Windows.Forms;
using System.Management;

using Fenvenor.DFU;
using LightBridge.Properties;

namespace LightBridge
{
	public partial class FormMain : Form
	{
		private class USBDeviceInfo
		{
			public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
			{
				this.DeviceID = deviceID;
				this.PnpDeviceID = pnpDeviceID;
				this.Description = description;
			}

			public string DeviceID { get; private set; }

			public string PnpDeviceID { get; private set; }
			public string Description { get; private set; }

		}

		public enum UsbState
		{
			Unknown,
			Off,
			Com,
			Boot
		}
		public enum Mode
		{
			Standard,
			Analogue,
			Sequence,
			Demo
		}
		public struct Preset
		{
			public Mode mode;
			public Decimal[] Intensity;
			public int[] SeqSel;
			public DemoMode demoMode;

			/// <summary>
			/// Only this constructor allocates the two eight-entry arrays; a default Preset leaves
			/// both null.
			/// </summary>
			public Preset(Mode m)
			{
				mode = m;
				Intensity = new Decimal[8];
				SeqSel = new int[8];
				demoMode = DemoMode.Pulse;
			}
		}

		public enum DemoMode
		{
			Pulse,
			Ramp
		}
	}
}
