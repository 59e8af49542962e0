// Stand-in for the XanderUI library: only the members ixvinix uses.
using System.Drawing;
using System.Windows.Forms;

namespace XanderUI
{
    /// <summary>A flat button whose designer properties map onto the WinForms button's own.</summary>
    public class XUIButton : Button
    {
        /// <summary>
        /// Maps the designer's properties onto a flat WinForms Button. Background, hover and click
        /// colours go to BackColor and FlatAppearance. The mouse handlers put the hover, click or
        /// plain text colour into ForeColor, each only when that colour is set. ButtonImage is
        /// copied as a square of Height - 8 whenever it or the size changes, and the earlier copy
        /// is disposed.
        /// </summary>
        public enum Style { ButtonText }

        public enum imgPosition { Left }

        private Image buttonImage;
        private Color textColor;
        private StringAlignment horizontal = StringAlignment.Center;
        private StringAlignment vertical = StringAlignment.Center;

        public XUIButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
        }

        public Style ButtonStyle { get; set; }
        public int CornerRadius { get; set; }
        public imgPosition ImagePosition { get; set; }
        public Color HoverTextColor { get; set; }
        public Color ClickTextColor { get; set; }

        public string ButtonText
        {
            get { return Text; }
            set { Text = value; }
        }

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; ForeColor = value; }
        }

        public Color HoverBackgroundColor
        {
            get { return FlatAppearance.MouseOverBackColor; }
            set { FlatAppearance.MouseOverBackColor = value; }
        }

        public Color ClickBackColor
        {
            get { return FlatAppearance.MouseDownBackColor; }
            set { FlatAppearance.MouseDownBackColor = value; }
        }

        public Image ButtonImage
        {
            get { return buttonImage; }
            set { buttonImage = value; UpdateImage(); }
        }

        public StringAlignment Horizontal_Alignment
        {
            get { return horizontal; }
            set { horizontal = value; UpdateTextAlign(); }
        }

        public StringAlignment Vertical_Alignment
        {
            get { return vertical; }
            set { vertical = value; UpdateTextAlign(); }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateImage();
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!HoverTextColor.IsEmpty)
                ForeColor = HoverTextColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!textColor.IsEmpty)
                ForeColor = textColor;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!ClickTextColor.IsEmpty)
                ForeColor = ClickTextColor;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!HoverTextColor.IsEmpty)
                ForeColor = HoverTextColor;
        }

        // The image is drawn as a square that fits the button's height, beside the text.
        private void UpdateImage()
        {
            Image old = Image;
            int side = Height - 8;
            Image = buttonImage == null || side < 1 ? null : new Bitmap(buttonImage, side, side);
            if (old != null)
                old.Dispose();
        }

        // ContentAlignment has one bit per cell of a 3x3 grid, four bits per row.
        private void UpdateTextAlign()
        {
            int column = horizontal == StringAlignment.Near ? 0 : horizontal == StringAlignment.Center ? 1 : 2;
            int row = vertical == StringAlignment.Near ? 0 : vertical == StringAlignment.Center ? 1 : 2;
            TextAlign = (ContentAlignment)(1 << (row * 4 + column));
        }
    }
}
