// Stand-in for the maker's shared library (Infragistics.Win): small interfaces the control implements or asks for, and MouseMessageInfo.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Implemented by a control that owns a text box which passes its key messages on to it.</summary>
	public interface ISilentTextBoxOwner
	{
		/// <summary>A key went down in the text box.</summary>
		void OnKeyDown( KeyEventArgs e );
		/// <summary>A key was pressed in the text box.</summary>
		void OnKeyPress( KeyPressEventArgs e );
		/// <summary>A key went up in the text box.</summary>
		void OnKeyUp( KeyEventArgs e );
		/// <summary>Whether the owner processes the dialog key rather than the text box.</summary>
		bool ShouldProcessDialogKey( Keys keyData );
	}

	/// <summary>Supplies the image list that image indexes and keys refer to.</summary>
	public interface IImageListProvider
	{
		/// <summary>The image list, or null.</summary>
		ImageList ImageList { get; }
	}

	/// <summary>Implemented by a control that a validator component can validate.</summary>
	public interface IValidatorClient
	{
		/// <summary>Whether the control supports validation.</summary>
		bool IsValidatorSupported { get; }
	}

	/// <summary>Implemented by a control that has a main (control) UI element.</summary>
	public interface IUltraControlElement
	{
		/// <summary>The control's main UI element.</summary>
		ControlUIElementBase MainUIElement { get; }
	}

	#region MouseMessageInfo

	/// <summary>A mouse message passed to a selection manager: position and buttons.</summary>
	public struct MouseMessageInfo
	{
		/// <summary>Creates the info.</summary>
		public MouseMessageInfo( int x, int y, MouseButtons buttons )
		{
			this.X = x; this.Y = y; this.Buttons = buttons;
		}

		/// <summary>Creates the info from mouse event arguments.</summary>
		public MouseMessageInfo( MouseEventArgs e ) : this( e.X, e.Y, e.Button ) { }

		/// <summary>X position in client coordinates.</summary>
		public int X;
		/// <summary>Y position in client coordinates.</summary>
		public int Y;
		/// <summary>The buttons involved.</summary>
		public MouseButtons Buttons;
	}

	#endregion // MouseMessageInfo

	/// <summary>A component that has a name of its own (components other than controls, e.g. editor components).</summary>
	public interface INamedComponent
	{
		/// <summary>The component's name.</summary>
		string Name { get; }
	}
}
