using System;
using System.Reflection;

namespace ZenroZo
{
    /// <summary>
    /// The product name, and the scanner API named by the Device setting.
    /// </summary>
    class AppDetails
    {
        private string device = string.Empty;

        public string getappname()
        {
            return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(AppDetails).Assembly, typeof(AssemblyProductAttribute))).Product;
        }

        /// <summary>
        /// Takes the Device setting, such as "DCC TS-230=DCC".
        /// </summary>
        public void scandevice(string device)
        {
            this.device = device;
        }

        /// <summary>
        /// The API is the text after the '=': "DCC TS-230=DCC" gives "DCC".
        /// </summary>
        public string getapilist()
        {
            return device.Substring(device.IndexOf('=') + 1).Trim();
        }
    }
}
