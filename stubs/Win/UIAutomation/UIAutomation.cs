// Stand-in for the maker's shared library (Infragistics.Win.UIAutomation): automation ids, the IProvideUIAutomation interface and the Utilities helpers.
using System;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Providers;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>UI Automation property identifiers (values as in UIAutomationClient).</summary>
	public enum AutomationPropertyIds
	{
		BoundingRectangle = 30001,
		ControlType = 30003,
		Name = 30005,
		IsKeyboardFocusable = 30009,
		IsEnabled = 30010,
		AutomationId = 30011,
		IsControlElement = 30016,
		IsContentElement = 30017,
		IsPassword = 30019,
		AutomationPropertyId_ValueValue = 30045,
		ToggleState = 30086,
	}

	/// <summary>UI Automation control pattern identifiers (values as in UIAutomationClient).</summary>
	public enum AutomationPatternIds
	{
		ValuePatternId = 10002,
		ExpandCollapsePatternId = 10005,
		TogglePatternId = 10015,
		ScrollItemPatternId = 10017,
		ItemContainerPatternId = 10019,
	}

	/// <summary>UI Automation event identifiers (values as in UIAutomationClient).</summary>
	public enum AutomationEventIds
	{
		StructureChangedEventId = 20002,
		AutomationFocusChangedEventId = 20005,
	}

	/// <summary>Implemented by objects that expose a UI Automation provider.</summary>
	public interface IProvideUIAutomation
	{
		/// <summary>The provider that represents the object to UI Automation.</summary>
		IRawElementProviderFragment UIAutomationProvider { get; }
	}

	/// <summary>Helpers shared by the UI Automation provider stubs.</summary>
	public static class Utilities
	{
		/// <summary>Returns the stub behind a provider created by a <see cref="FragmentUIAProviderStub"/>, or null.</summary>
		public static FragmentUIAProviderStub GetStub( IRawElementProviderFragment provider )
		{
			FragmentUIAProvider fragment = provider as FragmentUIAProvider;
			return fragment != null ? fragment.Stub : null;
		}

		/// <summary>Returns the fragment root of the control that hosts the element: the control's own provider.</summary>
		public static IRawElementProviderFragmentRoot GetFragmentRootFromUIElement( UIElement element )
		{
			UltraControlBase control = element != null ? element.Control as UltraControlBase : null;
			return control != null ? control.UIAutomationProvider as IRawElementProviderFragmentRoot : null;
		}

		/// <summary>Makes sure the automation structure is current. Nothing is cached here, so there is nothing to do.</summary>
		public static void VerifyAutomationCache()
		{
		}

		/// <summary>Tells UI Automation that a property of the provider changed. No UI Automation core is present, so nothing listens.</summary>
		public static void RaiseAutomationPropertyChangedEvent( IRawElementProviderFragment provider, AutomationPropertyIds propertyId, object oldValue, object newValue )
		{
		}
	}
}

namespace Infragistics.Win.UIAutomation.Events
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}
