// Stands in for the Unity engine: SystemInfo. It reports this machine (processor count and
// memory) and a device id that stays the same between runs on it.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        private static string s_DeviceId;

        public static int processorCount { get { return Environment.ProcessorCount; } }

        /// <summary>The machine's memory in megabytes.</summary>
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_DeviceId == null)
                {
                    string machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "";
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + machineId));
                    s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_DeviceId;
            }
        }

        public static string operatingSystem { get { return "Android OS 9 / API-28"; } }
    }
}
