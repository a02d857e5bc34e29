using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Xunit;

// The tests share one display and the process-wide licence grant: run them one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Infragistics.Win.UltraWinTree.Tests
{
	// Test process only: grants UltraTree and UltraTreePrintDocument their licence, cached where LicenseManager keeps
	// the provider of each type. While Refusing is set it hands the request on to the stand-in provider, which refuses.
	internal sealed class GrantingLicenseProvider : LicenseProvider
	{
		internal static bool Refusing;

		private static bool granted;

		internal static void Grant( )
		{
			if ( granted )
				return;
			MethodInfo cacheProvider = typeof( LicenseManager ).GetMethod( "CacheProvider", BindingFlags.Static | BindingFlags.NonPublic );
			GrantingLicenseProvider provider = new GrantingLicenseProvider( );
			cacheProvider.Invoke( null, new object[] { typeof( UltraTree ), provider } );
			cacheProvider.Invoke( null, new object[] { typeof( UltraTreePrintDocument ), provider } );
			granted = true;
		}

		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			if ( Refusing )
				return new UltraLicenseProvider( ).GetLicense( context, type, instance, allowExceptions );
			return new TestLicense( type );
		}

		private sealed class TestLicense : UltraLicense
		{
			private readonly string key;

			internal TestLicense( Type type ) { this.key = "test:" + type.Name; }

			public override string LicenseKey { get { return this.key; } }

			public override void Dispose( ) { }
		}
	}

	// A form shown on the display with an UltraTree docked in it, as a program hosts the tree; input goes through the
	// control's own mouse and key handlers, as Windows Forms calls them.
	internal sealed class TreeHost : IDisposable
	{
		internal readonly Form Form;
		internal readonly UltraTree Tree;

		internal TreeHost( )
		{
			GrantingLicenseProvider.Grant( );
			this.Form = new Form( );
			this.Form.ClientSize = new Size( 400, 300 );
			this.Form.StartPosition = FormStartPosition.Manual;
			this.Form.Location = new Point( 0, 0 );
			this.Tree = new UltraTree( );
			this.Tree.Dock = DockStyle.Fill;
			this.Form.Controls.Add( this.Tree );
			this.Form.Show( );
			this.Form.Activate( );
			this.Pump( );
		}

		// Lets the form handle its pending messages and has the tree draw itself.
		internal void Pump( )
		{
			Application.DoEvents( );
			this.Tree.Refresh( );
			Application.DoEvents( );
		}

		internal void Call( string handler, EventArgs e )
		{
			MethodInfo method = typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType( ) }, null )
				?? typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic );
			try
			{
				method.Invoke( this.Tree, new object[] { e } );
			}
			catch ( TargetInvocationException ex )
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture( ex.InnerException ).Throw( );
			}
		}

		internal void Click( Point pt )
		{
			this.Call( "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, pt.X, pt.Y, 0 ) );
			this.Call( "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, pt.X, pt.Y, 0 ) );
			this.Pump( );
		}

		internal void Key( Keys keyData )
		{
			this.Call( "OnKeyDown", new KeyEventArgs( keyData ) );
			this.Pump( );
		}

		internal void Type( char c )
		{
			this.Call( "OnKeyPress", new KeyPressEventArgs( c ) );
			this.Pump( );
		}

		// The centre of the first UI element of the given type that stands for the context (e.g. a node).
		internal Point CenterOf<T>( object context ) where T : UIElement
		{
			this.Pump( );
			UIElement element = this.Tree.UIElement.GetDescendant( typeof( T ), context );
			Assert.NotNull( element );
			Rectangle r = element.Rect;
			return new Point( r.X + r.Width / 2, r.Y + r.Height / 2 );
		}

		public void Dispose( )
		{
			this.Form.Dispose( );
			Application.DoEvents( );
		}
	}
}
