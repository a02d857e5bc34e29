// Stand-in for the maker's shared library (Infragistics.Win): key/action mappings, a table from key + modifier keys + control state to actions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region KeyActionMappingBase

	/// <summary>
	/// One mapping: when <see cref="KeyCode"/> is pressed with the required modifier keys down and none of the
	/// disallowed ones, while the control's state has every required bit and none of the disallowed bits, the action
	/// <see cref="ActionCode"/> is performed.
	/// </summary>
	public class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed, stateRequired;
		private SpecialKeys specialKeysDisallowed, specialKeysRequired;

		/// <summary>Creates a mapping.</summary>
		public KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			if ( actionCode == null )
				throw new ArgumentNullException( "actionCode" );
			this.keyCode = keyCode & Keys.KeyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		/// <summary>The key (without modifiers).</summary>
		public Keys KeyCode { get { return this.keyCode; } set { this.keyCode = value & Keys.KeyCode; } }
		/// <summary>The action performed.</summary>
		public Enum ActionCode { get { return this.actionCode; } set { if ( value != null ) this.actionCode = value; } }

		/// <summary>True if the state meets the mapping's state conditions.</summary>
		public bool IsStateMatched( long currentState )
		{
			return ( currentState & this.stateRequired ) == this.stateRequired
				&& ( currentState & this.stateDisallowed ) == 0;
		}

		/// <summary>True if the modifier keys meet the mapping's conditions.</summary>
		public bool AreSpecialKeysMatched( SpecialKeys specialKeys )
		{
			return ( specialKeys & this.specialKeysRequired ) == this.specialKeysRequired
				&& ( specialKeys & this.specialKeysDisallowed ) == 0;
		}

		/// <summary>Returns the mapping as text.</summary>
		public override string ToString( )
		{
			return this.keyCode + " -> " + this.actionCode;
		}
	}

	#endregion // KeyActionMappingBase

	#region KeyActionMappingsBase

	/// <summary>
	/// The table of <see cref="KeyActionMappingBase"/> mappings of a control. A key press is processed by
	/// <see cref="PerformKeyActions"/>: every mapping of the key whose modifier keys and state conditions hold is
	/// performed, in order, the state being asked again before each one (an action may change it).
	/// </summary>
	public abstract class KeyActionMappingsBase : IEnumerable
	{
		private readonly List<KeyActionMappingBase> list = new List<KeyActionMappingBase>( );

		/// <summary>Creates the table and loads the default mappings.</summary>
		protected KeyActionMappingsBase( )
		{
			this.LoadDefaultMappings( );
		}

		/// <summary>Adds the control's default mappings (called by the constructor).</summary>
		protected virtual void LoadDefaultMappings( ) { }

		/// <summary>Adds a mapping; returns its index.</summary>
		public int Add( KeyActionMappingBase mapping )
		{
			if ( mapping == null )
				throw new ArgumentNullException( "mapping" );
			this.list.Add( mapping );
			return this.list.Count - 1;
		}

		/// <summary>Enumerates the mappings.</summary>
		public IEnumerator GetEnumerator( ) { return this.list.GetEnumerator( ); }

		/// <summary>The modifier keys held in a key value (or down now, for <see cref="Keys.None"/> modifiers).</summary>
		public static SpecialKeys GetSpecialKeys( Keys keyData )
		{
			SpecialKeys sk = SpecialKeys.None;
			if ( ( keyData & Keys.Shift ) == Keys.Shift ) sk |= SpecialKeys.Shift;
			if ( ( keyData & Keys.Control ) == Keys.Control ) sk |= SpecialKeys.Ctrl;
			if ( ( keyData & Keys.Alt ) == Keys.Alt ) sk |= SpecialKeys.Alt;
			return sk;
		}

		/// <summary>The mappings of a key whose modifier keys and state conditions hold.</summary>
		public KeyActionMappingBase[] GetActionMappings( Keys keyCode, long currentState, SpecialKeys specialKeys )
		{
			keyCode &= Keys.KeyCode;
			List<KeyActionMappingBase> found = new List<KeyActionMappingBase>( );
			foreach ( KeyActionMappingBase m in this.list )
			{
				if ( m.KeyCode == keyCode && m.AreSpecialKeysMatched( specialKeys ) && m.IsStateMatched( currentState ) )
					found.Add( m );
			}
			return found.ToArray( );
		}

		/// <summary>True if a mapping would act on the key (with its modifiers) in the state.</summary>
		public bool IsKeyMapped( Keys keyData, long currentState )
		{
			return this.GetActionMappings( keyData & Keys.KeyCode, currentState, GetSpecialKeys( keyData ) ).Length > 0;
		}

		/// <summary>
		/// True if the action may be performed in the state: it has no mapping (nothing restricts it), or the state
		/// conditions of at least one of its mappings hold.
		/// </summary>
		public virtual bool IsActionAllowed( Enum actionCode, long currentState )
		{
			bool mapped = false;
			foreach ( KeyActionMappingBase m in this.list )
			{
				if ( !m.ActionCode.Equals( actionCode ) )
					continue;
				mapped = true;
				if ( m.IsStateMatched( currentState ) )
					return true;
			}
			return !mapped;
		}

		/// <summary>
		/// Performs the actions mapped to a key press: for each mapping of the key, in order, the state is asked
		/// again and, if the mapping's modifier keys and state conditions hold, its action is performed.
		/// Returns true if any action reported that it was performed.
		/// </summary>
		/// <param name="keyData">The key with its modifiers.</param>
		/// <param name="getCurrentState">Returns the control's current state bits.</param>
		/// <param name="performAction">Performs an action (action, shift down, ctrl down); returns true if performed.</param>
		public bool PerformKeyActions( Keys keyData, Func<long> getCurrentState, Func<Enum, bool, bool, bool> performAction )
		{
			Keys keyCode = keyData & Keys.KeyCode;
			SpecialKeys special = GetSpecialKeys( keyData );
			bool shift = ( special & SpecialKeys.Shift ) != 0;
			bool ctrl = ( special & SpecialKeys.Ctrl ) != 0;
			bool performed = false;

			foreach ( KeyActionMappingBase m in this.list.ToArray( ) )
			{
				if ( m.KeyCode != keyCode || !m.AreSpecialKeysMatched( special ) )
					continue;
				if ( !m.IsStateMatched( getCurrentState( ) ) )
					continue;
				if ( performAction( m.ActionCode, shift, ctrl ) )
					performed = true;
			}

			return performed;
		}
	}

	#endregion // KeyActionMappingsBase
}
