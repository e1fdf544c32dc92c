public enum Currency {
	Regular,		// coins
	Premium			// diamonds
}
