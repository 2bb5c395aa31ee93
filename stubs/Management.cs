// Stand-in for Windows' device queries (WMI, System.Management), which Mono does not provide.
// The devices are files in one folder, named by the environment variable STUB_DEVICES, else
// "stub-devices" under the temporary folder: one file a device, Key=Value lines, Class= the WMI
// class and the other keys its properties. "SELECT * FROM X" lists the devices whose Class is X.
// Like a WMI query, each query takes about 100 ms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.Management
{
	public class ManagementObjectSearcher : IDisposable
	{
		private readonly string className;

		public ManagementObjectSearcher(string queryString)
		{
			className = queryString.Substring(queryString.LastIndexOf(' ') + 1).Trim();
		}

		public static string DeviceFolder
		{
			get { return Environment.GetEnvironmentVariable("STUB_DEVICES") ?? Path.Combine(Path.GetTempPath(), "stub-devices"); }
		}

		public ManagementObjectCollection Get()
		{
			Thread.Sleep(100);
			var found = new List<ManagementBaseObject>();
			if (Directory.Exists(DeviceFolder))
			{
				foreach (string file in Directory.GetFiles(DeviceFolder))
				{
					var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
					try
					{
						foreach (string line in File.ReadAllLines(file))
						{
							int equals = line.IndexOf('=');
							if (equals > 0)
								properties[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
						}
					}
					catch (IOException)
					{
						continue; // a device that went away while it was read
					}
					object deviceClass;
					if (properties.TryGetValue("Class", out deviceClass) && string.Equals((string)deviceClass, className, StringComparison.OrdinalIgnoreCase))
						found.Add(new ManagementBaseObject(properties));
				}
			}
			return new ManagementObjectCollection(found);
		}

		public void Dispose()
		{
		}
	}

	public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>, IDisposable
	{
		private readonly List<ManagementBaseObject> objects;

		internal ManagementObjectCollection(List<ManagementBaseObject> objects)
		{
			this.objects = objects;
		}

		public IEnumerator<ManagementBaseObject> GetEnumerator()
		{
			return objects.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
		}
	}

	public class ManagementBaseObject
	{
		private readonly Dictionary<string, object> properties;

		internal ManagementBaseObject(Dictionary<string, object> properties)
		{
			this.properties = properties;
		}

		public object this[string propertyName]
		{
			get { return GetPropertyValue(propertyName); }
		}

		public object GetPropertyValue(string propertyName)
		{
			object value;
			return properties.TryGetValue(propertyName, out value) ? value : null;
		}
	}
}
