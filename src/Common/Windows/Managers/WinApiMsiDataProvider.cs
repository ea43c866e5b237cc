using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Common.Interfaces;
using log4net;

namespace Common.Windows.Managers
{
    /// <summary>
    /// Reads an installed product's data from the Windows Installer (msi.dll), finding the product by its name on each call.
    /// </summary>
    public class WinApiMsiDataProvider : IInstallerDataProvider
    {
        #region Private Members
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int ERROR_SUCCESS = 0;
        private readonly string productName;

        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        private static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);

        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        private static extern int MsiGetProductInfo(string product, string property, StringBuilder value, ref int valueSize);
        #endregion

        #region Constructors
        public WinApiMsiDataProvider(string productName)
        {
            this.productName = productName;
        }
        #endregion

        #region Public Properties
        public bool IsProductInstalled => ProductCode != null;

        /// <summary>
        /// Not used by the programs.
        /// </summary>
        public string PackedGuid => throw new NotSupportedException();

        public Guid ProductGuid => ProductCode != null ? new Guid(ProductCode) : Guid.Empty;
        #endregion

        #region Public Methods
        /// <summary>
        /// Not used by the programs.
        /// </summary>
        public bool FixRepairFunction()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// An installed product's property (e.g. "InstallLocation", "VersionString"); null when the product isn't installed
        /// or the installer can't give the property.
        /// </summary>
        public string GetPropertyValue(string property)
        {
            string productCode = ProductCode;
            return productCode != null ? GetProductInfo(productCode, property) : null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The code of the first installed product named productName, or null.
        /// </summary>
        private string ProductCode
        {
            get
            {
                var productCode = new StringBuilder(39);
                for (int i = 0; MsiEnumProducts(i, productCode) == ERROR_SUCCESS; i++)
                {
                    if (GetProductInfo(productCode.ToString(), "ProductName") == productName)
                    {
                        return productCode.ToString();
                    }
                }
                return null;
            }
        }

        private static string GetProductInfo(string productCode, string property)
        {
            var value = new StringBuilder(1024);
            int size = value.Capacity;
            int result = MsiGetProductInfo(productCode, property, value, ref size);
            if (result != ERROR_SUCCESS)
            {
                log.Warn($"Can't get '{property}' of the product {productCode}: error {result}");
                return null;
            }
            return value.ToString();
        }
        #endregion
    }
}
