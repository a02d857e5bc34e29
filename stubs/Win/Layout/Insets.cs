// Stand-in for the maker's shared library (Infragistics.Win.Layout): Insets, the space kept around a layout item inside its cells.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The space, in pixels, kept between a layout item and the edges of the cells it spans.
	/// Changing a side notifies the listeners of <see cref="SubObjectBase.SubObjectPropChanged"/>.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class Insets : SubObjectBase, ISerializable
	{
		private enum InsetsPropertyIds
		{
			Left,
			Top,
			Right,
			Bottom
		}

		private int left;
		private int top;
		private int right;
		private int bottom;

		/// <summary>
		/// Creates insets of 0 on every side.
		/// </summary>
		public Insets()
		{
		}

		/// <summary>
		/// Creates insets with the given sides.
		/// </summary>
		public Insets( int left, int top, int right, int bottom )
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected Insets( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Left": this.left = Convert.ToInt32( entry.Value ); break;
					case "Top": this.top = Convert.ToInt32( entry.Value ); break;
					case "Right": this.right = Convert.ToInt32( entry.Value ); break;
					case "Bottom": this.bottom = Convert.ToInt32( entry.Value ); break;
				}
			}
		}

		/// <summary>Space on the left side.</summary>
		public int Left
		{
			get { return this.left; }
			set { if ( value != this.left ) { this.left = value; this.NotifyPropChange( InsetsPropertyIds.Left ); } }
		}

		/// <summary>Space on the top side.</summary>
		public int Top
		{
			get { return this.top; }
			set { if ( value != this.top ) { this.top = value; this.NotifyPropChange( InsetsPropertyIds.Top ); } }
		}

		/// <summary>Space on the right side.</summary>
		public int Right
		{
			get { return this.right; }
			set { if ( value != this.right ) { this.right = value; this.NotifyPropChange( InsetsPropertyIds.Right ); } }
		}

		/// <summary>Space on the bottom side.</summary>
		public int Bottom
		{
			get { return this.bottom; }
			set { if ( value != this.bottom ) { this.bottom = value; this.NotifyPropChange( InsetsPropertyIds.Bottom ); } }
		}

		/// <summary>
		/// Returns true when any side is not 0.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.left != 0 || this.top != 0 || this.right != 0 || this.bottom != 0;
		}

		/// <summary>
		/// Sets every side back to 0.
		/// </summary>
		public void Reset()
		{
			this.Left = 0;
			this.Top = 0;
			this.Right = 0;
			this.Bottom = 0;
		}

		/// <summary>
		/// Returns the sides as text.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0}, {1}, {2}, {3}", this.left, this.top, this.right, this.bottom );
		}

		[SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "Left", this.left );
			info.AddValue( "Top", this.top );
			info.AddValue( "Right", this.right );
			info.AddValue( "Bottom", this.bottom );
		}
	}
}
