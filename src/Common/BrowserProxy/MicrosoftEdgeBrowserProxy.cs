/*
 * Browser proxy for the Microsoft Edge brand that hands its brand and executable path to
 * BrowserProxyBase and reports no installed extensions.
 */
using System.Collections.Generic;
using Common.Objects;

namespace Common.BrowserProxy
{
    public class MicrosoftEdgeBrowserProxy : BrowserProxyBase
    {
        #region Constructor

        public MicrosoftEdgeBrowserProxy(BrowserBrand brand, string executablePath) : base(brand, executablePath) { }

        #endregion

        #region Public methods

        public override List<string> GetInstalledExtensions()
        {
            // A new empty list is returned on each call, never null.
            return new List<string>();
        }

        #endregion
    }
}
