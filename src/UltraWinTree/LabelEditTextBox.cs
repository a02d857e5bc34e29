using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	internal class LabelEditNodeBase : TextBox
	{
		#region Private Vars

		private bool	hasBeenSetup;
		private int		originalWidth;
		private int		originalHeight;
		private UltraTreeNode	node;
		
		protected ISilentTextBoxOwner owner;
		 
		private bool active;
		#endregion	//Private Vars							
	
		#region Constructor

		internal LabelEditNodeBase( UltraTree control )
		{
			this.owner = control;
			this.Bounds = new Rectangle(0,0,0,0);

			// Set the AcceptsTab property.
			// 
			this.AcceptsTab = true;
		}

		#endregion	//Constructor

		#region Public Methods	
	
		internal void SetupEdit( UltraTreeNode node )
		{
			if ( null == node )
				return;
			
			this.node = node;

			Multiline = node.MultilineCached;
			WordWrap  = node.MultilineCached;
			this.Parent = node.Control;
			this.Font   = node.Control.Font;

			// Set the Text property of the inplace edit.
			// 
			this.Text = node.Text;

			if ( this.node.MultilineResolved )
			{
				this.Location = node.TextRectangle.Location;
				this.Size = GetAdjustedSize( node.TextRectangle.Size );
			}
			else
			{
				// Vertically center the inplace edit box.
				// Location could have a negative Y value, and that would cause
				// the label edit text box to disappear.
				//
				Rectangle textRect = node.TextRectangle;
				Point loc = textRect.Location;
				int h = this.Height;
                loc.Y = Math.Max( 0, loc.Y + textRect.Height / 2 - h / 2 );

				// Set the location of the edit box
				//
				this.Location = loc;

				this.Size = this.GetAdjustedSize( this.Size );
			}

			originalWidth			= this.Width;
			originalHeight			= this.Height;

			this.HideSelection = false;

			// Set the BorderStyle to FixedSingle.
			//
			this.BorderStyle = BorderStyle.FixedSingle;

			hasBeenSetup = true;

			this.active = true;

			this.UpdateNodeElementDimensions();
		}
      
		internal UltraTreeNode Node
		{
			get
			{
				return this.node;
			}
		}

		internal void Show( bool show )
		{
			if ( this.hasBeenSetup && show )
			{
				this.Show();

				TreeUtils.FocusControl( this );

				// The events are hooked up after the control is shown and focused
				// because the user might immediately start typing.
				//
				this.HookupEvent( true );
			}
			else
			{
				// Unhook the events only when we are hiding this control.
				//
				this.HookupEvent( false );

				// Focus the parent.
				//
				TreeUtils.FocusControl( this.GetParent() );

				this.Hide();

				this.hasBeenSetup = false;
			}
		}

		#endregion	//Public Methods			
	
		#region Private Methods				

		private void ResizeOnTextChanged( object sender, EventArgs e )
		{
			if ( null == this.node )
				return;

			node.TextRectangle = new Rectangle( Location, Size );

			// Force the node element to be repositioned.
			//
			node.RecalcSize = true;

			UIElement nodeElement = node.UIElement;

			if ( null == nodeElement )
				return;

			nodeElement.Parent.DirtyChildElements( true );

			nodeElement.Parent.VerifyChildElements( true );

			this.UpdateNodeElementDimensions();
		}

		private void UpdateNodeElementDimensions( )
		{
			if ( null == this.node )
				return;

			Rectangle bounds;

			NodeClientAreaUIElement areaElem = this.GetParent().UIElement.GetDescendant(
				typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;

			if ( null != areaElem )
				bounds = areaElem.Rect;
			else
				bounds = this.GetParent().ClientRectangle;

			Graphics g = DrawUtility.GetCachedGraphics( this );
			Size  szText = this.node.CalculateLabelSize( g, this.Font, 
				this.Text, this.Multiline, true,
				bounds.Width  - this.Left, bounds.Height - this.Top, true );

			this.Size = new Size( Math.Max( this.originalWidth, szText.Width ), 
				Math.Max( this.originalHeight, szText.Height ) );

			DrawUtility.ReleaseCachedGraphics( g );

			this.node.TextRectangle = new Rectangle( node.TextRectangle.Location, this.Size );
			this.node.RecalcSize = true;
			this.node.UIElement.Parent.DirtyChildElements( true );
		}

		/// <summary>
		/// Returns the adjusted size of the edit box. This method checks to make sure that the 
		/// specified size is not larger than the bounds.
		/// </summary>
		/// <param name="targetSize">The proposed size of the control.</param>
		/// <returns>The adjusted size.</returns>
		internal Size GetAdjustedSize( Size targetSize )
		{
			NodeClientAreaUIElement areaElem = this.GetParent().UIElement.GetDescendant(typeof( NodeClientAreaUIElement )) as NodeClientAreaUIElement;

			Rectangle bounds;
			if (null != areaElem)
				bounds = areaElem.Rect;
			else
				bounds = this.GetParent().ClientRectangle;
			
			Size sz = new Size(
				Math.Min( targetSize.Width, bounds.Width - this.Left ),
				Math.Min( targetSize.Height, bounds.Height - this.Top ) );

			return sz;
		}

		/// <summary>
		/// Hooks up control events with the tree class.
		/// </summary>
		/// <param name="hookup">Whether we want to hookup events or unhook.</param>
		private void HookupEvent( bool hookup )
		{
			UltraTree tree = this.GetParent();

			if ( null == tree )
				return;

			if ( hookup )
			{
				// Hookup events
				// 
				this.KeyDown  += new KeyEventHandler( tree.LabelEdit_KeyDown );
				this.KeyUp	+= new KeyEventHandler( tree.LabelEdit_KeyUp );
				this.KeyPress += new KeyPressEventHandler( tree.LabelEdit_KeyPress );
				this.TextChanged += new EventHandler( this.ResizeOnTextChanged );
				this.LostFocus += new EventHandler( tree.LabelEdit_LostFocus );
			}
			else
			{
				// Unhook events
				// 
				this.KeyDown  -= new KeyEventHandler( tree.LabelEdit_KeyDown ); 
				this.KeyUp	-= new KeyEventHandler( tree.LabelEdit_KeyUp ); 
				this.KeyPress -= new KeyPressEventHandler( tree.LabelEdit_KeyPress ); 
				this.TextChanged -= new EventHandler( this.ResizeOnTextChanged );
				this.LostFocus -= new EventHandler( tree.LabelEdit_LostFocus );
			}
		}

		// To be able to handle certain keys overrideing IsInputKey is better option.
		// since overriding OnKeyDown etc... prevents the base class' OnKeyDown etc...
		//			
		#region IsInputKey

		protected override bool IsInputKey( Keys keyData )
		{
			// Check if it's one of the keys that we use. If it is, then 
			// return true which indicates that the key is an inputkey and
			// it'll be send to OnKeyDown etc...
			//
			if ( this.UsesInputKey( keyData ) )
				return true;

			return base.IsInputKey (keyData);
		}
			
		protected bool UsesInputKey( Keys keyData )
		{
			if ( Keys.Enter == keyData || Keys.Escape == keyData )
				return true;

			return false;
		}

		#endregion		// IsInputKey
					

		// Invoke the owner.OnKeyDown etc... methods.
		//
		#region OnKeyDown/OnKeyUp/OnKeyPress

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Our code is called before the base class'. The base
			// class'implementation could set the keydown event as handled in which
			// case we never get it.
			//
			if ( null != this.owner )
				this.owner.OnKeyDown( e );
			else
				base.OnKeyDown(e);
		}

		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			if ( null != this.owner )
				this.owner.OnKeyPress( e );
			else
				base.OnKeyPress(e);	
		}

		protected override void OnKeyUp( KeyEventArgs e )
		{
			if ( null != this.owner )
				this.owner.OnKeyUp( e );
			else
				base.OnKeyUp(e);
		}

		#endregion		// OnKeyDown/OnKeyUp/OnKeyPress
		#endregion	//Private Methods

		internal bool Active
			{ get { return this.active; } set { this.active = value; } }

		internal UltraTree GetParent()
		{
			return TreeUtils.GetParent(this) as UltraTree;
		}
	}
}
