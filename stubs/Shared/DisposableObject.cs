// Stand-in for the maker's shared library (Infragistics.Shared): DisposableObject, the disposable base of sub-objects.
using System;
using System.IO;
using System.Runtime.Serialization;
using Infragistics.Shared.Components.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class for objects that release resources when disposed. <see cref="Dispose"/> runs <see cref="OnDispose"/> once.
	/// </summary>
	[Serializable]
	public abstract class DisposableObject : IDisposable
	{
		[NonSerialized]
		private bool disposed;

		/// <summary>
		/// True once the object has been disposed.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Disposes the object; <see cref="OnDispose"/> is called the first time only.
		/// </summary>
		public virtual void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.OnDispose();
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Called once when the object is disposed. Derived classes release their resources here.
		/// </summary>
		protected virtual void OnDispose()
		{
		}

		/// <summary>
		/// Makes a deep copy of a serializable object by writing it with a BinaryFormatter and reading it back,
		/// resolving types through <paramref name="binder"/> (may be null).
		/// </summary>
		public static object CloneSerializableObject( object obj, SerializationBinder binder )
		{
			if ( obj == null )
				return null;

			return FormatterHelper.Clone( obj, binder );
		}
	}
}
