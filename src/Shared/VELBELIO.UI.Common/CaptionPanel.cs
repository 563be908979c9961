using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
  /// <summary>
  /// A framed panel with a caption bar across its top (filled with the caption colours, as a
  /// gradient when CaptionGradientPaint is set). Docked children fill the area below the caption.
  /// </summary>
  public class CaptionPanel : Panel
  {
    private string _captionText = "";
    private int _captionHeight = 27;
    private bool _captionVisible = true;

    public CaptionPanel()
    {
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
    }

    public Color BorderColor { get; set; } = SystemColors.ControlDark;

    public bool BorderRoundedTop { get; set; }

    public bool BorderRoundedBottom { get; set; }

    /// <summary>The caption's font; null takes the panel's font in bold.</summary>
    public Font CaptionFont { get; set; }

    public Color CaptionForeColor { get; set; } = Color.White;

    public Color CaptionGradientBegin { get; set; } = SystemColors.ControlDark;

    public Color CaptionGradientEnd { get; set; } = SystemColors.ControlDarkDark;

    public bool CaptionGradientPaint { get; set; }

    public bool PanelGradientPaint { get; set; }

    /// <summary>The caption's text width; -1 lets it take the whole bar.</summary>
    public int CaptionTextWidth { get; set; } = -1;

    public bool FixResize { get; set; }

    public int CaptionHeight
    {
      get { return _captionHeight; }
      set { _captionHeight = value; PerformLayout(); Invalidate(); }
    }

    public bool CaptionVisible
    {
      get { return _captionVisible; }
      set { _captionVisible = value; PerformLayout(); Invalidate(); }
    }

    public string CaptionText
    {
      get { return _captionText; }
      set { _captionText = value ?? ""; Invalidate(); }
    }

    public override Rectangle DisplayRectangle
    {
      get
      {
        int top = CaptionVisible ? CaptionHeight : 1;
        return new Rectangle(1, top, System.Math.Max(0, ClientSize.Width - 2), System.Math.Max(0, ClientSize.Height - top - 1));
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
      if (bounds.Width <= 0 || bounds.Height <= 0)
        return;
      if (CaptionVisible && CaptionHeight > 0)
      {
        Rectangle bar = new Rectangle(0, 0, Width, CaptionHeight);
        using (Brush brush = CaptionGradientPaint
          ? (Brush)new LinearGradientBrush(bar, CaptionGradientBegin, CaptionGradientEnd, LinearGradientMode.Vertical)
          : new SolidBrush(CaptionGradientEnd))
          e.Graphics.FillRectangle(brush, bar);
        Rectangle textBounds = new Rectangle(6, 0, CaptionTextWidth < 0 ? Width - 12 : CaptionTextWidth, CaptionHeight);
        Font font = CaptionFont ?? new Font(Font, FontStyle.Bold);
        TextRenderer.DrawText(e.Graphics, CaptionText, font, textBounds, CaptionForeColor,
          TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        if (CaptionFont == null)
          font.Dispose();
      }
      using (Pen pen = new Pen(BorderColor))
        e.Graphics.DrawRectangle(pen, bounds);
    }
  }
}
