// Stand-in for the maker's shared library (Infragistics.Shared): string resources (SR, ResourceCustomizer, Localized* attributes, AssemblyRef).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Infragistics.Shared.Localization;

namespace Infragistics.Shared
{
	#region AssemblyRef

	/// <summary>
	/// Names of assemblies that attributes refer to.
	/// </summary>
	public static class AssemblyRef
	{
		/// <summary>The assembly holding the tree's designers and serializers.</summary>
		public const string Win_UltraWinTree_Design = "Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>The System.Design assembly.</summary>
		public const string SystemDesign = "System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
	}

	#endregion // AssemblyRef

	#region SR

	/// <summary>
	/// Looks up strings in the resources of the assembly that asks (resource base name taken from that assembly's
	/// AssemblyRef.BaseResourceName, e.g. "Infragistics.Win.UltraWinTree.strings"). An unknown name is returned as it is.
	/// </summary>
	public static class SR
	{
		/// <summary>
		/// Returns the string named <paramref name="name"/>.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static string GetString( string name )
		{
			return Lookup( Assembly.GetCallingAssembly(), name, null );
		}

		/// <summary>
		/// Returns the string named <paramref name="name"/>, formatted with <paramref name="args"/>.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public static string GetString( string name, params object[] args )
		{
			return Lookup( Assembly.GetCallingAssembly(), name, args );
		}

		private static string Lookup( Assembly assembly, string name, object[] args )
		{
			if ( name == null )
				return null;

			string text = ResourceLookup.GetString( assembly, name );

			if ( text == null )
				text = ResourceLookup.GetStringFromAnyAssembly( name );

			if ( text == null )
				return name;

			if ( args != null && args.Length > 0 )
			{
				try
				{
					text = string.Format( CultureInfo.CurrentCulture, text, args );
				}
				catch ( FormatException )
				{
				}
			}

			return text;
		}
	}

	#endregion // SR

	#region ResourceCustomizer

	/// <summary>
	/// The customizer of an assembly's strings. No caller customizes a string, so <see cref="SR"/> reads the resources.
	/// </summary>
	public class ResourceCustomizer
	{
		/// <summary>
		/// Creates the customizer of the calling assembly's strings.
		/// </summary>
		public ResourceCustomizer()
		{
		}
	}

	#endregion // ResourceCustomizer

	#region LocalizedDescriptionAttribute / LocalizedCategoryAttribute

	/// <summary>
	/// A description whose text is the resource string named by the attribute's argument.
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool localized;

		/// <summary>
		/// Creates the attribute for the resource string <paramref name="name"/>.
		/// </summary>
		public LocalizedDescriptionAttribute( string name ) : base( name )
		{
		}

		/// <summary>
		/// The localized description (the name itself when no resource has it).
		/// </summary>
		public override string Description
		{
			get
			{
				if ( !this.localized )
				{
					this.localized = true;
					string text = ResourceLookup.GetStringFromAnyAssembly( this.DescriptionValue );

					if ( text != null )
						this.DescriptionValue = text;
				}

				return this.DescriptionValue;
			}
		}
	}

	/// <summary>
	/// A category whose text is the resource string named by the attribute's argument.
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Creates the attribute for the resource string <paramref name="name"/>.
		/// </summary>
		public LocalizedCategoryAttribute( string name ) : base( name )
		{
		}

		/// <summary>
		/// Returns the resource string named <paramref name="value"/>, or the standard category text.
		/// </summary>
		protected override string GetLocalizedString( string value )
		{
			string text = ResourceLookup.GetStringFromAnyAssembly( value );
			return text != null ? text : base.GetLocalizedString( value );
		}
	}

	#endregion // LocalizedDescriptionAttribute / LocalizedCategoryAttribute
}

namespace Infragistics.Shared.Localization
{
	/// <summary>
	/// Finds the string resources of assemblies: the ResourceManager over the base name that the assembly's
	/// AssemblyRef.BaseResourceName names (or its embedded "*.strings.resources").
	/// </summary>
	internal static class ResourceLookup
	{
		private static readonly Dictionary<Assembly, ResourceManager> managers = new Dictionary<Assembly, ResourceManager>();

		internal static ResourceManager GetResourceManager( Assembly assembly )
		{
			if ( assembly == null )
				return null;

			lock ( managers )
			{
				ResourceManager manager;

				if ( !managers.TryGetValue( assembly, out manager ) )
				{
					string baseName = GetBaseName( assembly );
					manager = baseName == null ? null : new ResourceManager( baseName, assembly );
					managers[ assembly ] = manager;
				}

				return manager;
			}
		}

		private static string GetBaseName( Assembly assembly )
		{
			if ( assembly.IsDynamic )
				return null;

			string[] resources;

			try
			{
				resources = assembly.GetManifestResourceNames();
			}
			catch ( NotSupportedException )
			{
				return null;
			}

			Type assemblyRef = null;

			try
			{
				assemblyRef = assembly.GetType( "AssemblyRef", false );
			}
			catch ( Exception )
			{
			}

			if ( assemblyRef != null )
			{
				FieldInfo field = assemblyRef.GetField( "BaseResourceName", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic );
				string baseName = field == null ? null : field.GetValue( null ) as string;

				if ( baseName != null && Array.IndexOf( resources, baseName + ".resources" ) >= 0 )
					return baseName;
			}

			foreach ( string resource in resources )
			{
				if ( resource.EndsWith( ".strings.resources", StringComparison.OrdinalIgnoreCase ) )
					return resource.Substring( 0, resource.Length - ".resources".Length );
			}

			return null;
		}

		/// <summary>
		/// The string named <paramref name="name"/> in the resources of <paramref name="assembly"/>, or null.
		/// </summary>
		internal static string GetString( Assembly assembly, string name )
		{
			ResourceManager manager = GetResourceManager( assembly );

			if ( manager == null || name == null )
				return null;

			try
			{
				return manager.GetString( name, CultureInfo.CurrentUICulture );
			}
			catch ( MissingManifestResourceException )
			{
				return null;
			}
		}

		/// <summary>
		/// The string named <paramref name="name"/> in the resources of any loaded assembly that has string resources, or null.
		/// </summary>
		internal static string GetStringFromAnyAssembly( string name )
		{
			if ( name == null )
				return null;

			foreach ( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				string text = GetString( assembly, name );

				if ( text != null )
					return text;
			}

			return null;
		}
	}
}

namespace Infragistics.Shared.Services
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}
