/*
 * xUnit checks of the shadow and the slide. They cover shadow size limits, how the shadow follows
 * the form and which outline it draws, and how a slide's duration is bounded or cut short.
 */
namespace Quatevia.Outils.Forms.Tests {
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Xunit;

	public class FormsTests {
		/// <summary>
		/// Requests a stop on every paint while Stop is true, so a running slide ends early.
		/// </summary>
		private class StoppingForm : BasicForm {
			public bool Stop;
			protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
				base.OnPaint(e);
				if (Stop) {
					fStoppingAnimation = true;
				}
			}
		}

		[Fact]
		public void ShadowIsCreatedClampedAndFollowsTheForm() {
			ShadowForm DNAShadow;
			using (BasicForm DNAForm = new BasicForm()) {
				Assert.Equal(0, DNAForm.ShadowSize);
				// 150 is expected to read back as 100, the upper limit.
				DNAForm.ShadowSize = 150;
				Assert.Equal(100, DNAForm.ShadowSize);
				DNAForm.ShadowSize = 10;
				DNAShadow = DNAForm.fShadowForm;
				DNAForm.Show();
				Assert.True(DNAShadow.Visible);
				DNAForm.Location = new Point(40, 30);
				Assert.Equal(new Point(40, 30), DNAShadow.Location);
				DNAForm.Size = new Size(300, 200);
				// The shadow is expected to be ShadowSize wider and taller: 300x200 plus 10 gives
				// 310x210.
				Assert.Equal(new Size(310, 210), DNAShadow.Size);
				DNAForm.Hide();
				Assert.False(DNAShadow.Visible);
			}
			Assert.True(DNAShadow.IsDisposed);
		}

		[Theory]
		[InlineData(0, 0, 210, 110)]
		[InlineData(100, 0, 110, 210)]
		[InlineData(100, 60, 70, 110)]
		public void ShadowTakesRegionElseFormShapeElseRectangle(int _Shape, int _Region, int _Gray, int _Clear) {
			using (BasicForm DNAForm = new BasicForm() { Size = new Size(200, 200) }) {
				if (_Shape != 0) {
					DNAForm.FormShape = new GraphicsPath();
					DNAForm.FormShape.AddRectangle(new Rectangle(0, 0, _Shape, _Shape));
				}
				if (_Region != 0) {
					DNAForm.Region = new Region(new Rectangle(0, 0, _Region, _Region));
				}
				DNAForm.ShadowSize = 20;
				using (Bitmap DNAImage = new Bitmap(220, 220)) {
					DNAForm.fShadowForm.DrawToBitmap(DNAImage, new Rectangle(0, 0, 220, 220));
					Color DNAGray = DNAImage.GetPixel(_Gray, _Gray);
					Assert.True(DNAGray.R == DNAGray.B && DNAGray.R >= Color.Gray.R && DNAGray.R <= Color.DarkGray.R, DNAGray.ToString());
					Assert.Equal(Color.Pink.ToArgb(), DNAImage.GetPixel(_Clear, _Clear).ToArgb());
				}
			}
		}

		[Fact]
		public void SlideRunsToItsEndAndStopsWhenAsked() {
			using (StoppingForm DNAForm = new StoppingForm() { Size = new Size(200, 100), Stop = true }) {
				Stopwatch DNAWatch = Stopwatch.StartNew();
				DNAForm.Slide(HorizAlignment.dhaLeft, VertAlignment.dvaTop, true, 60000);
				// With Stop set, the first paint ends the 60-second slide well within a second.
				Assert.True(DNAWatch.ElapsedMilliseconds < 1000, DNAWatch.ElapsedMilliseconds.ToString());
				DNAForm.Stop = false;
				DNAWatch.Restart();
				DNAForm.Slide(HorizAlignment.dhaRight, VertAlignment.dvaBottom, true, 1000);
				// Without a stop, the slide must take at least its full 1000 ms.
				Assert.True(DNAWatch.ElapsedMilliseconds >= 1000, DNAWatch.ElapsedMilliseconds.ToString());
			}
		}

		/// <summary>
		/// 5 is expected to rise to 100, and 100000 to fall to 60000.
		/// </summary>
		[Theory]
		[InlineData(5, 100)]
		[InlineData(100000, 60000)]
		public void SlideClampsItsTime(long _Time, long _Clamped) {
			using (BasicForm DNAForm = new BasicForm() { Size = new Size(200, 100) })
			using (SlideForm DNASlide = new SlideForm(HorizAlignment.dhaCenter, VertAlignment.dvaCenter, false, _Time, DNAForm)) {
				// Set before Execute so the run ends at once and only the clamped Time is checked.
				DNAForm.fStoppingAnimation = true;
				DNASlide.Execute();
				Assert.Equal(_Clamped, DNASlide.Time);
			}
		}
	}
}
