// Stand-in for the UI Automation provider interfaces (System.Windows.Automation.Provider) that Mono lacks (UIAutomationProvider).
using System;

namespace System.Windows.Automation.Provider
{
	/// <summary>Base interface of every UI Automation element provider.</summary>
	public interface IRawElementProviderSimple
	{
		/// <summary>Returns the object that supports the given control pattern, or null.</summary>
		object GetPatternProvider( int patternId );

		/// <summary>Returns the value of the given automation property, or null.</summary>
		object GetPropertyValue( int propertyId );
	}

	/// <summary>An element of a fragment (a tree of elements within one host).</summary>
	public interface IRawElementProviderFragment : IRawElementProviderSimple
	{
		/// <summary>The root of the fragment holding this element.</summary>
		IRawElementProviderFragmentRoot FragmentRoot { get; }

		/// <summary>Returns the neighbour of this element in the given direction, or null.</summary>
		IRawElementProviderFragment Navigate( NavigateDirection direction );
	}

	/// <summary>The root element of a fragment.</summary>
	public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
	{
	}

	/// <summary>The ExpandCollapse control pattern.</summary>
	public interface IExpandCollapseProvider
	{
		void Collapse();
		void Expand();
		ExpandCollapseState ExpandCollapseState { get; }
	}

	/// <summary>The Toggle control pattern.</summary>
	public interface IToggleProvider
	{
		void Toggle();
		ToggleState ToggleState { get; }
	}

	/// <summary>The Value control pattern.</summary>
	public interface IValueProvider
	{
		bool IsReadOnly { get; }
		void SetValue( string value );
		string Value { get; }
	}

	/// <summary>The ScrollItem control pattern.</summary>
	public interface IScrollItemProvider
	{
		void ScrollIntoView();
	}

	/// <summary>The ItemContainer control pattern.</summary>
	public interface IItemContainerProvider
	{
		IRawElementProviderSimple FindItemByProperty( IRawElementProviderSimple startAfter, int propertyId, object value );
	}

	/// <summary>Hands providers to the UI Automation core in answer to WM_GETOBJECT.</summary>
	public static class AutomationInteropProvider
	{
		/// <summary>
		/// Returns the result for WM_GETOBJECT. No UI Automation core is present on this platform, so no
		/// provider is marshalled and the message result is zero.
		/// </summary>
		public static IntPtr ReturnRawElementProvider( IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el )
		{
			return IntPtr.Zero;
		}
	}
}
