using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTree

	/// <summary>
	/// Hierarchical data-aware tree control with HTML support, in place editing, and themes.
	/// </summary>
	public partial class UltraTree : UltraControlBase, 
		IUltraLicensedComponent, 
		ISelectionManager, 
		ISupportInitialize, 
		IScrollableControl, 
		ISilentTextBoxOwner, 
		IImageListProvider,
		Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo,
		System.Configuration.IPersistComponentSettings,
		IValidatorClient,
		Infragistics.Win.Touch.IGestureConsumer
	{
		#region SaveHelper

		/// <summary>
		/// Any serialization failure is rethrown as an ApplicationException, with the original kept
		/// as the inner exception.
		/// </summary>
		private void SaveHelper( System.IO.Stream stream, UltraTreeStreamer streamer, System.Runtime.Serialization.IFormatter formatter )
		{
			try
			{
				formatter.Serialize( stream, streamer );
			}
			catch ( System.Exception e )
			{
				throw new System.ApplicationException( Shared.SR.GetString( "LE_V2_Exception_43" ), e );
			}
		}
		#endregion SaveHelper

		#region AllowCutResolved, AllowPasteResolved, AllowCopyResolved

		#region AllowCopyResolved

		/// <summary>
		/// This is true only when the override exists and AllowCopy was explicitly set to True. An
		/// unset or Default value counts as not allowed.
		/// </summary>
		internal bool AllowCopyResolved 
		{
			get 
			{
				return this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy( ) && DefaultableBoolean.True == this.overrideObj.AllowCopy;
			}
		}

		#endregion // AllowCopyResolved

		#region AllowCutResolved

		/// <summary>
		/// This is true only when AllowCut was explicitly set to True on the override. Default
		/// counts as not allowed.
		/// </summary>
		internal bool AllowCutResolved 
		{
			get 
			{
				return this.HasOverride && this.overrideObj.ShouldSerializeAllowCut( ) && DefaultableBoolean.True == this.overrideObj.AllowCut;
			}
		}

		#endregion // AllowCutResolved

		#region AllowPasteResolved

		/// <summary>
		/// This is true only when AllowPaste was explicitly set to True on the override. Default
		/// counts as not allowed.
		/// </summary>
		internal bool AllowPasteResolved 
		{
			get 
			{
				return this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste( ) && DefaultableBoolean.True == this.overrideObj.AllowPaste;
			}
		}

		#endregion // AllowPasteResolved

		#endregion // AllowCutResolved, AllowPasteResolved, AllowCopyResolved
			
		#region CopySelectedNodes

		/// <summary>
		/// Copies all the selected nodes to the clipboard including all the sub nodes. Returns true on success. Returns false if copying failed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Copies all selected nodes to the clipboard, including sub nodes of those nodes.</p>
		/// </remarks>
		/// <returns>Indicates if nodes were copied.</returns>
		/// <seealso cref="PasteNodes()"/> <seealso cref="CutSelectedNodes"/>
		public bool CopySelectedNodes( ) 
		{
			return this.CopySelectedNodesHelper( true, false );
		}

		#endregion // CopySelectedNodes

		#region CopySelectedNodesHelper

		/// <summary>
		/// When honorAllowCopy is false, every selected node is verified and may throw, and all of
		/// them are copied. When it is true, nodes whose AllowCopyResolved is false are skipped
		/// without error. If nothing survives the filter, the method returns false before any event
		/// fires.
		/// </summary>
		private bool CopySelectedNodesHelper( bool allowExceptions, bool honorAllowCopy ) 
		{
			if ( null == this.selectedNodes || this.selectedNodes.Count < 1 )
				return false;

			ArrayList availableNodes = new ArrayList( 5 );
			for ( int i = 0; i < this.selectedNodes.Count; i++ ) 
			{
				if ( ! honorAllowCopy )
					this.selectedNodes[i].VerifyCanCutCopyOrPaste( );

				if ( ! honorAllowCopy || this.selectedNodes[i].AllowCopyResolved )
					availableNodes.Add( this.selectedNodes[i] );
			}

			if ( 0 == availableNodes.Count )
				return false;

			SelectedNodesCollection copiedNodes = new SelectedNodesCollection( true );
			copiedNodes.AddNodes( availableNodes );
			// The nodes are sorted so the clipboard holds them in tree order, not in the order
			// they were selected.
			copiedNodes.SortByPosition( );

			// If the application cancels BeforeCopy Event, then return false without copying
			// the nodes to the clipboard
			// 
			BeforeCopyEventArgs e = new BeforeCopyEventArgs( copiedNodes );
			this.FireEvent( TreeEventIds.BeforeCopy, 
				e );

			if ( e.Cancel )
				return false;

			bool retVal = false;

			try 
			{
				retVal = copiedNodes.CopyToClipboard( );
			}
			catch 
			{ 
				// With allowExceptions false, a clipboard failure is swallowed. AfterCopy still
				// fires and false is returned. With it true, the rethrow skips AfterCopy.
				if ( allowExceptions )
					throw;
			}

			// AfterCopy fires whether or not CopyToClipboard reported success, so handlers must
			// not assume the clipboard was filled.
			this.FireEvent( TreeEventIds.AfterCopy, 
				new AfterCopyEventArgs( copiedNodes ) );

			return retVal;
		}

		#endregion // CopySelectedNodesHelper

		#region CutSelectedNodes

		/// <summary>
		/// Cuts all the selected nodes including child nodes of those nodes to the clipboard. Returns true on success. Returns false if cutting failed.
		/// </summary>
		/// <returns>Indicates if nodes were cut.</returns>
		/// <remarks>
		/// <p class="body">Cuts all selected nodes to the clipboard allowing them to be deleted and their data pasted where needed. This operation includes cutting child nodes of selected nodes.</p>
		/// </remarks>		
		/// <seealso cref="PasteNodes()"/> <seealso cref="CopySelectedNodes"/>
		public bool CutSelectedNodes( )
		{
			return this.CutSelectedNodesHelper( true, false );
		}

		#endregion // CutSelectedNodes

		#region CutSelectedNodesHelper

		/// <summary>
		/// This mirrors CopySelectedNodesHelper. Passing false for honorAllowCut verifies each node
		/// (which may throw) and includes all of them. Passing true silently drops nodes whose
		/// AllowCutResolved is false.
		/// </summary>
		private bool CutSelectedNodesHelper( bool allowExceptions, bool honorAllowCut ) 
		{
			if ( null == this.selectedNodes || this.selectedNodes.Count < 1 )
				return false;

			ArrayList availableNodes = new ArrayList( 5 );
			for ( int i = 0; i < this.selectedNodes.Count; i++ ) 
			{
				if ( ! honorAllowCut )
					this.selectedNodes[i].VerifyCanCutCopyOrPaste( );

				if ( ! honorAllowCut || this.selectedNodes[i].AllowCutResolved )
					availableNodes.Add( this.selectedNodes[i] );
			}

			if ( 0 == availableNodes.Count )
				return false;

			SelectedNodesCollection cutNodes = new SelectedNodesCollection( true );
			cutNodes.AddNodes( availableNodes );
			cutNodes.SortByPosition( );

			// If the application cancels BeforeCut Event, then return false without cutting
			// the nodes to the clipboard
			// 
			BeforeCutEventArgs e = new BeforeCutEventArgs( cutNodes );
			this.FireEvent( TreeEventIds.BeforeCut, 
				e );

			if ( e.Cancel )
				return false;

			bool retVal = false;

			try 
			{
				retVal = cutNodes.CutToClipboard( );
			}
			catch 
			{ 
				// A swallowed failure still reaches AfterCut below and returns false. A rethrow
				// skips AfterCut.
				if ( allowExceptions )
					throw;
			}

			this.FireEvent( TreeEventIds.AfterCut, 
				new AfterCutEventArgs( cutNodes ) );

			return retVal;
		}

		#endregion // CutSelectedNodesHelper

		#region PasteNodes

		/// <summary>
		/// Pastes the copied or cut nodes to the ActiveNode and returns true on success. If there is error during paste operation, <see cref="PasteError"/> event is fired. If PasteErrorEventArgs.DisplayErrorMesage is true, an error message box is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Pastes nodes in the clipboard as children of the ActiveNode.</p>
		/// </remarks>
		/// <returns>Indicates if nodes were successfully pasted.</returns>
		/// <seealso cref="PasteNodes(UltraTreeNode)"/> <seealso cref="PasteNodes(UltraTreeNode, int)"/> <seealso cref="PasteNodes(UltraTreeNode, NodePosition)"/> <seealso cref="CutSelectedNodes"/> <seealso cref="CopySelectedNodes"/>
		public bool PasteNodes( ) 
		{
			return this.PasteNodes( this.ActiveNode );
		}

		/// <summary>
		/// Pastes the copied or cut nodes to the specified parentNode and returns true on success. Passing in null for parentNode paste nodes to the root level. If there is error during paste operation, <see cref="PasteError"/> event is fired. If PasteErrorEventArgs.DisplayErrorMesage is true, an error message box is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Pastes nodes in the clipboard to the specified node. If node is not specified, pastes nodes directly to the tree.</p>
		/// </remarks>
		/// <param name="parentNode">indicates the node to paste nodes to.</param>
		/// <returns>Indiates if nodes were successfully pasted.</returns>
		/// <seealso cref="PasteNodes()"/> <seealso cref="PasteNodes(UltraTreeNode, int)"/> <seealso cref="PasteNodes(UltraTreeNode, NodePosition)"/> <seealso cref="CutSelectedNodes"/> <seealso cref="CopySelectedNodes"/>
		public bool PasteNodes( UltraTreeNode parentNode ) 
		{
			return this.PasteNodes( parentNode, this.GetNodeCollectionNextIndex( parentNode ) );
		}

		#region GetNodeCollectionNextIndex
	
		/// <summary>
		/// This returns the append position in the target collection. A null parent means the root
		/// collection. A parent without children yields 0 without reading its Nodes collection.
		/// </summary>
		private int GetNodeCollectionNextIndex( UltraTreeNode parentNode ) 
		{
			if ( null == parentNode )
				return this.Nodes.Count;

			if ( ! parentNode.HasNodes )
				return 0;

			return parentNode.Nodes.Count;
		}

		#endregion // GetNodeCollectionNextIndex

		/// <summary>
		/// Pastes the copied or cut nodes to the specified parentNode at the specified index and returns true on success. Passing in null for parentNode paste nodes to the root level. If there is error during paste operation, <see cref="PasteError"/> event is fired. If PasteErrorEventArgs.DisplayErrorMesage is true, an error message box is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Pastes nodes stored in the clipboard to the specified node and index. If node is not specified, pastes nodes directly to the tree.</p>
		/// </remarks>
		/// <param name="parentNode">indicates the node to paste nodes to.</param>
		/// <param name="index">indicates the index to add nodes.</param>
		/// <returns>Indiates if nodes were successfully pasted.</returns>
		/// <seealso cref="PasteNodes()"/> <seealso cref="PasteNodes(UltraTreeNode)"/> <seealso cref="PasteNodes(UltraTreeNode, NodePosition)"/> <seealso cref="CutSelectedNodes"/> <seealso cref="CopySelectedNodes"/>
		public bool PasteNodes( UltraTreeNode parentNode, int index ) 
		{
			if ( null != parentNode && parentNode.Control != this )
				throw new ArgumentException( Shared.SR.GetString( "LE_V3_Exception_46" ) );

			// Verify before cutting/copying/pasting since throwing exceptions may stop things in the
			// middle leaving it corrupt.
			//
			this.VerifyCanCutCopyOrPaste( parentNode );

			// Create the nodes collection that will represent the pasted nodes.
			// We will fire a event for applications to customize the nodes collection before
			// adding the nodes to the parent node.
			// 
			SelectedNodesCollection pastedNodes = new SelectedNodesCollection( true );

			// Any failure is recorded here before returning, so the finally block can raise
			// PasteError and optionally show the message box. A cancel in BeforePaste leaves this
			// null, so no error is reported.
			Exception pasteOperationException = null;

			try 
			{
				// This stays null when the clipboard holds no tree nodes. BeforePaste then sees an
				// empty collection, and the PasteNodes call below is skipped.
				TreeNodesCollection nodesToPaste = null;

				try 
				{
					// Retrieve the previously copied or cut from the clipboard
					//
					IDataObject clipBoardData = System.Windows.Forms.Clipboard.GetDataObject( );
					if ( null != clipBoardData &&
						clipBoardData.GetDataPresent( typeof( TreeNodesCollection ) ) ) 
					{
						nodesToPaste = clipBoardData.GetData( typeof( TreeNodesCollection ) ) as TreeNodesCollection; 
						if ( null != nodesToPaste ) 
						{
							pastedNodes.InternalAddRange( nodesToPaste.All );

							// Copy the tag property
							//
							pastedNodes.Tag = nodesToPaste.Tag;
						}
					}
				} 
				catch ( Exception e ) 
				{
					pasteOperationException = e;

					// If we cant read the clipboard data, there isn't much we can do, so return false
					//
					return false;
				}

				// Fire before paste event so the user can do initializations like customizing
				// the collection being pasted or changing the parent and index.
				//
				BeforePasteEventArgs beforePasteArgs = new BeforePasteEventArgs( pastedNodes, parentNode,
					index );
				this.FireEvent( TreeEventIds.BeforePaste, 
					beforePasteArgs);

				if ( beforePasteArgs.Cancel )
					return false;

				// Handlers of BeforePaste may redirect the paste, so the target parent and index
				// are re-read from the event args here.
				parentNode = beforePasteArgs.ParentNode;
				index = beforePasteArgs.Index;
				
				try 
				{
					// Check to see if the copied or cut nodes carried child nodes whose keys
					// already exist in the tree in which case the paste operation fails.
					//
					TreeNodesCollection.ValidateChildKeysDontExist( nodesToPaste, this );

					// Add the nodes to the parent's nodes collection.
					//
					TreeNodesCollection collToPaste;						
					if ( null != parentNode ) 
						collToPaste = parentNode.Nodes;
					else
						collToPaste = this.Nodes;

					if ( null != nodesToPaste )
						collToPaste.PasteNodes( index, nodesToPaste.All );
				} 
				catch ( Exception e ) 
				{
					pasteOperationException = e;

					return false;
				}

				// The AfterPaste args receive the same collection built from the clipboard data,
				// and that collection is what gets selected when SelectPastedNodes is set.
				AfterPasteEventArgs e1 = new AfterPasteEventArgs( pastedNodes );
				this.FireEvent( TreeEventIds.AfterPaste, e1 );

				// If the pasted nodes are to be selected, then select them.
				//
				if ( e1.SelectPastedNodes )
					this.SelectNewSelection( pastedNodes );	
			
				return true;
			}
			finally
			{
				// If any error during paste operation, fire PasteErrorEvent
				//
				if ( null != pasteOperationException ) 
				{
					PasteErrorEventArgs e = new PasteErrorEventArgs( pastedNodes, pasteOperationException );

					this.FireEvent( TreeEventIds.PasteError, 
						e );

					if ( true == e.DisplayErrorMessage ) 
					{						
						// Simple error message box with the exception
						//
						string message = Shared.SR.GetString("PasteErrorMessage", new object[] { pasteOperationException.Message } );
						string caption = Shared.SR.GetString("PasteErrorMessageCaption" );
						
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, 
							message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}						
			}
		}

		/// <summary>
		/// Pastes the copied or cut nodes relative to the specified node at specified position in the parent's nodes collection and returns true on success. If there is error during paste operation, PasteError event is fired. If PasteErrorEventArgs.DisplayErrorMesage is true, an error message box is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Pastes nodes stored in the clipboard to the position relative to the reference node.</p>
		/// </remarks>
		/// <param name="relativeNode">indicates the relative node.</param>
		/// <param name="relativePosition">indicates the position relative to the relativeNode to paste the nodes.</param>
		/// <returns>Indiates if nodes were successfully pasted.</returns>
		/// <seealso cref="PasteNodes()"/> <seealso cref="PasteNodes(UltraTreeNode)"/> <seealso cref="PasteNodes(UltraTreeNode, int)"/> <seealso cref="CutSelectedNodes"/> <seealso cref="CopySelectedNodes"/>
		public bool PasteNodes( UltraTreeNode relativeNode, NodePosition relativePosition ) 
		{
			if ( null == relativeNode )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V3_Exception_47" ) );

			if ( relativeNode.Control != this )
				throw new ArgumentException( Shared.SR.GetString("LE_V3_Exception_48" ) );

			// With First the nodes are inserted at the start of the relative node's sibling
			// collection, and with Last at its end. If the relative node sits at index 2, Previous
			// inserts at 2 (before it) and Next at 3 (after it). An undefined position value
			// leaves the index at -1.
			int index = -1;
			switch ( relativePosition ) 
			{
				case NodePosition.First:
					index = 0;
					break;
				case NodePosition.Last:
					index = this.GetNodeCollectionNextIndex( relativeNode.Parent );
					break;
				case NodePosition.Next:
					index = relativeNode.Index + 1;
					break;
				case NodePosition.Previous:
					index = relativeNode.Index;
					break;
			}

			// Positions are relative to the relative node's siblings, so the paste target is its
			// parent. A null parent means the root collection.
			return this.PasteNodes( relativeNode.Parent, index );
		}
		#endregion // PasteNodes

		#region RefreshMetrics

		/// <summary>
		/// Recalculates the metrics and dirties the child elements of the tree.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void RefreshMetrics( )
		{
			// Metrics are bumped before the child elements are dirtied, so the re-created elements
			// pick up the new metrics version. The true argument dirties the whole element tree.
			this.BumpMetricsVersion( );

			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( true );
		}
		
		#endregion // RefreshMetrics

		#region EditorControlContainer

		/// <summary>
		/// Returns the control that is to be used to determine if the current editor 
		/// is still being used. Multiple trees may share the same editor control. 
		/// This is used in calculating whether to exit an edit mode when focus is 
		/// lost from the tree.
		/// </summary>
		internal System.Windows.Forms.Control EditorControlContainer
		{
			get 
			{
				// The editor container is held through a weak reference so the tree does not keep
				// it alive. Once it has been collected, this falls back to the topmost ancestor of
				// the tree.
				if ( null != this.editorControlForm && this.editorControlForm.IsAlive )
					return this.editorControlForm.Target as System.Windows.Forms.Control;

				System.Windows.Forms.Control control = this.Parent;
				while ( null != control.Parent )
					control = control.Parent;

				return control;
			}
			set
			{
				// Assigning null clears the override, so the getter walks the parent chain again.
				this.editorControlForm = null == value ? null : new System.WeakReference( value );
			}
		}
		#endregion // EditorControlContainer

        #region CreateAccessibilityInstance

        /// <summary>
        /// Constructs the new instance of the accessibility object for this control.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Forms.AccessibleObject"/> for the control.</returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new TreeAccessibleObject(this);
        }

        #endregion //CreateAccessibilityInstance

        #region CreateNodeAccessibilityInstance

        /// <summary>
        /// Constructs the new instance of the accessibility object for a node.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Forms.AccessibleObject"/> for the node.</returns>
        protected internal virtual AccessibleObject CreateNodeAccessibilityInstance(UltraTreeNode node)
        {
            return new UltraTreeNode.NodeAccessibleObject(node).AccessibleObject;
        }

        #endregion //CreateNodeAccessibilityInstance

        #region AccessibilityNotifyClientsInternal
        internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
        {
            // If in the process of disposing or already disposed or the handle is not created, don't fire the accessibility event...
            //
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

            // If event is a focus event, check if the tree is focused. If not, don't fire the event...
            //
            if (accEvent == AccessibleEvents.Focus && false == this.Focused)
                return;

            this.AccessibilityNotifyClients(accEvent, childID);
        }
        #endregion //AccessibilityNotifyClientsInternal

		#region SaveSettingsFormat

		/// <summary>
		/// Returns or sets a value of type <see cref="Infragistics.Win.UltraWinTree.SaveSettingsFormat"/> that specifies the format in which settings are to be saved.  
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_SaveSettingsFormat")]
		[LocalizedCategory("LC_Serialization")]
		public SaveSettingsFormat SaveSettingsFormat 
		{
			get { return this.saveSettingsFormat; }
			set
			{				
				if ( this.saveSettingsFormat == value )
					return;

				// Casting an arbitrary integer to the enum compiles, so undefined values are
				// rejected here before being stored.
				if ( Enum.IsDefined( typeof( SaveSettingsFormat ), value ) == false )
					throw new InvalidEnumArgumentException("SaveSettingsFormat", (int)value, typeof(SaveSettingsFormat));

				this.saveSettingsFormat = value;
				
				this.NotifyPropChange( PropertyIds.SaveSettingsFormat );
			}
		}
		#endregion SaveSettingsFormat

		#region ShouldSerializeSaveSettingsFormat	
    
		/// <summary>
		/// Returns true if <see cref="SaveSettingsFormat"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSaveSettingsFormat()
		{
			// Application is the default, matching ResetSaveSettingsFormat.
			return SaveSettingsFormat.Application != this.SaveSettingsFormat;			
		}
		#endregion ShouldSerializeSaveSettingsFormat

		#region ResetSaveSettingsFormat

		/// <summary>
		/// Resets saveSettingsFormat to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSaveSettingsFormat() 
		{			
			this.SaveSettingsFormat = SaveSettingsFormat.Application;
		}
		#endregion ResetSaveSettingsFormat
		
		#region Settings
		
		/// <summary>
		/// The settings object is created on first access using the settingsKey value at that
		/// moment. The SettingsKey setter shown here does not recreate it.
		/// </summary>
		private UltraTreeApplicationSettings Settings
		{
			get 
			{
				if ( null == this.settings )
					this.settings = new UltraTreeApplicationSettings( this, this.settingsKey );		

				return this.settings;
			}
		}
		#endregion Settings

		#region LoadComponentSettings

		/// <summary>
		/// Loads the settings of the tree.
		/// </summary>
		public void LoadComponentSettings()
		{
			// For the Application format, binary settings are tried first and XML is used only if
			// they fail to load. For IsolatedStorage, the order is reversed. Any other value
			// follows the Application path, since tryAppSettings starts out true.
			bool successfullyLoaded = false;
			bool loadedFromAppSettings = false;
			bool loadedFromIsolatedStorage = false;

			bool tryAppSettings = true;

			switch ( this.saveSettingsFormat )
			{
				case SaveSettingsFormat.Application:
					tryAppSettings = true;
					break;									
				case SaveSettingsFormat.IsolatedStorage:
					tryAppSettings = false;
					break;
				default:
					break;
			}

			// Try reading the binary settings first.
			//
			if ( tryAppSettings )
			{    				
				loadedFromAppSettings = true;

				successfullyLoaded = this.LoadComponentSettingsFromBinary( );

				// If the binary settings couldn't be loaded, try the XML settings.
				// 
				if ( !successfullyLoaded && !loadedFromIsolatedStorage )
					this.LoadComponentSettingsFromXml();				
			}
			else 
			{
				loadedFromIsolatedStorage = true;
				
				// Otherwise read the XML settings first.
				// 
				successfullyLoaded = this.LoadComponentSettingsFromXml();

                // If the XML settings couldn't be loaded, try the binary settings.
                // 
                if (!successfullyLoaded && loadedFromAppSettings == false)
                    this.LoadComponentSettingsFromBinary();
			}
		}

		#endregion // LoadComponentSettings 

		#region LoadComponentSettingsFromBinary

		private bool LoadComponentSettingsFromBinary( )
		{
			bool returnValue = false;

			// Null or empty data returns false without attempting to deserialize, which lets the
			// caller fall back to XML.
			Byte[] data = this.Settings.BinaryData;
			if ( data != null && data.Length > 0)
			{
				using (MemoryStream stream = new MemoryStream( ))
				{
					stream.Write( data, 0, data.Length );
					// The stream must be rewound after writing, or LoadFromBinary would start
					// reading at the end.
					stream.Position = 0;

					// Wrap in a try / catch block since this will throw if it
					// can't de-serialize the setting.
					//
					try
					{
						this.LoadFromBinary( stream );

						// This is reached only if LoadFromBinary did not throw. Any
						// deserialization error is swallowed and reported as false.
						returnValue = true;
					}
					catch
					{
					}
				}
			}

			return returnValue;
		}
		#endregion // LoadComponentSettingsFromBinary

		#region ResetComponentSettings

		/// <summary>
		/// Resets the tree settings.
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}

		#endregion
		
		#region SaveComponentSettings

		/// <summary>
		/// Saves the settings of the tree.
		/// </summary>
		public void SaveComponentSettings()
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				// As in LoadComponentSettings, any format other than IsolatedStorage saves binary
				// data.
				bool saveToAppSettings = true;

				switch ( this.saveSettingsFormat )
				{
					case SaveSettingsFormat.Application:
						saveToAppSettings = true;
						break;									
					case SaveSettingsFormat.IsolatedStorage:
						saveToAppSettings = false;
						break;
					default:
						break;
				}

				// Save the binary settings.
				//
				if ( saveToAppSettings )
				{    
					this.SaveAsBinary( stream );
					// SaveAsBinary leaves the position at the end, so the stream is rewound before
					// its contents are copied out.
					stream.Position = 0; 
	
					byte[] bytes = new Byte[stream.Length];
					stream.Read( bytes, 0, (int)stream.Length );

					this.Settings.BinaryData = bytes;
					
					this.Settings.Save();
				}
				else
				{					
					// Otherwise save the XML settings.
					// 
					this.SaveAsXml( stream );
				
					// The stream is rewound so the reader returns the whole XML document.
					stream.Position = 0;
					
					StreamReader reader = new StreamReader( stream );	

					this.Settings.XmlData = reader.ReadToEnd();	
					
					this.Settings.Save();
				}
			}
		}
		#endregion // SaveComponentSettings
		
		#region SaveSettings

		/// <summary>
		/// Indicates whether the tree's look and behavior configuration will be saved.  
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_SaveSettings")]
		[LocalizedCategory("LC_Serialization")]
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set
			{
				if ( this.saveSettings == value )
					return;

				this.saveSettings = value;
				
				this.NotifyPropChange( PropertyIds.SaveSettings );
			}
		}
		
		#endregion // SaveSettings

		#region ShouldSerializeSaveSettings	
    
		/// <summary>
		/// Returns true if <see cref="SaveSettings"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSaveSettings()
		{
			return this.SaveSettings;
		}

		#endregion // ShouldSerializeSaveSettings

		#region ResetSaveSettings

		/// <summary>
		/// Resets saveSettings to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSaveSettings() 
		{			
			this.SaveSettings = false;
		}
		#endregion ResetSaveSettings	
		
		#region SettingsKey

		/// <summary>
		/// Specifies the key for saving/loading the tree's look and behavior configuration.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_SettingsKey")]
		[LocalizedCategory("LC_Serialization")]
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set
			{
				if ( this.settingsKey == value )
					return;

				this.settingsKey = value;
				
				this.NotifyPropChange( PropertyIds.SettingsKey );
			}
		}
		
		#endregion // SettingsKey

		#region ShouldSerializeSettingsKey	
    
		/// <summary>
		/// Returns true if <see cref="SettingsKey"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSettingsKey()
		{
			return this.SettingsKey != String.Empty;
		}
		#endregion ShouldSerializeSettingsKey

		#region ResetSettingsKey

		/// <summary>
		/// Resets settingsKey to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettingsKey() 
		{			
			this.SettingsKey = string.Empty;
		}
		#endregion ResetSettingsKey	
		
		#region ColumnSettings

		/// <summary>
		/// Contains properties that affect the look of the columns in the tree.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_UltraTree_P_ColumnSettings")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTreeColumnSettings ColumnSettings
		{
			get 
			{
				if ( null == this.columnSettings )
				{
					this.columnSettings = new UltraTreeColumnSettings( this );
					// The change handler is attached once, when the object is created. InitControl
					// is re-run whenever the settings object has no control, on every access.
					this.columnSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null == this.columnSettings.Control )
					this.columnSettings.InitControl( this );

				return this.columnSettings;
			}
		}

		/// <summary>
		/// Returns true if this object has been modified.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeColumnSettings() 
		{
			// This reads the field directly, so checking for serialization never creates the
			// column settings object.
			return null != this.columnSettings && this.columnSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resests column settings to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnSettings() 
		{
			if ( null != this.columnSettings )
				this.columnSettings.Reset();
		}
		#endregion ColumnSettings

		#region DataSource

		/// <summary>
		/// Specifies the component the <see cref="UltraTree"/> is displaying data for. Data is displayed as nodes in the tree.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[AttributeProvider(typeof(IListSource))]
		[LocalizedDescription("LD_UltraTree_P_DataSource")]
		[LocalizedCategory("LC_Behavior")]
		public object DataSource
		{
			get { return this.Nodes.DataSource; }
			set { this.Nodes.DataSource = value; }
		}

		/// <summary>
		/// Returns true if <see cref="DataSource"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataSource()
		{
			return this.Nodes.ShouldSerializeDataSource( );
		}

		/// <summary>
		/// Resets the DataSource to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataSource()
		{
			this.Nodes.ResetDataSource( );
		}

		#endregion // DataSource

		#region DataMember

		/// <summary>
		/// Specifies the table that should be shown in the <see cref="UltraTree"/>.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("LD_UltraTree_P_DataMember")]
		[LocalizedCategory("LC_Behavior")]
		public string DataMember
		{
			get { return this.Nodes.DataMember; }
			set { this.Nodes.DataMember = value; }
		}

		/// <summary>
		/// Returns true if <see cref="DataMember"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataMember()
		{
			return this.Nodes.ShouldSerializeDataMember( );
		}

		/// <summary>
		/// Resets the DataMember to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataMember()
		{
			this.Nodes.ResetDataMember( );
		}

		#endregion // DataMember

		#region SynchronizeCurrencyManager

		/// <summary>
		/// Returns or sets a boolean value indicating whether the active node is synchronized with the data source's CurrencyManager.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_SynchronizeCurrencyManager")]
		[LocalizedCategory("LC_Behavior")]
		public bool SynchronizeCurrencyManager
		{
			get { return this.synchronizeCurrencyManager; }
			set 
			{ 
				if ( value != this.synchronizeCurrencyManager )
				{
					this.synchronizeCurrencyManager = value; 	
					
					this.NotifyPropChange( PropertyIds.SynchronizeCurrencyManager );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="SynchronizeCurrencyManager"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeSynchronizeCurrencyManager( )
		{
			return this.synchronizeCurrencyManager;
		}

		/// <summary>
		/// Resets the <see cref="SynchronizeCurrencyManager"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSynchronizeCurrencyManager()
		{
			this.SynchronizeCurrencyManager = false;
		}

		#endregion // SynchronizeCurrencyManager

		#region ViewStyle

		/// <summary>
		/// Returns or sets a value indicating the view style of the tree.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_ViewStyle")]
		[LocalizedCategory("LC_Behavior")]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if ( value != this.viewStyle )
				{ 
					// The equality check runs first, so assigning the current value never throws,
					// even if that value is undefined.
					if ( false == Enum.IsDefined( typeof( ViewStyle ), value ) )
						throw new InvalidEnumArgumentException( "ViewStyle", (int)value, typeof( ViewStyle ));

					this.viewStyle = value; 	

					// Metrics and the border-style node version are dirtied on every real change,
					// because the resolved view style affects layout.
					this.BumpMetricsVersion( );
					this.DirtyBorderStyleNodeVersion( );

					// An immediate refresh of visible nodes, the scrollbar and the UI elements
					// happens only when the scroll bounds resolve to Default.
					if ( ScrollBounds.Default == this.ScrollBoundsResolved )
					{
						this.VisibleNodesManager.IsDirty = true;
						this.ScrollbarControl.SetVScrollbarDirty( true );
						this.VisibleNodesManager.VerifyScrollBoundsForTopNode( );
						if ( null != this.UIElement )
						{
							this.UIElement.DirtyChildElements( false );
							this.UIElement.VerifyChildElements( true );
						}
					}

					this.NotifyPropChange( PropertyIds.ViewStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="ViewStyle"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeViewStyle( )
		{
			return ViewStyle.Default != this.viewStyle;
		}

		/// <summary>
		/// Resets the ViewStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.ViewStyle = ViewStyle.Default;
		}

		#endregion // ViewStyle

		#region ViewStyleResolved

		/// <summary>
		/// Returns the resolved view style. If a view style is set on the tree, then it's returned otherwise the view style is determined based on the tree's settings.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				ViewStyle viewStyle = this.ViewStyle;
				if ( ViewStyle.Default != viewStyle )
					return viewStyle;

				// Default resolves to Grid when any column set exists, a data source is assigned,
				// or bound root descendants exist. Otherwise it resolves to Standard. This is why
				// BoundRootDescendantCount bumps metrics when it crosses zero.
				if ( this.ColumnSettings.ColumnSets.Count > 0 || this.Nodes.DataSource != null || this.BoundRootDescendantCount > 0 )
					return ViewStyle.Grid;

				return ViewStyle.Standard;
			}
		}

		#region IsViewStyleStandard

		internal bool IsViewStyleStandard
		{
			get
			{
				return ViewStyle.Standard == this.ViewStyleResolved;
			}
		}

		#endregion // IsViewStyleStandard

		#region IsViewStyleGrid

		internal bool IsViewStyleGrid
		{
			get
			{
				return ViewStyle.Grid == this.ViewStyleResolved;
			}
		}

		#endregion // IsViewStyleGrid

		#region IsViewStyleOutlookExpress

		internal bool IsViewStyleOutlookExpress
		{
			get
			{
				return ViewStyle.OutlookExpress == this.ViewStyleResolved;
			}
		}

		#endregion // IsViewStyleOutlookExpress

		#region IsViewStyleFreeForm

		internal bool IsViewStyleFreeForm
		{
			get
			{
				return ViewStyle.FreeForm == this.ViewStyleResolved;
			}
		}

		#endregion // IsViewStyleFreeForm

		#endregion // ViewStyleResolved

		#region ScrollBounds

		/// <summary>
		/// Returns or sets a value which determines the scrolling bounds used to determine how far you can scroll down.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_ScrollBounds")]
		[LocalizedCategory("LC_Behavior")]
		public ScrollBounds ScrollBounds
		{
			get { return this.scrollBounds; }
			set
			{
				if ( value != this.scrollBounds )
				{
					if ( Enum.IsDefined( typeof( ScrollBounds ), value ) == false )
						throw new InvalidEnumArgumentException("ScrollBounds", (int)value, typeof(ScrollBounds));

					this.scrollBounds = value;

					// Changing the scroll bounds requires the visible nodes to be recalculated.
					//
					this.VisibleNodesManager.IsDirty = true;

					this.NotifyPropChange( PropertyIds.ScrollBounds );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="ScrollBounds"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeScrollBounds()
		{
			return ScrollBounds.Default != this.scrollBounds;
		}

		/// <summary>
		/// Resets the ScrollBounds to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBounds() 
		{			
			this.ScrollBounds = ScrollBounds.Default;
		}

		#endregion // ScrollBounds

		#region ThemesActive

		internal bool ThemesActive 
		{ 
			get 
			{
				// All four conditions must hold. The control setting alone is not enough when the
				// OS or the application has theming turned off.
				return this.UseOsThemesResolved && 
					XPThemes.ThemesSupported && 
					XPThemes.IsThemeActive && 
					XPThemes.AppControlsThemeThemed; 
			}
		}

		#endregion // ThemesActive
		
		#region GetAssociatedNodesCollections

		internal void GetAssociatedNodesCollections( ref ArrayList list, UltraTreeNode node, UltraTreeColumnSet columnSet, 
			bool includeDescendantsOfCollapsedNodes )
		{
			// An empty root collection or a null list means there is nothing to collect.
			if ( null == list || this.Nodes.GetCount( false ) == 0 )
				return;

			// A node without children has no collection to inspect, so the walk stops here for
			// leaf nodes.
			TreeNodesCollection nodesColl = null == node ? 
				this.Nodes : 
				( node.HasNodes ? node.Nodes : null );

			if ( null == nodesColl )
				return;

			// If the nodes collection's resolve column set is the one we are looking for,
			// we don't have to go any deeper as descendants will be affected as well. Descendants
			// will also have the same resolve column set. Only way for a descendant to have a 
			// different column set is if a column set is set on the node which would have 
			// overridden the changes or will revert the changes back to default. For resolved
			// column sets, when a column set overrides another one, the changes are propagated
			// all the way down. So the descendants aren't affected at all. Hence we can simply
			// return back the nodes collection in this case to be dirtied.
			//
			bool addedToList = false;
			if ( nodesColl.ColumnSetResolved == columnSet )
			{ 
				list.Add( nodesColl ); 
				addedToList = true; 
			}
				
			// When includeDescendantsOfCollapsedNodes is true, every collection is always visited.
			// When it is false, the walk descends into expanded nodes, and into collapsed or root
			// collections only if they did not match. The root counts as not expanded.
			bool expandedNode = includeDescendantsOfCollapsedNodes || ( null != node && node.Expanded );

			// We need to recurse into child nodes if we have not found any nodes collections with
			// the sepecified column set or if the node was expanded.
			//
			if ( expandedNode || ( ! addedToList && ! includeDescendantsOfCollapsedNodes ) ) 
			{
				int count = nodesColl.GetCount( false );
				for ( int i = 0; i < count; i++ )
				{
					UltraTreeNode childNode = nodesColl.GetItem( i ) as UltraTreeNode;					
					this.GetAssociatedNodesCollections( ref list, childNode, columnSet, includeDescendantsOfCollapsedNodes );
				}
			}
		}


		/// <summary>
		/// This collects every node whose own override explicitly names the column set. It walks
		/// the whole tree, including collapsed nodes, and does not look at resolved column sets.
		/// </summary>
		internal void GetAssociatedNodes( ref ArrayList list, UltraTreeNode node, UltraTreeColumnSet columnSet )
		{
			if ( null == list || this.Nodes.Count == 0 )
				return;

			if ( null != node && node.HasOverride && node.Override.HasColumnSet && node.Override.ColumnSet == columnSet )
				list.Add( node );

			TreeNodesCollection nodesColl = null == node ? this.Nodes : node.HasNodes ? node.Nodes : null;
			if ( null == nodesColl )
				return;

			for ( int i = 0; i < nodesColl.Count; i ++ )
			{
				UltraTreeNode childNode = nodesColl[i];
				this.GetAssociatedNodes( ref list, childNode, columnSet );
			}
		}
		#endregion //GetAssociatedNodesCollections		

		#region SetSelectedColumn

		internal void SetSelectedColumn( UltraTreeNodeColumn column )
		{
			this.selectedColumn = column;
		}
		#endregion SetSelectedColumn

		#region GridBagLayoutDragManager	
		internal UltraTreeGridBagLayoutDragManager GridBagLayoutDragManager
		{
			get
			{
				if ( null == this.gridBagLayoutDragManager )
					this.gridBagLayoutDragManager = new UltraTreeGridBagLayoutDragManager( this );

				return this.gridBagLayoutDragManager;
			}
		}
		#endregion //GridBagLayoutDragManager

		#region SpanResizeCursorHorz
		internal Cursor SpanResizeCursorHorz
		{
			get
			{
				if ( null == this.spanResizeCursorHorz )
				{
					// The cursor is loaded from an embedded resource once and cached. The stream
					// is closed after the Cursor is built from it.
					Stream stream = typeof(UltraTree).Module.Assembly.GetManifestResourceStream(typeof(UltraTree), "SpanResizeHorz.cur");
					this.spanResizeCursorHorz = new Cursor( stream );
					stream.Close( );
				}

				// The system cursor is returned only if the cached field is still null at this
				// point.
				return null != this.spanResizeCursorHorz ? 
					this.spanResizeCursorHorz : 
					Cursors.SizeWE;
			}
		}
		#endregion //SpanResizeCursorHorz
			
		#region SpanResizeCursorVert	
		internal Cursor SpanResizeCursorVert
		{
			get
			{
				if ( null == this.spanResizeCursorVert )
				{
					// The cursor is loaded from an embedded resource once and cached, and the
					// stream is closed after construction.
					Stream stream = typeof(UltraTree).Module.Assembly.GetManifestResourceStream(typeof(UltraTree), "SpanResizeVert.cur");
					this.spanResizeCursorVert = new Cursor( stream );
					stream.Close( );
				}

				return null != this.spanResizeCursorVert ? 
					this.spanResizeCursorVert : 
					Cursors.SizeNS;
			}
		}
		#endregion //SpanResizeCursorVert

		#region GetDragScrollTimerIntervalHorz

		/// <summary>
		/// This maps the drag distance past the edge to a timer interval on a logarithmic scale, so
		/// scrolling speeds up smoothly as the mouse moves farther out. The sign of delta is
		/// ignored.
		/// </summary>
		private static int GetDragScrollTimerIntervalHorz( int delta )
		{
			int maxInterval = HORIZONTAL_SCROLL_TIMER_MAX_INTERVAL;

			// the fastest possible scroll interval
			const int minInterval = 5;

			// calculate the largest effective delta. this is
			// 40% of the working area width of the primary screen
			double maxEffectiveDelta = Utilities.GetPrimaryScreen( ).WorkingArea.Width * 0.4f;
			
			// This is integer division, so the ratio is truncated before the log is taken.
			double interval = Math.Log( maxInterval / minInterval );

			// weight the delta and interval
			double norm = delta / maxEffectiveDelta;
			// At a delta of zero, norm is 0 and the wait equals maxInterval. At a delta equal to
			// maxEffectiveDelta, norm is ln(maxInterval / minInterval), so the wait falls to about
			// minInterval. Larger deltas keep shrinking it toward the floor of 1 below. On a
			// 1920-pixel-wide working area, maxEffectiveDelta is 768.
			norm = Math.Abs( norm * interval );

			// now convert back from logarithmic scale
			int wait = (int) (maxInterval / Math.Pow( 2.718281828459045, norm )); // 2.718281828459045 = e, the base of the natural log 

			// never go below a wait of 1
			if ( wait < 1 )
				wait = 1;

			return wait;
		}

		#endregion // GetDragScrollTimerIntervalHorz
			
		#region OnToggleControlKey

		private void OnToggleControlKey( )
		{
			// Nothing is done unless the tree holds focus and has a window handle, since
			// PointToClient needs the handle.
			if ( this.ContainsFocus && this.IsHandleCreated )
			{
				Infragistics.Win.UIElement elem = this.UIElement;
				Point mousePosition = Control.MousePosition;
				if ( null != elem )
				{
					Point clientPoint = this.PointToClient( mousePosition );

					// Only the adjustable elements under the cursor need the cursor to be updated
					// such as in cell or header resizing cases.
					//
					AdjustableUIElement aue = elem.AdjustableElementFromPoint( clientPoint ) as AdjustableUIElement;
					// The cursor position is set to where it already is, and only when an
					// adjustable element such as a resize area lies under the mouse.
					if ( null != aue )
					{
						TreeUtils.SetCursorPosition( System.Windows.Forms.Cursor.Position );
					}
				}
			}
		}
		#endregion // OnToggleControlKey
		
		#region SetDataBinding

		/// <summary>
		/// Binds the control to a data source.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.SetDataBindingHelper( dataSource, dataMember, false );
		}
		#endregion SetDataBinding			
		
		#region InternalDesignerChangeNotificationsDisabled
		internal bool InternalDesignerChangeNotificationsDisabled
		{
			// The getter reports the base flag, not the counter, so it reads true while any
			// nesting level is still open.
			get { return this.DesignerChangeNotificationsDisabled; }
			set 
			{ 
				// This is a nesting counter, not a flag. Every set to true must be matched by a
				// set to false, and notifications stay disabled until the counter returns to zero.
				if ( value )
					this.internalDesignerChangeNotificationsDisabled++;
				else 
					this.internalDesignerChangeNotificationsDisabled--;				

				this.DesignerChangeNotificationsDisabled = 0 != this.internalDesignerChangeNotificationsDisabled;
			}
		}		
		#endregion // InternalDesignerChangeNotificationsDisabled

        #region BoundRootDescendantCount

		internal int BoundRootDescendantCount
		{
			get
			{
				return this.boundRootDescendantCount;
			}
			set
			{
				if ( this.boundRootDescendantCount == value )
					return;

				// A negative value is stored as 0 and returns before the metrics check, so this
				// path never bumps metrics. For example, a count of 3 decremented by 5 arrives
				// here as -2 and is stored as 0.
				if ( value < 0 )
				{
					this.boundRootDescendantCount = 0;
					return;
				}

				// Metrics are bumped only when the count moves to or from zero, because
				// ViewStyleResolved switches between Grid and Standard on whether this count is
				// above zero. Changes such as 3 to 4 leave the resolved view style as it was and
				// skip the bump.
				if ( 0 == value || 0 == this.boundRootDescendantCount )
					this.BumpMetricsVersion( );

				this.boundRootDescendantCount = value;
			}
		}
		
		#region DecrementBoundRootDescendantCount	
		
		internal void DecrementBoundRootDescendantCount( )
		{
			this.DecrementBoundRootDescendantCount( 1 );
		}

		internal void DecrementBoundRootDescendantCount( int count )
		{
			if ( 0 == count )
				return;
			
			// This goes through the property setter, so an over-decrement is clamped to zero there
			// instead of leaving a negative count.
			this.BoundRootDescendantCount -= count;
			return;
		}
		#endregion //DecrementBoundRootDescendantCount	
		
		#region IncrementBoundRootDescendantCount		
		
		internal void IncrementBoundRootDescendantCount( )
		{
			this.BoundRootDescendantCount++;
			return;
		}
		#endregion //IncrementBoundRootDescendantCount	
	
		#endregion // BoundRootDescendantCount

		#region ColumnStructureVersion

		internal int ColumnStructureVersion
		{
			get
			{
				return this.columnStructureVersion;
			}
		}

		private void BumpColumnStructureVersion( ) 
		{
			// The version wraps to 0 instead of overflowing, so readers should only compare it for
			// equality with a value they stored earlier.
			if ( int.MaxValue == this.columnStructureVersion )
				this.columnStructureVersion = 0;
			else
				this.columnStructureVersion++;
		}

		#endregion // ColumnStructureVersion

		#region PropertyDescriptorManager

		internal PropertyDescriptorManager PropertyDescriptorManager
		{
			get
			{
				if ( null == this.propertyDescriptorManager )
					this.propertyDescriptorManager = new PropertyDescriptorManager( );
				
				return this.propertyDescriptorManager;
			}
		}

		internal void ResetPropertyDescriptorManager( )
		{
			// The manager is disposed and cleared, so the next access through
			// PropertyDescriptorManager creates a fresh one.
			if ( null != this.propertyDescriptorManager )
			{
				this.propertyDescriptorManager.Dispose( );
				this.propertyDescriptorManager = null;
			}
		}

		#endregion // PropertyDescriptorManager
    }

		#endregion // UltraTree
}
