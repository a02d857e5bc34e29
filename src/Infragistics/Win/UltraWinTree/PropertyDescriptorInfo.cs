/*
 * Indexes a property descriptor collection by name, splitting the descriptors into chaptered and
 * non-chaptered tables as TreeUtils.IsChaptered decides, and maps each descriptor to its name. The
 * tables are filled once in the constructor. Their getters create empty tables on demand, so the
 * Has flags report whether a table exists, not whether it has entries. Static helpers compare two
 * instances by descriptor name, and Equals with GetHashCode let instances be compared as schemas.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Built from a collection and queried for descriptors by name and category. Disposing it
    /// releases the lookup tables.
    /// </summary>
    internal class PropertyDescriptorInfo : Infragistics.Shared.DisposableObject
    {
        /// <summary>
        /// Source collection. It is kept after disposal and used by Equals, GetHashCode and the
        /// comparison helpers.
        /// </summary>
        private PropertyDescriptorCollection	    props;
        /// <summary>
        /// Chaptered descriptors keyed by name. Null until a chaptered descriptor is found or the
        /// getter is read.
        /// </summary>
        private Hashtable						    chapteredPropHash;
        private Hashtable						    nonChapteredPropHash;
        /// <summary>
        /// Maps every descriptor to its name.
        /// </summary>
        private Hashtable						    originalPropNames;

        public PropertyDescriptorInfo(PropertyDescriptorCollection props)
        {
            this.props = props;
            PopulatePropHashtables();
        }

        public PropertyDescriptorCollection PropertyDescriptorCollection
        {
            get
            {
                return this.props;
            }
        }

        /// <summary>
        /// True once the table exists. Reading ChapteredPropHash creates it, even when it is empty.
        /// </summary>
        public bool HasChapteredColumns
        {
            get
            {
                return (this.chapteredPropHash != null);
            }
        }

        public bool HasNonChapteredColumns
        {
            get
            {
                return (this.nonChapteredPropHash!= null);
            }
        }

        public Hashtable ChapteredPropHash
        {
            get
            {
                if (this.chapteredPropHash == null)
                {
                    this.chapteredPropHash = new Hashtable();
                }
                return this.chapteredPropHash;
            }
        }

        public Hashtable NonChapteredPropHash
        {
            get
            {
                if (this.nonChapteredPropHash == null)
                {
                    this.nonChapteredPropHash = new Hashtable();
                }
                return this.nonChapteredPropHash;
            }
        }

        public Hashtable OriginalPropNames
        {
            get
            {
                if (this.originalPropNames == null)
                {
                    this.originalPropNames = new Hashtable();
                }
                return this.originalPropNames;
            }
        }

        public PropertyDescriptor GetNonChapteredPropertyDescriptor(string Name)
        {
            if (this.nonChapteredPropHash == null)
                return null;
            return this.nonChapteredPropHash[Name] as PropertyDescriptor;
        }

        public PropertyDescriptor GetChapteredPropertyDescriptor(string Name)
        {
            if (this.chapteredPropHash == null)
                return null;
            return this.chapteredPropHash[Name] as PropertyDescriptor;
        }

        /// <summary>
        /// Goes through the lazy getter, so it creates an empty non-chaptered table if none exists.
        /// After that, HasNonChapteredColumns returns true.
        /// </summary>
        public string[] GetNonChapteredPropertyDescriptorNames() 
        {
            string[] names = new string[this.NonChapteredPropHash.Keys.Count];
            this.NonChapteredPropHash.Keys.CopyTo(names, 0);
            return names;
        }

        public string[] GetChapteredPropertyDescriptorNames() 
        {
            return GetChapteredPropertyDescriptorNames(null);
        }

        /// <summary>
        /// A null column set returns every chaptered name. Otherwise only names that match a column
        /// that is both chaptered and visible are returned. The order follows Hashtable
        /// enumeration, which is not defined.
        /// </summary>
        public string[] GetChapteredPropertyDescriptorNames( UltraTreeColumnSet columnSet )
        {
            if ( null == this.chapteredPropHash )
                return new string[0];

            if ( null == columnSet )
            {
                string[] names = new string[this.ChapteredPropHash.Keys.Count];
                this.ChapteredPropHash.Keys.CopyTo(names, 0);
                return names;
            }

            ArrayList filteredNames = new ArrayList();

            foreach ( string name in this.ChapteredPropHash.Keys )
            {
                int index = columnSet.Columns.IndexOf( name );
                if ( index >= 0 )
                {
                    UltraTreeNodeColumn col = columnSet.Columns[index];
                    if ( col.IsChaptered && col.Visible )
                        filteredNames.Add( name );
                }
            }

            return (string[])filteredNames.ToArray( typeof(string) );
        }

        /// <summary>
        /// Returns the first name of the list, filtered when a column set is given, or null when
        /// the list is empty. "First" is whichever key the hashtable enumerates first.
        /// </summary>
        public string GetFirstChapteredPropertyDescriptorName( UltraTreeColumnSet columnSet )
        {
            string[] chapteredNames;
            
            if ( null == columnSet )
                chapteredNames = this.GetChapteredPropertyDescriptorNames( );
            else
                chapteredNames = this.GetChapteredPropertyDescriptorNames( columnSet );

            if ( chapteredNames.Length > 0 )
                return chapteredNames[0];

            return null;
        }
        
        public string GetFirstChapteredPropertyDescriptorName( )
        {
            return GetFirstChapteredPropertyDescriptorName(null);
        }

		/// <summary>
		/// Returns the descriptors of the first info whose names are not found in the second, with
		/// names matched ignoring case. Returns all of the first info's descriptors when the second
		/// is null. Returns null when the first is null or empty, or when nothing differs.
		/// </summary>
		internal static PropertyDescriptor[] FindDifferentPropertyDescriptors( 
			PropertyDescriptorInfo propertyDescriptorInfo1, PropertyDescriptorInfo propertyDescriptorInfo2 )
		{
			if ( null == propertyDescriptorInfo1 || propertyDescriptorInfo1.PropertyDescriptorCollection.Count==0)
			    return null;

			// If propertyDescriptorInfo2 is null, return all the property descriptors in
			// propertyDescriptorInfo1.
			//
			if ( null == propertyDescriptorInfo2 )
			    return (PropertyDescriptor[])new ArrayList( propertyDescriptorInfo1.PropertyDescriptorCollection ).ToArray( typeof( PropertyDescriptor ) );

			ArrayList differing = new ArrayList( );

			foreach ( PropertyDescriptor pd in propertyDescriptorInfo1.PropertyDescriptorCollection )
			{
				PropertyDescriptor foundPd = propertyDescriptorInfo2.PropertyDescriptorCollection.Find( pd.Name, true );
				if ( null == foundPd )
					differing.Add( pd );
			}

			if ( 0 == differing.Count )
				return null;

			return (PropertyDescriptor[])differing.ToArray( typeof( PropertyDescriptor ) );
		}

		/// <summary>
		/// Returns the first info's descriptors that have a name match in the second, ignoring
		/// case. Returns null when either info is null or empty, or when nothing matches.
		/// </summary>
		internal static PropertyDescriptor[] FindSamePropertyDescriptors( 
			PropertyDescriptorInfo propertyDescriptorInfo1, PropertyDescriptorInfo propertyDescriptorInfo2 )
		{
			if ( null == propertyDescriptorInfo1 || propertyDescriptorInfo1.PropertyDescriptorCollection.Count==0
			   || null == propertyDescriptorInfo2 || propertyDescriptorInfo2.PropertyDescriptorCollection.Count==0)
			    return null;

			ArrayList same = new ArrayList( );

			foreach ( PropertyDescriptor pd in propertyDescriptorInfo1.PropertyDescriptorCollection )
			{
				PropertyDescriptor foundPd = propertyDescriptorInfo2.PropertyDescriptorCollection.Find( pd.Name, true );
				if ( null != foundPd )
					same.Add( pd );
			}

			if ( 0 == same.Count )
				return null;

			return (PropertyDescriptor[])same.ToArray( typeof( PropertyDescriptor ) );
		}

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key, so two descriptors with the
        /// same name in one category make construction fail.
        /// </summary>
        private void PopulatePropHashtables()
        {
            foreach (PropertyDescriptor pd in props)
            {
                this.OriginalPropNames.Add( pd, pd.Name );
                if (TreeUtils.IsChaptered(pd))
                {
                    this.ChapteredPropHash.Add(pd.Name, pd);
                }
                else
                {
                    this.NonChapteredPropHash.Add(pd.Name, pd);
                }
            }
        }

        /// <summary>
        /// XOR of the descriptor hash codes, so the order of descriptors does not matter. An empty
        /// collection gives 0.
        /// </summary>
        public override int GetHashCode()
        {
            if ( this.props.Count == 0 )
                return 0;
        
            int hashCode = this.props[0].GetHashCode();
            
            for ( int i = 1; i < this.props.Count; i++ )
            {
                PropertyDescriptor pd = this.props[i];
                hashCode ^= pd.GetHashCode();
            }
            return hashCode;
        }

        /// <summary>
        /// Equal when the counts match and each descriptor has a name match in the other info,
        /// found ignoring case but then requiring the exact same name and the same property type.
        /// </summary>
        public override bool Equals( object obj )
        {
            PropertyDescriptorInfo other = obj as PropertyDescriptorInfo;
            if ( other == null )
                return false;

            PropertyDescriptorCollection pdc = other.PropertyDescriptorCollection;
            
            if ( pdc == null )
                return false;

            if ( this.props.Count != pdc.Count )
                return false;

            foreach ( PropertyDescriptor pd in this.props )
            {
                PropertyDescriptor otherPD = pdc.Find( pd.Name, true );
				if ( null == otherPD || otherPD.Name != pd.Name || otherPD.PropertyType != pd.PropertyType )
					return false;
            }				

            return true;
        }

        /// <summary>
        /// Only the lookup tables are released; props is kept.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.HasChapteredColumns)
            {
                this.chapteredPropHash = null;
            }
            if (this.HasNonChapteredColumns)
            {
                this.nonChapteredPropHash = null;
            }						
            this.originalPropNames = null;
        }
    }
}
