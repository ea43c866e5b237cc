/*
 * Runs a PowerShell query against one WMI class and turns the text output into a trimmed value or
 * a list of values. The caller picks a predefined WmiClass, whose IsLongRequest flag sets the
 * duration given to the base launcher. GetValue or GetValuesArray then builds a Get-CimInstance
 * expression with GetCmdletQuery, runs it through RunUtil and strips the line breaks from the
 * result. A launcher holds only its WmiClass, so one instance can serve any number of property
 * queries on that class.
 */
using Common.Utils;
using log4net;
using System;
using System.Linq;
using System.Reflection;

namespace Common.Windows.Utils
{
    public class PowerShellLauncher : UtilLauncherBase
    {
        #region Private Members
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly char[] trimChars = new char[] { '\n', '\r' };
        private readonly WmiClass wmiClass;
        #endregion

        #region WmiClasses
        /// <summary>
        /// The constructor is private, so code outside this class can use only the eight predefined
        /// instances below. Name goes verbatim into the query.
        /// </summary>
        public class WmiClass
        {
            #region Predefined values
            public static readonly WmiClass Win32_ComputerSystem = new WmiClass("Win32_ComputerSystem");
            public static readonly WmiClass Win32_OperatingSystem = new WmiClass("Win32_OperatingSystem");
            public static readonly WmiClass Win32_OptionalFeature = new WmiClass("Win32_OptionalFeature");
            public static readonly WmiClass Win32_PerfFormattedData_Counters_ProcessorInformation = new WmiClass("Win32_PerfFormattedData_Counters_ProcessorInformation");
            public static readonly WmiClass Win32_Processor = new WmiClass("Win32_Processor");
            public static readonly WmiClass Win32_Product = new WmiClass("Win32_Product", isLongRequest: true);
            public static readonly WmiClass Win32_SoundDevice = new WmiClass("Win32_SoundDevice");
            public static readonly WmiClass Win32_VideoController = new WmiClass("Win32_VideoController");
            #endregion

            #region Properties
            public string Name { get; private set; }
            /// <summary>
            /// Needs more time to execute, example Win32_Product.
            /// </summary>
            public bool IsLongRequest { get; private set; }
            #endregion

            #region Constructor
            private WmiClass(string name, bool isLongRequest = false)
            {
                Name = name;
                IsLongRequest = isLongRequest;
            }
            #endregion
        }
        #endregion
        #region Constructors
        /// <summary>
        /// A long request such as Win32_Product passes 10000 as the base constructor's second
        /// argument instead of 1000.
        /// </summary>
        public PowerShellLauncher(WmiClass wmiClass) : base("powershell.exe", (!wmiClass.IsLongRequest ? 1000 : 10000))
        {
            this.wmiClass = wmiClass;
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Returns an empty string, so queries go through GetValue and GetValuesArray.
        /// </summary>
        public override string GetOutputString() { return string.Empty; } 
        #endregion

        #region Public Methods
        public string GetValue(string property)
        {
            string output = RunUtil(GetCmdletQuery(property));
            try
            {
                // Trimming strips only carriage returns and newlines at both ends, so "Intel
                // Core\r\n" becomes "Intel Core" and spaces are kept. Null output gives an empty
                // string.
                return output?.Trim(trimChars) ?? string.Empty;
            }
            catch (Exception e)
            {
                log.Warn($"GetValue error. Output: '{output}'.", e);
            }
            return string.Empty;
        }

        public string[] GetValuesArray(string property, string filter = null)
        {
            string output = RunUtil(GetCmdletQuery(property, filter));
            try
            {
                // Splits the output on newlines, trims each piece and drops the empty ones, so
                // "A\r\nB\r\n\r\n" yields ["A", "B"]. Null output gives an empty array.
                return output?.Split('\n').Select(v => v.Trim(trimChars)).Where(v => !string.IsNullOrEmpty(v)).ToArray() ?? new string[0];
            }
            catch (Exception e)
            {
                log.Warn($"GetValuesArray error. Output: '{output}'.", e);
            }
            return new string[0];
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Constructs the powershell query from provided params,
        /// e.g. "(Get-CimInstance Win32_VideoController).Name"
        /// </summary>
        /// <param name="property"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private string GetCmdletQuery(string property, string filter = null)
        {
            // The filter is inserted verbatim after Where-Object, so Win32_Product with property
            // Caption and filter "Caption -like 'X*'" gives "(Get-CimInstance Win32_Product |
            // Where-Object Caption -like 'X*').Caption". An empty filter leaves out the pipe.
            return $"(Get-CimInstance {wmiClass.Name}" + (!string.IsNullOrEmpty(filter) ? $" | Where-Object {filter}" : "") + $").{property}";
        }

        #endregion
    }
}
