namespace Calrelio.ServiceModel.Types.Admin
{
    /// <summary>
    /// Installer colour keys grouped by control; the values are implicit, so insert new keys only
    /// at the end.
    /// </summary>
    public enum ColorSchemeType
    {
        BrowseButtonEnableBorderColor,
        BrowseButtonEnableColor,
        BrowseButtonTextColor,
        BrowseButtonMouseClickBorderColor,
        BrowseButtonMouseClickColor,
        BrowseButtonMouseOverBackColor,
        BrowseButtonMouseOverBorderColor,

        CheckBoxTermsBackColor,
        CheckBoxTermsBorderColor,
        CheckBoxTermsCheckedBackColor,
        CheckBoxTermsCheckedBorderColor,
        CheckBoxTermsMouseOverBackColor,
        CheckBoxTermsCheckmarkColor,

        ContinueButtonDisableColor,
        ContinueButtonEnableBorderColor,
        ContinueButtonEnableColor,
        ContinueButtonMouseClickBorderColor,
        ContinueButtonMouseClickColor,
        ContinueButtonMouseOverBorderColor,
        ContinueButtonMouseOverColor,
        ContinueButtonTextColor,

        CustomSettingsCheckBoxBackColor,
        CustomSettingsCheckBoxCheckedBackColor,
        CustomSettingsCheckBoxCheckmarkColor,
        CustomSettingsCheckBoxMouseOverBackColor,
        CustomSettingsTextColor,


        /// <summary>
        /// This group lists Text before Enable, unlike the other buttons.
        /// </summary>
        HelpButtonTextColor,
        HelpButtonEnableColor,
        HelpButtonEnableBorderColor,
        HelpButtonMouseOverColor,
        HelpButtonMouseOverBorderColor,
        HelpButtonMouseClickColor,
        HelpButtonMouseClickBorderColor,

        InstallationPathBackColor,
        InstallationPathBorderColor,
        InstallationPathTextColor,

        ProgressAppTitleTextColor,
        ProgressBarBorderColor,
        ProgressBarColor,
        ProgressBarTextColor,
        ProgressDownloadSpeedTextColor,

        TermsLinkActiveTextColor,
        TermsLinkTextColor,
        TermsLinkVisitedTextColor,

        WindowBackColor,
        WindowCloseButtonColor,
        WindowCloseButtonMouseClickColor,
        WindowCloseButtonMouseOverColor,
        WindowTextColor
    }
}
