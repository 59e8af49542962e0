// Stand-in for the ComponentFactory.Krypton.Toolkit library: only the members ixvinix uses.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteMode { Global, Custom }

    public enum PaletteBackStyle { PanelClient }

    public enum PaletteBorderStyle { GroupBoxClient }

    [System.Flags]
    public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }

    public enum PaletteGraphicsHint { None }

    public class PaletteBack
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }

    public class PaletteBorder
    {
        public Color Color1 { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
        public PaletteGraphicsHint GraphicsHint { get; set; }
        public int Rounding { get; set; }
    }

    public class PaletteFormState
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
    }

    public class PaletteForm
    {
        public PaletteFormState StateCommon { get; } = new PaletteFormState();
    }

    public class PaletteForms
    {
        public PaletteForm FormMain { get; } = new PaletteForm();
    }

    public class PaletteHeaderState
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public int ButtonEdgeInset { get; set; }
    }

    public class PaletteHeader
    {
        public PaletteHeaderState StateCommon { get; } = new PaletteHeaderState();
    }

    public class PaletteHeaders
    {
        public PaletteHeader HeaderForm { get; } = new PaletteHeader();
    }

    /// <summary>Holds the colours the designers set; a form using it in Custom mode takes its back colour from it.</summary>
    public class KryptonPalette : Component
    {
        public KryptonPalette() { }

        public KryptonPalette(IContainer container)
        {
            container.Add(this);
        }

        public PaletteForms FormStyles { get; } = new PaletteForms();
        public PaletteHeaders HeaderStyles { get; } = new PaletteHeaders();
    }

    public class KryptonForm : Form
    {
        private KryptonPalette palette;
        private PaletteMode paletteMode;

        public KryptonPalette Palette
        {
            get { return palette; }
            set { palette = value; ApplyPalette(); }
        }

        public PaletteMode PaletteMode
        {
            get { return paletteMode; }
            set { paletteMode = value; ApplyPalette(); }
        }

        public PaletteBackStyle GroupBackStyle { get; set; }
        public PaletteBorderStyle GroupBorderStyle { get; set; }

        /// <summary>
        /// This stub applies only Color1 as the form's BackColor; Color2, the border settings and
        /// the header styles are stored but never used. The Krypton library draws the form's border
        /// and header from the palette as well.
        /// </summary>
        private void ApplyPalette()
        {
            if (palette == null || paletteMode != PaletteMode.Custom)
                return;
            Color back = palette.FormStyles.FormMain.StateCommon.Back.Color1;
            if (!back.IsEmpty)
                BackColor = back;
        }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public KryptonPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A plain Panel here, with no palette-drawn border or background, unlike Krypton's group
    /// control.
    /// </summary>
    public class KryptonGroup : Panel
    {
    }
}
