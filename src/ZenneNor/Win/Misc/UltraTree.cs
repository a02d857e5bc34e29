using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing;
using System.Drawing.Design;

using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinScrollBar;
using System.Globalization;
using Infragistics.Win;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree : Infragistics.Win.UltraControlBase,
		Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISupportInitialize,	
		IScrollableControl, ISilentTextBoxOwner, IImageListProvider, Design.ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer
	{
		#region EndEdit

		// SSP 8/7/08 - Cell Merging Feature
		// Return value
		//
		internal bool EndEdit( UltraTreeNode node, bool cancel, bool callExitEditMode )
		{
			// A label-edit handler that ends the edit again while ValidateLabelEdit or
			// AfterLabelEdit is firing gets false back and changes nothing. This check comes
			// before inEndEdit is set, so the early return leaves that flag untouched.
			if ( EventManager.InProgress( TreeEventIds.ValidateLabelEdit )
				|| EventManager.InProgress( TreeEventIds.AfterLabelEdit ) )
				return false;

			inEndEdit = true;

			ValidateLabelEditEventArgs args = null;
			bool stayInEditMode = false;

			// SSP 8/7/08 - Cell Merging Feature
			// Return value
			//
			bool mergeCellsHandled = false;

			try
			{
				if ( this.LabelEditNode.Active )
				{
					// Validation fires only when the edit is not cancelled and the text differs
					// from the text captured at the start.
					if ( !cancel && this.LabelEditNode.Text != this.oldLabelEditText )
					{
						args = new ValidateLabelEditEventArgs( this.LabelEditNode.Text, this.oldLabelEditText, node );
						this.FireEvent( TreeEventIds.ValidateLabelEdit, args );
						
						// The handler may have changed LabelEditText, and that value is what gets
						// stored.
						if ( !args.Cancel && !args.StayInEditMode )
							node.Text = args.LabelEditText;
					}

					// args is null when the edit was cancelled or the text is unchanged, so those
					// cases always leave edit mode.
					stayInEditMode = null != args && args.StayInEditMode;
					
					if ( !stayInEditMode )
						this.LabelEditNode.Show( false );


				}
				else
				{
					EmbeddableEditorBase editor = node.EditorResolved;

					// Nothing is committed or exited unless the editor's element being edited
					// belongs to this node.
					if ( null != editor
						&& editor.IsInEditMode
						&& editor.ElementBeingEdited.OwnerContext == node )
					{
						if ( ! cancel
							&& editor.IsValid
							&& editor.IsInEditMode )
						{
							bool textEqual = true;
							string newText;
							if ( editor.IsValid )
							{
								// The editor's value is converted to display text through
								// EditorOwner so it can be compared with the text captured when
								// editing began.
								newText = editor.DataValueToText(
									editor.Value, this.EditorOwner, node );
							}
							else
							{
								newText = editor.CurrentEditText;
								textEqual = false;
							}

							if ( newText != this.oldLabelEditText )
							{
								args = new ValidateLabelEditEventArgs( 
									newText, this.oldLabelEditText, node );

								this.FireEvent( TreeEventIds.ValidateLabelEdit, args );

								// The handler's Cancel replaces the caller's flag. ExitEditMode
								// below then receives it.
								cancel = args.Cancel;

								stayInEditMode = null != args && args.StayInEditMode;

								if ( ! cancel )
								{
									// The handler replaced the text, so it is pushed back into the
									// editor. If the editor rejects it by throwing, node.Text is
									// left unchanged, yet the editor still exits without cancel
									// below.
									if ( newText != args.LabelEditText )
									{
										textEqual = true;

										try
										{
											editor.Value = args.LabelEditText;	
										}
										catch
										{
											textEqual = false;
										}
									}
									
									if ( textEqual )
									{

										// Bound nodes let the node text column process the exit.
										// If it reports handled, the editor stays in edit mode.
										if ( node.IsBound( ) )
										{
											UltraTreeColumnSet columnSet = node.DataColumnSetResolved;

											UltraTreeNodeColumn nodeTextColumn = null != columnSet 
												? columnSet.SettingsResolved.NodeTextColumn : null;
											
											if ( null != nodeTextColumn )
											{
												// SSP 8/7/08 - Cell Merging Feature
												// Return value
												//
												bool handled = nodeTextColumn.BeforeCellExitEditModeHelper(
													node, nodeTextColumn, editor );
												stayInEditMode |= handled;

												// This is true when either the handler asked to stay
												// in edit mode or the node text column handled the
												// exit. It becomes the method's return value.
												mergeCellsHandled = stayInEditMode;
											}
										}
										
										// The text is taken from the editor's value after any
										// reassignment, not from args.LabelEditText directly.
										if ( editor.IsValid )
											node.Text = editor.DataValueToText(
												editor.Value, this.EditorOwner, node );
									}
								}
							}
						}
							
						// The editor leaves edit mode only when the caller asks for it and no one
						// asked to stay.
						if ( callExitEditMode && ! stayInEditMode )
							editor.ExitEditMode( cancel, false );

					}
				}

				// The starting text is kept while staying in edit mode, so a later EndEdit still
				// compares against it.
				if ( !stayInEditMode )
					this.oldLabelEditText = null;

				// AfterLabelEdit fires only for the label edit box path, and only when edit mode
				// really ends.
				if ( this.LabelEditNode.Active && !stayInEditMode )
				{
					NodeEventArgs nodeArgs = new NodeEventArgs( this.ActiveNode );
					this.FireEvent( TreeEventIds.AfterLabelEdit, nodeArgs );
					
					// MRS NAS 9.1 - UIAutomation
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}
				// The active node's editing flag follows whether edit mode continues.
				if ( null != this.ActiveNode )
				{
					if ( stayInEditMode )
						this.ActiveNode.InternalSetEditing( true );
					else
						this.ActiveNode.ClearIsEditingFlag();
				}

				if ( null != this.ActiveNode )
					this.ActiveNode.RecalcSize = true;

				if ( this.LabelEditNode.Active )
				{
					if (this.ActiveNode.MultilineCached)
						this.ActiveNode.RecalcSize = true;

					if ( ! stayInEditMode )
						this.LabelEditNode.Active = false;
				}
			}
			finally
			{
				// This runs even if an event handler throws. The child elements are rebuilt and
				// the control is repainted synchronously.
				if ( null != this.UIElement )
				{
					// SSP 9/12/03 UWT235
					// Recalcing if necessary.
					//
					// --------------------------------------------------------
					this.UIElement.DirtyChildElements( false );
					this.UIElement.VerifyChildElements( true );
					// --------------------------------------------------------

					// SSP 4/16/03 UWT76
					// Everywhere we are calling DirtyChildElements we need to call Invalidate() for 
					// the tree as well since TVM_ENDEDITLABELNOW messages are causing windows to send
					// the WM_PAINT messages to the tree as a result of which there is the entire tree
					// flicker after the label editing ends, not only the node that was being edited.
					// Also need to call Refresh() which will cause an immediate WM_PAINT synchornously.
					//
					this.Refresh();
				}

				// SSP 8/7/08 - Cell Merging Feature
				//
				inEndEdit = false;
			}

			// The label-edit-box path always returns false. Only the bound embedded-editor path
			// can return true.
			return mergeCellsHandled;
		}

		#endregion // EndEdit

		#region LabelEdit_KeyDown

		internal void LabelEdit_KeyDown( object sender, KeyEventArgs e )
		{
			this.OnKeyDown( e );

			// OnKeyDown runs first, so the tree's KeyDown handlers see the key before the edit
			// ends. Escape discards the edit. Return is matched on KeyData, so only Enter with no
			// modifier commits. F2 is matched on KeyCode, so it commits with any modifier held.
			if ( Keys.Escape == e.KeyCode )
				this.ActiveNode.EndEdit( true );
			else if ( Keys.Return == e.KeyData || Keys.F2 == e.KeyCode )
				this.ActiveNode.EndEdit( false );
		}

		#endregion // LabelEdit_KeyDown

		#region LabelEdit_KeyUp

		internal void LabelEdit_KeyUp( object sender, KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		#endregion // LabelEdit_KeyUp

		#region LabelEdit_KeyPress

		internal void LabelEdit_KeyPress( object sender, KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		#endregion // LabelEdit_KeyPress

		#region NextHandle

		internal int NextHandle
		{
			get
			{
				// The lock is taken on the type, which serialises this counter across all tree
				// instances.
				lock( typeof( UltraTree ) )
				{
					// Start at 1 so that a zero label indicates unused
					nextHandle += 1;
					// The increment comes before the read, so the first handle is 1 and 0 can mean
					// unused.
					return nextHandle;
				}
			}
		}

		#endregion // NextHandle

		#region ViewableArea

		internal Rectangle ViewableArea
		{
			get
			{
				// The vertical scrollbar width always comes off the width. For example, 200 wide
				// minus a 17 wide scrollbar gives 183.
				Rectangle viewableArea = this.RectInsideBorders;

				// SSP 10/20/04 UWT1252
				// Only subtract horizontal scrollbar height from the viewableArea rect
				// if there is no separate header.
				//
				if ( !this.ColumnSettings.SettingsResolved.AutoFitColumns )
					viewableArea.Height -= this.ScrollbarControl.HScrollRect.Height;
				
				viewableArea.Width -= this.ScrollbarControl.VScrollRect.Width;

				// SSP 10/16/04 UWT1252
				// Take the header area into account since in OE view style there is a separate
				// header area. Because we are using the viewableArea in GetNodeAt and scrolling
				// methods we need to take the header into account or elese the tooltips and stuff
				// will be off.
				//
				if ( this.ColumnSettings.SettingsResolved.HasSeparateHeaderAreaInOutlookExpressViewStyle
					&& null != this.ColumnSettings.OutlookExpressDisplayColumnSet )
				{
					// Y moves down by the header height and Height shrinks by the same amount, so
					// the bottom edge stays put. A 20 pixel header turns (0,0,183,300) into
					// (0,20,183,280).
					int headerHeight = this.ColumnSettings.OutlookExpressDisplayColumnSet.LayoutManager.HeaderAreaSize.Height;
					viewableArea.Height -= headerHeight;
					viewableArea.Y += headerHeight;
				}
				
				return viewableArea;
			}
		}

		#endregion // ViewableArea

		#region DisplayRectangle

		/// <summary>
		/// Gets the display rectangle.
		/// </summary>
		// JJD 7/20/01
		// Made DisplayRectangle public and override since it is virtual in base class
		//
		[ 
		LocalizedDescription("LD_UltraTree_P_DisplayRectangle" ),
		LocalizedCategory("LC_Data")
		]
		public override Rectangle DisplayRectangle
		{
			get
			{
				NodeClientAreaUIElement nodeClientAreaElement;
				
				// When no node client area element exists, an empty rectangle is returned.
				nodeClientAreaElement = this.ControlUIElement.GetDescendant( typeof(NodeClientAreaUIElement) ) as NodeClientAreaUIElement;

				if ( nodeClientAreaElement == null )
					return new Rectangle(0,0,0,0);

				return nodeClientAreaElement.DrawingRect;
			}
		}

		#endregion // DisplayRectangle

		#region LabelEdit_LostFocus

		internal void LabelEdit_LostFocus( object sender, EventArgs e )
		{
			// Losing focus commits the edit rather than cancelling it.
			if ( this.ActiveNode.IsEditing )
				this.ActiveNode.EndEdit( false );
		}

		#endregion // LabelEdit_LostFocus

		#region LabelEditResolved

		internal bool LabelEditResolved
		{
			get
			{
				// Only an override explicitly set to True enables label editing. Every other case
				// is false.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit( ) )
				{
					if ( this.overrideObj.LabelEdit == DefaultableBoolean.True )
						return true;

					return false;
				}

				return false;
			}
		}

		#endregion // LabelEditResolved

		#region AddNodeKeys
		// AS - 11/14/01
		internal void AddNodeKey( UltraTreeNode node, bool addChildKeys )
		{
			// Null and empty keys are not indexed. An existing entry with the same key is replaced
			// rather than rejected, so the last node added wins. The dictionary ignores case, so
			// "Abc" and "abc" collide.
			if ( node.Key != null && node.Key.Length > 0 )
			{
				if ( this.TreeNodeKeys.Contains( node.Key ) )
					this.TreeNodeKeys.Remove(node.Key);

				this.TreeNodeKeys.Add( node.Key, node );
			}

			if ( addChildKeys && node.HasNodes )
			{
				// The recursion goes as deep as the node's subtree.
				NodeEnumerator enumerator = node.Nodes.GetEnumerator();

				try
				{
					while( enumerator.MoveNext() )
					{
						UltraTreeNode child = enumerator.Current;

						this.AddNodeKey( child, true );
					}
				}
				finally
				{
					// Make sure that all resources are disposed off within the given 
					// enumerator since it is holding on to a suspend value on the tree.
					//
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)	
						disposable.Dispose();	
				}
			}
		}

		#endregion AddNodeKey

		#region RemoveNodeKeys

		internal void RemoveNodeKey( UltraTreeNode node, bool removeChildKeys )
		{
			if ( node.Key != null && node.Key.Length > 0 )
				this.TreeNodeKeys.Remove( node.Key );

			// Children are read by index through the accessors that skip verification. The count
			// is read once before the loop.
			if ( removeChildKeys && node.HasNodesWithoutVerification )
			{
				TreeNodesCollection childNodes = node.GetNodesWithoutVerification( );
				int count = childNodes.ListCount;
				for ( int i = 0; i < count; i++ )
				{
					RemoveNodeKey( childNodes.GetNodeWithoutVerification( i ), true );
				}
			}
		}

		#endregion // RemoveNodeKeys

		#region TreeNodeKeys

		// AS - 11/15/01
		//
		internal HybridDictionary TreeNodeKeys
		{
			get 
			{
				if ( this.treeNodeKeys == null )
				{
					// The dictionary is created on first use and ignores case. Lookups treat a
					// dictionary that was never created as holding no keys.
					this.treeNodeKeys = new HybridDictionary( true );
				}

				return this.treeNodeKeys;
			}
		}
		#endregion TreeNodeKeys

		#region ValidateKeyDoesNotExist
		// AS - 11/15/01
		/// <summary>
		/// Verifies that the specified key does not exist in this tree.
		/// </summary>
		/// <param name="key">The key we need to check against</param>
		/// <exception cref="System.ArgumentException">This key already exists.</exception>
		// SSP 11/26/03 - Optimizations
		// Changed the access specifier from public to internal.
		//
		internal void ValidateKeyDoesNotExist( string key )
		{
			// AS - 12/3/01
			// If the dictionary was never initialized then 
			// there are no keys to compare against
			if ( this.treeNodeKeys == null )
				return;

			// if they weren't using the key we don't need to verify anything
			if ( key == null || key.Length < 1 )
				return;

			// Duplicates are detected ignoring case, matching the dictionary.
			if ( this.treeNodeKeys.Contains( key ) )
			{
				// throw an exception since the key already exists
				//
				throw new ArgumentException( SR.GetString("LE_ArgumentException_28" ,key ) );
			}
		}

		#endregion // ValidateKeyDoesNotExist

		#region ShowExpansionIndicatorResolved

		internal ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			get
			{
				// CDS 8.2 Appearance role support
				if ( this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator( ) )
					return this.overrideObj.ShowExpansionIndicator;

				// A bound tree checks for children on expand, and an unbound tree checks on
				// display, unless the override sets a value.
				if ( null != this.DataSource )
					return ShowExpansionIndicator.CheckOnExpand;

				return ShowExpansionIndicator.CheckOnDisplay;
			}
		}

		#endregion // ShowExpansionIndicatorResolved

		#region HotTrackingResolved

		internal bool HotTrackingResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeHotTracking( ) )
				{
					if ( this.overrideObj.HotTracking == DefaultableBoolean.True )
						return true;

					if ( this.overrideObj.HotTracking == DefaultableBoolean.False )
						return false;
				}

				// An override of True or False wins. Otherwise only the WindowsVista style
				// hot-tracks.
				switch ( this.DisplayStyleResolved )
				{
					case UltraTreeDisplayStyle.Default:
						return false;
					case UltraTreeDisplayStyle.Standard:
						return false;
					case UltraTreeDisplayStyle.WindowsVista:
						return true;
				}

				return false;
			}
		}

		#endregion // HotTrackingResolved

		#region AllowDeleteResolved

		internal bool AllowDeleteResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete( ) )
				{
					if ( this.overrideObj.AllowDelete == DefaultableBoolean.True )
						return true;

					return false;
				}

				return false;
			}
		}

		#endregion // AllowDeleteResolved

		#region NodeDoubleClickActionResolved

		internal NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction( ) )
					return this.overrideObj.NodeDoubleClickAction;

                // SSP 3/7/08 - BR29819
                // Restored the default behavior back to version 7.2 behavior.
                //
				return NodeDoubleClickAction.ToggleExpansion;
			}
		}

		#endregion // NodeDoubleClickActionResolved
		
		#region AllowAutoDragExpandResolved

		internal AllowAutoDragExpand AllowAutoDragExpandResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand( ) )
					return this.overrideObj.AllowAutoDragExpand;

				return AllowAutoDragExpand.ExpandOnDragHover;
			}
		}

		#endregion // AllowAutoDragExpandResolved
		
		#region DrawImageBackgroundResolved

		internal DefaultableBoolean DrawImageBackgroundResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeDrawImageBackground( ) )
					return this.overrideObj.DrawImageBackground;

				return DefaultableBoolean.False;
			}
		}
		#endregion DrawImageBackgroundResolved

		#region TipStyleNodeResolved

		internal TipStyleNode TipStyleNodeResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode( ) )
					return this.overrideObj.TipStyleNode;

				return TipStyleNode.Show;
			}
		}

        #endregion // TipStyleNodeResolved

        #region GetNodeByKey

        /// <summary>
        /// Gets the node whose key matches the specified key.
        /// </summary>
        /// <param name="key">Key of the node.</param>
        /// <returns>Node with the specified key or null if no node was found.</returns>
        /// <remarks>
        /// <para class="body">This method is used to obtain a <see cref="UltraTreeNode"/> object based off of its key value (specified in the <see cref="UltraTreeNode.Key"/>) property. </para>
        /// </remarks>
		// AS - 11/15/01
		public UltraTreeNode GetNodeByKey( string key )
		{
			// AS - 12/3/01
			// If the hashtable hasn't been created then there is 
			// no reason to verify against it.
			if ( this.treeNodeKeys != null )
				return (UltraTreeNode)this.treeNodeKeys[key];

			// This is reached only while the key dictionary has never been created.
			return null;
		}

		#endregion GetNodeByKey

		#region ImagePadding

		/// <summary>
		/// Returns or sets a value that determines the amount of space between the node image and the node text (label).
		/// </summary>
        /// <remarks>
		/// ImagePadding returns or sets a value that determines the amount of space between the node image and the node text (label). Values are measured in pixels.
		/// </remarks>
		[ 
		LocalizedDescription("LD_UltraTree_P_ImagePadding"),
		LocalizedCategory("LC_Appearance")
		]
		public int ImagePadding
		{
			get
			{
				return this.imagePadding;
			}
			set
			{
				if ( value != this.imagePadding )
				{
					this.imagePadding = value;

					// SSP 2/19/04 UWT809
					// Call BumpMetricsVersion instead of just clearing the cached metrics since
					// the changing of the imagePadding may affect the rest of the tree and its 
					// UI elements and part colors need to get re-resolved.
					//
					this.BumpMetricsVersion( );

					this.NotifyPropChange( PropertyIds.ImagePadding );
				}
			}
		}

		// SSP 7/20/01
		// Added the ShouldSerailizeImagePadding and ResetImagePadding methods
		/// <summary>
		/// Returns true if the ImagePadding should be serialized.
		/// </summary>
		protected bool ShouldSerializeImagePadding()
		{
			// The value is serialized only when it differs from DEFAULT_IMAGE_PADDING.
			return DEFAULT_IMAGE_PADDING != this.ImagePadding;
		}

		/// <summary>
		/// Resets the ImagePadding to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImagePadding()
		{
			this.ImagePadding = DEFAULT_IMAGE_PADDING;
			// This notification is raised even when the setter already raised it or the value was
			// already the default.
			this.NotifyPropChange( PropertyIds.ImagePadding );
		}

		#endregion // ImagePadding

		#region InternalDeleteNodesHelper
		internal void InternalDeleteNodesHelper( SelectedNodesCollection nodes )
		{
			// The replacement active node is chosen before anything is removed, while its siblings
			// and ancestors still exist.
			UltraTreeNode newActiveNode = this.GetNewActiveNodeAfterDeletion( this.ActiveNode );

			// The invalidate happens even when there is nothing to delete.
			if ( this.hideSelection )
				this.Invalidate( );

			if ( nodes == null || nodes.Count < 1 )
				return;

			bool displayPromptMsg = true;

			ArrayList deletedNodes = new ArrayList( 5 );

			for ( int i = 0; i < nodes.Count; i++ )
			{
				// Nodes that do not allow delete are silently left out. BeforeDelete sees only the
				// nodes that will be removed.
				if ( nodes[ i ].AllowDeleteResolved == true )
					deletedNodes.Add( nodes[ i ] );
			}

			if ( deletedNodes.Count < 1 )
				return;

			BeforeNodesDeletedEventArgs e = new BeforeNodesDeletedEventArgs( (UltraTreeNode[]) deletedNodes.ToArray( typeof( UltraTreeNode ) ), displayPromptMsg );

			this.FireEvent( TreeEventIds.BeforeDelete, e );

			if ( e.Cancel == true )
				return;

			// The handler may turn the prompt off. Anything but Yes aborts the delete.
			if ( e.DisplayPromptMsg == true )
			{
				DialogResult result;

				string msg = SR.GetString("BeforeNodesDeletedMessage", deletedNodes.Count );

				result = Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( msg,
											SR.GetString("BeforeNodesDeletedTitle"),
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Question );

				if ( result != DialogResult.Yes )
					return;
			}

			for ( int i = deletedNodes.Count - 1; i >= 0; i-- )
			{
				((UltraTreeNode)deletedNodes[i]).Remove(); 
			}

			// When no replacement node was found, the active node is not changed.
			if ( newActiveNode != null )
				this.ActiveNode = newActiveNode;

			FireEvent( TreeEventIds.AfterDelete, EventArgs.Empty );
            
			this.UIElement.DirtyChildElements();
		}
		#endregion InternalDeleteNodesHelper

		#region GetNewActiveNodeAfterDeletion
		internal UltraTreeNode GetNewActiveNodeAfterDeletion( UltraTreeNode node )
		{
			return this.GetNewActiveNodeAfterDeletion( node, true );
		}

		/// <summary>
		/// The search order is: the node itself if not marked, then the next activatable sibling,
		/// then the previous one, then the same search starting from the parent. A root with no
		/// usable sibling yields null. With checkSelected false the node passed in is never
		/// returned, so recursing moves on to the parent's siblings rather than the parent itself.
		/// </summary>
		internal UltraTreeNode GetNewActiveNodeAfterDeletion( UltraTreeNode node, bool checkSelected )
		{
			UltraTreeNode originalNode = node;

			if ( node == null )
				return null;

			if ( checkSelected && IsMarkedForDeletion( node ) == false )
				return node;

			// First look for a visible one that isn't selected
			// and is Activateable
			node = node.GetActivateableSibling( NodePosition.Next );

			if ( node != null )
				if ( !checkSelected || IsMarkedForDeletion( node ) == false )
					return node;

			node = originalNode;

			// If we didn't find one then look in the opposite direction
			node = node.GetActivateableSibling( NodePosition.Previous );

			if ( node != null )
				if ( !checkSelected || IsMarkedForDeletion( node ) == false )
					return node;

			node = originalNode;

			// then check for the parent
			node = node.Parent;

			return this.GetNewActiveNodeAfterDeletion(node, checkSelected);
		}
		#endregion GetNewActiveNodeAfterDeletion

		#region IsMarkedForDeletion

		/// <summary>
		/// A node counts as marked when it or any of its ancestors is in the selection.
		/// </summary>
		internal bool IsMarkedForDeletion( UltraTreeNode node )
		{
			#region Check if in selectedNodesCollection

			// The enumerator is disposed in the finally even when the loop returns early, because
			// it holds a suspend value on the tree.
			NodeEnumerator enumerator = this.SelectedNodes.GetEnumerator();

			try
			{
				while( enumerator.MoveNext() )
				{
					UltraTreeNode selectedNode = enumerator.Current;

					if ( node == selectedNode )
						return true;

				}
			}
			finally
			{
				// Make sure that all resources are disposed off within the given 
				// enumerator since it is holding on to a suspend value on the tree.
				//
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)	
					disposable.Dispose();	
			}

			#endregion Check if in selectedNodesCollection

			#region Compare using ParentNode property

			while( null != node )
			{
				node = node.Parent;

				if ( node != null && node.Selected == true )
					return true;
			}

			#endregion Compare using ParentNode property

			return false;
		}

		#endregion IsMarkedForDeletion

		#region AllowKeyboardSearch
		
		/// <summary>
		/// <b>AllowKeyboardSearch</b> indicates whether or not keyboard searching is allowed. Default value is <b>true</b>.
		/// </summary>
		/// <remarks>
		/// <P>When set to true, the characters typed while the active node is not being edited are accumulated into a search string and the tree looks for a node whose text matches it, starting from the active node. The match is done using a case-insensitive string matching. A matching node is selected and scrolled into view. If no node matches the accumulated string, the search starts over with the last typed character. The <b>KeyboardSearchInterval</b> property controls the time interval in milliseconds used by the keyboard search timer.
		/// </P>
		/// </remarks>
        /// <seealso cref="ActiveNode"/>
        /// <seealso cref="UltraTreeNode.Selected"/>
        /// <seealso cref="KeyboardSearchInterval"/>
		[ 
		LocalizedDescription("LD_Ultratree_P_AllowKeyboardSearch" ),
		LocalizedCategory("LC_Behavior")
		]
		public bool AllowKeyboardSearch
		{
			get
			{
				return this.allowKeyboardSearch;
			}
			set
			{
				if ( this.allowKeyboardSearch == value )
					return;

				this.allowKeyboardSearch = value;
				this.NotifyPropChange( PropertyIds.AllowKeyboardSearch );
			}
		}

		/// <summary>
		/// Returns true if the AllowKeyboardSearch should be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowKeyboardSearch()
		{
			// The default is true, so the value is serialized only when it is false.
			return !allowKeyboardSearch;
		}

		/// <summary>
		/// Resets the AllowKeyboardSearch to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowKeyboardSearch()
		{
			this.AllowKeyboardSearch = true;
		}
		#endregion AllowKeyboardSearch

		/// <summary>
		/// <b>AllowAutoDragScrolling</b> indicates whether or not the tree will automatically scroll while dragging.
		/// </summary>
		/// <remarks>
		/// <P>When set to true, while performing a drag operation to another portion of the tree then the tree will attempt to scroll so that the 
		/// area being hovered over is brought into view.  If this property is false, the area will need to be brought into view manually first 
		/// before starting the drag operation. Default value is <b>true</b>.
		/// </P>
		/// </remarks>
		[ 
		LocalizedDescription("LD_Ultratree_P_AllowAutoDragScrolling" ),
		LocalizedCategory("LC_Behavior")
		]
		public bool AllowAutoDragScrolling
		{
			get
			{
				return this.allowAutoDragScrolling;
			}
			set
			{
				if (this.allowAutoDragScrolling == value)
					return;

				this.allowAutoDragScrolling = value;
				this.NotifyPropChange( PropertyIds.AllowAutoDragScrolling );
			}
		}

		/// <summary>
		/// Returns true if the AllowAutoDragScrolling should be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowAutoDragScrolling()
		{
			// The default is true, so the value is serialized only when it is false.
			return !allowAutoDragScrolling;
		}

		/// <summary>
		/// Resets the AllowAutoDragScrolling to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowAutoDragScrolling()
		{
			this.AllowAutoDragScrolling = true;
		}


		/// <summary>
		/// Resets the AutoDragExpandDelay to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoDragExpandDelay()
		{
			this.AutoDragExpandDelay = AUTO_DRAG_HOVER_INTERVAL_DEFAULT;
		}

		/// <summary>
		/// Returns or sets a value indicating the interval a node needs to be hovered over for it to be expanded.
		/// </summary>
        /// <remarks>
		/// <p class="body">Setting the AutoDragExpandDelay to a positive value will cause parent nodes to automatically expand when they are hovered over during a drag operation. 
		/// The AutoDragExpandDelay value indicates the length of time in milliseconds that the node should be hovered over before it is expanded.</p>
		/// <p class="body">Values should always be positive since a negative value will cause an exception to be thrown.</p>
		/// <seealso cref="ResetAutoDragExpandDelay"/>
        /// </remarks>
        /// <exception cref="ArgumentException">The assigned value is less than zero.</exception>
		// SSP 11/8/04 UWT1560
		// Renamed DragHover to AutoDragExpand in all the related enums, properties, methods
		// and auto drag expand classes etc...
		//
		[ 
		LocalizedDescription("LD_UltraTree_P_AutoDragDelay" ),
		// SSP 1/25/05 BR01978
		LocalizedCategory("LC_Appearance")
		]
		public int AutoDragExpandDelay
		{
			get { return this.autoDragExpandDelay; }
			set
			{
				if ( value != this.autoDragExpandDelay )
				{
					// Zero is accepted. Only negative values throw, and only when they differ from
					// the current value.
					if ( value < 0 )
						throw new ArgumentException( SR.GetString("LE_ArgumentException_33") );

					this.autoDragExpandDelay = value;
					this.NotifyPropChange( PropertyIds.AutoDragExpandDelay );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoDragExpandDelay should be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoDragExpandDelay()
		{
			return AUTO_DRAG_HOVER_INTERVAL_DEFAULT != this.autoDragExpandDelay;
		}

		#region FullRowSelect

		/// <summary>
		/// Returns or sets whether the entire row is selected or only the label portion
		/// </summary>
		/// <remarks>
		/// FullRowSelect of false indicates that the selected portion of the node object will only be the text area as defined by the Text property. A true value will indicate that the entire row display as defined by the node's associated properties should be highlighted and selected.
		/// </remarks>
		// SSP 3/30/01
		// Added FullRowSelect property
		[ 
		LocalizedDescription("LD_UltraTree_P_FullRowSelect" ),
		LocalizedCategory("LC_Appearance")
		]
		public bool FullRowSelect
		{
			get
			{
				return this.fullRowSelect;
			}
			set
			{
				if ( value != this.fullRowSelect )
				{
					this.fullRowSelect = value;
					this.NotifyPropChange( PropertyIds.FullRowSelect );

					// SSP 2/19/04 UWT880
					// If FullRowSelect changed then we need to recalc the node preferred sizes
					// in case we are not using 3D outlook for the selection appearance since the
					// the preferred width doesn't include the area to the right of the last column
					// if 3D outlook isn't being used. The preferred sizes get recalculated as a
					// side-effect of BumpMetricsVersion.
					//
					this.BumpMetricsVersion( );
					// Preferred sizes are recalculated as a side effect of BumpMetricsVersion, and
					// the elements are rebuilt.
					this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if the FullRowSelect property should be serialized
		/// </summary>
		protected bool ShouldSerializeFullRowSelect()
		{
			// The default is false, so the value is serialized only when it is true.
			return this.fullRowSelect;
		}

		/// <summary>
		/// Resets the FullRowSelect to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFullRowSelect()
		{
			this.FullRowSelect = false;
		}

		#endregion // FullRowSelect

		#region ImageTransparentColor

		/// <summary>
		/// Returns or sets the color that should be treated transparent in bitmaps that have four bits per pixel (4 bpp) or less are displayed within the tree.
		/// </summary>
		/// <remarks>
		/// <p class="body">ImageTransparentColor returns or sets the color that should be treated transparent in bitmaps that have four bits per pixel (4 bpp) or less are displayed within <see cref="Infragistics.Win.UltraWinTree.UltraTree">UltraTree</see>. </p>
		/// </remarks>
		// SSP 3/30/01
		// Added ImageTransparentColor property.
		//
		[ 
		LocalizedDescription("LD_UltraTree_P_ImageTransparentColor" ),
		LocalizedCategory("LC_Appearance")
		]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Returns true if the ImageTransparentColor should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageTransparentColor()
		{
			// An empty colour means unset and is not serialized.
			return !this.imageTransparentColor.IsEmpty;
		}

		/// <summary>
		/// Resets the ImageTransparentColor to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Empty;
		}

		internal Color ImageTransparentColorResolved
		{
			get
			{
				// AS 11/3/04 Role support for the Tree
				// A color provided by the application style takes precedence.
				UltraTreeRole role = this.ComponentRole as UltraTreeRole;

				Color color = this.ImageTransparentColor;
				// The application style's value wins when it is a Color. Otherwise the property is
				// used, and when that is empty the built-in default applies.
				object tempClr = role.GetPropertyValue(UltraTreeApplicationStylingCustomProperty.ImageTransparentColor, color);

				if (tempClr is Color)
					return (Color)tempClr;

				// SSP 3/17/03 UWT113
				// If the ImageTransparentColorResolved is empty, then used the original 
				// hard-coded default color which is gray (was the original behavior).
				// 
				return !color.IsEmpty ? 
					color : UltraTree.defaultImageTransparentColor;
			}
		}

		#endregion // ImageTransparentColor

		#region OnMouseEnterElement

		/// <summary>
		/// Called internally when the mouse enters a ui element
		/// </summary>
		/// <param name="e">UI element event arguments</param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// SSP 6/5/02
			// Added code to show a tooltip for the node the mouse is over.
			//
			// --------------------------------------------------------------------------
			if ( null == this.showingTipForNode )
			{
				// Don't show node tooltips while the active node is being edited.
				//
				if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
				{
				}
				else
				{
					// A new tooltip is considered only when none is showing and the active node is
					// not being edited.
					UIElement elem = e.Element;

					if ( this.IsToolTipElement( elem ) )
					{
						NodeSelectableAreaUIElement nodeSelectableElem =
							elem.GetAncestor( typeof(NodeSelectableAreaUIElement) ) 
							as NodeSelectableAreaUIElement;
						
						if ( null != nodeSelectableElem && null != nodeSelectableElem.Node )
						{
							UltraTreeNode node = nodeSelectableElem.Node;

							if ( TipStyleNode.Hide != node.TipStyleNodeResolved )
							{
								// Make sure that the hot tracking gets turned off BEFORE a tooltip is shown.
								// Only needed when there is hot tracking in the style.
								//
								if ( null != this.UIElement 
									&& node.HasHotTrackingNodeAppearance )
								{
									// Hot tracking is cleared before the tooltip appears, and only
									// when the node has a hot-tracking appearance.
									this.UIElement.DirtyChildElements( false );
									this.UIElement.VerifyChildElements( );
								}

								// The node and element are recorded only when a tooltip was
								// actually shown. The leave handlers depend on them to hide it.
								if ( node.ShowTooltipIfNeeded( ) )
								{
									this.showingTipForNode = node;
									this.lastTooltipNodeElementEntered = nodeSelectableElem;
								}
							}
						}
					}
				}
			}
			// --------------------------------------------------------------------------

			// SSP 6/4/01
			// If the element being hovered over is the control element (the element that
			// displays the scroll bars and is where the client area and header is) then
			// set the IsMouseOverControl appropriately.
			//
			// ------------------------------------------------------------------------------
			if ( e.Element is UltraTreeUIElement )
				this.IsMouseOverControl = true;

			// JJD 2/21/02
			// Added scrolling horizontally to make the current node visible.
			//
			// Only do this if automatically scrolling horizontally
			//
			if ( this.AutoScrollHorizontalResolved )
			{
				TreeNodeUIElement nodeElement = e.Element as TreeNodeUIElement;

				// The whole node is brought into view only when no animated scroll to the right is
				// under way. int.MinValue as the target means no animation is in progress.
				if ( null != nodeElement )
				{
					// SSP 5/7/03 UWT216
					// Row horizontal scrolling animation feature. 
					//
					bool isScrollingRight = int.MinValue != this.horizontalScrollPositionTarget && 
						this.ScrollbarControl.HScrollPosition < this.horizontalScrollPositionTarget;

					// Only do this if we are not scrolling to the right
					//
					if ( !isScrollingRight )
					{
						// SSP 5/7/03 UWT216
						// Bring the whole node into view if possible.
						//
						nodeElement.Node.BringIntoViewHelper( false, true, false, true );
					}
				}
			}

			// SSP 1/28/06 BR06370
			//
			if ( !this.EventManager.CanFireEvent( TreeEventIds.MouseEnterElement ) )
				return;

			// ------------------------------------------------------------------------------

			base.OnMouseEnterElement ( e );
		}
		#endregion OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// Called internally when the mouse leaves the control ui element
		/// </summary>
		/// <param name="e">UI element event arguments</param>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			// SSP 6/5/02
			// Code to handle tooltips when the node's text portion falls out of the client area.
			//
			this.lastTooltipNodeElementEntered = null;
			// lastTooltipNodeElementEntered was cleared unconditionally just above. The tooltip is
			// hidden only when not editing and the element left is a tooltip element.
			if ( null != this.showingTipForNode )
			{
				// SSP 8/16/06 BR11507
				//
				if ( null == this.ActiveNode || !this.ActiveNode.IsEditing )
				{
					UIElement elem = e.Element;

					if ( this.IsToolTipElement( elem ) )
					{
						this.showingTipForNode = null;
						this.ToolTip.Hide( );
					}
				}
			}
			// --------------------------------------------------------------------------

			// SSP 6/4/01
			// If the element being left is the control element (the element that
			// displays the scroll bars and is where the client area and header is) then
			// set the IsMouseOverControl appropriately.
			//
			// ------------------------------------------------------------------------------
			if ( e.Element is UltraTreeUIElement )
				this.IsMouseOverControl = false;

			// SSP 1/28/06 BR06370
			//
			if ( !this.EventManager.CanFireEvent( TreeEventIds.MouseLeaveElement ) )
				return;

			// ------------------------------------------------------------------------------

			base.OnMouseLeaveElement ( e );
        }
		#endregion OnMouseLeaveElement

		#region OnMouseLeave

		// SSP 6/5/02
		// If the tooltip for a node is shown then we want to check to see if the mouse is
		// over the node. If the mouse is over the node then we don't want to consider the
		// mouse as having left the control because even though the mouse is over another
		// window the tooltip window is over the node and so technically the mouse is not
		// off the control.
		//
		/// <summary>
		/// Called when the mouse leaves the control.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnMouseLeave( EventArgs e )
		{
			if ( null != this.lastTooltipNodeElementEntered )
			{
				// The element-leave handler clears this field, so this only holds while the mouse
				// was last inside a node that showed a tooltip.
				Point p = this.PointToClient( Control.MousePosition );
				
				if ( this.lastTooltipNodeElementEntered.Rect.Contains( p ) )
					return;
			}
			
			base.OnMouseLeave( e );
		}
		#endregion // OnMouseLeave

		#region IsInputChar

		/// <summary>
		/// This method added to support pre-processing of characters by descendants.
		/// </summary>
		/// <param name="charCode">Character code</param>
		/// <returns>False if control doesn't want this character, true otherwise.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// Any character typed with Alt held is not taken as input, so it goes to mnemonic
			// processing instead.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}
		#endregion IsInputChar

		#region CellOwnerForEditModeKeyEvents

		private EmbeddableEditorOwnerBase CellOwnerForEditModeKeyEvents( Keys keyData )
		{
			if ( this.IsCellInEditMode )
			{
				UltraTreeNode node = this.ActiveNode;
				UltraTreeNodeColumn column = this.ActiveCellColumn;

				EmbeddableUIElementBase cellEmbdElem = node.GetCellEmbeddableElement( column );
				EmbeddableEditorBase editor = null != cellEmbdElem ? cellEmbdElem.Editor : null;
				// Keys are routed by hand only when the cell's editor can neither take focus nor
				// has it. Passing Keys.None treats every key as input for the editor.
				if ( null != editor && !editor.CanFocus && !editor.Focused )
				{
					// When no key is specified, any key is considered an input key of the editor.
					//
					bool isEditorInputKey = Keys.None == keyData
						|| editor.IsInputKey( keyData );

					if ( isEditorInputKey )
						return cellEmbdElem.Owner;
				}
			}

			return null;
		}

		#endregion // CellOwnerForEditModeKeyEvents

        // SSP 8/16/02 URT859
        // Exposed a method so we can call this externally and keep the flow same as that
        // of node's editor created by calling BeginEdit on the node.
        //
        internal void RaiseKeyPress( KeyPressEventArgs args )
        {
            this.OnKeyPress( args );
        }
        
        #region OnKeyPress

		/// <summary>
		/// OnKeyPress event
		/// </summary>
		/// <param name="e">KeyPressEventArgs</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			
			// SSP 1/6/05 BR01459
			// Check to see if the key has been handled otherwise we execute the code below
			// regardless of whether a derived class handled the event or not.
			//
			if ( e.Handled )
				return;
			
			// SSP 2/9/05
			// Added the cell and node message event.
			//
			if ( (this.keyMessageType & KeyMessageType.Cell) == KeyMessageType.Cell
				|| (this.keyMessageType & KeyMessageType.Node) == KeyMessageType.Node )
				return;

			// SSP 6/30/05 - NAS 5.3 Editor Key Mappings
			// When the cell is in edit mode, if the editor is not the one with input focus
			// then the input needs to be directed to the editor. This is in case of multiple
			// in-place editors.
			//
			// ----------------------------------------------------------------------------
			EmbeddableEditorOwnerBase cellOwner = this.CellOwnerForEditModeKeyEvents( Keys.None );

			// A key routed to the cell editor returns here, so it never reaches keyboard search.
			if ( null != cellOwner )
			{
				cellOwner.RaiseKeyPress( e );
				e.Handled = true;
				return;
			}
			// ----------------------------------------------------------------------------

			// SSP 11/6/02
			// If the ActiveNode is edited and no node text editor control has focus then direct 
			// the input to the edit control that is on the ActiveNode. This is because we no
			// longer allow input into tree's text box for editing. Instead editing takes place
			// on the node itself.
			//
			UltraTreeNode activeNode = this.ActiveNode;
			// This path does not return. Keyboard search below still cannot run because it
			// requires the active node not to be editing.
			if ( null != activeNode && activeNode.IsEditing )
			{
				EmbeddableEditorBase editorBase = activeNode.EditorResolved;
				if ( null != editorBase && editorBase.IsInEditMode && !editorBase.CanFocus && !editorBase.Focused )
				{
					this.EditorOwner.RaiseKeyPress( e );
					e.Handled = true;
				}
			}

			// Only do the keyboard search when the active node is not being edited
			if ( null != this.ActiveNode && !this.ActiveNode.IsEditing && this.allowKeyboardSearch  )	
			{
				// Process character used for keyboard searching to find a node.
				//
				this.keyboardSearchString += e.KeyChar.ToString( );

				UltraTreeNode node = this.FindNodeFromActiveNode( this.keyboardSearchString );

				if ( null == node )
				{
					this.keyboardSearchString = e.KeyChar.ToString( );
					node = this.FindNodeFromActiveNode( this.keyboardSearchString );
				}

				int len = keyboardSearchString.Length;

				// SSP 2/28/02
				// We have to only select the next node which matches the search if the chars typed in
				// are not prefixed by the text of the node which is already selected.
				//
				bool select = true;
				// When the found node and the active node share the typed prefix
				// (case-insensitive, current culture), the selection stays where it is. For
				// example, with "Apple" active, typing "ap" does not jump to "Apricot". A single
				// character (len 1) always selects.
				if ( null != node && len > 1 && len <= node.Text.Length && len <= this.ActiveNode.Text.Length )
				{
					string foundNodePrefix = node.Text.Substring( 0, len ).ToLower( CultureInfo.CurrentCulture );
					string currentNodePrefix = this.ActiveNode.Text.Substring( 0, len ).ToLower( CultureInfo.CurrentCulture );
					
					if ( foundNodePrefix == currentNodePrefix )
						select = false;
				}

				if ( null != node & select )
				{
					// JJD 3/26/02 - UWT566
					// Select the node
					//
					this.SelectNode( node, false, false );
					this.ScrollNodeIntoView( node, true);
				}

				// The timer is created on the first search keystroke, with the interval in effect
				// at that moment. Later keystrokes neither recreate nor restart it here.
				if ( this.keyboardTimer == null )
				{								
					this.keyboardTimer = Utilities.CreateTimer();
					this.keyboardTimer.Enabled = false;
					this.keyboardTimer.Interval = this.keyboardSearchInterval;
                                        
					// Hook onto the timer so we can detect
					// KeyboardSearch reset periods
					this.keyboardTimerTickHandler = new System.EventHandler( this.OnKeyboardTimerTick );
					this.keyboardTimer.Tick += this.keyboardTimerTickHandler ;
                         
					this.keyboardTimer.Enabled = true;                                            
				}       
			}
		}
		#endregion OnKeyPress

		#region OnKeyDown

		/// <summary>
		/// OnKeyDown event
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// This is reset on every KeyDown. It is set only when the key goes to a cell's editor
			// owner, and OnKeyUp reads it so the matching KeyUp reaches the same owner.
			isEditorInputKey = false;

            base.OnKeyDown (e);
			
			// SSP 2/9/05
			// Added the cell and node message event.
			//
			if ( e.Handled )
			{
				// SSP 4/16/02 - UWT861
				// ------------------------------------------------------------------------------------
				// If Space has been handled and it is mapped to a key action in the current state,
				// suppress the key press.
				//
				if ( e.KeyCode == Keys.Space && e.Handled )
				{
					SpecialKeys specialKeys = SpecialKeys.None;
					if ( e.Control )
						specialKeys |= SpecialKeys.Ctrl;
					if ( e.Shift )
						specialKeys |= SpecialKeys.Shift;
					if ( e.Alt )
						specialKeys |= SpecialKeys.Alt;

					KeyActionMappingBase [] actionMappings = 
						KeyActionMappings.GetActionMappings( Keys.Space, (long)this.CurrentState, specialKeys );
				
					// Space was handled and is mapped to a key action in the current state, so its
					// KeyPress is suppressed. Otherwise OnKeyPress would append a space to the
					// keyboard search string.
					if ( null != actionMappings && actionMappings.Length > 0 )
						e.SuppressKeyPress = true;
				}
				// ------------------------------------------------------------------------------------
				return;
			}

			// SSP 2/9/05
			// Added the cell and node message event.
			//
			if ( (this.keyMessageType & KeyMessageType.Cell) == KeyMessageType.Cell
				|| (this.keyMessageType & KeyMessageType.Node) == KeyMessageType.Node )
				return;

			// SSP 6/30/05 - NAS 5.3 Editor Key Mappings
			// When the cell is in edit mode, if the editor is not the one with input focus
			// then the input needs to be directed to the editor. This is in case of multiple
			// in-place editors.
			//
			// ----------------------------------------------------------------------------
			EmbeddableEditorOwnerBase cellOwner = this.CellOwnerForEditModeKeyEvents( e.KeyData );

			// Routing the key to the cell's editor neither marks it handled nor returns, so the
			// node-editor and Control-key handling below still run.
			if ( null != cellOwner )
			{
				this.isEditorInputKey = true;
				cellOwner.RaiseKeyDown( e );
			}
			// ----------------------------------------------------------------------------

			// SSP 11/6/02
			// If the ActiveNode is edited and no node text editor control has focus then direct 
			// the input to the edit control that is on the ActiveNode. This is because we no
			// longer allow input into tree's text box for editing. Instead editing takes place
			// on the node itself.
			//
			UltraTreeNode activeNode = this.ActiveNode;
			if ( null != activeNode && activeNode.IsEditing )
			{
				EmbeddableEditorBase editorBase = activeNode.EditorResolved;
				if ( null != editorBase && editorBase.IsInEditMode 
					&& !editorBase.CanFocus && !editorBase.Focused 
					&& editorBase.IsInputKey( e.KeyData ) )
				{
					this.EditorOwner.RaiseKeyDown( e );
					e.Handled = true;
				}
			}
			
			// Control-key handling is toggled here and again on the Control key's KeyUp, so the
			// two calls must pair.
			if ( TreeUtils.IsControlKeyDown )
			{
				// SSP 11/6/02
				// Call ToggleControlKey instead of just RaiseGeneralHotKeysChanged. This
				// way if the ActiveNode is editted, we can go into column selection mode.
				//
				this.OnToggleControlKey( );
			}
		}
		#endregion OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// OnKeyUp event
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);

			// SSP 2/9/05
			// Added the cell and node message event.
			//
			if ( e.Handled )
				return;

			// SSP 2/9/05
			// Added the cell and node message event.
			//
			if ( (this.keyMessageType & KeyMessageType.Cell) == KeyMessageType.Cell
				|| (this.keyMessageType & KeyMessageType.Node) == KeyMessageType.Node )
				return;

			// KeyUp goes to the cell editor owner only when its KeyDown was routed there.
			if ( this.isEditorInputKey )
			{
				EmbeddableEditorOwnerBase cellOwner = this.CellOwnerForEditModeKeyEvents( Keys.None );
					
				if ( null != cellOwner )
					cellOwner.RaiseKeyUp( e );
			}

			// If the ActiveNode is edited and no node text editor control has focus then direct 
			// the input to the edit control that is on the ActiveNode.
			//
			UltraTreeNode activeNode = this.ActiveNode;
			if ( null != activeNode && activeNode.IsEditing )
			{
				EmbeddableEditorBase editorBase = activeNode.EditorResolved;
				if ( null != editorBase && editorBase.IsInEditMode 
					&& !editorBase.CanFocus && !editorBase.Focused 
					&& editorBase.IsInputKey( e.KeyData ) )
				{
					this.EditorOwner.RaiseKeyUp( e );
					e.Handled = true;
				}
			}

			// SSP 3/6/03 UWT30
			// We must receive a key up for the control key that we received a keydown for.
			//
			if ( Keys.ControlKey == e.KeyData )
			{
				// SSP 11/6/02
				// Call ToggleControlKey instead of just RaiseGeneralHotKeysChanged. This
				// way if the ActiveNode is editted, we can go into column selection mode.
				//
				this.OnToggleControlKey( );
			}
		}
		#endregion OnKeyUp

		#region SelectNode

		internal bool SelectNode( UltraTreeNode node, bool shift, bool control )
		{
			// JJD 3/26/02 - UWT556
			// Use the selection manager to mimic what the control would do when the user
			// does a mouse down on a node
			//
			if ( node != null )
			{				
				ISelectionStrategy selectionStrategy = this.GetSelectionManager().GetSelectionStrategy(node);

				if ( selectionStrategy != null )
				{
					// The types are compared exactly. A class derived from either single strategy
					// gets the four-argument call, with control passed twice.
					if ( selectionStrategy.GetType() == typeof(SelectionStrategySingle)
						|| selectionStrategy.GetType() == typeof(SelectionStrategySingleAutoDrag) )
						return selectionStrategy.ProcessKeyBoardItem( node, shift, control );
					else
						return selectionStrategy.ProcessKeyBoardItem( node, shift, control, control );
				}
				
			}

			return false;
		}
		#endregion SelectNode
	}
}
