// Stand-in for the maker's shared library (Infragistics.Win.Design and the design-time types named in attributes): type editors and converters that do nothing beyond their base classes.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win
{
	/// <summary>Type editor of a control's About property; no about dialog is shown.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}

	/// <summary>Type editor of an <see cref="IFormatProvider"/> property.</summary>
	public class FormatProviderEditor : UITypeEditor
	{
	}

	/// <summary>Type converter of an <see cref="IFormatProvider"/> property.</summary>
	public class FormatProviderTypeConverter : TypeConverter
	{
	}

	/// <summary>Type converter of an object property that holds a primitive value.</summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
	}

	/// <summary>Type editor of an object property that holds a primitive value.</summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
	}
}

namespace Infragistics.Win.Design
{
	/// <summary>Type editor of a property that holds a data type.</summary>
	public class DataTypeUITypeEditor : UITypeEditor
	{
	}

	/// <summary>Type editor of a multi-line text property.</summary>
	public class MultiLineTextEditor : UITypeEditor
	{
	}
}
