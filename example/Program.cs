/*
 * Builds a demo window with a label and a close button, gives it a 10-pixel shadow, and slides it
 * in from the top-left corner when it loads.
 */
namespace Quatevia.Outils.Forms.Example {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal static class Program {
		[STAThread]
		private static void Main() {
			BasicForm DNAForm = new BasicForm();
			DNAForm.Text = "Quatevia.Outils.Forms";
			DNAForm.StartPosition = FormStartPosition.Manual;
			DNAForm.Bounds = new Rectangle(60, 60, 320, 200);
			DNAForm.BackColor = Color.LightSteelBlue;
			DNAForm.Controls.Add(new Label() { Text = "BasicForm", Location = new Point(20, 20) });
			Button DNAButton = new Button() { Text = "Fermer", Location = new Point(20, 60) };
			DNAButton.Click += (sender, e) => DNAForm.Close();
			DNAForm.Controls.Add(DNAButton);
			DNAForm.ShadowSize = 10;
			// Started from Load so the slide runs as the window first appears.
			DNAForm.Load += (sender, e) => DNAForm.Slide(HorizAlignment.dhaLeft, VertAlignment.dvaTop, true, 1000);
			Application.Run(DNAForm);
		}
	}
}
