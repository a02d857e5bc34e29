using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinTree.Serialization
{
	/// <summary>
	/// Serialization binder used when a tree layout is loaded: it binds the types named in the stream to the
	/// types of the assemblies loaded now, whatever version (or older assembly name) of the tree or of the
	/// shared library wrote the stream.
	/// </summary>
	public class Binder : SerializationBinder
	{
		#region BindToType

		/// <summary>
		/// Returns the type the stream's type name stands for now.
		/// </summary>
		/// <param name="assemblyName">The assembly name written in the stream.</param>
		/// <param name="typeName">The type name written in the stream.</param>
		public override Type BindToType( string assemblyName, string typeName )
		{
			// Types of this assembly: bind to this version of them whatever version wrote the stream.
			//
			Assembly thisAssembly = typeof( Binder ).Assembly;
			Type type = thisAssembly.GetType( typeName, false );
			if ( null != type )
				return type;

			// The exact type if it can be loaded.
			//
			try
			{
				type = Type.GetType( typeName + ", " + assemblyName, false );
			}
			catch ( Exception )
			{
				type = null;
			}

			if ( null != type )
				return type;

			// Otherwise look the type up by name among the loaded assemblies (another version of the
			// shared library, for instance).
			//
			foreach ( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies( ) )
			{
				try
				{
					type = assembly.GetType( typeName, false );
				}
				catch ( Exception )
				{
					type = null;
				}

				if ( null != type )
					return type;
			}

			return null;
		}

		#endregion // BindToType
	}
}
