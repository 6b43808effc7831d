/*
 * Horizontal edge or centre a slide animation starts from.
 */
namespace Quatevia.Outils.Forms {
	public enum HorizAlignment {
		dhaLeft,
		dhaCenter,
		dhaRight
	}
}
