#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The cells of an <see cref="UltraTreeNode"/>: one <see cref="UltraTreeNodeCell"/> per
	/// <see cref="UltraTreeNodeColumn"/>. A cell object is created the first time it is asked for.
	/// </summary>
	[Serializable()]
	[ListBindable( false )]
	public class TreeNodeCellsCollection : SubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private UltraTreeNode node = null;
		private int initialCapacity = 5;
		private TreeNodeCellsCollectionUiaProviderStub uiaProviderStub = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates the cells collection of the specified node.
		/// </summary>
		/// <param name="node">The node that owns the cells.</param>
		internal TreeNodeCellsCollection( UltraTreeNode node )
		{
			this.node = node;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected TreeNodeCellsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				if ( null != entry.ObjectType && typeof( UltraTreeNodeCell ).IsAssignableFrom( entry.ObjectType ) )
				{
					UltraTreeNodeCell cell = (UltraTreeNodeCell)Utils.DeserializeProperty( entry, typeof( UltraTreeNodeCell ), null );

					if ( null != cell )
						this.InternalAdd( cell );

					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the cell of the specified column, creating it if needed.
		/// </summary>
		/// <param name="column">The column of the cell.</param>
		public UltraTreeNodeCell this[ UltraTreeNodeColumn column ]
		{
			get
			{
				if ( null == column )
					throw new ArgumentNullException( "column" );

				UltraTreeNodeCell cell = this.GetCell( column );

				if ( null == cell )
				{
					cell = new UltraTreeNodeCell( this.node, column );
					cell.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.InternalAdd( cell );
				}

				return cell;
			}
		}

		/// <summary>
		/// Returns the node the cells belong to.
		/// </summary>
		[Browsable( false )]
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		/// <summary>
		/// Returns true: cells are created through the indexer.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion // Properties

		#region Methods

		#region HasCell

		/// <summary>
		/// Returns true if the cell of the specified column has been created.
		/// </summary>
		internal bool HasCell( UltraTreeNodeColumn column )
		{
			return null != this.GetCell( column );
		}

		private UltraTreeNodeCell GetCell( UltraTreeNodeColumn column )
		{
			if ( null == column )
				return null;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeCell cell = (UltraTreeNodeCell)this.GetItem( i );

				if ( cell.Column == column )
					return cell;
			}

			// A deserialized cell may refer to a copy of the column; match it by key.
			//
			string key = column.Key;
			if ( null != key && key.Length > 0 )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					UltraTreeNodeCell cell = (UltraTreeNodeCell)this.GetItem( i );
					UltraTreeNodeColumn cellColumn = cell.Column;

					if ( null != cellColumn && cellColumn.Key == key && ! this.IsColumnOfNode( cellColumn ) )
					{
						cell.InitColumn( column );
						return cell;
					}
				}
			}

			return null;
		}

		private bool IsColumnOfNode( UltraTreeNodeColumn column )
		{
			UltraTreeColumnSet columnSet = column.ColumnSet;
			return null != columnSet && columnSet.HasColumns && columnSet.Columns.Contains( column );
		}

		#endregion // HasCell

		#region InitNode

		internal void InitNode( UltraTreeNode node )
		{
			this.node = node;

			for ( int i = 0; i < this.Count; i++ )
				( (UltraTreeNodeCell)this.GetItem( i ) ).InitNode( node );
		}

		#endregion // InitNode

		#region ShouldSerialize

		internal bool ShouldSerialize( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( ( (UltraTreeNodeCell)this.GetItem( i ) ).ShouldSerialize( ) )
					return true;
			}

			return this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region GetUiaProviderStub

		internal TreeNodeCellsCollectionUiaProviderStub GetUiaProviderStub( )
		{
			if ( null == this.uiaProviderStub )
				this.uiaProviderStub = new TreeNodeCellsCollectionUiaProviderStub( this );

			return this.uiaProviderStub;
		}

		#endregion // GetUiaProviderStub

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes the property change notifications of the cells on to the listeners of this collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Cells, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks from and disposes the cells.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeCell cell = (UltraTreeNodeCell)this.GetItem( i );
				cell.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				cell.Dispose( );
			}

			this.InternalClear( );
		}

		#endregion // OnDispose

		#endregion // Methods

		#region ISerializable Members

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			int count = 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				UltraTreeNodeCell cell = (UltraTreeNodeCell)this.GetItem( i );

				if ( cell.ShouldSerialize( ) )
					Utils.SerializeProperty( info, ( count++ ).ToString( ), cell );
			}

			Utils.SerializeProperty( info, "Count", count );

			this.SerializeTag( info );

			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called during serialization so derived classes can add their own data.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			for ( int i = 0; i < this.Count; i++ )
				( (UltraTreeNodeCell)this.GetItem( i ) ).SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Called after the collection has been deserialized.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // IDeserializationCallback Members

		#region TreeNodeCellsCollectionUiaProviderStub

		/// <summary>
		/// UI automation provider for the cells of a node: a list whose children are the visible cells.
		/// </summary>
		internal class TreeNodeCellsCollectionUiaProviderStub : FragmentUIAProviderStub
		{
			internal TreeNodeCellsCollectionUiaProviderStub( TreeNodeCellsCollection cells )
				: base( cells )
			{
			}

			public TreeNodeCellsCollection Cells
			{
				get { return this.Context as TreeNodeCellsCollection; }
			}

			private UltraTreeNode Node
			{
				get { return this.Cells.Node; }
			}

			private VisibleColumnsCollection VisibleColumns
			{
				get
				{
					UltraTreeNode node = this.Node;
					UltraTreeColumnSet columnSet = null != node ? node.DisplayColumnSetResolved : null;

					return null != columnSet ? columnSet.VisibleColumns : null;
				}
			}

			private IRawElementProviderFragment GetCellProvider( UltraTreeNodeColumn displayColumn )
			{
				UltraTreeNode node = this.Node;
				UltraTreeNodeColumn dataColumn = node.GetDataColumnFromDisplayColumn( displayColumn, true );

				if ( null == dataColumn )
					return null;

				return node.Cells[ dataColumn ].GetUiaProviderStub( ).Provider;
			}

			public override bool IsDelegatingProvider
			{
				get { return true; }
			}

			public override Rectangle GetBoundingRectangle( )
			{
				return Rectangle.Empty;
			}

			public override ControlType GetControlType( )
			{
				return ControlType.List;
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				VisibleColumnsCollection columns = this.VisibleColumns;

				if ( null == columns || 0 == columns.Count )
					return null;

				return this.GetCellProvider( columns[ 0 ] );
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				VisibleColumnsCollection columns = this.VisibleColumns;

				if ( null == columns || 0 == columns.Count )
					return null;

				return this.GetCellProvider( columns[ columns.Count - 1 ] );
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot( )
			{
				UltraTree tree = this.Node.Control;

				if ( null == tree )
					return null;

				return (IRawElementProviderFragmentRoot)tree.UIAutomationProvider;
			}

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			protected override System.Windows.Forms.Control GetMarshallingControl( )
			{
				return this.Node.Control;
			}

			public override IRawElementProviderFragment GetParent( )
			{
				return this.Node.GetUiaProviderStub( ).Provider;
			}

			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				UltraTreeNodeCell.CellUiaProviderStub cellStub = childStub as UltraTreeNodeCell.CellUiaProviderStub;

				if ( null != cellStub )
				{
					VisibleColumnsCollection columns = this.VisibleColumns;
					UltraTreeNodeCell cell = cellStub.Cell;

					if ( null == columns || null == cell )
						return null;

					UltraTreeNodeColumn displayColumn = this.Node.GetDisplayColumnFromDataColumn( cell.Column );
					int index = null != displayColumn ? columns.IndexOf( displayColumn ) : -1;

					if ( index < 0 )
						return null;

					index += forward ? 1 : -1;

					if ( index < 0 || index >= columns.Count )
						return null;

					return this.GetCellProvider( columns[ index ] );
				}

				return base.NavigateChildren( childStub, forward );
			}
		}

		#endregion // TreeNodeCellsCollectionUiaProviderStub
	}
}
