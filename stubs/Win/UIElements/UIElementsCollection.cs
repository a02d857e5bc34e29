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

		/// <summary>Removes the element.</summary>
		public void Remove( UIElement element )
		{
			this.list.Remove( element );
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

		bool ICollection.IsSynchronized { get { return false; } }

		object ICollection.SyncRoot { get { return this.list; } }
	}
}
