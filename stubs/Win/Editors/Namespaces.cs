// Stand-in for the maker's shared library (Infragistics.Win.EmbeddableEditor, .EmbeddableEditor.Events, .UltraWinEditors, .UltraImageEditor): namespaces src/ imports without naming a type from them.

namespace Infragistics.Win.EmbeddableEditor
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.EmbeddableEditor.Events
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinEditors
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraImageEditor
{
	// src/ only imports this namespace; this marker lets the import resolve.
	internal static class NamespaceMarker { }
}
