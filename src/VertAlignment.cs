/*
 * Vertical edge or centre a slide animation starts from.
 */
namespace Quatevia.Outils.Forms {
	public enum VertAlignment {
		dvaTop,
		dvaCenter,
		dvaBottom
	}
}
