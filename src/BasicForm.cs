/*
 * Extends a Windows Forms window with an optional custom outline, a drop shadow that is created on
 * demand, and a slide animation. The shadow window is made on the first ShadowSize assignment.
 * Later FormShape changes are passed on to it, and Dispose releases it with the form.
 */
namespace Quatevia.Outils.Forms {
	using System.Drawing;
	using System.Drawing.Drawing2D;

	public class BasicForm : System.Windows.Forms.Form {
		#region Proprietes
		[System.ComponentModel.Browsable(false)]
		public GraphicsPath FormShape {
			get { return fFormShape; }
			set {
				fFormShape = value;
				if (fShadowForm != null) {
					fShadowForm.FormShape = value;
				}
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ShadowSize {
			// Reports 0 until a shadow exists, so reading this never creates one.
			get { return (fShadowForm != null) ? fShadowForm.ShadowSize : 0; }
			set {
				if (fShadowForm == null) {
					fShadowForm = new ShadowForm(this, 0);
					// Copies the current outline so a shape set before the shadow existed still
					// applies.
					fShadowForm.FormShape = fFormShape;
				}
				fShadowForm.ShadowSize = value;
			}
		}
		#endregion
		#region Methodes
		protected override void Dispose(bool disposing) {
			if (disposing && (fShadowForm != null)) {
				fShadowForm.Dispose();
				fShadowForm = null;
			}
			base.Dispose(disposing);
		}
		public void PaintTo(Graphics _Graphics) {
			using (Bitmap DNAImage = new Bitmap(this.Width, this.Height)) {
				this.DrawToBitmap(DNAImage, new Rectangle(0, 0, this.Width, this.Height));
				_Graphics.DrawImage(DNAImage, 0, 0);
			}
		}
		public void Slide(HorizAlignment _HorizontalOrg, VertAlignment _VerticalOrg, bool _Positive, long _Time) {
			// Cleared before each run so a stop request left over from an earlier slide does not
			// end this one.
			fStoppingAnimation = false;
			using (SlideForm DNASlideForm = new SlideForm(_HorizontalOrg, _VerticalOrg, _Positive, _Time, this)) {
				DNASlideForm.Execute();
			}
		}
		#endregion
		#region Fields
		protected GraphicsPath fFormShape = null;
		internal ShadowForm fShadowForm = null;
		protected internal bool fStoppingAnimation = false;
		#endregion
	}
}
