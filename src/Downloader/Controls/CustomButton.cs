/*
 * Owner-drawn WinForms button that paints a rounded rectangle whose fill and border colors follow
 * the button's state. Key and mouse handlers set a pressed flag and request a repaint. OnPaint
 * combines that flag with Enabled, Focused and whether the cursor lies over the client area to
 * pick colors. It then draws, in order, the background, the rounded fill, the rounded border and
 * the text. Style setters invalidate so the next paint picks up the change; BorderWidth and
 * CornerRadius ignore non-positive values.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using Common.Extensions;

namespace Downloader.Controls
{
    public class CustomButton : Button
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pressed state: true only between a Return/Space key-down or a left mouse-down and the
        /// next key-up, mouse-up, mouse-enter or mouse-leave.
        /// </summary>
        private volatile bool isClicked;
        private float borderWidth = 2f;
        private int cornerRadius = 5;
        private Color disableColor = Color.Gray;
        private Color enableBorderColor = Color.FromArgb(68, 68, 68);
        private Color enableColor = Color.White;
        private Color mouseClickBackColor = Color.FromArgb(192, 41, 213);
        private Color mouseClickBorderColor = Color.White;
        private Color mouseOverBackColor = Color.FromArgb(244, 123, 34);
        private Color mouseOverBorderColor = Color.FromArgb(68, 68, 68);

        public CustomButton()
        {
            // UserPaint hands all drawing to OnPaint. The other two flags skip the separate
            // background erase and paint through a back buffer, which avoids flicker on the
            // repaint each mouse event triggers.
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer,
                        true);

            KeyDown += (s, e) =>
            {
                // Any other key sets the flag to false, so pressing, say, Tab clears the pressed
                // look.
                isClicked = e.KeyCode == Keys.Return || e.KeyCode == Keys.Space;
                Invalidate();
            };
            KeyUp += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            MouseDown += (s, e) =>
            {
                isClicked = e.Button == MouseButtons.Left;
                Invalidate();
            };
            MouseUp += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            // Entering or leaving clears the pressed look even while the mouse button is held, so
            // dragging out and back in shows hover colors rather than pressed ones.
            MouseEnter += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
            MouseLeave += (s, e) =>
            {
                isClicked = false;
                Invalidate();
            };
        }

        #region Properties

        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                // A value of zero or less is ignored silently and the previous width stays, so the
                // pen width used in OnPaint is always positive.
                if (value > 0)
                {
                    borderWidth = value;
                    Invalidate();
                }
            }
        }

        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                // Zero or negative radii are ignored the same way, keeping the previous radius.
                if (value > 0)
                {
                    cornerRadius = value;
                    Invalidate();
                }
            }
        }

        public Color DisableColor
        {
            get
            {
                return disableColor;
            }
            set
            {
                disableColor = value;
                Invalidate();
            }
        }

        public Color EnableBorderColor
        {
            get
            {
                return enableBorderColor;
            }
            set
            {
                enableBorderColor = value;
                Invalidate();
            }
        }

        public Color EnableColor
        {
            get
            {
                return enableColor;
            }
            set
            {
                enableColor = value;
                Invalidate();
            }
        }

        public Color MouseClickBackColor
        {
            get
            {
                return mouseClickBackColor;
            }
            set
            {
                mouseClickBackColor = value;
                Invalidate();
            }
        }

        public Color MouseClickBorderColor
        {
            get
            {
                return mouseClickBorderColor;
            }
            set
            {
                mouseClickBorderColor = value;
                Invalidate();
            }
        }

        public Color MouseOverBackColor
        {
            get
            {
                return mouseOverBackColor;
            }
            set
            {
                mouseOverBackColor = value;
                Invalidate();
            }
        }

        public Color MouseOverBorderColor
        {
            get
            {
                return mouseOverBorderColor;
            }
            set
            {
                mouseOverBorderColor = value;
                Invalidate();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Without visual styles, only the standard button drawn by base.OnPaint shows.
            if (!VisualStyleRenderer.IsSupported) return; // WinXP theme not supported.


            try
            {
                var graphics = e.Graphics;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // Measured within the client size, so the width and height below are the space the
                // text needs in this control.
                var textSize = TextRenderer.MeasureText(graphics, Text, Font, ClientRectangle.Size);
                // x and y are the space left over around the text; halving them centers it.
                // Example: a 100x30 client with 40x14 text gives x=60 and y=16, so MiddleCenter
                // places the text at (30,8) and BottomRight at (60,16).
                var x = ClientRectangle.Width - textSize.Width;
                var y = ClientRectangle.Height - textSize.Height;
                var middleX = x / 2;
                var middleY = y / 2;
                // The discard arm covers any value outside the nine named alignments and places
                // the text at the top left.
                var textLocation = TextAlign switch
                {
                    ContentAlignment.TopLeft => new Point(0, 0),
                    ContentAlignment.MiddleLeft => new Point(0, middleY),
                    ContentAlignment.BottomLeft => new Point(0, y),
                    ContentAlignment.TopCenter => new Point(middleX, 0),
                    ContentAlignment.MiddleCenter => new Point(middleX, middleY),
                    ContentAlignment.BottomCenter => new Point(middleX, y),
                    ContentAlignment.TopRight => new Point(x, 0),
                    ContentAlignment.MiddleRight => new Point(x, middleY),
                    ContentAlignment.BottomRight => new Point(x, y),
                    _ => new Point(0, 0),
                };
                var textRect = new Rectangle(textLocation, textSize);
                // Hover is worked out from the cursor position at paint time, not tracked from the
                // enter and leave events.
                var isMouseOver = ClientRectangle.Contains(PointToClient(Cursor.Position));
                // Precedence: disabled uses disableColor; otherwise pressed beats hover; and
                // keyboard focus counts the same as hover.
                var backColor = Enabled
                    ? isClicked
                        ? mouseClickBackColor
                        : Focused || isMouseOver
                            ? mouseOverBackColor
                            : enableColor
                    : disableColor;
                // The border follows the same precedence; when disabled, fill and border share
                // disableColor, so no outline stands out.
                var borderColor = Enabled
                    ? isClicked
                        ? mouseClickBorderColor
                        : Focused || isMouseOver
                            ? mouseOverBorderColor
                            : enableBorderColor
                    : disableColor;
                // This is the control's BackColor property, not the local backColor. It clears the
                // whole area, inflated by 2 px on each side so the edges are covered, and the
                // corners outside the rounded shape keep this color.
                using (var b = new SolidBrush(BackColor))
                {
                    graphics.FillRectangle(b, Rectangle.Inflate(ClientRectangle, 2, 2));
                }
                using (var backColorBrush = new SolidBrush(backColor))
                {
                    GraphicsExtensions.FillRoundedRectangle(graphics, backColorBrush, ClientRectangle, cornerRadius, borderWidth);
                }
                using (var borderColorPen = new Pen(borderColor, borderWidth))
                {
                    GraphicsExtensions.DrawRoundedRectangle(graphics, borderColorPen, ClientRectangle, cornerRadius, borderWidth);
                }
                // The text goes on last, over the fill and border, in ForeColor for every state.
                TextRenderer.DrawText(graphics, Text, Font, textRect, ForeColor);
            }
            catch(Exception ex)
            {
                // The error is logged at Debug only; the base paint then runs again over whatever
                // part of the custom drawing had finished.
                log.Debug("CustomButton.OnPaint error", ex);
                base.OnPaint(e);
            }
        }
    }
}
