// Stand-in for the maker's shared library (Infragistics.Win): the list of an element's child elements.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Ordered list of the child elements of a <see cref="UIElement"/>. Later elements lie above earlier ones.
	/// </summary>
	public class UIElementsCollection : IEnumerable<UIElement>, ICollection
	{
		private readonly List<UIElement> list;
		private readonly UIElement owner;

		/// <summary>Creates an empty collection.</summary>
		public UIElementsCollection() : this( null, 4 ) { }

		/// <summary>Creates an empty collection for the given owner element.</summary>
		public UIElementsCollection( UIElement owner ) : this( owner, 4 ) { }

		/// <summary>Creates an empty collection for the given owner element.</summary>
		public UIElementsCollection( UIElement owner, int initialCapacity )
		{
			this.owner = owner;
			this.list = new List<UIElement>( Math.Max( 0, initialCapacity ) );
		}

		/// <summary>The element whose children these are.</summary>
		public UIElement Owner { get { return this.owner; } }

		/// <summary>Number of slots in the collection (extracted slots hold null).</summary>
		public int Count { get { return this.list.Count; } }

		/// <summary>Gets or sets the element at the index (null clears the slot).</summary>
		public UIElement this[ int index ]
		{
			get { return this.list[ index ]; }
			set { this.list[ index ] = value; }
		}

		/// <summary>Appends an element and makes the owner its parent.</summary>
		public int Add( UIElement element )
		{
			if ( element == null )
				throw new ArgumentNullException( "element" );

			if ( this.owner != null && element.Parent != this.owner )
				element.SetParentInternal( this.owner );

			this.list.Add( element );
			return this.list.Count - 1;
		}

		/// <summary>Inserts an element at the index.</summary>
		public void Insert( int index, UIElement element )
		{
			if ( element == null )
				throw new ArgumentNullException( "element" );

			if ( this.owner != null && element.Parent != this.owner )
				element.SetParentInternal( this.owner );

			this.list.Insert( index, element );
		}

		/// <summary>Removes the element.</summary>
		public void Remove( UIElement element )
		{
			this.list.Remove( element );
		}

		/// <summary>Removes the element at the index.</summary>
		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
		}

		/// <summary>Removes every element.</summary>
		public void Clear()
		{
			this.list.Clear();
		}

		/// <summary>True if the element is in the collection.</summary>
		public bool Contains( UIElement element )
		{
			return element != null && this.list.Contains( element );
		}

		/// <summary>Index of the element, or -1.</summary>
		public int IndexOf( UIElement element )
		{
			return this.list.IndexOf( element );
		}

		internal void CompactNulls()
		{
			this.list.RemoveAll( e => e == null );
		}

		/// <summary>Enumerates the elements (skipping extracted slots).</summary>
		public IEnumerator<UIElement> GetEnumerator()
		{
			UIElement[] copy = this.list.ToArray();
			for ( int i = 0; i < copy.Length; i++ )
			{
				if ( copy[ i ] != null )
					yield return copy[ i ];
			}
		}

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		void ICollection.CopyTo( Array array, int index ) { ( (ICollection)this.list ).CopyTo( array, index ); }

		/// <summary>Copies the elements into the array.</summary>
		public void CopyTo( UIElement[] array, int index ) { this.list.CopyTo( array, index ); }

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this.list; } }
	}
}
