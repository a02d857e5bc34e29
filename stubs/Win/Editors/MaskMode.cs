// Stand-in for the maker's shared library (Infragistics.Win.UltraWinMaskedEdit): how literals and prompt characters of an input mask are kept.
namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>Which characters of a masked text are included.</summary>
	public enum MaskMode
	{
		/// <summary>Only the typed characters.</summary>
		Raw = 0,
		/// <summary>The typed characters and the mask's literals.</summary>
		IncludeLiterals = 1,
		/// <summary>The typed characters and the prompt characters.</summary>
		IncludePromptChars = 2,
		/// <summary>Literals and prompt characters.</summary>
		IncludeBoth = 3,
	}
}
