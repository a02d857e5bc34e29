using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;
using System.Reflection;

using System.Security.Permissions;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Printing;
using Infragistics.Win.Touch;

using Infragistics.Win.UltraWinTree.Design;
using System.Collections;
using System.Configuration;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A heirarchical data-oriented tree control
	/// </summary>
	public partial class UltraTree : UltraControlBase, IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, ITreeDesignInfo, IPersistComponentSettings, Infragistics.Win.IValidatorClient, IGestureConsumer
	{
		#region UltraTreeEditorOwner class

		internal partial class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
		{
			#region GetBorderStyle

			/// <summary>
			/// Called to determine the border style of the element
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <param name="borderStyle">Current owner border style</param>
			/// <returns>True to set the border style of the element to the <paramref name="borderStyle"/> parameter</returns>
			public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
			{
				// This casts directly instead of calling GetNode, so only an UltraTreeNode context
				// can get a border.
				UltraTreeNode node = ownerContext as UltraTreeNode;

				if (node == null || !node.IsEditing)
				{
					// This can happen if we are interogating the editor just to get its size 
					// but we are not actually entering in edit mode
					borderStyle = UIElementBorderStyle.None;
					// Both branches return true, so the owner always supplies the border style:
					// None outside edit mode, Solid while editing.
					return true;
				}
				else
				{
					borderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
				}

				return true;
			}

			#endregion //GetBorderStyle	
    
			#region GetEditorContext

			/// <summary>
			/// Called to get the editor context of the editor of element
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <returns>The editor context associated with the element</returns>
			public override object GetEditorContext(object ownerContext)
			{
				UltraTreeNode node = this.GetNode(ownerContext);

				if (null != node)
					return node.EditorContext;

				return null;
			}

			#endregion //GetEditorContext	
    
			#region GetExternalContext

			/// <summary>
			/// Called when the IUltraControl needs to provide scoping control.
			/// </summary>
			/// <param name="ownerContext">The context of the owner</param>
			/// <returns>The object to use as the external parent context of the editor</returns>
			public override object GetExternalContext(object ownerContext)
			{
				return this.GetNode(ownerContext);
			}

			#endregion //GetExternalContext	
    
			#region GetMaskInfo

			/// <summary>
			/// Called to determine the mask characteristics of the element
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <param name="mask">Mask to use</param>
			/// <param name="dataMode">Specifies how to handle literals in the mask</param>
			/// <param name="displayMode">Specifies how to display prompt and literal chars</param>
			/// <param name="clipMode">Specifies whether the Value includes only characters that were </param>
			/// <returns>True to use the values of the <paramref name="mask"/>, <paramref name="dataMode"/>, <paramref name="displayMode"/> and <paramref name="clipMode"/></returns>
			public override bool GetMaskInfo(object ownerContext, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
			{
				bool ret = base.GetMaskInfo(ownerContext, out mask, out dataMode, out displayMode, out clipMode);

				UltraTreeNode node = this.GetNode(ownerContext);
				
				// Only the display mode changes, and only for a node that is not editing. Modes
				// other than the two below pass through unchanged, and the base return value is
				// kept.
				if (null != node && !node.IsEditing)
				{					
					switch (displayMode)
					{
						case UltraWinMaskedEdit.MaskMode.IncludePromptChars:
						case UltraWinMaskedEdit.MaskMode.IncludeBoth:
							// when the node is not in edit mode, don't display the prompt characters
							displayMode = UltraWinMaskedEdit.MaskMode.IncludeLiterals;
							break;
					}
				}

				return ret;
			}

			#endregion GetMaskInfo

			#region EnterEditModeOnClick		

			/// <summary>
			/// Called when the user clicks on the element to determine if the element should go into edit mode 
			/// as the result of the click
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <returns>True to put the editor into edit mode as a result of the click</returns>
			public override bool EnterEditModeOnClick(object ownerContext)
			{
				// We want to handle entering of edit mode ourselves in the UltraTreeEditorOwner.OnEditorMouseDown.
				// 
				return false;
			}
			#endregion EnterEditModeOnClick		
    
			#region OnLeaveEditor
    
			/// <summary>
			/// Called when the element indicates that editing has been concluded
			/// </summary>
			/// <param name="editor">The editor being left</param>
			public override void OnLeaveEditor(EmbeddableEditorBase editor)
			{
				// This stops EndEdit from being re-entered while the tree is already ending an
				// edit.
				if ( this.tree.InEndEdit )
					return;

				UltraTreeNode activeNode = tree.ActiveNode;

				// Only the editor currently editing the active node ends the edit. Notifications
				// from any other editor are ignored.
				if ( null != activeNode &&
					 activeNode.IsEditing &&
					 editor == activeNode.EditorResolved )
				{
					this.tree.EndEdit( activeNode, false );
				}
			}

			#endregion //OnLeaveEditor
    
			#region OnEditorLostFocus
    
			/// <summary>
			/// Called when the editor has lost focus
			/// </summary>
			/// <param name="editor">The editor losing focus</param>
			public override void OnEditorLostFocus(EmbeddableEditorBase editor )
			{
				if ( this.tree.InEndEdit )
					return;

				UltraTreeNode activeNode = tree.ActiveNode;

				if ( null != activeNode &&
					 activeNode.IsEditing &&
					 editor == activeNode.EditorResolved )
				{
					// End the edits only if the focus moved away from the active form
					// the tree belongs to.
					// 
					UltraControlBase uctb = (UltraControlBase)this.tree;
					// This defaults to true so that if IsActiveFormRelated throws, the exception
					// is swallowed and the edit stays open.
					bool isActiveFormRelated = true;
					try { isActiveFormRelated = Utilities.IsActiveFormRelated(uctb, true); }
					catch { }

					if ( !isActiveFormRelated )
						this.tree.EndEdit( activeNode, false );
				}
			}

			#endregion // OnEditorLostFocus
				
			#region OnEditorBeforeEnterEditMode

			/// <summary>
			/// Called before the editor enters edit mode
			/// </summary>
			/// <param name="editor">The editor</param>
			/// <param name="element">The element in context</param>
			/// <returns>True to cancel entering edit mode</returns>
			protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
			{
				// Entering edit mode is routed through the tree's BeginEdit, and its result is
				// returned as this method's result. Every other case returns true: a BeginEdit
				// already in progress, no enclosing node element, or a node owned by another
				// control.
				if (!this.tree.InBeginEdit && element.GetAncestor(typeof(TreeNodeUIElement)) is TreeNodeUIElement nodeElem)
				{
					UltraTreeNode node = nodeElem.Node;

					if (null != node && node.Control == this.tree)
						return this.tree.BeginEdit(nodeElem.Node, true, false);
				}

				return true;
			}

			#endregion //OnEditorBeforeEnterEditMode
    
			#region OnEditorMouseDown
			/// <summary>
			/// called on a mouse down of an embeddable element  
			/// </summary>
			/// <param name="embeddableElem">The embeddable element in context.  </param>
			/// <param name="e">EmbeddableMouseDownEventArgs instance containing the event data.</param>		
			public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
			{
				// by default we don't eat the message and don't notify the parent element
				e.EatMessage = false;
				e.NotifyParentElement = true;
				
				if (embeddableElem != null)
				{					
					UltraTreeNode	node = embeddableElem.OwnerContext as UltraTreeNode;

					if ( e.IsButton )
					{
						if (null != node )
						{
                            // A button click on a node's editor starts editing right away. Clicks
                            // that are not on a node do nothing here.
                            this.tree.BeginEdit(node);
                            
                            // since we're entering edit mode here, don't notify the
							// parent element that the button was clicked - if we did,
							// we would enter/exit edit mode right away
							e.NotifyParentElement = false;
						}
					}

					// Process the clicking on the editor.
					//
					if ( EmbeddableClickEventArgs.EmbeddableElementType.Editor == e.ElementType )
					{											
						// If the click on an editor didn't result in activating the node, mark the 
						// event as handled to prevent another selection from happening.
						// 
						bool eatMessage = ! this.tree.SetActiveNode( node );
						// SetActiveNode may refuse the activation. The message is then eaten and
						// the method returns, leaving NotifyParentElement as already set.
						if ( eatMessage )
						{
							e.EatMessage = true;
							return;
						}

						e.EatMessage = false;
					}
				}
			}
			#endregion // OnEditorMouseDown

			#region OnEditorMouseUp

			/// <summary>
			/// called on a mouse up of an embeddable elements
			/// </summary>
			/// <param name="embeddableElem">The embeddable element in context.  </param>
			/// <param name="e">EmbeddableMouseEventArgs instance containing the event data.</param>		
			public override void OnEditorMouseUp(EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e)
			{

			}

			#endregion // OnEditorMouseUp

			#region OnEditorDoubleClick
			/// <summary>
			/// called on a double click of an embeddable element
			/// </summary>
			/// <param name="embeddableElem">The embeddable element in context.  </param>
			/// <param name="e">EmbeddableClickEventArgs instance containing the event data.</param>		
			public override void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
			{
				UltraTreeNode	node = embeddableElem != null ? embeddableElem.OwnerContext as UltraTreeNode : null;

				if ( null != node )
					node.ProcessDoubleClick( false );
			}
			#endregion // OnEditorDoubleClick		

			#region SetEditorContext

			/// <summary>
			/// Called when the editor context needs to be set on an element
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <param name="editorContext">The editor references</param>
			public override void SetEditorContext(object ownerContext, object editorContext)
			{
				UltraTreeNode node = this.GetNode(ownerContext);

				if (node != null)
					node.EditorContext = editorContext;
			}

			#endregion //SetEditorContext

			#region ShowHotkeyPrefix
    
			/// <summary>
			/// Indicates whether the ampersand represents a hotkey descriptor
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <returns>True to have the ampersand represent a hotkey</returns>
			public override bool ShowHotkeyPrefix(object ownerContext)
			{
				return false;
			}

			#endregion //ShowHotkeyPrefix	
    
			#region WrapText

			/// <summary>
			/// Indicates the text should wrap at the edges of the element
			/// </summary>
			/// <param name="ownerContext">The owner context of the element</param>
			/// <returns>True to indicate the text should wrap at the edges of the element</returns>
			public override bool WrapText(object ownerContext)
			{
				UltraTreeNode node = ownerContext as UltraTreeNode;
				// A context that is not a node wraps. A node wraps only when its resolved
				// Multiline setting allows it.
				return node == null || node.MultilineResolved;
			}

			#endregion //WrapText
    
			#region UseDefaultEditorCursor

			/// <summary>
			/// Called to determine whether the inherited behavior of the mouse cursor when it's over the editor element should be overridden
			/// </summary>
			/// <param name="ownerContext">The owner context</param>
			/// <returns>True if the editor element's default cursor should be used, false to keep using the control's cursor.</returns>
			public override bool UseDefaultEditorCursor(object ownerContext)
			{
				return false;
			}

			#endregion //UseDefaultEditorCursor	
    
			#region ShouldShowOverflowIndicator

			/// <summary>
			/// Called to determine if the editor should show the overflow indicator
			/// </summary>
			/// <param name="ownerContext">The owner context associated with the element</param>
			/// <param name="showOverflowIndicator">Whether or not to show the overflow indicator</param>
			/// <param name="showToolTip">True to show a tool tip associated with the overflow indicator</param>
			/// <param name="indicatorImage">The overflow indicator image</param>
			public override void ShouldShowOverflowIndicator(object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out System.Drawing.Image indicatorImage)
			{
				// The base fills in all three values. Only the tooltip flag is overridden, so the
				// indicator and its image still follow the base.
				base.ShouldShowOverflowIndicator (ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage);

				// Never show tooltips when the node text overflows.
				// 
				showToolTip = false;
			}

			#endregion // ShouldShowOverflowIndicator

			#region GetScrollBarLook

			/// <summary>
			/// Returns the scroll bar look to use for scroll bars in editor elements.
			/// </summary>
			/// <param name="ownerContext">Owner context associated with the element.</param>
			/// <returns></returns>
			public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook( object ownerContext )
			{
				// This guards against an owner with no tree attached.
				return this.tree == null ? null : this.tree.ScrollBarLook;
			}

			#endregion // GetScrollBarLook

			#region DesignMode

			/// <summary>
			/// Indicates whether the tree is in design mode.
			/// </summary>
			public override bool DesignMode
			{
				get
				{
					return this.tree.IsDesignMode;
				}
			}

			#endregion // DesignMode

			#region GetEditor

			/// <summary>
			/// Retrieves the editor on the control
			/// </summary>
			/// <param name="ownerContext">In context owner</param>
			/// <returns>The editor.</returns>
			public override EmbeddableEditorBase GetEditor(object ownerContext)
			{
				UltraTreeNode node = this.GetNode(ownerContext);

				// When the context is not a node, the tree-level resolved editor is used.
				return node != null ? node.EditorResolved : this.tree.EditorResolved;
			}
			#endregion // GetEditor

			#region GetEditorElement

			/// <summary>
			/// Retreives the embeddable element.
			/// </summary>
			/// <param name="ownerContext">The context associated with the element.</param>
			/// <returns>The embeddable element.</returns>
			public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
			{
				UIElement elem = null;

				UltraTreeNode node = GetNode(ownerContext);

				if (node != null)
				{
					elem = node.UIElement;
				}

				if (elem == null)
					return null;

				// This returns null when the context is not a node or the node has no UI element.
				// Otherwise it returns the first embeddable descendant of the node's element.
				return elem.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			}
			#endregion // GetEditorElement
		}

		#endregion // UltraTreeEditorOwner class

		#region Nested Types

        /// <summary>
        /// Undefined is 0, so a default-initialized value means no specific reason.
        /// </summary>
        internal enum NodeActivationReason
        {
            Undefined = 0,
            ActiveCell = 1
        }

		/// <summary>
		/// The accessible object of the tree.
		/// </summary>
		protected class TreeAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{

			private UltraTree tree;
				
			/// <summary>
			/// Initializes a new instance of the <see cref="TreeAccessibleObject"/> class.
			/// </summary>
			/// <param name="tree">The associated tree.</param>
			public TreeAccessibleObject ( UltraTree tree ) : base (tree)
			{
				this.tree = tree;
			}

			/// <summary>
			/// Returns the Role of this Accessible Object
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get 
				{
					// An AccessibleRole set explicitly on the control wins. Only the Default role
					// maps to Outline.
					if (Tree.AccessibleRole != System.Windows.Forms.AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.Outline; 
				}
			}


			/// <summary>
			/// Returns the Bounding Rectangle of this Accessible Object
			/// </summary>
			public override Rectangle Bounds 
			{ 
				get 
				{
					return base.Bounds;
				}
			}

			/// <summary>
			/// Returns the state of this Accessible Object
			/// </summary>
			public override AccessibleStates State 
			{ 
				get 
				{
					AccessibleStates state = AccessibleStates.None;

					// Disabled takes precedence. Focusable and Focused are reported only for an
					// enabled, visible tree. Offscreen is added independently whenever the bounds
					// are empty.
					if ( !Tree.Enabled )
						state |= AccessibleStates.Unavailable;
					else if (Tree.Visible)
					{
						state |= AccessibleStates.Focusable;

						if (Tree.ContainsFocus)
						{
							state |= AccessibleStates.Focused;
						}
					}
					else
						state |= AccessibleStates.Invisible;
	
					if ( this.Bounds.IsEmpty )
						state |= AccessibleStates.Offscreen;



					return state;
				}
			}

			/// <summary>
			/// Returns a specified child AccessibleObject
			/// </summary>
			/// <param name="index">The index of the child </param>
			/// <returns>An AccessibleObject that represents the child at the specified index or null</returns>
			public override AccessibleObject GetChild(int index)
			{
				// verify the index
				if ( index < 0 || index >= this.GetChildCount() )
					return null;

				// Indexes map in the order GetChildCount adds them up. With 5 visible nodes, an
				// active cell, 2 base children and both scroll bars, 0-4 are nodes, 5 is the
				// active cell, 6-7 are base children, 8 is the horizontal bar and 9 is the
				// vertical bar.
				if (index < this.tree.VisibleNodesArray.Count)
				{

					// An entry in VisibleNodesArray that is not an UltraTreeNode yields null
					// rather than an exception.
					UltraTreeNode node = this.tree.VisibleNodesArray[index] as UltraTreeNode;

					if (node == null)
						return null;

					return node.AccessibilityObject;
				}

				// skip through nodes
				index -= this.tree.VisibleNodesArray.Count;

				// and the active cell if present
				if (this.tree.ActiveCell != null)
				{
					// see if that's what we need
					if (index==0)
						return this.tree.ActiveCell.AccessibilityObject;

					// continue further
					index--;
				}
                // if the index is in the valid region of the AccessibleObject children, get the child
                if (index < base.GetChildCount())
                {
                    return base.GetChild(index);
                }


                index -= base.GetChildCount();

				// now we've skipped nodes and all the the accessible
				// objects, see if the user is asking for the scrollbar
				// objects

				// ----------------------------------------------------------------------------------------
				if (((IScrollableControl)this.tree).IsScrollShown (Infragistics.Win.ScrollBarType.horizontal ) )
				{
					if (index == 0)
					{
						HorizontalScrollbarUIElement horizontalScrollbarUIElement = (HorizontalScrollbarUIElement)this.tree.UIElement.GetDescendant(typeof(HorizontalScrollbarUIElement));

						if ( horizontalScrollbarUIElement == null )
							return null;
                    
						// return the scrollbar
						return horizontalScrollbarUIElement.AccessibilityInstance;
					}
					else if (index == 1 )
					{
						// Index 1 means the vertical bar only when the horizontal bar is shown at
						// index 0. If only the horizontal bar is shown, index 1 falls through to
						// null.
						if ( ((IScrollableControl)this.tree).IsScrollShown( Infragistics.Win.ScrollBarType.vertical ) )
						{
							// return the second one (they must want the vertical)
							VerticalScrollbarUIElement verticalScrollbarUIElement = (VerticalScrollbarUIElement)this.tree.UIElement.GetDescendant(typeof(VerticalScrollbarUIElement));

							if ( verticalScrollbarUIElement == null )
								return null;
                    
							// return the scrollbar
							return verticalScrollbarUIElement.AccessibilityInstance;
						}
					}
				}
				else  // just add or skip the VerticalScrollbarUIElement
				{
					if ( ((IScrollableControl)this.tree).IsScrollShown( Infragistics.Win.ScrollBarType.vertical ) )
					{
						if (index == 0)
						{
							VerticalScrollbarUIElement verticalScrollbarUIElement = (VerticalScrollbarUIElement)this.tree.UIElement.GetDescendant(typeof(VerticalScrollbarUIElement));

							if ( verticalScrollbarUIElement == null )
								return null;
                    
							// return the scrollbar
							return verticalScrollbarUIElement.AccessibilityInstance;
						}
					}

				}

				// eof
				return null;
				// ----------------------------------------------------------------------------------------
			}

			/// <summary>
			/// Get the Number of children belonging to an Accessible Object
			/// </summary>
			/// <returns>The number of children AccessibleObjects</returns>
			public override int GetChildCount()
			{
				// first check the nodes
				int nodeCount = this.tree.VisibleNodesArray.Count;

				// the active cell affects indexes, add it here
				int reservedCount;

				if (this.tree.ActiveCell == null)
					reservedCount = 0;
				else
					reservedCount = 1;

                // This count must follow the same order GetChild walks: visible nodes, then the
                // active cell if any, then the base children, then the horizontal and vertical
                // scroll bars if shown. For example, 5 visible nodes, an active cell, 2 base
                // children and both scroll bars give 10 children.
                int totalChildCount = nodeCount + reservedCount +
                    base.GetChildCount() +
					( ((IScrollableControl)this.tree).IsScrollShown( Infragistics.Win.ScrollBarType.horizontal ) ? 1 : 0 ) +
					( ((IScrollableControl)this.tree).IsScrollShown( Infragistics.Win.ScrollBarType.vertical ) ? 1 : 0 );

                return totalChildCount;
			}

			/// <summary>
			/// Returns the currently child that has the focus
			/// </summary>
			/// <returns>An AccessibleObject that represents the child currently with focus.</returns>
			public override AccessibleObject GetFocused()
			{
				// When the tree itself holds focus, the active node's accessible object is asked
				// for its focused child. Otherwise a focused child control is looked up.
				if ( this.Tree.Focused )
				{
					if (this.tree.ActiveNode != null)
						return this.tree.ActiveNode.AccessibilityObject.GetFocused();
					else
						return this;
				}
				else
				{
					return base.GetFocusedChildControl();
				}
			}


			/// <summary>
			/// Returns the currently selectedchild.
			/// </summary>
			/// <returns>An AccessibleObject that represents the child currently selected.</returns>
			public override AccessibleObject GetSelected()
			{
				if (this.tree.ActiveNode != null)
					return this.tree.ActiveNode.AccessibilityObject;
				else
					return null;
			}


			/// <summary>
			/// Returns AccessibleObject of the UIElement to which the client has been inserted
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns>An AccessibleObject of the UIElement or null</returns>
			/// <remarks>This can be overridden in the derived control accessible object in 
			/// order to pick up the control accessible objects which are visible because of
			/// the 3D effect.</remarks>
			public override AccessibleObject HitTest(int x, int y)
			{
				// first check the clientlist
				AccessibleObject ao = base.GetChildControlAccessibleObject(x, y );

				// Hosted child controls are hit-tested before UI elements, so a control drawn over
				// an element wins.
				if (ao != null)
					return ao;

				// no control - see if the elements hit it
				UIElement mainElement = this.tree.UIElement;

				if ( mainElement == null )
					return null;

				// then hit test to get the element
				return mainElement.HitTest(x, y);

			}

			/// <summary>
			/// Navigates to another Accesible Object
			/// </summary>
			/// <param name="navdir">The relative direction to navigate</param>
			/// <returns>An AccessibleObject which is the result of the navigation.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate(navdir);
			}

			/// <summary>
			/// Returns the associated tree.
			/// </summary>
			public UltraTree Tree
			{
				
				get { return this.tree; } 
			}

		}

		#endregion // Nested Types

		#region IPersistComponentSettings 

		#region UltraTreeApplicationSettings
		/// <summary>
		/// Application settings used to persist the state of the tree.
		/// </summary>
		[SettingsGroupName( "Infragistics.Win.UltraWinTree.UltraTree" )]
		public class UltraTreeApplicationSettings : UltraApplicationSettingsBase
		{
			/// <summary>
			/// Initializes new instance of UltraTreeApplicationSettings.
			/// </summary>
			/// <param name="owner"></param>
			/// <param name="settingsKey"></param>
			public UltraTreeApplicationSettings( IComponent owner, string settingsKey )
				: base( owner, settingsKey )
			{
			}

			/// <summary>
			/// Gets or sets the binary data used to initialize the tree state.
			/// </summary>
			[UserScopedSetting]
			public byte[] BinaryData
			{
				get
				{
					// The indexer keys must match the property names. Renaming a key would stop
					// previously saved user settings from loading.
					return (byte[])this["BinaryData"];
				}
				set
				{
					this["BinaryData"] = value;
				}
			}

			/// <summary>
			/// Gets or sets the xml data used to initialize the tree state.
			/// </summary>
			[UserScopedSetting]
			public System.String XmlData
			{
				get
				{
					return (string)this["XmlData"];
				}
				set
				{
					this["XmlData"] = value;
				}
			}

		}
		#endregion 

		#endregion // IPersistComponentSettings 

		#region GridBagLayoutDragManager class

		internal class UltraTreeGridBagLayoutDragManager
		{
			private UltraTree ultraTree = null;

			private GridBagLayoutDragStrategy dragStrategy;

			#region constructor

			internal UltraTreeGridBagLayoutDragManager( UltraTree ultraTree )
			{
				this.ultraTree = ultraTree;
			}

			#endregion constructor

			#region IsInSpanResizeMode

			/// <summary>
			/// Returns true if we are trying to resize the cell span.
			/// </summary>
			internal bool IsInSpanResizeMode
			{
				get
				{
					// The design-time override forces span-resize mode. Otherwise span resizing is
					// chosen by holding the Control key.
					if ( ( (ITreeDesignInfo)ultraTree ).ForceSpanResizeMode )
						return true;

					return TreeUtils.IsControlKeyDown;
				}
			}

			#endregion // IsInSpanResizeMode

			#region CreateDragStrategy

			private bool CreateDragStrategy( UltraTreeNodeColumn column, UltraTreeNodeColumnDragManager.DragType dragType )
			{
				UltraTreeColumnSet columnSet = column.ColumnSet;
				// A column that is not in a column set cannot be dragged.
				if ( columnSet == null )
					return false;

				// Check the appropriate allow properties.
				// 
				switch ( dragType )
				{
					case UltraTreeNodeColumnDragManager.DragType.HeaderReposition:
						// Each drag type is checked against its own resolved Allow setting. A
						// setting of None refuses the drag before any strategy is built.
						if ( columnSet.SettingsResolved.AllowColMoving == GridBagLayoutAllowMoving.None )
							return false;
						break;
					case UltraTreeNodeColumnDragManager.DragType.HeaderSpanResize:
						if ( columnSet.SettingsResolved.AllowLabelSpanSizing == GridBagLayoutAllowSpanSizing.None )
							return false;
						break;
					case UltraTreeNodeColumnDragManager.DragType.CellSpanResize:
						if ( columnSet.SettingsResolved.AllowCellSpanSizing == GridBagLayoutAllowSpanSizing.None )
							return false;
						break;
				}


				UltraTreeNodeColumnDragManager dragManager = new UltraTreeNodeColumnDragManager( column, dragType );
				UltraTree ultraTreeTmp = dragManager.Control;
				// The drag manager must resolve to this same tree. A column from another control
				// refuses the drag.
				if ( ultraTreeTmp == null ||  ultraTreeTmp != this.ultraTree )
					return false;

				GridBagLayoutDragStrategy dragStrategy = new GridBagLayoutDragStrategy( dragManager );

				// we'll need to hold on to this after this method call.
				this.dragStrategy = dragStrategy;

				return true;				
			}

			#endregion // CreateDragStrategy

			#region ResetDragStrategy

			internal void ResetDragStrategy( )
			{
				if ( null != this.dragStrategy )
				{ 
					this.dragStrategy.Dispose();

					this.dragStrategy = null;
				}
			}

			#endregion // ResetDragStrategy

			#region GetDragStrategy

			internal GridBagLayoutDragStrategy GetDragStrategy( UltraTreeNodeColumnDragManager dragManager )
			{
				// The strategy is created lazily. The dragManager argument is used only when
				// creating it; an existing strategy keeps the manager it was built with.
				if ( null == this.dragStrategy )
					this.dragStrategy = new GridBagLayoutDragStrategy( dragManager );

				IGridBagLayoutDragManager manager = this.dragStrategy.GridBagLayoutDragManager;

				return this.dragStrategy;
			}

			#endregion // GetDragStrategy

			#region ColumnRepositionDragStart

			internal bool ColumnRepositionDragStart( UltraTreeNodeColumn column, Point cursorPos )
			{
				// Any strategy left from an earlier drag is disposed before the new one is built.
				this.ResetDragStrategy( );

				if ( !this.CreateDragStrategy( column, UltraTreeNodeColumnDragManager.DragType.HeaderReposition ) )
					return false;

				UltraTreeNodeColumnDragManager dragManager = this.dragStrategy.GridBagLayoutDragManager as UltraTreeNodeColumnDragManager;

				// GetLayoutItemElementsFromPoint needs this to be IGridBagLayoutDragManager.
				// 
				IGridBagLayoutDragManager igbLayoutDragManager = dragManager;
		
				// get the coordinates. passed in coordinates are already in the control's client coordinates.
				UIElement[] elements = igbLayoutDragManager.GetLayoutItemElementsFromPoint( cursorPos );

				if ( null != elements )
				{
					// get the mouse offset		
					Point mouseOffSet = dragManager.GetMouseOffSet( elements, cursorPos );

					return this.dragStrategy.DragStart( elements, mouseOffSet );
				}
				else
					return false;
			}

			#endregion // ColumnRepositionDragStart

			#region ColumnRepositionDragMove

			internal void ColumnRepositionDragMove( Point clientPos )
			{
				if ( null != this.dragStrategy )
					this.dragStrategy.DragMove( clientPos );
			}

			#endregion // ColumnRepositionDragMove

			#region ColumnRepositionDragEnd

			internal bool ColumnRepositionDragEnd( Point clientPoint )
			{
				bool gotMove = false;
				if ( null != this.dragStrategy )
					gotMove = this.dragStrategy.DragEnd( clientPoint );

				// if it was not a successful drag, then invalidate the last drag elements
				if ( !gotMove )
				{
					// After a failed drag, the header under the point is repainted so leftover
					// drag visuals are cleared. A point on a child of the header is walked up to
					// the header element.
					UIElement element = ultraTree.UIElement.ElementFromPoint( clientPoint );

					if ( null != element )
					{
						// Call Invalidate on the ColumnHeaderElement.
						if ( !( element is UltraTreeNodeColumnHeaderUIElement ) )
							element = element.GetAncestor( typeof( UltraTreeNodeColumnHeaderUIElement ) );

						if ( null != element )
							element.Invalidate( );
					}
				}

				// reset the drag strategy things
				this.ResetDragStrategy( );

				return gotMove;
			}

			#endregion // ColumnRepositionDragEnd

			#region ColumnSpanResizeDragStart

			internal bool ColumnSpanResizeDragStart( UltraTreeNodeColumn column, bool isDragSpanHorizontal, UIElement element )
			{
				UltraTreeColumnSet columnSet = column.ColumnSet;
				if ( columnSet == null )
					return false;

				this.ResetDragStrategy( );
				
				// A header element has no node, so the Before event receives a null node for
				// header drags.
				UltraTreeNode node = element is UltraTreeNodeCellUIElement ? ( (UltraTreeNodeCellUIElement)element ).Node : null;
				BeforeNodeLayoutItemSpanResizeEventArgs e = new BeforeNodeLayoutItemSpanResizeEventArgs( node, column );
				// The cancelable Before event fires after the old strategy is reset but before a
				// new one is created. A cancel therefore leaves no strategy behind.
				this.ultraTree.FireEvent( TreeEventIds.BeforeNodeLayoutItemSpanResize, e );
				if ( e.Cancel )
					return false;

				bool isHeader = element is UltraTreeNodeColumnHeaderUIElement;
				UltraTreeNodeColumnDragManager.DragType dragType = isHeader
					? UltraTreeNodeColumnDragManager.DragType.HeaderSpanResize
					: UltraTreeNodeColumnDragManager.DragType.CellSpanResize;
				if ( !this.CreateDragStrategy( column, dragType ) )
					return false;

				bool separateHeadersArea = columnSet.SettingsResolved.HeadersInSeparateArea;
				// Labels on the left or right are treated as no-wrap for the span drag.
				bool isNoWrap = column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Left
					|| column.SettingsResolved.LabelPosition == NodeLayoutLabelPosition.Right;

				return this.dragStrategy.DragSpanStart( isDragSpanHorizontal, separateHeadersArea, isHeader, false, isNoWrap );
			}

			#endregion // ColumnSpanResizeDragStart

			#region ColumnSpanResizeDragMove

			internal void ColumnSpanResizeDragMove( Point clientPos, UIElement dragElement, ILayoutItem headerDragItem, ILayoutItem columnDragItem )
			{
				if ( null != this.dragStrategy )
					this.dragStrategy.DragSpanMove( clientPos, dragElement, headerDragItem, columnDragItem );
			}

			#endregion // ColumnSpanResizeDragMove

			#region ColumnSpanResizeDragEnd

			internal void ColumnSpanResizeDragEnd( Point clientPos, UIElement dragElement, ILayoutItem headerDragItem, ILayoutItem columnDragItem )
			{
				if ( null != this.dragStrategy )
				{
					// Both spans are read before DragSpanEnd changes the item, so the After event
					// below fires only when the span actually changed. The header item is used
					// when present; otherwise the column item is used.
					int oldSpanX = null != headerDragItem ? ( (IGridBagConstraint)headerDragItem ).SpanX : ( (IGridBagConstraint)columnDragItem ).SpanX;
					int oldSpanY = null != headerDragItem ? ( (IGridBagConstraint)headerDragItem ).SpanY : ( (IGridBagConstraint)columnDragItem ).SpanY;

					this.dragStrategy.HideDropIndicator();

					// bounds have been computed in the DragSpanMove, now call DragSpanEnd to actually
					// resize the item.
					this.dragStrategy.DragSpanEnd( clientPos, dragElement, headerDragItem, columnDragItem );
					
					// The strategy is disposed before AfterNodeLayoutItemSpanResize fires, so
					// handlers run with no drag in progress.
					this.ResetDragStrategy( );

					// fire the event
					UltraTreeNode node = dragElement is UltraTreeNodeCellUIElement ? ( (UltraTreeNodeCellUIElement)dragElement ).Node : null;
					LayoutItemBase layoutItem = null != headerDragItem ? headerDragItem as LayoutItemBase : columnDragItem as LayoutItemBase;
					// When the dragged item has no owning column, no event fires, even if its span
					// changed.
					UltraTreeNodeColumn column = null != layoutItem ? layoutItem.OwningColumn : null;
					if ( null != column )
					{
						int newSpanX = null != headerDragItem ? ( (IGridBagConstraint)headerDragItem ).SpanX : ( (IGridBagConstraint)columnDragItem ).SpanX;
						int newSpanY = null != headerDragItem ? ( (IGridBagConstraint)headerDragItem ).SpanY : ( (IGridBagConstraint)columnDragItem ).SpanY;

						if ( newSpanX != oldSpanX || newSpanY != oldSpanY )
						{
							AfterNodeLayoutItemSpanResizeEventArgs e = new AfterNodeLayoutItemSpanResizeEventArgs( node, column );
							this.ultraTree.FireEvent( TreeEventIds.AfterNodeLayoutItemSpanResize, e );
						}
					}
				}
			}

			#endregion // ColumnSpanResizeDragEnd

			#region ColumnSpanResizeDragAbort

			internal void ColumnSpanResizeDragAbort( )
			{
				if ( null != this.dragStrategy )
				{
					// The drop indicator is hidden before the strategy is disposed, so nothing is
					// left painted after an aborted resize.
					this.dragStrategy.HideDropIndicator();

					this.ResetDragStrategy( );
				}
			}

			#endregion // ColumnSpanResizeDragAbort

			#region EnsureItemDoesntOverlap

			internal void EnsureItemDoesntOverlap( UltraTreeNodeColumn column, bool right, bool below, bool belowFirst )
			{
				// This does nothing for a column with no column set, a column owned by another
				// control, or a hidden column.
				if ( null == column.ColumnSet || column.Control != this.ultraTree || !column.Visible )
					return;

				// A HeaderReposition manager is built only to reach the column's layout items and
				// constraints. No drag is started.
				UltraTreeNodeColumnDragManager dragManager = new UltraTreeNodeColumnDragManager( column, UltraTreeNodeColumnDragManager.DragType.HeaderReposition );

				IGridBagLayoutDragManager igbDragManager = dragManager;

				// Get resolved gridbag constraints.
				//
				Hashtable resolvedGridBagConstraints = igbDragManager.GetResolvedGCs( );

				// Call the static method.
				//
				GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( 
					igbDragManager.ItemBeingDragged, igbDragManager.GetVisibleLayoutItems( ), resolvedGridBagConstraints, 
					right, below, belowFirst );

				// After modifying gridbags reset them back into the column set or the node layout.
				// we are passing in null for the layout grid since it is already resolved.
				//
				igbDragManager.SetResolvedGCs( resolvedGridBagConstraints, null );
			}

			#endregion // EnsureItemDoesntOverlap
		}

		#endregion // GridBagLayoutDragManager class

		#region UltraTreeUIAProviderStub class

		/// <summary>
		/// Provides UIA for the ultratree.
		/// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Provider" )]
		protected internal class UltraTreeUIAProviderStub : UltraControlUIAProviderStub, System.Windows.Automation.Provider.IItemContainerProvider
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTreeUIAProviderStub"/> class.
			/// </summary>
			/// <param name="ultraTree">The associated ultratree.</param>
			public UltraTreeUIAProviderStub( UltraTree ultraTree )
				: base( ultraTree )
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTreeUIAProviderStub"/> class.
			/// </summary>
			/// <param name="ultraTree">The associated ultratree.</param>
			/// <param name="controlElement">The control's element</param>
			public UltraTreeUIAProviderStub( UltraTree ultraTree, IUltraControlElement controlElement )
				: base( ultraTree, controlElement )
			{
			}

			/// <summary>
			/// Returns the associated ultratree.
			/// </summary>
			public UltraTree Tree
			{
				get
				{
					// This is null when the context is not an UltraTree.
					return this.Context as UltraTree;
				}
			}
            /// <summary> 
            /// Returns the IRawElementProviderFragment which corresponds to the child
            /// UIElement at the given point.
            /// </summary>
            /// <param name="clientPoint">The point in client coordinates.</param>
            /// <returns>The provider of the cell's editor element if a cell with such an element was found at the given point,
            /// otherwise the provider found by the base implementation. Returns null if
            /// no child element could be found.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment ElementProviderFromPoint( System.Drawing.Point clientPoint )
            {
                System.Windows.Automation.Provider.IRawElementProviderFragment uiaProvider = base.ElementProviderFromPoint( clientPoint );
                if ( uiaProvider == null )
                    return null;

                // When the hit lands on a cell, the cell's editor provider is searched at the same
                // point, so the editor's own parts are reported instead of the cell.
                UltraTreeNodeCell.CellUiaProviderStub cellProvider = ( Infragistics.Win.UIAutomation.Utilities.GetStub( uiaProvider ) as UltraTreeNodeCell.CellUiaProviderStub );
                if ( cellProvider != null )
                {
                    System.Windows.Automation.Provider.IRawElementProviderFragment fragmentProvider = cellProvider.EditorUIAProviderStub.ElementProviderFromPoint( clientPoint );
                    if ( fragmentProvider != null )
                        return fragmentProvider;
                }

                return uiaProvider;
            }

			/// <summary>
			/// Returns the control type.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Tree;
			}

			/// <summary>
			/// Returns the first child element.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
			{
				// The separate column header area, when present, comes before the nodes
				// collection. GetLastChild and NavigateChildren keep this two-child order.
				System.Windows.Automation.Provider.IRawElementProviderFragment child = this.GetOutlookExpressColumnHeaderProvider();
				if ( child != null )
					return child;

				return this.GetNodesCollectionProvider();
			}

			/// <summary>
			/// Returns the last child element.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment child = this.GetNodesCollectionProvider();
				if ( child != null )
					return child;

				return this.GetOutlookExpressColumnHeaderProvider();
			}

			/// <summary>
			/// Returns whether the ultratree is focusable via the keyboard.
			/// </summary>
			/// <returns>Returns true.</returns>
			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			/// <summary>
			/// Navigates to the next or previous sibling element.
			/// </summary>
			/// <param name="childStub">The child stub to navigate from.</param>
			/// <param name="forward">Whether we are navigating forward (false if navigating backward).</param>
			/// <returns>IRawElementProviderFragment of the sibling element.</returns>
			public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward )
			{
				ColumnHeaderAreaUIElement.ColumnHeaderAreaUIElementUiaProviderStub columnHeaderStub = childStub as ColumnHeaderAreaUIElement.ColumnHeaderAreaUIElementUiaProviderStub;
				if ( columnHeaderStub != null )
				{
					// From the header area, moving forward reaches the nodes collection, and
					// moving backward ends the list.
					if ( forward == true )
						return this.GetNodesCollectionProvider();

					return null;
				}

				TreeNodesCollection.NodesCollectionUiaProviderStub nodesCollectionStub = childStub as TreeNodesCollection.NodesCollectionUiaProviderStub;
				if ( nodesCollectionStub != null )
				{
					// From the nodes collection, moving forward ends the list, and moving backward
					// reaches the header area, which may be null.
					if ( forward == true )
						return null;

					return this.GetOutlookExpressColumnHeaderProvider();
				}

				return base.NavigateChildren( childStub, forward );
			}

			#region GetNodeFromProvider

			private UltraTreeNode GetNodeFromProvider( System.Windows.Automation.Provider.IRawElementProviderSimple provider )
			{
				System.Windows.Automation.Provider.IRawElementProviderFragment fragmentProvider = provider as System.Windows.Automation.Provider.IRawElementProviderFragment;

				if ( fragmentProvider != null )
				{
					Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub stub = Infragistics.Win.UIAutomation.Utilities.GetStub( fragmentProvider );
					
					UltraTreeNode.NodeUiaProviderStub treeNodeStub = stub as UltraTreeNode.NodeUiaProviderStub;
					if ( treeNodeStub != null )
						return treeNodeStub.Node;
				}

				return null;
			}
			#endregion 

			#region GetNodesCollectionProvider
			private System.Windows.Automation.Provider.IRawElementProviderFragment GetNodesCollectionProvider()
			{
                return this.Tree.nodes.GetUiaProviderStub().Provider;
			}
			#endregion 

			#region GetOutlookExpressColumnHeaderProvider
			private System.Windows.Automation.Provider.IRawElementProviderFragment GetOutlookExpressColumnHeaderProvider()
			{
				UltraTree ultraTree = this.Tree;
				// A header provider exists only in the Outlook Express view style with a separate
				// header area, and only once its element has been created. Otherwise this returns
				// null.
				if ( ultraTree.ColumnSettings.SettingsResolved.HasSeparateHeaderAreaInOutlookExpressViewStyle )
				{
					UltraTreeColumnSet columnSet = ultraTree.ColumnSettings.OutlookExpressDisplayColumnSet;
					if ( columnSet != null )
					{
						ColumnHeaderAreaUIElement ui = ultraTree.UIElement.GetDescendant( typeof( ColumnHeaderAreaUIElement ), columnSet ) as ColumnHeaderAreaUIElement;
						if ( ui != null )
						{
							return ui.UIAutomationProvider;
						}
					}
				}
				return null;
			}
			#endregion 

			#region IItemContainerProvider Members

			System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.IItemContainerProvider.FindItemByProperty( System.Windows.Automation.Provider.IRawElementProviderSimple startAfter, int propertyId, object value )
			{
				// Property ids outside AutomationPropertyIds return null instead of failing the
				// cast.
				if ( !Enum.IsDefined( typeof( UIAutomation.AutomationPropertyIds ), propertyId ) )
					return null;

				Infragistics.Win.UIAutomation.AutomationPropertyIds id = (Infragistics.Win.UIAutomation.AutomationPropertyIds)propertyId;
				switch ( id )
				{
					case Infragistics.Win.UIAutomation.AutomationPropertyIds.Name:
						{
							string property = value.ToString();

							// Only the root Nodes collection is searched, never child nodes.
							TreeNodesCollection nodes = this.Tree.Nodes;
							int startIndex = -1;
							if ( startAfter != null )
							{
								UltraTreeNode start = this.GetNodeFromProvider( startAfter );
								startIndex = nodes.IndexOf( start );
								// A startAfter that is not a root node ends the search with no
								// result.
								if ( startIndex == -1 )
									return null;
							}

							for ( int i = startIndex + 1; i >= 0 && i < nodes.Count; i++ )
							{
								UltraTreeNode node = nodes[i];
								// Hidden nodes are skipped in the name search.
								if ( node.VisibleResolved == false )
									continue;

								string name;
								// Passing false avoids creating a provider just to read a name. A
								// provider is created only for the matching node.
								UltraTreeNode.NodeUiaProviderStub nodeProvider = node.GetUiaProviderStub( false );

								if ( nodeProvider != null )
									name = nodeProvider.Name;
								else
									name = UltraTreeNode.NodeUiaProviderStub.GetDefaultName( node );

								// This is a case-sensitive comparison.
								if ( string.Compare( property, name, false ) == 0 )
								{
									if ( nodeProvider == null )
										nodeProvider = node.GetUiaProviderStub( true );

									return nodeProvider.Provider;
								}
							}

							break;
						}

					case Infragistics.Win.UIAutomation.AutomationPropertyIds.AutomationId:
						{
							string property = value.ToString();

							int result;
							// The AutomationId is taken as a root-node index. Text that is not a
							// number, or an index out of range, yields null.
							bool parsed = int.TryParse( property, out result );
							if ( !parsed )
								return null;

							TreeNodesCollection nodes = this.Tree.Nodes;
							if ( result < 0 || result >= nodes.Count )
								return null;

							UltraTreeNode node = nodes[result];
							UltraTreeNode.NodeUiaProviderStub nodeProvider;
							if ( startAfter != null )
							{
								UltraTreeNode start = this.GetNodeFromProvider( startAfter );
								int startIndex = start.Index;
								// The indexed node must come after startAfter. With startAfter at
								// index 2, an id of "2" returns null and "3" returns node 3.
								// Unlike the name search, hidden nodes are not skipped.
								if ( result <= startIndex )
									return null;
							}
							nodeProvider = node.GetUiaProviderStub();

							return nodeProvider.Provider;
						}

					default:
						return null;
				}
				// Reached when the name search finds no match.
				return null;
			}

			#endregion
		}

		#endregion // UltraTreeUIAProviderStub class
	}
}
