using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTreeNode

	public partial class UltraTreeNode
	{
		#region ColumnHeaderAreaUiaProviderStub

		internal partial class ColumnHeaderAreaUiaProviderStub : FragmentUIAProviderStub, IScrollItemProvider
		{
			#region NavigateChildrenRowLayout

			private IRawElementProviderFragment NavigateChildrenRowLayout( FragmentUIAProviderStub childStub, bool forward )
			{
				// A child that is not a layout item of this header area ends navigation with null.
				if ( null == this.GetLayoutItem( childStub ) )
					return null;

				FragmentUIAProviderStub relatedStub = this.GetRelatedLayoutItemUiaProviderStub( childStub, forward );

				if ( null != relatedStub )
					return relatedStub.Provider;
				else
					return null;
			}

			#endregion //NavigateChildrenRowLayout

			#region CreateAutomationId
			protected override string CreateAutomationId()
			{
				return "Column Header Area";
			}
			#endregion //CreateAutomationId

			#region GetBoundingRectangle
			public override Rectangle GetBoundingRectangle()
			{
				ColumnHeaderAreaUIElement uie = this.GetColumnHeaderAreaUIElement();

				if ( null != uie )
				{
					Control control = uie.Control;

					// A control that is disposing or disposed cannot map coordinates to the
					// screen, so an empty rectangle is returned instead.
					if ( null != control &&
						false == control.Disposing &&
						false == control.IsDisposed )
					{
						return control.RectangleToScreen( uie.DrawingRect );
					}
				}

				return Rectangle.Empty;
			}
			#endregion //GetBoundingRectangle

			#region GetControlType
			public override ControlType GetControlType()
			{
				return ControlType.Header;
			}
			#endregion //GetControlType

			#region GetFirstChild
			public override IRawElementProviderFragment GetFirstChild()
			{
				return this.GetFirstChildRowLayout();
			}
			#endregion //GetFirstChild

			#region GetLastChild
			public override IRawElementProviderFragment GetLastChild()
			{
				return this.GetLastChildRowLayout();
			}
			#endregion //GetLastChild

			#region GetFragmentRoot
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				// A node that does not belong to a tree has no fragment root.
				UltraTree control = this.Node.Control;
				if (control == null)
					return null;
				return Infragistics.Win.UIAutomation.Utilities.GetFragmentRootFromUIElement( control.UIElement );
			}
			#endregion //GetFragmentRoot

			#region GetIsEnabled
			protected override bool GetIsEnabled()
			{
				return true;
			}
			#endregion //GetIsEnabled

			#region GetIsKeyboardFocusable
			/// <summary>
			/// The header area can never take keyboard focus, and it always reports itself as
			/// enabled.
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}
			#endregion //GetIsKeyboardFocusable

			#region GetMarshallingControl
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.Node.Control;
			}
			#endregion // GetMarshallingControl

			#region GetParent
			public override IRawElementProviderFragment GetParent()
			{
				return this.Node.GetUiaProviderStub().Provider;
			}
			#endregion //GetParent

			#region NavigateChildren

			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				return this.NavigateChildrenRowLayout( childStub, forward );
			}

			#endregion //NavigateChildren

			#region IScrollItemProvider.ScrollIntoView
			/// <summary>
			/// This request is passed on to the tree's public ScrollNodeIntoView method.
			/// </summary>
			void IScrollItemProvider.ScrollIntoView()
			{
				// there is not much we can do here but pass along the request by calling the public ScrollNodeIntoView method
				UltraTree tree = this.Node.Control;
				tree.ScrollNodeIntoView(this.Node,true);
			}
			#endregion // IScrollItemProvider.ScrollIntoView
		}

		#endregion // ColumnHeaderAreaUiaProviderStub

		#region UltraTreeNodeTypeConverter

		/// <summary>
		/// A custom type converter that - to be used only with the UltraTreeNode class. - simple overrides the ConvertTo method to handle
		/// the cases required for code serialization by the Windows Forms designer.
		/// </summary>
		public sealed class UltraTreeNodeTypeConverter : TypeConverter
		{
			/// <summary>
			/// Initializes a new instance of the UltraTreeNodeTypeConverter class.
			/// </summary>
			public UltraTreeNodeTypeConverter()
			{
				
			}

			/// <summary>
			/// Overriden. Determines if the converter can convert to the specifed destination type.
			/// </summary>
			/// <param name="context">The context information.</param>
			/// <param name="destinationType">The destination type.</param>
			/// <returns>Returns true if the converter can convert to the type specified by the destinationType parameter.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// InstanceDescriptor support lets the Windows Forms designer serializer emit a
				// constructor call for the node.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts from a UltraTreeNode object to the the destination type when the UltraTreeNode object is decorated with the DesignerSerializer
			/// attribute.
			/// </summary>
			/// <param name="context">The context information.</param>
			/// <param name="culture">The culture information.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type to convert to.</param>
			/// <returns>Returns an InstanceDescriptor object.</returns>
			/// <exception cref="ArgumentNullException"><paramref name="destinationType"/> is null (<b>Nothing</b> in VB.NET).</exception>
			/// <exception cref="ArgumentException"><paramref name="value"/> or <paramref name="destinationType"/> are incorrect.</exception>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				// A null destination type is rejected before any type comparison.
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_17" ) );

				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraTreeNode )
				{
					// The runtime type is used, so a derived node type is described by its own
					// constructor. GetConstructor with an empty type array finds only a public
					// parameterless constructor. Without one, the call falls through to the base
					// converter.
					ConstructorInfo info = value.GetType().GetConstructor( new Type[ ] { } );
					
					if ( info != null )
						return new InstanceDescriptor( info, new object[ ] { }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // UltraTreeNodeTypeConverter

		#region NodeAccessibleObject

		/// <summary>
		/// Represents visual accessibility information for an UltraTree node object.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>Note:</b> This class is only accesible at run-time.</p>
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Suppressing since legacy code.")]
		public class NodeAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
		{
			#region Member Variables

			private UltraTreeNode node;

			#endregion Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <b>NodeAccessibleObject</b> class.
			/// </summary>
			/// <param name="node">The node associated with this accessible object</param>
			public NodeAccessibleObject(UltraTreeNode node)
			{
				// A node is required. The accessible object keeps it for its whole lifetime.
				if (node == null)
					throw new ArgumentNullException("node");

				this.node = node;
			}

			#endregion Constructor

			#region Internal Properties

			/// <summary>
			/// Returns the node associated with this accessible object.
			/// </summary>
			public UltraTreeNode Node
			{
				get
				{
					return this.node;
				}
			}

			#endregion Internal Properties

			#region Bounds

			/// <summary>
			/// Gets the bounds of the sub-region of the tree node.
			/// </summary>
			/// <value>A <see cref="Rectangle"/> that represents the sub-region bounds of the node.</value>
			/// <remarks>
			/// <p class="body">The sub-region bounds are given in screen coordinates.</p>
			/// </remarks>
			public override Rectangle Bounds
			{
				// ClipRect is used instead of Rect, so only the visible part of the node is
				// reported, in screen coordinates.
				get { 
					UIElement element = this.node.UIElement;

					if (element == null)
						return Rectangle.Empty;

					Control pControl = element.Control;

					if (pControl == null)
						return Rectangle.Empty;

					return pControl.RectangleToScreen(element.ClipRect);
				}
			}

			#endregion // Bounds

			#region DefaultAction

			/// <summary>
			/// Returns a string that describes the default physical or spatial action that this object performs.
			/// </summary>
			/// <remarks>
			/// <p class="body">This property is similar to the Description property; however, it obtains a description of the action performed during an accessible object's DoDefaultAction method.</p>
			/// </remarks>
			/// <value>Action description.</value>
			public override string DefaultAction
			{
				// Both checks must hold, so a node flagged HasNodes with an empty collection
				// offers no action. This matches the condition in DoDefaultAction.
				get
				{
					// check if has nodes
					//
					if ( this.Node.HasNodes && this.Node.Nodes.Count > 0 )
						return this.Node.Expanded ? SR.GetString( "DefaultAction_Collapse" ) : SR.GetString( "DefaultAction_Expand" );

					return null;
				}
			}

			#endregion // DefaultAction

			#region Description

			/// <summary>
			/// Gets a textual description of the ultra tree node.
			/// </summary>
			public override string Description
			{
				get
				{
					return null;
				}
			}

			#endregion // Description		
	
			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction( )
			{
				// check if has nodes
				//
				if ( this.Node.HasNodes && this.Node.Nodes.Count > 0 )
					this.Node.Expanded = !this.Node.Expanded;
			}

			#endregion // DoDefaultAction

			#region GetChild

			/// <summary>
			/// Gets the child accessible object based on the given index.
			/// </summary>
			/// <param name="index">The index of the child object.</param>
			/// <returns><see cref="AccessibleObject"/> that represents the specified child object.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Without columns, the only child is the editor's accessible object. It is exposed
				// at index 0, and only while this node is active and in edit mode.
				if ( false == this.Node.ShowColumnsResolved )
				{
					if ( index == 0 && this.Node.IsActive && this.Node.IsEditing )
						return this.Node.EditorAccessibilityObject;
					return null;
				}

				UltraTreeColumnSet set = this.Node.DisplayColumnSetResolved;
				if (set == null)
					return null;

				// An index past the visible columns returns null rather than throwing.
				if (index >= set.VisibleColumns.Count)
					return null;

				UltraTreeNodeColumn column = set.VisibleColumns[index];
				UltraTreeNodeCell cell = this.Node.Cells[column];
				return cell.AccessibilityObject;
			}

			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Gets the child count.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				if ( false == this.Node.ShowColumnsResolved )
					return 0;

				UltraTreeColumnSet set = this.Node.DisplayColumnSetResolved;

				return set.VisibleColumns.Count;
			}

			#endregion // GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the currently focused accessible object.  
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				// This depends on State, so it returns null unless this node is active and the
				// tree has focus. While editing, the editor's focused object takes precedence.
				if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
					return null;

				if ( this.Node.IsEditing )
				{
					AccessibleObject retVal = this.Node.EditorAccessibilityObject.GetFocused();
					if ( null != retVal )
						return retVal;
				}

				return this.AccessibleObject;
			}

			#endregion // GetFocused

			#region GetMarshallingControl
			/// <summary>
			/// Returns the control from which properties can be safely accessed.
			/// </summary>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return this.Node.Control;
			}
			#endregion //GetMarshallingControl

			#region GetSelected

			/// <summary>
			/// Gets the currently selected child.
			/// </summary>
			/// <returns><see cref="AccessibleObject"/> or null if there is currently no selection.</returns>
			public override AccessibleObject GetSelected()
			{
				// Unlike GetFocused, the editor is consulted before the node's own Selected state
				// is checked.
				if ( this.Node.IsEditing )
				{
					AccessibleObject retVal = this.Node.EditorAccessibilityObject.GetSelected();
					if ( null != retVal )
						return retVal;
				}

				if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
					return null;

				return this.AccessibleObject;
			}

			#endregion // GetSelected	
			
			#region Help

			/// <summary>
			/// Gets a description of what the ultra tree node does, where an application defines the help.
			/// </summary>
			public override string Help
			{
				get
				{
					return null;
				}
			}

			#endregion // Help

			#region Name

			/// <summary>
			/// Gets or sets the name of the ultra tree node.
			/// </summary>
			public override string Name
			{
				// An explicitly set name wins. Null and empty both count as unset and fall back to
				// the rendered text.
				get
				{
					string retVal = base.Name;
					if ( retVal != null && retVal.Length > 0 )
						return retVal;
					return this.node.TextToRender;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name																	

			#region Navigate

			/// <summary>
			/// Navigates to the specified accessible object.
			/// </summary>
			/// <param name="navdir">An AccessibleNavigation values that specifies where to navigate.</param>
			/// <returns></returns>
			/// <remarks>
			/// <p class="note"><b>Note:</b> This member overrides AccessibilityObject.Navigate.</p>			
			/// </remarks>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// FirstChild and LastChild go to cells when columns are shown, and to child nodes
				// otherwise. Child nodes are reachable only when this node is expanded. Up and
				// Down stay among siblings and skip invisible ones. Next and Previous follow
				// visible-node order across levels. Left returns the parent, which is null for a
				// root node, so the result is null.
				UltraTreeNode pReturnNode = null;

				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
					{
						if ( false == node.ShowColumnsResolved )
						{
							if ( this.node.Nodes.Count > 0 && this.node.Expanded )
							{
								pReturnNode = this.node.Nodes[0];

								if (!pReturnNode.Visible)
									pReturnNode = this.GetVisibleSibling(pReturnNode, NodePosition.Next);
							}
							break;
						}

						UltraTreeColumnSet set = this.node.DisplayColumnSetResolved;
						if (set == null)
							return null;

						if (set.VisibleColumns.Count == 0)
							return null;

						UltraTreeNodeColumn column = set.VisibleColumns[0];
						UltraTreeNodeCell cell = this.node.Cells[column];
						return cell.AccessibilityObject;
					}
					case AccessibleNavigation.LastChild:
					{
						if ( false == node.ShowColumnsResolved )
						{
							if ( this.node.Nodes.Count > 0 && this.node.Expanded )
							{
								pReturnNode = this.node.Nodes[this.node.Nodes.Count-1];

								if (!pReturnNode.Visible)
									pReturnNode = this.GetVisibleSibling(pReturnNode, NodePosition.Previous);
							}
							break;
						}

						UltraTreeColumnSet set = this.node.DisplayColumnSetResolved;
						if (set == null)
							return null;

						if (set.VisibleColumns.Count == 0)
							return null;

						UltraTreeNodeColumn column = set.VisibleColumns[set.VisibleColumns.Count-1];
						UltraTreeNodeCell cell = this.node.Cells[column];
						return cell.AccessibilityObject;
					}
					case AccessibleNavigation.Down:
					{
						pReturnNode = this.GetVisibleSibling(this.node, NodePosition.Next);
						break;
					}
					case AccessibleNavigation.Up:
					{
						pReturnNode = this.GetVisibleSibling(this.node, NodePosition.Previous);
						break;
					}
					case AccessibleNavigation.Next:
					{
						pReturnNode = this.node.GetNextVisibleNode(false);
						break;
					}
					case AccessibleNavigation.Previous:
					{
						pReturnNode = this.node.GetPrevVisibleNode(false);
						break;
					}
					case AccessibleNavigation.Right:
					{
						// Right always moves to child nodes, even when columns are shown.
						if (this.node.Expanded && this.node.Nodes.Count > 0)
						{
							pReturnNode = this.node.Nodes[0];
							if (!pReturnNode.Visible)
								pReturnNode = this.GetVisibleSibling(pReturnNode, NodePosition.Next);
						}
						break;
					}
					case AccessibleNavigation.Left:
					{
						pReturnNode = this.node.Parent;
						break;
					}
				}
				return pReturnNode != null ? pReturnNode.AccessibilityObject : null;
			}

			#endregion Navigate

			#region Parent

			/// <summary>
			/// Gets the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.node.Control.AccessibilityObject;
				}
			}

			#endregion // Parent

			#region Role
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			/// <value>One of the <see cref="AccessibleRole"/> values.</value>
			public override AccessibleRole Role
			{
				get
				{
					// Checkbox styles of every kind map to CheckButton and option buttons to
					// RadioButton. Every other style is an outline item, and State reports Checked
					// only for the first two roles.
					switch ( this.Node.NodeStyleResolved )
					{
						case NodeStyle.CheckBox:
						case NodeStyle.CheckBoxTriState:
						case NodeStyle.SynchronizedCheckBox:
							return AccessibleRole.CheckButton;
						case NodeStyle.OptionButton:
							return AccessibleRole.RadioButton;
					}

					return AccessibleRole.OutlineItem;
				}
			}
			#endregion Role

			#region Select

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the ultra tree node.
			/// </summary>
			/// <param name="flags">The AccessibleSelection values that specifies the direction of the selection.  
			/// For example, a call specifying <see cref="AccessibleSelection.TakeSelection"/> |
			/// <see cref="AccessibleSelection.TakeFocus"/> would select this accessible object and set the keyboard 
			/// focus to it, deselecting any other siblings in the process.</param>
			/// <remarks>
			/// <p class="body">The accessible object must be a sibling of the object that supports this call.  Specifying 
			/// <see cref="AccessibleSelection.TakeFocus"/> | <see cref="AccessibleSelection.TakeSelection"/> would take selection and focus 
			/// from all other objects, just as if you did a left mouse up.</p>
			/// </remarks>
			public override void Select( AccessibleSelection flags )
			{
				if ( false == this.Node.Enabled )
					return;

				// The flags are applied in a fixed order: remove, then take, then extend or add,
				// then focus. A combined request such as RemoveSelection | TakeSelection therefore
				// ends with the node selected. TakeSelection together with ExtendSelection calls
				// SelectNode twice, first as a plain selection and then as an extension.
				bool deselect = ((int)AccessibleSelection.RemoveSelection == ((int)AccessibleSelection.RemoveSelection & (int)flags));
				if ( deselect )
					this.Node.Selected = false;

				bool takeSelection = ((int)AccessibleSelection.TakeSelection == ((int)AccessibleSelection.TakeSelection & (int)flags));
				if ( takeSelection )
					this.Node.Control.SelectNode( this.Node, false, false );

				bool extend = ((int)AccessibleSelection.ExtendSelection == ((int)AccessibleSelection.ExtendSelection & (int)flags));
				bool add = ((int)AccessibleSelection.AddSelection == ((int)AccessibleSelection.AddSelection & (int)flags));
				if ( extend || add )
					this.Node.Control.SelectNode( this.Node, extend, add );

				// The node is made active only when it is not already active.
				if ((int)AccessibleSelection.TakeFocus == ((int)AccessibleSelection.TakeFocus & (int)flags))
				{
					if (!this.node.IsActive)
						this.Node.Control.ActiveNode = this.Node;
				}
			}

			#endregion Select

			#region State

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			/// <value>One or more of the <see cref="AccessibleStates"/> values.</value>
			public override AccessibleStates State
			{
				// Exactly one of Expanded or Collapsed is always reported, even for a node without
				// children. A disabled node reports only Unavailable, with no Selectable,
				// Focusable, Selected or Invisible flags. Selected here follows the active node,
				// not Node.Selected. Focused is reported only when the node is active and the tree
				// control itself has focus.
				get
				{
					AccessibleStates	states	= AccessibleStates.None;

					// check if the node's expanded
					//
					if ( this.node.Expanded )
						states	|= AccessibleStates.Expanded;
					else
						states	|= AccessibleStates.Collapsed;

					if (!this.node.EnabledResolved)
						states	|= AccessibleStates.Unavailable;
					else if (node.VisibleResolved)
					{
						states |= AccessibleStates.Selectable;
						states |= AccessibleStates.Focusable;

						if (this.node.IsHotTracking)
							states |= AccessibleStates.HotTracked;

						if (this.node.IsActive)
						{
							states |= AccessibleStates.Selected;

							if (this.node.Control.Focused)
								states |= AccessibleStates.Focused;
						}
					}
					else
						states	|= AccessibleStates.Invisible;

					// Offscreen follows Bounds, which is empty whenever the node has no UI element
					// or no control.
					if ( this.Bounds.IsEmpty )
						states	|= AccessibleStates.Offscreen;

					// check if style allows for a state
					//
					if ( this.Role == AccessibleRole.CheckButton ||
						 this.Role == AccessibleRole.RadioButton )
					{
						// Only a fully checked state is reported; an indeterminate tri-state
						// checkbox reports no check flag.
						if (this.node.CheckedState == System.Windows.Forms.CheckState.Checked)
							states		|= AccessibleStates.Checked;
					}

					return states;
				}
			}

			#endregion State

			#region Value

			/// <summary>
			/// Gets or sets the value of an ultra tree node.
			/// </summary>
			public override string Value
			{
				get
				{
					// The value exposes the node's level as text. Assigning a value has no effect.
					return this.Node.Level.ToString();
				}
				set
				{
					// read-only - do nothing
				}
			}

			#endregion // Value

			#region GetVisibleSibling

			/// <summary>
			/// The search starts at the neighbouring sibling, never at the given node, and skips
			/// invisible siblings. It returns null when no visible sibling exists in that
			/// direction.
			/// </summary>
			private UltraTreeNode GetVisibleSibling(UltraTreeNode node, NodePosition nodePosition)
			{
				UltraTreeNode retVal = node.GetSibling(nodePosition);

				while (retVal != null && !retVal.Visible)
					retVal = retVal.GetSibling(nodePosition);

				return retVal;
			}

			#endregion GetVisibleSibling
		}

		#endregion // NodeAccessibleObject
				
		#region BringIntoViewInfo

		/// <summary>
		/// This holds the arguments of a bring-into-view request. The fields are public and are set
		/// only by the constructor.
		/// </summary>
		internal class BringIntoViewInfo
		{
			public UltraTreeNode Node;
			public bool IncludeChildNodes;
			public bool IncludeHorizontal;
			public bool IncludeVertical;
			public bool LeftOnly;

			public BringIntoViewInfo( UltraTreeNode node,
				bool includeChildNodes,
				bool includeHorizontal,
				bool includeVertical,
				bool leftOnly )
			{
				this.Node			= node;
				this.IncludeChildNodes	= includeChildNodes;
				this.IncludeHorizontal	= includeHorizontal;
				this.IncludeVertical	= includeVertical;
				this.LeftOnly			= leftOnly;
			}
		}

		#endregion // BringIntoViewInfo

		#region CanBeSelectedType

		internal enum CanBeSelectedType
		{
			None = 0,
			Single = 1,
			Extended = 2,
		}

		#endregion // CanBeSelectedType
	}
	#endregion // UltraTreeNode

	#region TreeNodeUIElement

	/// <summary>
	/// The user interface element that displays tree nodes.
	/// </summary>
	public class TreeNodeUIElement : UIElement
	{
		#region Override Methods

		#region CreateUIAutomationProvider

		/// <summary>
		/// Returns the UI automation provider of the node.
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The element exposes the node's own provider, so element and node share one UI
			// automation provider. The property below calls this on every access.
			return this.Node.GetUiaProviderStub().Provider;
		}

		#endregion //CreateUIAutomationProvider

		#region UIAutomationProvider

		/// <summary>
		/// Returns the UI automation provider of the node.
		/// </summary>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			get { return CreateUIAutomationProvider(); }
		}

		#endregion //UIAutomationProvider

		#region IsUiaElement

		/// <summary>
		/// Returns true to indicate that this element is exposed to UI automation.
		/// </summary>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}

		#endregion //IsUiaElement

		#endregion //Override Methods

		#region Constructors

		/// <summary>
		/// Creates a new TreeNodeUIElement
		/// </summary>
		/// <param name="parent">the parent element.</param>
		public TreeNodeUIElement(UIElement parent)
			: base(parent)
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Node reads this context back, and it is null if the context is not an UltraTreeNode.
		/// </summary>
		internal void InitializeNode(UltraTreeNode node)
		{
			this.PrimaryContext = node;
		}

		/// <summary>
		/// Returns the tree node associated with this ui element.
		/// </summary>
		public UltraTreeNode Node { get { return this.PrimaryContext as UltraTreeNode; } }
		#endregion Properties

		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Called when the element's appearance needs to be resolved.
		/// </summary>
		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// Appearance resolution is delegated entirely to the node.
			this.Node.ResolveAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance 

		#region DrawBackColor

		/// <summary>
		/// Overriden. Draws the background color specified by the element's appearance.
		/// </summary>
		/// <param name="drawParams">Parameters/context to use when drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Don't draw the background if a node is in edit mode. This is because the node 
			// in edit mode gets a blue highlight drawn over it, which makes it difficult to 
			// read the text when the back color is in gradient.
			// 
			if ( this.Node.IsEditing )
				return;

			// The background colour and image are drawn by this element only in full-row-select
			// mode.
			UltraTree tree = this.Control as UltraTree;
			if ( null != tree && tree.IsInFullRowSelectMode )
				base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Called when the image background needs to be drawn.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			UltraTree tree = this.Control as UltraTree;
			if ( null != tree && tree.IsInFullRowSelectMode )
				base.DrawImageBackground( ref drawParams );
		}

		#endregion // DrawImageBackground
		
		#region PositionChildElements

		/// <summary>
		/// Called when the child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The previous children are kept so ExtractExistingElement can recycle them. Any child
			// that is not extracted and re-added is dropped from the element after this pass.
			UIElementsCollection oldElements = this.ChildElements;

			// Since we are adding members to the collection, clear the collection first without 
			// actually removing the UI elements. Leave them intact. We will set them as childrne 
			// if we need to. Otherwise we want to recycle them.
			//
			this.childElementsCollection = null;

			UltraTreeNode node = this.Node;
			
			int indent = 0;
			// Without a tree control, and for root-level nodes when the tree does not indent the
			// root level, the indent is 0.
			indent =  node.Control != null ? node.Control.IndentResolved : 0;

			// If the node is a root level node, and the owning control has not chosen to indent
			// it, make its indent 0.
			if (null == node.Control || (node.IsRootLevelNode && !node.Control.ShouldIndentRootLevel))
				indent = 0;

			Rectangle rcNode = this.Rect;

			// If the tree is in FullRowSelectMode, we need to push the node element over to the left
			// beyond its parents. If we don't do this, the full width nodes will fill up space in its
			// parent's 'indent area' to the right, and since we really only have a single control
			// that spans across plus/minus/image/checkbox/text, we fill up all the space before the text
			// but leave the space the plus/minus indents occupy between the current node and its parent.
			// So, this offset moves the node back over its parent so they don't overlap.
			if ( null != node.Control && node.Control.IsInFullRowSelectMode )
			{
				// In full-row-select mode the rectangle is shifted by the indent of all ancestor
				// levels, minus the horizontal scroll position. For example, with an indent of 16,
				// Level 3 and a scroll position of 0, leftAdd is 32: X grows by 32 and Width
				// shrinks by 32. At Level 1 or below, leftAdd is just the negative scroll
				// position, so the rectangle moves left and widens by that amount.
				int leftAdd = 0;

				if ( node.Level > 1 )
				{
					leftAdd = (node.Control.IndentResolved * (node.Level - 1));
				}

				leftAdd -= node.Control.ScrollbarControl.HScrollPosition;

				rcNode.Offset( leftAdd, 0 );

				rcNode.Width -= leftAdd;
			}

			UltraTree ultraTree = node.Control;
			// The Outlook Express view style never reserves an indent area.
			if ( null != ultraTree && ultraTree.IsViewStyleOutlookExpress )
				indent = 0;

			// The pre-node area covers the first indent pixels. The node rectangle starts after
			// it.
			if (indent > 0)
			{
				Rectangle rectPreNode = new Rectangle();

				rectPreNode		 = rcNode;
				rectPreNode.Width = indent;

				rcNode.Width -= indent;
				rcNode.Offset( indent, 0 );

				// Added an optimization to not create PreNodeAreaUIElement for parent nodes that
				// aren't within the visible region of the tree. The PreNodeAreaUIElement is
				// responsible for drawing the dividing lines as well as plus/minus buttons.
				// 
				if ( rectPreNode.IntersectsWith( this.Parent.Rect ) )
				{
					PreNodeAreaUIElement preNodeElement = (PreNodeAreaUIElement) 
						ExtractExistingElement( oldElements, typeof( PreNodeAreaUIElement ), true );

					if ( null == preNodeElement )
						preNodeElement = new PreNodeAreaUIElement( this );

					preNodeElement.Rect = rectPreNode;
					this.ChildElements.Add (preNodeElement);
				}


			}

			// Node glyphs are based of vendor independent metrics in OfficeLunaRenderer.
			// 
			GlyphType optionsButtonGlyph = node.IsStyleOptionButton ? GlyphType.OptionButton : GlyphType.CheckBox;
			// The glyph size is needed even when no glyph is drawn, because reserved checkbox
			// space uses its width.
			Size glyphSize = UIElementDrawParams.GetGlyphSize( optionsButtonGlyph, this );

			if ( null != node.Control )
				glyphSize = node.Control.AdjustForTouchMode( glyphSize );

			if (node.IsStyleCheckBox || node.IsStyleOptionButton)
			{
				Rectangle rectCB = new Rectangle();
				rectCB	= rcNode;
				// The glyph is inset 2 pixels from the left edge of the node rectangle.
				rectCB.X += 2;
				rectCB.Size = glyphSize;

				// Added an optimization to not create NodeCheckBoxUIElement for nodes that
				// aren't within the visible region of the tree.
				// 
				if ( rectCB.IntersectsWith( this.Parent.Rect ) )
				{
					if ( node.IsStyleOptionButton )
					{
						NodeOptionButtonUIElement optionButtonElement = (NodeOptionButtonUIElement) 
							ExtractExistingElement( oldElements, typeof( NodeOptionButtonUIElement ), true );

						if ( null == optionButtonElement )
							optionButtonElement = new NodeOptionButtonUIElement( this );

						// This centres the glyph vertically, with integer division and one extra
						// pixel. For example, a row height of 20 and a glyph height of 13 give Y
						// += 3 + 1 = 4.
						rectCB.Y += ( rcNode.Height - rectCB.Height ) / 2 + 1; // vertically center the the checkbox

						optionButtonElement.Rect = rectCB;
						optionButtonElement.CheckState = node.CheckedState;
						this.ChildElements.Add( optionButtonElement );
					}
					else
					{
						NodeCheckBoxUIElement cbElement = (NodeCheckBoxUIElement) 
							ExtractExistingElement( oldElements, typeof( NodeCheckBoxUIElement ), true );

						if ( null == cbElement )
							cbElement = new NodeCheckBoxUIElement( this );

						rectCB.Y += ( rcNode.Height - rectCB.Height ) / 2 + 1; // vertically center the the checkbox

						cbElement.Rect		= rectCB;

						if ( node.IsTriStateCheckBox )
							cbElement.ThreeState = true;

						cbElement.CheckState	= node.CheckedState;
						this.ChildElements.Add (cbElement);
					}
				}

			}

			// The checkbox space is also reserved when the node asks for it.
			// 
			if ( node.IsStyleCheckBox || node.ReserveCheckBoxSpaceResolved || node.IsStyleOptionButton )
			{
				// The actual rect for the node

				rcNode.Width -= glyphSize.Width + 3;
				// The glyph width plus 3 pixels, and then the resolved glyph padding, are taken
				// off the front of the node rectangle. For example, a 13 pixel glyph with padding
				// 2 moves X right by 18 and reduces Width by 18. This also happens when only
				// ReserveCheckBoxSpaceResolved is set, so text lines up with nodes that show a
				// glyph.
				rcNode.X += glyphSize.Width + 3;

				// Leave a little horizontal padding between the node and between the checkbox, option
				// buttons, etc...
				// 
				int glyphPadding = node.GlyphPaddingResolved;
				rcNode.X += glyphPadding;
				rcNode.Width -= glyphPadding;
			}

			// Added an optimization to not create NodeSelectableAreaUIElement for nodes that
			// aren't within the visible region of the tree.
			// 
			if ( rcNode.IntersectsWith( this.Parent.Rect ) )
			{
				NodeSelectableAreaUIElement nsElement = (NodeSelectableAreaUIElement) 
					ExtractExistingElement( oldElements, typeof( NodeSelectableAreaUIElement ), true );

				if ( null == nsElement )
					nsElement = new NodeSelectableAreaUIElement( this );
				
				// The node is re-initialized on recycled elements too, since this element's node
				// context may have changed since the element was created.
				nsElement.InitializeNode( node );
				nsElement.Rect = rcNode;
				this.ChildElements.Add( nsElement );
			}
		}
		#endregion PositionChildElements

		#region DrawsFocusRect

		/// <summary>
		/// returns true if the element draws the focus rect.
		/// The method considers whether the DrawsFocusRectResolved property is set to true on the tree.
		/// </summary>
		protected override bool DrawsFocusRect 
		{ 
			get	
			{
				if (this.Control == null)
					return false;

				UltraTree tree = this.Control as UltraTree;

				if (!tree.DrawsFocusRectResolved)
					return false;

				// The focus rectangle is drawn here only for the active node in full-row-select
				// mode, and only when the tree resolves DrawsFocusRect to true.
				return this.Node.IsActive && tree.IsInFullRowSelectMode;
			}
		}
		#endregion DrawsFocusRect

		#region OnDoubleClick
		/// <summary>
		/// Overriden. Called when a double click is detected while processing the mouse.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse is hovering over an adjustable area, false if not.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Double clicks on a disabled node get only the base element behaviour; the node never
			// processes them.
			if (!this.Node.EnabledResolved)
			{
				base.OnDoubleClick(adjustableArea);
				return;
			}

			this.Node.ProcessDoubleClick(adjustableArea);
		}

		#endregion // OnDoubleClick

		#region Enabled
		/// <summary>
		/// Returns true if the tree node is enabled. False otherwise.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// An element without a node reports itself as disabled.
				if (this.Node == null)
					return false;

				return this.Node.EnabledResolved;
			}
		}
		#endregion Enabled

		#region ContinueDescendantSearch

		/// <summary>
		/// Called when an embeddable element is being enumerated via the EnumerateDescendantElements method on the element. Returns true so that the enumeration will continue.
		/// </summary>
		/// <param name="type">The type of embeddable element that's being enumerated.</param>
		/// <param name="contexts">Optional list of context objects that will be used if the element needs to be created. The list object passed to the EnumerateDescendantElements method.</param>
		/// <returns>False if the specified context is one of the passed in contexts; otherwise, true.</returns>
		protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
		{
			// The first UltraTreeNode found in the contexts decides the search. Elements of other
			// nodes stop the descent, while a list with no node lets it continue.
			if (contexts == null)
				return true;

			for (int i = 0; i < contexts.Length; i++)
			{
				if (contexts[i] is UltraTreeNode)
					return this.Node == (UltraTreeNode)contexts[i];
			}

			return true;
		}

		#endregion ContinueDescendantSearch

		#region IsAccessibleElement

		/// <summary>
		/// Indicate that this element supports accessibility
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				// Return true to indicate that this element supports accessibility
				return true;
			}
		}

		#endregion IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns an instance of an AccessibleObject class for this tree node.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Node.AccessibilityObject;
			}
		}

		#endregion AccessibilityInstance

		#region UIRole

		/// <summary>
		/// Returns the role associated with the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				UltraTree tree = this.Control as UltraTree;
				UltraTreeRole role = tree != null ? tree.ComponentRole as UltraTreeRole : null;

				if (role == null)
					return null;

				// Without an UltraTree control or an UltraTreeRole component role, no styling role
				// is returned.
				return role.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode));
			}
		}

		#endregion // UIRole
		#endregion //Overrides
	}

	#endregion // TreeNodeUIElement
}
