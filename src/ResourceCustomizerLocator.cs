using Infragistics.Shared;

// A common ResourceCustomizer instance that can be used throughout the assembly.
// This reduces the number of static ResourceCustomizer instances we would otherwise create.
internal class ResourceCustomizerLocator
{
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
