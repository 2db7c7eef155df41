/*
 * Product identifiers numbered 0 to 3 as a plain integer enumeration.
 */
namespace FenbeRio {
	public enum ProdutosBeltaro {
		BeltaroPOS = 0,
		BeltaroERP = 1,
		BeltaroPOWS = 2,
		BeltaroPOSe = 3
	} 
}
