// Stand-in for the maker's shared library (Infragistics.Win.UIAutomation.Stubs/.Providers): provider stubs that describe an element and the providers that expose them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Providers;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation.Stubs
{
	/// <summary>
	/// Describes one element of an automation fragment (its type, name, bounds and neighbours). The element
	/// is exposed to UI Automation through <see cref="Provider"/>, which asks the stub for every answer.
	/// </summary>
	public class FragmentUIAProviderStub
	{
		private readonly object context;
		private FragmentUIAProvider provider;
		private string automationId;

		/// <summary>Creates a stub for the given object.</summary>
		protected FragmentUIAProviderStub( object context )
		{
			if ( context == null )
				throw new ArgumentNullException( "context" );

			this.context = context;
		}

		/// <summary>The object this stub describes.</summary>
		public object Context
		{
			get { return this.context; }
		}

		/// <summary>The provider that exposes this stub (created on first use, then kept).</summary>
		public IRawElementProviderFragment Provider
		{
			get
			{
				if ( this.provider == null )
					this.provider = this is FragmentRootUIAProviderStub ? new FragmentRootUIAProvider( this ) : new FragmentUIAProvider( this );

				return this.provider;
			}
		}

		/// <summary>The element's name.</summary>
		public string Name
		{
			get { return this.GetDefaultName() ?? string.Empty; }
		}

		/// <summary>Whether this element hands its work to its children.</summary>
		public virtual bool IsDelegatingProvider
		{
			get { return false; }
		}

		/// <summary>The element's automation id, created once by <see cref="CreateAutomationId"/> and kept.</summary>
		protected virtual string GetAutomationId()
		{
			if ( this.automationId == null )
				this.automationId = this.CreateAutomationId() ?? string.Empty;

			return this.automationId;
		}

		/// <summary>Builds the element's automation id.</summary>
		protected virtual string CreateAutomationId()
		{
			return string.Empty;
		}

		/// <summary>The name used when none is given.</summary>
		protected virtual string GetDefaultName()
		{
			return string.Empty;
		}

		public virtual ControlType GetControlType()
		{
			return ControlType.Custom;
		}

		public virtual IRawElementProviderFragment GetParent()
		{
			return null;
		}

		public virtual IRawElementProviderFragment GetFirstChild()
		{
			return null;
		}

		public virtual IRawElementProviderFragment GetLastChild()
		{
			return null;
		}

		public virtual IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return null;
		}

		/// <summary>Returns the sibling after (or before) the given child of this element, or null.</summary>
		public virtual IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
		{
			return null;
		}

		/// <summary>Returns the provider of the element at the given client point, or null.</summary>
		public virtual IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
		{
			return null;
		}

		/// <summary>The element's bounds in screen coordinates.</summary>
		public virtual Rectangle GetBoundingRectangle()
		{
			return Rectangle.Empty;
		}

		public virtual bool GetIsPassword()
		{
			return false;
		}

		protected virtual bool GetIsKeyboardFocusable()
		{
			return false;
		}

		protected virtual bool GetIsContentElement()
		{
			return true;
		}

		protected virtual bool GetIsControlElement()
		{
			return true;
		}

		protected virtual bool GetIsEnabled()
		{
			return true;
		}

		/// <summary>The control on whose thread the element is asked.</summary>
		protected virtual Control GetMarshallingControl()
		{
			return null;
		}

		/// <summary>Returns the object that supports the pattern: this stub when it implements the pattern's interface.</summary>
		public virtual object GetPatternProvider( AutomationPatternIds patternId )
		{
			switch ( patternId )
			{
				case AutomationPatternIds.ValuePatternId: return this as IValueProvider;
				case AutomationPatternIds.ExpandCollapsePatternId: return this as IExpandCollapseProvider;
				case AutomationPatternIds.TogglePatternId: return this as IToggleProvider;
				case AutomationPatternIds.ScrollItemPatternId: return this as IScrollItemProvider;
				case AutomationPatternIds.ItemContainerPatternId: return this as IItemContainerProvider;
			}

			return null;
		}

		/// <summary>Answers a property request of the provider from the stub's methods.</summary>
		internal object GetPropertyValue( AutomationPropertyIds propertyId )
		{
			switch ( propertyId )
			{
				case AutomationPropertyIds.Name: return this.Name;
				case AutomationPropertyIds.AutomationId: return this.GetAutomationId();
				case AutomationPropertyIds.ControlType: return this.GetControlType();
				case AutomationPropertyIds.BoundingRectangle: return this.GetBoundingRectangle();
				case AutomationPropertyIds.IsEnabled: return this.GetIsEnabled();
				case AutomationPropertyIds.IsKeyboardFocusable: return this.GetIsKeyboardFocusable();
				case AutomationPropertyIds.IsPassword: return this.GetIsPassword();
				case AutomationPropertyIds.IsContentElement: return this.GetIsContentElement();
				case AutomationPropertyIds.IsControlElement: return this.GetIsControlElement();
				case AutomationPropertyIds.ToggleState:
					IToggleProvider toggle = this as IToggleProvider;
					return toggle != null ? (object)toggle.ToggleState : null;
				case AutomationPropertyIds.AutomationPropertyId_ValueValue:
					IValueProvider value = this as IValueProvider;
					return value != null ? value.Value : null;
			}

			return null;
		}
	}

	/// <summary>A stub for the root element of a fragment; its provider is an <see cref="IRawElementProviderFragmentRoot"/>.</summary>
	public class FragmentRootUIAProviderStub : FragmentUIAProviderStub
	{
		protected FragmentRootUIAProviderStub( object context )
			: base( context )
		{
		}

		public override IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return (IRawElementProviderFragmentRoot)this.Provider;
		}
	}

	/// <summary>
	/// A stub for a <see cref="Infragistics.Win.UIElement"/>: its bounds are the element's rectangle, its parent the
	/// nearest automation ancestor (or the control), its children the element's automation child elements.
	/// </summary>
	public class UIElementUIAProviderStub : FragmentUIAProviderStub
	{
		public UIElementUIAProviderStub( UIElement element )
			: base( element )
		{
		}

		/// <summary>The element this stub describes.</summary>
		public UIElement Element
		{
			get { return this.Context as UIElement; }
		}

		public override Rectangle GetBoundingRectangle()
		{
			UIElement element = this.Element;
			Control control = element.Control;

			if ( control == null || control.Disposing || control.IsDisposed )
				return Rectangle.Empty;

			return control.RectangleToScreen( element.Rect );
		}

		public override IRawElementProviderFragment GetParent()
		{
			UIElement element = this.Element;

			for ( UIElement ancestor = element.Parent; ancestor != null; ancestor = ancestor.Parent )
			{
				if ( ancestor.IsUiaElement )
					return ancestor.UIAutomationProvider;
			}

			UltraControlBase control = element.Control as UltraControlBase;
			return control != null ? control.UIAutomationProvider : null;
		}

		public override IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return Utilities.GetFragmentRootFromUIElement( this.Element );
		}

		public override IRawElementProviderFragment GetFirstChild()
		{
			List<UIElement> children = this.GetUiaChildElements();
			return children.Count > 0 ? children[0].UIAutomationProvider : null;
		}

		public override IRawElementProviderFragment GetLastChild()
		{
			List<UIElement> children = this.GetUiaChildElements();
			return children.Count > 0 ? children[children.Count - 1].UIAutomationProvider : null;
		}

		public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
		{
			List<UIElement> children = this.GetUiaChildElements();
			int index = childStub != null ? children.IndexOf( childStub.Context as UIElement ) : -1;

			if ( index < 0 )
				return null;

			index += forward ? 1 : -1;
			return index >= 0 && index < children.Count ? children[index].UIAutomationProvider : null;
		}

		protected override Control GetMarshallingControl()
		{
			return this.Element.Control;
		}

		private List<UIElement> GetUiaChildElements()
		{
			List<UIElement> list = new List<UIElement>();

			if ( this.Element.ChildElements != null )
			{
				foreach ( UIElement child in this.Element.ChildElements )
				{
					if ( child.IsUiaElement )
						list.Add( child );
				}
			}

			return list;
		}
	}
}

namespace Infragistics.Win.UIAutomation.Providers
{
	/// <summary>The provider of a fragment element: every answer comes from its <see cref="Stub"/>.</summary>
	public class FragmentUIAProvider : IRawElementProviderFragment
	{
		private readonly FragmentUIAProviderStub stub;

		internal FragmentUIAProvider( FragmentUIAProviderStub stub )
		{
			this.stub = stub;
		}

		/// <summary>The stub this provider exposes.</summary>
		public FragmentUIAProviderStub Stub
		{
			get { return this.stub; }
		}

		public IRawElementProviderFragmentRoot FragmentRoot
		{
			get { return this.stub.GetFragmentRoot(); }
		}

		public object GetPatternProvider( int patternId )
		{
			return Enum.IsDefined( typeof( AutomationPatternIds ), patternId ) ? this.stub.GetPatternProvider( (AutomationPatternIds)patternId ) : null;
		}

		public object GetPropertyValue( int propertyId )
		{
			return Enum.IsDefined( typeof( AutomationPropertyIds ), propertyId ) ? this.stub.GetPropertyValue( (AutomationPropertyIds)propertyId ) : null;
		}

		public IRawElementProviderFragment Navigate( NavigateDirection direction )
		{
			switch ( direction )
			{
				case NavigateDirection.Parent:
					return this.stub.GetParent();
				case NavigateDirection.FirstChild:
					return this.stub.GetFirstChild();
				case NavigateDirection.LastChild:
					return this.stub.GetLastChild();
				case NavigateDirection.NextSibling:
				case NavigateDirection.PreviousSibling:
					FragmentUIAProviderStub parentStub = Utilities.GetStub( this.stub.GetParent() );
					return parentStub != null ? parentStub.NavigateChildren( this.stub, direction == NavigateDirection.NextSibling ) : null;
			}

			return null;
		}
	}

	/// <summary>The provider of a fragment's root element.</summary>
	public class FragmentRootUIAProvider : FragmentUIAProvider, IRawElementProviderFragmentRoot
	{
		internal FragmentRootUIAProvider( FragmentUIAProviderStub stub )
			: base( stub )
		{
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>
	/// A stub for an <see cref="UltraControlBase"/>: the root of the control's automation fragment. The element at
	/// a point is the nearest automation element under it in the control's element tree.
	/// </summary>
	public class UltraControlUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub
	{
		private readonly IUltraControlElement controlElement;

		public UltraControlUIAProviderStub( UltraControlBase control )
			: this( control, null )
		{
		}

		public UltraControlUIAProviderStub( UltraControlBase control, IUltraControlElement controlElement )
			: base( control )
		{
			this.controlElement = controlElement ?? control as IUltraControlElement;
		}

		/// <summary>The control this stub describes.</summary>
		public UltraControlBase Control
		{
			get { return this.Context as UltraControlBase; }
		}

		public override IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
		{
			UIElement main = this.controlElement != null ? this.controlElement.MainUIElement : null;

			for ( UIElement element = main != null ? main.ElementFromPoint( clientPoint ) : null; element != null; element = element.Parent )
			{
				if ( element.IsUiaElement )
					return element.UIAutomationProvider;
			}

			return null;
		}

		public override Rectangle GetBoundingRectangle()
		{
			Control control = this.Control;

			if ( control == null || control.Disposing || control.IsDisposed )
				return Rectangle.Empty;

			return control.RectangleToScreen( control.ClientRectangle );
		}

		protected override string CreateAutomationId()
		{
			return this.Control.Name;
		}

		protected override string GetDefaultName()
		{
			Control control = this.Control;
			return !string.IsNullOrEmpty( control.AccessibleName ) ? control.AccessibleName : control.Name;
		}

		protected override bool GetIsEnabled()
		{
			return this.Control.Enabled;
		}

		protected override bool GetIsKeyboardFocusable()
		{
			return this.Control.CanFocus;
		}

		protected override Control GetMarshallingControl()
		{
			return this.Control;
		}
	}
}
