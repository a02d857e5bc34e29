// Stand-in for the maker's shared library (Infragistics.Win.Util, .Specialized, .UIElementWrappers, .DrawFilters): namespaces src/ imports without naming a type from them.

namespace Infragistics.Win.Util
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.Specialized
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UIElementWrappers
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.DrawFilters
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}
