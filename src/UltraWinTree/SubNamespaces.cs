// Namespaces of the tree that some files import (using directives) but from which they use no type.
// Declaring them lets those directives resolve.

namespace Infragistics.Win.UltraWinTree.ExpressionParsing
{
}

namespace Infragistics.Win.UltraWinTree.Internals
{
}
