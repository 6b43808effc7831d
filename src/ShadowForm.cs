/*
 * Draws a drop shadow for another form by placing a borderless, half-opaque, disabled window
 * behind it that is ShadowSize pixels wider and taller. The constructor copies the shadowed form's
 * bounds and subscribes to its Move, Resize and VisibleChanged events, so the shadow's position,
 * size and visibility follow it; Dispose removes those handlers. Painting fills the shadowed
 * form's outline shifted by ShadowSize and then clears everything else to the pink transparency
 * key. What remains visible is the strip along the right and bottom edges.
 */
namespace Quatevia.Outils.Forms {
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	internal class ShadowForm : System.Windows.Forms.Form {
		#region Proprietes
		/// <summary>
		/// Fallback outline for painting, used only when the shadowed form has no Region of its
		/// own.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public GraphicsPath FormShape {
			get { return fFormShape; }
			set { fFormShape = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public int ShadowSize {
			get { return fShadowSize; }
			set { SetShadowSize(value); }
		}
		#endregion
		#region Constructeurs
		/// <summary>
		/// The size passed here is stored as given; only the ShadowSize setter clamps it to 0..100.
		/// </summary>
		public ShadowForm(System.Windows.Forms.Form _ShadowedForm, int _ShadowSize) {
			InitializeComponent();
			this.fShadowedForm = _ShadowedForm;
			this.fShadowSize = _ShadowSize;

			// Disabling the window and leaving it out of the taskbar keeps it from taking input,
			// and pixels painted Pink become fully see-through.
			this.Opacity = 0.5;
			this.Enabled = false;
			this.AllowTransparency = true;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TransparencyKey = System.Drawing.Color.Pink;
			this.Visible = false;
			this.StartPosition = FormStartPosition.Manual;

			this.Paint += new PaintEventHandler(DNAShadowForm_Paint);
			this.Activated += new System.EventHandler(DNAShadowForm_Activated);

			// A null form leaves the shadow hidden with no event links, and every handler below
			// then does nothing.
			if (this.fShadowedForm != null) {
				this.Left = fShadowedForm.Left;
				this.Top = fShadowedForm.Top;
				this.Width = fShadowedForm.Width + fShadowSize;
				this.Height = fShadowedForm.Height + fShadowSize;
				this.Visible = fShadowedForm.Visible;
				this.StartPosition = fShadowedForm.StartPosition;

				fShadowedForm.Move += new System.EventHandler(DNAShadowForm_Parent_Move);
				fShadowedForm.LocationChanged += new System.EventHandler(DNAShadowForm_Parent_LocationChanged);
				fShadowedForm.Resize += new System.EventHandler(DNAShadowForm_Parent_Resize);
				fShadowedForm.VisibleChanged += new System.EventHandler(DNAShadowForm_Parent_VisibleChanged);
			}
		}
		#endregion
		#region Methodes
		/// <summary>
		/// The handlers are removed only when components exists, which InitializeComponent always
		/// creates. Removing a freshly built delegate works because delegates compare equal by
		/// target and method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				if (fShadowedForm != null) {
					fShadowedForm.Move -= new System.EventHandler(DNAShadowForm_Parent_Move);
					fShadowedForm.LocationChanged -= new System.EventHandler(DNAShadowForm_Parent_LocationChanged);
					fShadowedForm.Resize -= new System.EventHandler(DNAShadowForm_Parent_Resize);
					fShadowedForm.VisibleChanged -= new System.EventHandler(DNAShadowForm_Parent_VisibleChanged);
				}
				fShadowedForm = null;
				fFormShape = null;
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "DNAShadowForm";
		}
		/// <summary>
		/// Passes activation straight on to the shadowed form, so clicking the shadow never leaves
		/// it in front.
		/// </summary>
		protected void DNAShadowForm_Activated(object sender, System.EventArgs e) {
			if (fShadowedForm != null) {
				fShadowedForm.Activate();
			}
		}
		/// <summary>
		/// The outline comes from the shadowed form's Region first, then from FormShape, then from
		/// a plain rectangle of its size.
		/// </summary>
		protected void DNAShadowForm_Paint(object sender, PaintEventArgs e) {
			if (fShadowedForm != null) {
				Region DNAShadowRegion;
				if (fShadowedForm.Region != null) {
					DNAShadowRegion = fShadowedForm.Region;
				} else if (fFormShape == null) {
					DNAShadowRegion = new Region(new System.Drawing.Rectangle(0, 0, fShadowedForm.Width, fShadowedForm.Height));
				} else {
					DNAShadowRegion = new Region(fFormShape);
				}
				// For example, a 200x100 form with ShadowSize 5 gets a gradient over
				// (5,5)-(205,105).
				e.Graphics.TranslateTransform(fShadowSize, fShadowSize);
				Brush DNABrush = new LinearGradientBrush(DNAShadowRegion.GetBounds(e.Graphics), Color.Gray, Color.DarkGray, 45);
				e.Graphics.FillRegion(DNABrush, DNAShadowRegion);
				e.Graphics.ResetTransform();
				// With the transform reset, this clip is the unshifted outline, so the part the
				// form itself covers becomes transparent.
				e.Graphics.SetClip(DNAShadowRegion, CombineMode.Replace);
				e.Graphics.Clear(this.TransparencyKey);
				e.Graphics.ResetTransform();
				e.Graphics.ResetClip();
				// Setting the clip under the shift excludes the shifted outline, so only the
				// offset strip keeps its gray.
				e.Graphics.TranslateTransform(this.fShadowSize, this.fShadowSize);
				e.Graphics.SetClip(DNAShadowRegion, CombineMode.Exclude);
				e.Graphics.Clear(this.TransparencyKey);
				e.Graphics.ResetTransform();
				e.Graphics.ResetClip();
			}
		}
		protected void DNAShadowForm_Parent_LocationChanged(object sender, System.EventArgs e) {
		}
		protected void DNAShadowForm_Parent_Move(object sender, System.EventArgs e) {
			ParentMoveHandle();
		}
		protected void DNAShadowForm_Parent_Resize(object sender, System.EventArgs e) {
			ParentResizeHandle();
		}
		/// <summary>
		/// Sending the shadow to the back keeps it under its form before bounds are resynced.
		/// </summary>
		protected void DNAShadowForm_Parent_VisibleChanged(object sender, System.EventArgs e) {
			if (fShadowedForm != null) {
				this.SendToBack();
				this.Visible = fShadowedForm.Visible;

				ParentMoveHandle();
				ParentResizeHandle();
			}
		}
		protected void ParentMoveHandle() {
			if (fShadowedForm != null) {
				this.Location = new System.Drawing.Point(fShadowedForm.Left, fShadowedForm.Top);
			}
		}
		protected void ParentResizeHandle() {
			if (fShadowedForm != null) {
				this.Size = new System.Drawing.Size(fShadowedForm.Width + fShadowSize, fShadowedForm.Height + fShadowSize);
				this.Invalidate();
			}
		}
		/// <summary>
		/// Out-of-range values are clamped, for example -3 becomes 0 and 150 becomes 100, and the
		/// window is resized to match.
		/// </summary>
		protected void SetShadowSize(int _Value) {
			if (_Value < 0) {
				fShadowSize = 0;
			} else if (_Value > 100) {
				fShadowSize = 100;
			} else {
				fShadowSize = _Value;
			}

			if (fShadowedForm != null) {
				this.Width = fShadowedForm.Width + fShadowSize;
				this.Height = fShadowedForm.Height + fShadowSize;
				this.Invalidate();
			}
		}
		#endregion
		#region Fields
		protected GraphicsPath fFormShape = null;
		protected System.Windows.Forms.Form fShadowedForm = null;
		protected int fShadowSize = 0;
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
