/*
 * Borderless dialog form that shows a caption and message with one or two result buttons, an
 * optional help button and an optional system sound. The static SetupAll stores an icon and color
 * scheme shared by every later instance. The icon is read in the constructor and the colors in
 * OnLoad, so SetupAll must run before construction for the icon to apply. Each result button and
 * the close button run CloseWithResult, which copies the clicked button's DialogResult onto the
 * form and closes it. A left-button press on the caption moves the window through the system API
 * bridge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using Common.Extensions;
using Common.Interfaces;
using Common.Windows.Utils;
using Downloader.Extensions;
using log4net;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Api30;

namespace Downloader
{
    public class CustomMessageBox : Form
    {
        /// <summary>
        /// Chooses which SystemSounds entry plays when the box loads.
        /// </summary>
        public enum Sound
        {
            None,
            Beep,
            Hand,
            Question,
            Exclamation,
            Asterisk
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by all instances and set only through SetupAll; while null, the designer's
        /// resource icon stays.
        /// </summary>
        private static Image icon;
        /// <summary>
        /// Shared color scheme read by UpdateColorScheme on each load; while null, the designer
        /// colors are kept.
        /// </summary>
        private static SourceSettingsData30 sourceSettings;
        /// <summary>
        /// Null for Sound.None, and OnLoad plays it only when it is not null.
        /// </summary>
        private readonly SystemSound systemSound;
        private readonly ISystemApiBridge winApi = new WinApiBridge();

        public CustomMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overload without a help button, with Asterisk as the default sound; leaving refuseButton
        /// null gives a single-button box.
        /// </summary>
        public CustomMessageBox(string text, string caption, KeyValuePair<string, DialogResult> acceptButton, KeyValuePair<string, DialogResult>? refuseButton = null,
            Sound sound = Sound.Asterisk) : this(text, caption, acceptButton, refuseButton, sound, null)
        { }

        /// <summary>
        /// Chains to the parameterless constructor first, so the designer controls exist before
        /// their text and results are overwritten here.
        /// </summary>
        public CustomMessageBox(string text, string caption, KeyValuePair<string, DialogResult> acceptButton, KeyValuePair<string, DialogResult>? refuseButton,
            Sound sound, Action helpButtonAction) : this()
        {
            this.caption.Text = caption;
            this.text.Text = text;

            customButtonAccept.Text = acceptButton.Key;
            customButtonAccept.DialogResult = acceptButton.Value;

            // The discard arm covers None and any undefined enum value, leaving no sound.
            systemSound = sound switch
            {
                Sound.Beep => SystemSounds.Beep,
                Sound.Hand => SystemSounds.Hand,
                Sound.Question => SystemSounds.Question,
                Sound.Exclamation => SystemSounds.Exclamation,
                Sound.Asterisk => SystemSounds.Asterisk,
                _ => null
            };

            if (refuseButton.HasValue)
            {
                customButtonRefuse.Text = refuseButton.Value.Key;
                customButtonRefuse.DialogResult = refuseButton.Value.Value;
            }
            else
            {
                // With no refuse button, the accept button takes the refuse button's slot at the
                // right edge, for example moving from (250,115) to (350,115), and the refuse
                // button is hidden.
                customButtonAccept.Location = new Point(customButtonRefuse.Location.X, customButtonRefuse.Location.Y);
                customButtonRefuse.Visible = false;
            }

            if (icon != null)
                pictureBoxIcon.Image = icon;

            if (helpButtonAction != null)
            {
                customButtonHelp.Visible = true;
                // This is the only handler the help button gets, so clicking it runs the action
                // but does not close the form or set a result.
                customButtonHelp.Click += (s, e) => { helpButtonAction.Invoke(); };
            }

            log.Debug($"Message to user: '{text}'");
        }

        /// <summary>
        /// A null argument keeps the value stored before, so a call can update only the icon or
        /// only the colors; neither can be cleared back to null this way.
        /// </summary>
        public static void SetupAll(SourceSettingsData30 sourceSettingsData = null, Image windowIcon = null)
        {
            sourceSettings = sourceSettingsData ?? sourceSettings;
            icon = windowIcon ?? icon;
        }

        #region Event handlers redefinition

        protected override void OnLoad(EventArgs e)
        {
            if (Owner != null)
            {
                // The box takes the owner's window state; when the owner is minimized, the box
                // centres on the screen instead of on the owner.
                WindowState = Owner.WindowState;

                if (WindowState == FormWindowState.Minimized)
                    StartPosition = FormStartPosition.CenterScreen; //custom CenterParent

                // This runs only when an owner exists, because it needs the owner's handle.
                winApi.FlashWindowTrayIconWhileInBackground(Owner.Handle);
            }
            
            // Colors and sound are applied before base.OnLoad raises the Load event, so Load
            // subscribers already see the themed form.
            UpdateColorScheme();
            systemSound?.Play();

            base.OnLoad(e);
        }

        #endregion

        #region Event handlers

        private void CloseWithResult(object sender, EventArgs e)
        {
            // Only a Controls.CustomButton sender copies its DialogResult; any other sender leaves
            // the form's current DialogResult as it is before closing.
            if (sender is Controls.CustomButton customButton)
                DialogResult = customButton.DialogResult;

            log.Debug($"For message '{text.Text}', user selected option '{DialogResult}'");
            Close();
        }

        private void MoveWindow(object sender, MouseEventArgs e)
        {
            // Only the left button starts a move; the form has no border, so the caption serves as
            // the drag handle and the bridge moves the window by its handle.
            if (e.Button == MouseButtons.Left) winApi.MoveWindow(Handle);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each color falls back to the control's current value when TryGetColor gives null, so a
        /// partial scheme changes only the entries it defines. All updates run inside SafeInvoke.
        /// </summary>
        private void UpdateColorScheme()
        {
            if (sourceSettings == null)
                return;

            this.SafeInvoke(() =>
            {
                // The static field is read into a local once, so every assignment below uses the
                // same settings object even if SetupAll replaces it meanwhile.
                var settings = sourceSettings;

                BackColor = settings.TryGetColor(ColorSchemeType.WindowBackColor) ?? BackColor;

                customCloseButton.ActiveColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonColor) ?? customCloseButton.ActiveColor;
                customCloseButton.MouseOverColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonMouseOverColor) ?? customCloseButton.MouseOverColor;
                customCloseButton.MouseClickColor = settings.TryGetColor(ColorSchemeType.WindowCloseButtonMouseClickColor) ?? customCloseButton.MouseClickColor;

                customButtonHelp.ForeColor = settings.TryGetColor(ColorSchemeType.HelpButtonTextColor) ?? customButtonHelp.ForeColor;
                customButtonHelp.EnableColor = settings.TryGetColor(ColorSchemeType.HelpButtonEnableColor) ?? customButtonHelp.EnableColor;
                customButtonHelp.EnableBorderColor = settings.TryGetColor(ColorSchemeType.HelpButtonEnableBorderColor) ?? customButtonHelp.EnableBorderColor;
                customButtonHelp.MouseOverBackColor = settings.TryGetColor(ColorSchemeType.HelpButtonMouseOverColor) ?? customButtonHelp.MouseOverBackColor;
                customButtonHelp.MouseOverBorderColor = settings.TryGetColor(ColorSchemeType.HelpButtonMouseOverBorderColor) ?? customButtonHelp.MouseOverBorderColor;
                customButtonHelp.MouseClickBackColor = settings.TryGetColor(ColorSchemeType.HelpButtonMouseClickColor) ?? customButtonHelp.MouseClickBackColor;
                customButtonHelp.MouseClickBorderColor = settings.TryGetColor(ColorSchemeType.HelpButtonMouseClickBorderColor) ?? customButtonHelp.MouseClickBorderColor;

                customButtonAccept.ForeColor = settings.TryGetColor(ColorSchemeType.ContinueButtonTextColor) ?? customButtonAccept.ForeColor;
                customButtonAccept.DisableColor = settings.TryGetColor(ColorSchemeType.ContinueButtonDisableColor) ?? customButtonAccept.DisableColor;
                customButtonAccept.EnableColor = settings.TryGetColor(ColorSchemeType.ContinueButtonEnableColor) ?? customButtonAccept.EnableColor;
                customButtonAccept.EnableBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonEnableBorderColor) ?? customButtonAccept.EnableBorderColor;
                customButtonAccept.MouseOverBackColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverColor) ?? customButtonAccept.MouseOverBackColor;
                customButtonAccept.MouseOverBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverBorderColor) ?? customButtonAccept.MouseOverBorderColor;
                customButtonAccept.MouseClickBackColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickColor) ?? customButtonAccept.MouseClickBackColor;
                customButtonAccept.MouseClickBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickBorderColor) ?? customButtonAccept.MouseClickBorderColor;

                // The refuse button reads the same Continue entries as the accept button, so both
                // buttons look alike.
                customButtonRefuse.ForeColor = settings.TryGetColor(ColorSchemeType.ContinueButtonTextColor) ?? customButtonRefuse.ForeColor;
                customButtonRefuse.DisableColor = settings.TryGetColor(ColorSchemeType.ContinueButtonDisableColor) ?? customButtonRefuse.DisableColor;
                customButtonRefuse.EnableColor = settings.TryGetColor(ColorSchemeType.ContinueButtonEnableColor) ?? customButtonRefuse.EnableColor;
                customButtonRefuse.EnableBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonEnableBorderColor) ?? customButtonRefuse.EnableBorderColor;
                customButtonRefuse.MouseOverBackColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverColor) ?? customButtonRefuse.MouseOverBackColor;
                customButtonRefuse.MouseOverBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseOverBorderColor) ?? customButtonRefuse.MouseOverBorderColor;
                customButtonRefuse.MouseClickBackColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickColor) ?? customButtonRefuse.MouseClickBackColor;
                customButtonRefuse.MouseClickBorderColor = settings.TryGetColor(ColorSchemeType.ContinueButtonMouseClickBorderColor) ?? customButtonRefuse.MouseClickBorderColor;
            });
        }

        #endregion

        #region Disposing

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call (disposing true), not on
            // the finalizer path.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Controls.CustomCloseButton customCloseButton;
        private PictureBox pictureBoxIcon;
        private Label caption;
        private Label text;
        private Controls.CustomButton customButtonAccept;
        private Controls.CustomButton customButtonRefuse;
        private Controls.CustomButton customButtonHelp;

        /// <summary>
        /// Designer layout with a 450x150 borderless client area, accept button at (250,115) and
        /// refuse button at (350,115). AcceptButton and CancelButton map Enter to the accept button
        /// and Escape to the refuse button, and the help button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            customCloseButton = new Controls.CustomCloseButton();
            pictureBoxIcon = new PictureBox();
            caption = new Label();
            text = new Label();
            customButtonAccept = new Controls.CustomButton();
            customButtonRefuse = new Controls.CustomButton();
            customButtonHelp = new Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize) pictureBoxIcon).BeginInit();
            SuspendLayout();
            // 
            // customCloseButton
            // 
            customCloseButton.ActiveColor = Color.FromArgb(68, 68, 68);
            customCloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            customCloseButton.DialogResult = DialogResult.Cancel;
            customCloseButton.LineWidth = 3F;
            customCloseButton.Location = new Point(425, 6);
            customCloseButton.MouseClickColor = Color.FromArgb(192, 41, 213);
            customCloseButton.MouseOverColor = Color.FromArgb(244, 123, 34);
            customCloseButton.Name = "customCloseButton";
            customCloseButton.Size = new Size(15, 15);
            customCloseButton.TabIndex = 5;
            customCloseButton.TabStop = false;
            customCloseButton.UseVisualStyleBackColor = true;
            customCloseButton.Click += CloseWithResult;
            // 
            // pictureBoxIcon
            // 
            pictureBoxIcon.Image = Properties.Resources.icon;
            pictureBoxIcon.Location = new Point(10, 4);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(20, 20);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxIcon.TabIndex = 6;
            pictureBoxIcon.TabStop = false;
            // 
            // caption
            // 
            caption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            caption.Font = new Font("Arial", 9.6F);
            caption.ForeColor = Color.White;
            caption.Location = new Point(35, 4);
            caption.Name = "caption";
            caption.Size = new Size(380, 20);
            caption.TabIndex = 7;
            caption.Text = "Warning";
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.MouseDown += MoveWindow;
            // 
            // text
            // 
            text.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            text.Font = new Font("Arial", 9.6F);
            text.ForeColor = Color.White;
            text.Location = new Point(10, 30);
            text.Name = "text";
            text.Size = new Size(430, 80);
            text.TabIndex = 8;
            text.Text = "Warning text";
            text.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // customButtonAccept
            // 
            customButtonAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            customButtonAccept.BackColor = Color.FromArgb(21, 12, 29);
            customButtonAccept.BorderWidth = 2F;
            customButtonAccept.CornerRadius = 5;
            customButtonAccept.DialogResult = DialogResult.Yes;
            customButtonAccept.DisableColor = Color.Gray;
            customButtonAccept.EnableBorderColor = Color.FromArgb(68, 68, 68);
            customButtonAccept.EnableColor = Color.White;
            customButtonAccept.FlatStyle = FlatStyle.Flat;
            customButtonAccept.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonAccept.Location = new Point(250, 115);
            customButtonAccept.MouseClickBackColor = Color.FromArgb(192, 41, 213);
            customButtonAccept.MouseClickBorderColor = Color.White;
            customButtonAccept.MouseOverBackColor = Color.FromArgb(244, 123, 34);
            customButtonAccept.MouseOverBorderColor = Color.FromArgb(68, 68, 68);
            customButtonAccept.Name = "customButtonAccept";
            customButtonAccept.Size = new Size(95, 30);
            customButtonAccept.TabIndex = 0;
            customButtonAccept.TabStop = false;
            customButtonAccept.Text = "Yes";
            customButtonAccept.UseVisualStyleBackColor = true;
            customButtonAccept.Click += CloseWithResult;
            // 
            // customButtonRefuse
            // 
            customButtonRefuse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            customButtonRefuse.BackColor = Color.FromArgb(21, 12, 29);
            customButtonRefuse.BorderWidth = 2F;
            customButtonRefuse.CornerRadius = 5;
            customButtonRefuse.DialogResult = DialogResult.Cancel;
            customButtonRefuse.DisableColor = Color.Gray;
            customButtonRefuse.EnableBorderColor = Color.FromArgb(68, 68, 68);
            customButtonRefuse.EnableColor = Color.White;
            customButtonRefuse.FlatStyle = FlatStyle.Flat;
            customButtonRefuse.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonRefuse.Location = new Point(350, 115);
            customButtonRefuse.MouseClickBackColor = Color.FromArgb(192, 41, 213);
            customButtonRefuse.MouseClickBorderColor = Color.White;
            customButtonRefuse.MouseOverBackColor = Color.FromArgb(244, 123, 34);
            customButtonRefuse.MouseOverBorderColor = Color.FromArgb(68, 68, 68);
            customButtonRefuse.Name = "customButtonRefuse";
            customButtonRefuse.Size = new Size(95, 30);
            customButtonRefuse.TabIndex = 1;
            customButtonRefuse.TabStop = false;
            customButtonRefuse.Text = "No";
            customButtonRefuse.UseVisualStyleBackColor = true;
            customButtonRefuse.Click += CloseWithResult;
            // 
            // customButtonHelp
            // 
            customButtonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            customButtonHelp.BorderWidth = 2F;
            customButtonHelp.CornerRadius = 5;
            customButtonHelp.DisableColor = Color.Gray;
            customButtonHelp.EnableBorderColor = Color.FromArgb(244, 123, 34);
            customButtonHelp.EnableColor = Color.FromArgb(21, 12, 29);
            customButtonHelp.FlatStyle = FlatStyle.Flat;
            customButtonHelp.Font = new Font("Arial", 9.5F, FontStyle.Bold);
            customButtonHelp.ForeColor = Color.White;
            customButtonHelp.Location = new Point(5, 115);
            customButtonHelp.MouseClickBackColor = Color.FromArgb(21, 12, 29);
            customButtonHelp.MouseClickBorderColor = Color.White;
            customButtonHelp.MouseOverBackColor = Color.FromArgb(21, 12, 29);
            customButtonHelp.MouseOverBorderColor = Color.FromArgb(244, 123, 34);
            customButtonHelp.Name = "customButtonHelp";
            customButtonHelp.Size = new Size(30, 30);
            customButtonHelp.TabIndex = 2;
            customButtonHelp.TabStop = false;
            customButtonHelp.Text = "?";
            customButtonHelp.UseVisualStyleBackColor = true;
            customButtonHelp.Visible = false;
            // 
            // CustomMessageBox
            // 
            AcceptButton = customButtonAccept;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(21, 12, 29);
            CancelButton = customButtonRefuse;
            ClientSize = new Size(450, 150);
            Controls.Add(customButtonHelp);
            Controls.Add(customButtonRefuse);
            Controls.Add(customButtonAccept);
            Controls.Add(text);
            Controls.Add(caption);
            Controls.Add(pictureBoxIcon);
            Controls.Add(customCloseButton);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomMessageBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize) pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
