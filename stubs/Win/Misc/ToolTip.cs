// Stand-in for the maker's shared library (Infragistics.Win): the tool tip window a control shows over its elements. It keeps what it is given and shows nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The border drawn around a tool tip.</summary>
	public enum ToolTipBorderStyle
	{
		Default = 0,
		Custom,
	}

	/// <summary>The image shown in a tool tip.</summary>
	public enum ToolTipImage
	{
		None = 0,
		Custom,
	}

	/// <summary>
	/// A tool tip owned by a control. This stand-in keeps its text and settings; Show and Hide change nothing
	/// on screen.
	/// </summary>
	public class ToolTip : IDisposable
	{
		private string toolTipText = string.Empty;
		private Padding margin;

		public ToolTip( Control owner )
		{
		}

		/// <summary>The text the tool tip shows.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value ?? string.Empty; }
		}

		public int AutoPopDelay { get; set; }
		public int InitialDelay { get; set; }
		public bool TopMost { get; set; }
		public bool DisplayShadow { get; set; }
		public bool UseAppStyling { get; set; }
		public ToolTipDisplayStyle DisplayStyle { get; set; }
		public ToolTipBorderStyle BorderStyle { get; set; }
		public ToolTipImage ToolTipImage { get; set; }
		public Image CustomToolTipImage { get; set; }

		/// <summary>The space between the text and the right border.</summary>
		public int RightMargin
		{
			get { return this.margin.Right; }
			set { this.margin.Right = value; }
		}

		/// <summary>Sets the space between the text and each border.</summary>
		public void SetMargin( int left, int top, int right, int bottom )
		{
			this.margin = new Padding( left, top, right, bottom );
		}

		/// <summary>Shows the tool tip at a point (nothing is drawn).</summary>
		public void Show( Point location )
		{
		}

		/// <summary>Shows the tool tip over a screen rectangle (nothing is drawn).</summary>
		public void Show( Rectangle rect, bool autoPop )
		{
		}

		/// <summary>Shows the tool tip over a screen rectangle, wrapping at the width (nothing is drawn).</summary>
		public void Show( Rectangle rect, int maxWidth, bool constrainToScreen, bool adjustForCursor, bool autoPop, Rectangle excludeRect, bool captureMouse, bool activate )
		{
		}

		/// <summary>Shows the tool tip drawn by an embeddable editor (nothing is drawn).</summary>
		public void Show( Rectangle rect, bool constrainToScreen, bool adjustForCursor, bool autoPop, Rectangle excludeRect, bool captureMouse, bool activate,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, bool wrapText, int maxWidth )
		{
		}

		/// <summary>Hides the tool tip.</summary>
		public void Hide()
		{
		}

		public void Dispose()
		{
		}
	}
}
