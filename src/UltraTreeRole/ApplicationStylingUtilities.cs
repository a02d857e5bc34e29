using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTree
{
	internal sealed class ApplicationStylingUtilities
	{
		private ApplicationStylingUtilities() { }

		internal static void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (role != null)
				role.ResolveAppearance(ref appData, ref flags, state);
		}

		internal static bool HasAppearance(UIRole role, RoleState state)
		{
			return role != null && role.HasAppearance(state);
		}

		#region AppearancePropFlag accessors

		public static AppearancePropFlags BackgroundPropFlags
		{
			get
			{
				return
				AppearancePropFlags.BackColor |
				AppearancePropFlags.BackColor2 |
				AppearancePropFlags.BackColorAlpha |
				AppearancePropFlags.BackColorDisabled |
				AppearancePropFlags.BackColorDisabled2 |
				AppearancePropFlags.BackGradientAlignment |
				AppearancePropFlags.BackGradientStyle |
				AppearancePropFlags.BackHatchStyle |
				AppearancePropFlags.AlphaLevel;
			}
		}

		public static AppearancePropFlags ForegroundPropFlags
		{
			get
			{
				return
				AppearancePropFlags.FontData |
				AppearancePropFlags.ForeColor |
				AppearancePropFlags.ForeColorDisabled |
				AppearancePropFlags.AlphaLevel;
			}
		}

		public static AppearancePropFlags ImageBackgroundPropFlags
		{
			get
			{
				return
				AppearancePropFlags.ImageBackground |
				AppearancePropFlags.ImageBackgroundAlpha |
				AppearancePropFlags.ImageBackgroundDisabled |
				AppearancePropFlags.ImageBackgroundOrigin |
				AppearancePropFlags.ImageBackgroundStretchMargins |
				AppearancePropFlags.ImageBackgroundStyle |
				AppearancePropFlags.AlphaLevel;
			}
		}

		public static AppearancePropFlags ImagePropFlags
		{
			get
			{
				return
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageAlpha |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.AlphaLevel;
			}
		}

		public static AppearancePropFlags TextPropFlags
		{
			get
			{
				return
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextTrimming |
				AppearancePropFlags.TextVAlign |
				AppearancePropFlags.AlphaLevel;
			}
		}
		#endregion // AppearancePropFlag accessors

		#region BorderPropFlags

		public static AppearancePropFlags BorderPropFlags
		{
			get
			{
				return
				AppearancePropFlags.BorderColor |
				AppearancePropFlags.BorderColor2 |
				AppearancePropFlags.BorderColor3DBase |
				AppearancePropFlags.AlphaLevel;
			}
		}
		#endregion //BorderPropFlags
	}
}
