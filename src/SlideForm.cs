/*
 * Plays an opening animation for a BasicForm. Execute captures the form into a bitmap and covers
 * it with a borderless window. Over a fixed duration, it redraws that bitmap scaled from zero to
 * full size, anchored by the horizontal and vertical alignment. The Paint handler draws only
 * fImageRect, which Execute updates on every step. Execute keeps the UI responsive with
 * Application.DoEvents while it waits, and it stops early when the form sets fStoppingAnimation.
 */
namespace Quatevia.Outils.Forms {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal class SlideForm : System.Windows.Forms.Form {
		#region Proprietes
		[System.ComponentModel.Browsable(false)]
		public HorizAlignment HorizontalOrg {
			get { return fHorizontalOrg; }
			set { fHorizontalOrg = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public BasicForm SlidedForm {
			get { return fSlidedForm; }
			set { fSlidedForm = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public long Time {
			get { return fTime; }
			set { fTime = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public VertAlignment VerticalOrg {
			get { return fVerticalOrg; }
			set { fVerticalOrg = value; }
		}
		#endregion
		#region Constructeurs
		/// <summary>
		/// The window starts at 0x0 and hidden; its real bounds are set by Execute.
		/// </summary>
		public SlideForm(HorizAlignment _HorizontalOrg, VertAlignment _VerticalOrg, bool _Positive, long _Time, BasicForm _SlidedForm) {
			InitializeComponent();
			this.fHorizontalOrg = _HorizontalOrg;
			this.fVerticalOrg = _VerticalOrg;
			this.fTime = _Time;
			this.fSlidedForm = _SlidedForm;
			this.fPositive = _Positive;

			this.FormBorderStyle = FormBorderStyle.None;
			this.Enabled = false;
			this.AllowTransparency = true;
			this.ShowInTaskbar = false;
			this.Visible = false;
			this.StartPosition = FormStartPosition.Manual;
			this.CausesValidation = true;
			Width = 0;
			Height = 0;

			this.Paint += new PaintEventHandler(DNASlideForm_Paint);
		}
		#endregion
		#region Methodes
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				if (fFormImage != null) {
					fFormImage.Dispose();
					fFormImage = null;
				}
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "DNASlideForm";
		}

		/// <summary>
		/// DrawImage with a rectangle stretches the whole captured image into that rectangle.
		/// </summary>
		protected void DNASlideForm_Paint(object sender, PaintEventArgs e) {
			if (fFormImage != null) {
				e.Graphics.DrawImage(fFormImage, fImageRect);
			}
		}

		public void Execute() {
			// A missing form, or one with zero width or height, skips the animation entirely.
			if ((fSlidedForm != null) && (fSlidedForm.Height != 0) && (fSlidedForm.Width != 0)) {
				fFormImage = new Bitmap(fSlidedForm.Width, fSlidedForm.Height);

				Graphics Graph = Graphics.FromImage(fFormImage);
				fSlidedForm.PaintTo(Graph);
				Graph.Dispose();

				int DNATimes;
				long DNAStepTicks;
				long DNAStepStart;

				// The duration is clamped to 100..60000 ms, so there is at least one 100 ms step.
				if (fTime < 100) {
					fTime = 100;
				} else if (fTime > 60000) {
					fTime = 60000;
				}

				this.Top = fSlidedForm.Top;
				this.Left = fSlidedForm.Left;
				this.Width = fSlidedForm.Width;
				this.Height = fSlidedForm.Height;
				// Using the form's transparency key as the background makes the area outside the
				// growing image see-through.
				this.TransparencyKey = fSlidedForm.TransparencyKey;
				BackColor = TransparencyKey;

				// For example, fTime 1000 gives 10 steps of 1,000,000 ticks each (100 ms), and the
				// loop draws 11 frames from size 0 up to full size.
				DNATimes = (int)(fTime / 100);
				DNAStepTicks = TimeSpan.TicksPerMillisecond * fTime / DNATimes;

				for (int Index = 0; Index <= DNATimes; Index++) {
					int Y = 0;
					int X = 0;

					DNAStepStart = DateTime.Now.Ticks;
					// At Index 5 of 10 on a 400-pixel-wide form, the width is 200. Left alignment
					// gives X 0, right gives 200, and centered gives 100.
					int DNACurWidth = (int)((Index / (double)DNATimes) * fSlidedForm.Width);
					int DNACurHeight = (int)((Index / (double)DNATimes) * fSlidedForm.Height);

					switch (fHorizontalOrg) {
						case HorizAlignment.dhaLeft:
							X = 0;
							break;
						case HorizAlignment.dhaRight:
							X = fSlidedForm.Width - DNACurWidth;
							break;
						default:
							X = (fSlidedForm.Width - DNACurWidth) / 2;
							break;
					}

					switch (fVerticalOrg) {
						case VertAlignment.dvaTop:
							Y = 0;
							break;
						case VertAlignment.dvaBottom:
							Y = fSlidedForm.Height - DNACurHeight;
							break;
						default:
							Y = (fSlidedForm.Height - DNACurHeight) / 2;
							break;
					}

					// Mirrors the origin against the far edges; a centered X of 100 on a 400-wide
					// form becomes 300.
					if (!fPositive) {
						X = fSlidedForm.Width - X;
						Y = fSlidedForm.Height - Y;
					}

					fImageRect = new System.Drawing.Rectangle(X, Y, DNACurWidth, DNACurHeight);

					// Update forces the repaint now, because the loop below otherwise keeps the
					// thread busy.
					this.Invalidate();
					this.Update();
					Application.DoEvents();

					if (!this.Visible) {
						this.Visible = true;
					}

					// This busy loop waits out the rest of the step while still processing
					// messages.
					while ((DateTime.Now.Ticks - DNAStepStart) < DNAStepTicks) {
						Application.DoEvents();
					}

					// Jumping Index to DNATimes makes the loop's increment end it without drawing
					// further frames.
					if (fSlidedForm.fStoppingAnimation) {
						Index = DNATimes;
					}
				}
			}
		}
		#endregion
		#region Fields
		protected Bitmap fFormImage;
		protected HorizAlignment fHorizontalOrg;
		protected Rectangle fImageRect;
		protected bool fPositive;
		protected BasicForm fSlidedForm;
		protected long fTime;
		protected VertAlignment fVerticalOrg;
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
