// Stand-in for the maker's shared library (Infragistics.Win): the tool tip window a control shows over its elements. It keeps what it is given and shows its text in a Windows Forms tool tip of the owner.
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
	/// A tool tip owned by a control. This stand-in keeps its settings and shows <see cref="ToolTipText"/> in a
	/// <see cref="System.Windows.Forms.ToolTip"/> of the owner.
	/// </summary>
	public class ToolTip : IDisposable
	{
		private string toolTipText = string.Empty;
		private Padding margin;
		private Control owner;
		private System.Windows.Forms.ToolTip winToolTip = new System.Windows.Forms.ToolTip( );

		public ToolTip( Control owner )
		{
			this.owner = owner;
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

		/// <summary>Shows the text at a screen point, or below the pointer where the tip would cover it (so that a click
		/// there reaches the owner).</summary>
		public void Show( Point location )
		{
			Point pointer = Cursor.Position;
			int height = TextRenderer.MeasureText( this.toolTipText, this.owner.Font ).Height + 8;

			if ( pointer.X >= location.X && pointer.Y >= location.Y && pointer.Y < location.Y + height )
				location.Y = pointer.Y + SystemInformation.CursorSize.Height;

			this.winToolTip.Show( this.toolTipText, this.owner, this.owner.PointToClient( location ) );
		}

		/// <summary>Shows the text at a screen rectangle.</summary>
		public void Show( Rectangle rect, bool autoPop )
		{
			this.Show( rect.Location );
		}

		/// <summary>Shows the text at a screen rectangle (not wrapped).</summary>
		public void Show( Rectangle rect, int maxWidth, bool constrainToScreen, bool adjustForCursor, bool autoPop, Rectangle excludeRect, bool captureMouse, bool activate )
		{
			this.Show( rect.Location );
		}

		/// <summary>Shows the text at a screen rectangle (the editor does not draw it).</summary>
		public void Show( Rectangle rect, bool constrainToScreen, bool adjustForCursor, bool autoPop, Rectangle excludeRect, bool captureMouse, bool activate,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, bool wrapText, int maxWidth )
		{
			this.Show( rect.Location );
		}

		/// <summary>Hides the tool tip.</summary>
		public void Hide()
		{
			this.winToolTip.Hide( this.owner );
		}

		public void Dispose()
		{
			this.winToolTip.Dispose( );
		}
	}
}
