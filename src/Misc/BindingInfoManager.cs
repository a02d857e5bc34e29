/*
 * Maps each binding manager to its BindingInfo in a hashtable and refuses a second entry for the
 * same manager. When this object is disposed, it disposes every stored BindingInfo.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinTree
{
	internal class BindingInfoManager : Infragistics.Shared.DisposableObject
	{    
		private Hashtable bindingInfoHash;

		public BindingInfoManager( )
		{
			this.bindingInfoHash = new Hashtable( );
		}

		public BindingInfo GetBindingInfo( System.Windows.Forms.BindingManagerBase bindingManager )
		{
			// Returns null when the manager has no entry, because the Hashtable indexer yields
			// null for a missing key and the as cast keeps it.
			return this.bindingInfoHash[ bindingManager ] as BindingInfo;
		}

		public void Add( System.Windows.Forms.BindingManagerBase bindingManager, BindingInfo bindingInfo )
		{
			if ( this.bindingInfoHash.ContainsKey( bindingManager ) )
				throw new ArgumentException( "bindingManager already exists in this BindingInfoManager" );

			this.bindingInfoHash.Add( bindingManager, bindingInfo );
		}   

		protected override void OnDispose()
		{
			foreach( BindingInfo bi in this.bindingInfoHash.Values )
				bi.Dispose( );

			this.bindingInfoHash = null;
		}	
	
	}
}
