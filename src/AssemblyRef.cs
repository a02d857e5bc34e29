using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Localization;
using Infragistics.Win.UltraWinTree;

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinTree.strings";
    internal const string AssemblyPrefix = "Fensarix";
	public const string Design = "Fensarix.Win.v22.2.Design, Version=22.2.20222.16, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BinderAssemblyName = "Fensarix.Win.UltraWinTree.v22.2";
	internal const string AssemblyName = "Fensarix.Win.UltraWinTree.v22.2";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinTree";
    internal const string AssemblyDescriptionBase = "Infragistics UltraTree Control class library";
    internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}
