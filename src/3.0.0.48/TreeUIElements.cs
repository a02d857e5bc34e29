#region Using directives
using System;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.Drawing;

using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using System.Security.Permissions;
using System.Security; 
#endregion 
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Holds the origin and span of an item in a layout.
	/// </summary>
	internal class LayoutPositionInfo
	{
		/// <summary>
		///  initializes a new instance of LayoutPositionInfo
		/// </summary>
		/// <param name="originX"></param>
		/// <param name="originY"></param>
		/// <param name="spanX"></param>
		/// <param name="spanY"></param>
		internal LayoutPositionInfo( int originX, int originY, int spanX, int spanY )
		{
			this.OriginX = originX;
			this.OriginY = originY;
			this.SpanX = spanX;
			this.SpanY = spanY;
		}

		/// <summary>
		/// Origin of column.
		/// </summary>
		public int OriginX;

		/// <summary>
		/// Origin of Row.
		/// </summary>
		public int OriginY;

		/// <summary>
		/// Span of Column.
		/// </summary>
		public int SpanX;

		/// <summary>
		/// Span of Row.
		/// </summary>
		public int SpanY;
	}

	/// <summary> 
	/// Class of helper methods that handle some of the tree's
	/// interactions with the native Windows code via PInvoke.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	internal class NativeWindowMethods
	{
		[DllImport( "user32", EntryPoint="SetFocus" )]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		internal enum WindowMessages
		{
			// Used in UltraTree for Getting Automation Peer
			WM_GETOBJECT = 0x3D,
		}

		[DllImport( "user32", EntryPoint="SetCursorPos" )]
		internal static extern bool SetCursorPos( int x, int y );

		// Added as static methods to encapsulate the pinvoke implementation
		//
		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return NativeWindowMethods.SetFocus( hWnd );
		}

		internal static bool SetCursorPosApi( Point screenPosition )
		{
			return NativeWindowMethods.SetCursorPos( screenPosition.X, screenPosition.Y );
		}
	}


	/// <summary>
	/// Encapsulates a checkbox in the tree control
	/// </summary>
	public class NodeCheckBoxUIElement : CheckBoxUIElement
	{
		/// <summary>
		/// NodeCheckBoxUIElement constructor
		/// </summary>
		/// <param name="parent"></param>
		public NodeCheckBoxUIElement(UIElement parent)
			: base(parent)
		{
			this.CheckAlign = ContentAlignment.MiddleCenter;
		}


		/// <summary>
		/// Overriden OnClick.
		/// </summary>
		protected override void OnClick()
		{
			if ( this.leftButtonDown )
				this.DoClick();

			leftButtonDown = false;
			
		}

		private void DoClick()
		{
			System.Windows.Forms.CheckState oldValue = this.Node.CheckedState;

			if ( Control != null )
			{
				UltraTree ultraTree = Control as UltraTree;

				if ( Node.EnabledResolved )
				{
					BeforeCheckEventArgs e = new BeforeCheckEventArgs( Node );
					e.NewValue = Node.NewCheckValue;
					ultraTree.FireEvent( TreeEventIds.BeforeCheck, e );

					if ( e.Cancel )
						return;

					CheckState = e.NewValue;
					Node.InternalSetCheckedState( e.NewValue );

					if( e.NewValue == Node.NewCheckValue )
					{
						base.OnClick();
					}
					
				}
			}

			if ( Control != null )
			{
				NodeEventArgs e = new NodeEventArgs( Node );
				( (UltraTree)Control ).FireEvent( TreeEventIds.AfterCheck, e );

				UltraTree ultraTreeControl = (UltraTree)this.Control;

				System.Windows.Automation.ToggleState oldToggleState = TreeUtils.GetToggleState(oldValue); 
				System.Windows.Automation.ToggleState newToggleState = TreeUtils.GetToggleState(this.Node.CheckedState);

				ultraTreeControl.RaiseUIAutomationPropertyChangedEventInternal(
					Infragistics.Win.UIAutomation.AutomationPropertyIds.ToggleState, 
					oldToggleState, 
					newToggleState, 
					this.Node.GetUiaProviderStub().Provider);
			}
			
		}

		/// <summary>
		/// Overriden DrawFocus
		/// </summary>
		/// <param name="drawParames"></param>
		protected override void DrawFocus( ref UIElementDrawParams drawParames ) { }

		/// <summary>
		/// Overriden Node
		/// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) );
			}
		}

		/// <summary>
		/// Overriden DrawBackColor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Implementation is intentionally blank.
		}
		/// <summary>
		/// Overriden DrawImageBackground
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) { }

		internal void InternalOnClick()
		{
			this.DoClick();
		}

		internal void ResetLeftButtonDown()
		{
			this.leftButtonDown = false;
		}
	}

	/// <summary>
	/// Encapsulates a line connecting nodes in the control. There is an instance for each subnode level.
	/// </summary>
	public class NodeConnectorUIElement : UIElement
	{
		/// <summary>
		/// NodeConnectorUIElement constructor
		/// </summary>
		/// <param name="parent"></param>
		public NodeConnectorUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Initialize appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			appearance.BorderColor = this.TreeControl.NodeConnectorColorResolved;
		}

		/// <summary>
		/// Draw Background
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Implementation is intentionally blank.
		}
		/// <summary>
		/// Draw Image Background
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) { }
		/// <summary>
		/// Draw Foreground
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( !drawParams.InvalidRect.IntersectsWith( drawParams.ElementDrawingRect ) )
				return;

			// Draw a one pixel wide vertical line through the middle of the element
			Rectangle nodeConnectorLine = this.rectValue;
			nodeConnectorLine.X = ( nodeConnectorLine.Left + nodeConnectorLine.Right ) / 2;
			nodeConnectorLine.Width = 1;
			nodeConnectorLine.Height += 1;

			Border3DSide borderStyle = Border3DSide.Left;

			UIElementBorderStyle nodeConnectorstyle = this.TreeControl.NodeConnectorBorderStyle;

			switch ( nodeConnectorstyle )
			{
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Dotted:
				{
					// odd values for dash/dot lines look bad.
					if ( nodeConnectorLine.Y % 2 > 0 )
						nodeConnectorLine.Y--;
					if ( nodeConnectorLine.Height % 2 > 0 )
						nodeConnectorLine.Height--;

					break;
				}

				case UIElementBorderStyle.InsetSoft:
				{
					nodeConnectorLine.Width += 1;
					borderStyle |= Border3DSide.Right;
					break;
				}

				case UIElementBorderStyle.RaisedSoft:
				{
					nodeConnectorLine.X -= 1;
					nodeConnectorLine.Width += 1;
					borderStyle |= Border3DSide.Right;
					break;
				}
			}

			drawParams.DrawBorders(nodeConnectorstyle, borderStyle, drawParams.AppearanceData.BorderColor, nodeConnectorLine, drawParams.InvalidRect);

		}

		/// <summary>
		/// Reference to the parent tree control
		/// </summary>
		public UltraTree TreeControl
		{
			get
			{
				return (UltraTree)this.GetContext( typeof( UltraTree ) );
			}
		}
	}
}
