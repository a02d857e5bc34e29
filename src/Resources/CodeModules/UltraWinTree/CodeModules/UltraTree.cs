using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Touch;
using Microsoft.Win32;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinTree.Design;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// UltraTree is a control for effectively displaying and manipulating hierarchical data similar to the Windows Explorer.
    /// <para/>Note: Contained in assembly <see cref="Infragistics.Win.UltraWinTree.UltraTree"/>.
    /// </summary>       
    public partial class UltraTree : UltraControlBase, IUltraLicensedComponent, ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, Infragistics.Win.UltraWinTree.Design.ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer
    {
        #region ShouldSerializeAutoScrollHorizontal

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAutoScrollHorizontal()
		{
            return DefaultableBoolean.Default != this.autoScrollHorizontal;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoScrollHorizontal()
		{
            this.AutoScrollHorizontal = DefaultableBoolean.Default;
		}

		#endregion //ShouldSerializeAutoScrollHorizontal
        #region DisplayStyle

        /// <summary>
        /// Specifies how the UltraTree is displayed. 
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>DisplayStyle is now shared via an application-specific role and thus
        /// supports themeing at the application level.  
        /// This means changes to it are not visible at design-time, since the presentation may be
        /// completely controlled at runtime via code typically located in an assembly other than the one
        /// containing the application's main form.</para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle"/>
        /// <seealso cref="UltraTree.ViewStyle"/>        
        [LocalizedDescription("LD_UltraTree_P_DisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UltraTreeDisplayStyle DisplayStyle
        {
            get
            {
                return this.displayStyle;
            }

            set
            {
                if (value != this.displayStyle)
                {
                    // Validation runs only after the change check, so assigning the current value
                    // never throws.
                    if (!System.Enum.IsDefined(typeof(UltraTreeDisplayStyle), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UltraTreeDisplayStyle));

                    this.displayStyle = value;
                    // Display style changes indent, indicator size and padding defaults, so cached
                    // metrics must be invalidated.
                    this.BumpMetricsVersion();

                    // With ScrollBounds left at Default, the effective bounds come from the
                    // display style (see ScrollBoundsResolved), so the visible node list must be
                    // rebuilt.
                    if (this.ScrollBounds == ScrollBounds.Default)
                        this.VisibleNodesManager.IsDirty = true;

                    // DisplayStyle affects presentation of theBorderStyle so
                    // we need to dirty the border style node version.
                    // 
                    this.DirtyBorderStyleNodeVersion();

                    this.NotifyPropChange(PropertyIds.DisplayStyle);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDisplayStyle()
		{
            return UltraTreeDisplayStyle.Default != this.displayStyle;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
            this.DisplayStyle = UltraTreeDisplayStyle.Default;
		}

		#endregion // DisplayStyle

        #region DrawsFocusRect

        /// <summary>
        /// Indicates whether a focus rect should be drawn around a selected node. 
        /// Default: True         
        /// </summary>
        [LocalizedDescription("LD_UltraTree_P_DrawsFocusRect")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean DrawsFocusRect
        {
            get
            {
                return this.drawsFocusRect;
            }

            set
            {
                if (value != this.drawsFocusRect)
                {
                    // The enum is validated before it is stored, so undefined numeric casts never
                    // reach the field.
                    if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("DrawsFocusRect", (int)value, typeof(DefaultableBoolean));

                    this.drawsFocusRect = value;

                    this.NotifyPropChange(PropertyIds.DrawsFocusRect);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDrawsFocusRect()
		{
            return DefaultableBoolean.Default != this.drawsFocusRect;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawsFocusRect()
		{
            this.DrawsFocusRect = DefaultableBoolean.Default;
		}

		#endregion // DrawsFocusRect

        // Images for the expansion and collapse indicators.
        // 
        #region ExpansionIndicatorImageCollapsed

        /// <summary>
        /// Gets or sets the image to use for the collapse indicator.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This image is used only when the Graphical and Animated expansion indicators are
        /// enabled.
        /// </para>
        /// </remarks>
        /// <seealso cref="ExpansionIndicatorImageExpanded"/>
        /// <seealso cref="ExpansionIndicatorImageCollapsedHotTracked"/>
        /// <seealso cref="ExpansionIndicatorImageExpandedHotTracked"/>
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageCollapsed")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ExpansionIndicatorImageCollapsed
        {
            get
            {
                return this.expansionIndicatorImageCollapsed;
            }

            set
            {
                // Images are compared by reference. The previous image is only dropped from the
                // field and is not disposed here.
                if (value != this.expansionIndicatorImageCollapsed)
                {
                    this.expansionIndicatorImageCollapsed = value;

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorImageCollapsed);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageCollapsed()
		{
            return null != this.expansionIndicatorImageCollapsed;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageCollapsed()
		{
            this.ExpansionIndicatorImageCollapsed = null;
		}

		#endregion // ExpansionIndicatorImageCollapsed

        #region ExpansionIndicatorImageExpanded

        /// <summary>
        /// Gets or sets the image to use for the expansion indicator.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This image is used only when the Graphical and Animated expansion indicators are
        /// enabled.
        /// </para>
        /// </remarks>
        /// <seealso cref="ExpansionIndicatorImageCollapsed"/>
        /// <seealso cref="ExpansionIndicatorImageCollapsedHotTracked"/>
        /// <seealso cref="ExpansionIndicatorImageExpandedHotTracked"/>
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageExpanded")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ExpansionIndicatorImageExpanded
        {
            get
            {
                return this.expansionIndicatorImageExpanded;
            }

            set
            {
                if (value != this.expansionIndicatorImageExpanded)
                {
                    this.expansionIndicatorImageExpanded = value;

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorImageExpanded);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageExpanded()
        {
            return null != this.expansionIndicatorImageExpanded;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
	    public void ResetExpansionIndicatorImageExpanded()
        {
            this.ExpansionIndicatorImageExpanded = null;
        }

        #endregion // ExpansionIndicatorImageExpanded

        #region ExpansionIndicatorImageCollapsedHotTracked

        /// <summary>
        /// Gets or sets the image to use for the collapse indicator when the mouse hovers 
        /// over the indicator or the associated node.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This image is used only when the Graphical and Animated expansion indicators are
        /// enabled.
        /// </para>
        /// </remarks>
        /// <seealso cref="ExpansionIndicatorImageCollapsed"/>
        /// <seealso cref="ExpansionIndicatorImageExpanded"/>
        /// <seealso cref="ExpansionIndicatorImageExpandedHotTracked"/>
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageCollapsedHotTracked")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ExpansionIndicatorImageCollapsedHotTracked
        {
            get
            {
                return this.expansionIndicatorImageCollapsedHotTracked;
            }

            set
            {
                if (value != this.expansionIndicatorImageCollapsedHotTracked)
                {
                    this.expansionIndicatorImageCollapsedHotTracked = value;

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorImageCollapsedHotTracked);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageCollapsedHotTracked()
		{
            return null != this.expansionIndicatorImageCollapsedHotTracked;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageCollapsedHotTracked()
		{
            this.ExpansionIndicatorImageCollapsedHotTracked = null;
		}

		#endregion // ExpansionIndicatorImageCollapsedHotTracked

        #region ExpansionIndicatorImageExpandedHotTracked

        /// <summary>
        /// Gets or sets the image to use for the expanded indicator when the mouse hovers 
        /// over the indicator or the associated node.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This image is used only when the Graphical and Animated expansion indicators are
        /// enabled.
        /// </para>
        /// </remarks>
        /// <seealso cref="ExpansionIndicatorImageCollapsed"/>
        /// <seealso cref="ExpansionIndicatorImageExpanded"/>
        /// <seealso cref="ExpansionIndicatorImageCollapsedHotTracked"/>        
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ExpansionIndicatorImageExpandedHotTracked
        {
            get
            {
                return this.expansionIndicatorImageExpandedHotTracked;
            }

            set
            {
                if (value != this.expansionIndicatorImageExpandedHotTracked)
                {
                    this.expansionIndicatorImageExpandedHotTracked = value;

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorImageExpandedHotTracked);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageExpandedHotTracked()
		{
            return null != this.expansionIndicatorImageExpandedHotTracked;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageExpandedHotTracked()
		{
            this.ExpansionIndicatorImageExpandedHotTracked = null;
		}

		#endregion // ExpansionIndicatorImageExpandedHotTracked
        #region ExpansionIndicatorPadding

        /// <summary>
        /// Gets or sets the amount of space between the expansion indicators and the nodes text
        /// or image. Setting ExpansionIndicatorPadding to -1 causes the UltraTree to use its 
        /// default padding.
        /// </summary>
        /// <seealso cref="ExpansionIndicatorSize"/>
        /// <seealso cref="HideExpansionIndicators"/>
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorPadding")]
        [LocalizedCategory("LC_Appearance")]
        public int ExpansionIndicatorPadding
        {
            get
            {
                return this.expansionIndicatorPadding;
            }

            // Any int is accepted with no range check. The indent and indicator layout depend on
            // padding, so metrics are bumped.
            set
            {
                if (value != this.expansionIndicatorPadding)
                {
                    this.expansionIndicatorPadding = value;

                    this.BumpMetricsVersion();

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorPadding);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorPadding()
		{
            // Besides serialization, this is the "explicitly set" test that padding and indent
            // resolution rely on.
            return defaultExpansionIndicatorPadding != this.expansionIndicatorPadding;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorPadding()
		{
            this.ExpansionIndicatorPadding = defaultExpansionIndicatorPadding; 
		}

		#endregion // ExpansionIndicatorPadding

        #region ExpansionIndicatorSize

        /// <summary>
        /// Gets or sets the size of the expansion indicators.
        /// </summary>
        [LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size ExpansionIndicatorSize
        {
            get
            {
                return this.expansionIndicatorSize;
            }

            // No validation is done on the size. Layout depends on it, so metrics are bumped.
            set
            {
                if (value != this.expansionIndicatorSize)
                {
                    this.expansionIndicatorSize = value;

                    this.BumpMetricsVersion();

                    this.NotifyPropChange(PropertyIds.ExpansionIndicatorSize);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorSize()
		{
            // Besides serialization, this is the "explicitly set" test that size and indent
            // resolution rely on.
            return this.expansionIndicatorSize != UltraTree.defaultExpansionIndicatorSize;
		}

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorSize()
		{
            this.ExpansionIndicatorSize = UltraTree.defaultExpansionIndicatorSize;
		}

		#endregion // ExpansionIndicatorSize
        #region HideExpansionIndicators

        /// <summary>
        /// Gets or sets a value indicating whether the  expansion indicators are displayed.
        /// </summary>
        /// <seealso cref="ExpansionIndicatorPadding"/>
        /// <seealso cref="ExpansionIndicatorSize"/>
        [LocalizedDescription("LD_UltraTree_P_HideExpansionIndicators")]
        [LocalizedCategory("LC_Appearance")]
        public HideExpansionIndicators HideExpansionIndicators
        {
            get
            {
                return this.hideExpansionIndicators;
            }

            set
            {
                if (value != this.hideExpansionIndicators)
                {
                    // An undefined enum value is rejected here, while resolution still treats
                    // unknown values as Default.
                    if (!System.Enum.IsDefined(typeof(HideExpansionIndicators), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(HideExpansionIndicators));

                    this.hideExpansionIndicators = value;

                    this.NotifyPropChange(PropertyIds.HideExpansionIndicators);
                }
            }
        }

        /// <summary>
        /// This method is used by the property grid to determine wether the property value
        /// has changed and needs to be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeHideExpansionIndicators()
        {
            return HideExpansionIndicators.Default != this.hideExpansionIndicators;
        }

        /// <summary>
        /// This method is used by the property grid to reset the property value to its default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHideExpansionIndicators()
		{
			this.HideExpansionIndicators = HideExpansionIndicators.Default;
		}

		#endregion // HideExpansionIndicators

        #region IndentResolved

        /// <summary>
        /// Indicates the indentation that the tree uses. Indentation is the number of 
        /// pixels that the tree moves nodes on a child level to the right to distinguish 
        /// them from the nodes on the parent level.
        /// </summary>
        /// <remarks>
        /// <para>If the UltraTree is displayed using the WindowsVistaStyle, Indent will return a value calculated from 
        /// the ExpansionIndicatorSize and ExpansionIndicatorPadding, otherwise it returns the value specified.
        /// </para>
        /// </remarks>
        /// <seealso cref="UltraTree.Indent"/>
        /// <seealso cref="DisplayStyle"/>
        [LocalizedDescription("LD_UltraTree_P_IndentResolved")]
        [LocalizedCategory("LC_Appearance")]
        public int IndentResolved
        {
            // For WindowsVista the indent is computed from the indicator alone and Indent is
            // ignored. For example, a width of 9 and a padding of 5 give 9 + 2*5 = 19. For other
            // styles this applies only when size or padding was set explicitly, and then the
            // larger of Indent and that value is used, so Indent 16 becomes 19. DPI scaling is
            // applied before the touch adjustment.
            get
            {
                int indentResult = this.Indent;
                if (this.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista)
                {
                    indentResult = this.ExpansionIndicatorSizeResolved.Width + (this.ExpansionIndicatorPaddingResolved * 2);
                }
                else if (this.ShouldSerializeExpansionIndicatorSize() || this.ShouldSerializeExpansionIndicatorPadding())
                {
                    int expansionIndicatorResultingIndent = this.ExpansionIndicatorSizeResolved.Width + (this.ExpansionIndicatorPaddingResolved * 2);
                    indentResult = Math.Max(this.Indent, expansionIndicatorResultingIndent);
                }

                indentResult = DpiUtilities.ConvertToScaledDpi(this, indentResult);
                indentResult = this.AdjustForTouchMode(indentResult);

                return indentResult;
            }
        }

		#endregion // IndentResolved
        #region AutoScrollHorizontalResolved

        /// <summary>
        /// An explicit True or False wins. Under Default, auto horizontal scrolling is on only for
        /// WindowsVista with the Standard view style; every other combination resolves to false.
        /// </summary>
        internal bool AutoScrollHorizontalResolved
        {
            get
            {		
                if (DefaultableBoolean.True == this.AutoScrollHorizontal)
                    return true;

                if (DefaultableBoolean.False == this.AutoScrollHorizontal)
                    return false;

                switch (DisplayStyleResolved)
                {
                    case UltraTreeDisplayStyle.Default:
                    case UltraTreeDisplayStyle.Standard:
                        return false;
                    case UltraTreeDisplayStyle.WindowsVista:
                        {
                            Infragistics.Win.UltraWinTree.ViewStyle vs = this.ViewStyleResolved;

                            switch (vs)
                            {
                                case ViewStyle.Standard: return true;

                                case ViewStyle.Default:

                                default:
                                    return false;
                            }
                        }
                }

                return false;
            }
        }

		#endregion // AutoScrollHorizontalResolved
        #region DisplayStyleResolved

        /// <summary>
        /// The application styling role may override the property. It receives the control's own
        /// value as the fallback. A Default result, or a non-UltraTreeDisplayStyle result, resolves
        /// to Standard, so callers never see Default.
        /// </summary>
        internal UltraTreeDisplayStyle DisplayStyleResolved
        {
            get
            {
                UltraTreeDisplayStyle ret = this.DisplayStyle;

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.DisplayStyle,
                    ret);

                if (val is UltraTreeDisplayStyle)
                {
                    ret = (UltraTreeDisplayStyle)val;

                    if (UltraTreeDisplayStyle.Default != ret)
                        return ret;
                }

                return UltraTreeDisplayStyle.Standard;
            }
        }

		#endregion // DisplayStyleResolved
        #region DrawsFocusRectResolved

        /// <summary>
        /// An explicit True or False wins. Default resolves to False for WindowsVista and True
        /// otherwise. The role may then override the result, and anything other than True or False
        /// from the role ends as true.
        /// </summary>
        internal bool DrawsFocusRectResolved
        {
            get
            {
                DefaultableBoolean drawsFocus;

                switch (this.DrawsFocusRect)
                {
                    case DefaultableBoolean.True: drawsFocus = DefaultableBoolean.True; break;
                    case DefaultableBoolean.False: drawsFocus = DefaultableBoolean.False; break;
                    default:

                        switch (this.DisplayStyleResolved)
                        {
                            case UltraTreeDisplayStyle.Standard: drawsFocus = DefaultableBoolean.True; break;
                            case UltraTreeDisplayStyle.WindowsVista: drawsFocus = DefaultableBoolean.False; break;
                            default: drawsFocus = DefaultableBoolean.True; break;
                        }

                        break;
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.DrawsFocusRect,
                    drawsFocus);

                if (val is DefaultableBoolean)
                {
                    drawsFocus = (DefaultableBoolean)val;

                    switch (drawsFocus)
                    {
                        case DefaultableBoolean.True: return true;
                        case DefaultableBoolean.False: return false;
                    }
                }

                return true; 
            }
        }

		#endregion // DrawsFocusRectResolved

        // Images for the expansion and collapse indicators.
        // 
        #region ExpansionIndicatorAnimationTimer

		private System.Windows.Forms.Timer ExpansionIndicatorAnimationTimer
		{
			// The timer is created on first use and the Tick handler is attached only then, so it
			// is never subscribed twice. Ticks come every 50 ms.
			get
			{
				if ( null == this.expansionIndicatorAnimationTimer )
				{
					this.expansionIndicatorAnimationTimer = Utilities.CreateTimer( );
					this.expansionIndicatorAnimationTimer.Interval = 50;
					this.expansionIndicatorAnimationTimer.Tick += new EventHandler( this.expansionIndicatorAnimationTimer_Tick );
				}

				return this.expansionIndicatorAnimationTimer;
			}
		}

		#endregion // ExpansionIndicatorAnimationTimer
        #region ExpansionIndicatorImageCollapsedResolved

        /// <summary>
        /// An explicitly set image wins. Otherwise WindowsVista uses a cached bitmap and other
        /// styles use none. The role may replace the result with any Image. A non-Image, non-null
        /// role value leaves the local result in place.
        /// </summary>
        internal System.Drawing.Image ExpansionIndicatorImageCollapsedResolved
        {
            get
            {
                Image ret;

                if (this.ExpansionIndicatorImageCollapsed != null)
                {
                    ret = this.ExpansionIndicatorImageCollapsed;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            ret = null;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            ret = this.GetCachedBitmap(CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsed);
                            break;
                        default:
                            ret = null;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsed,
                    ret);

                if (val is Image)
                {
                    return (Image)val;
                }
                else if (val == null && ret == null)
                    return null;

                return ret;
            }
        }

		#endregion // ExpansionIndicatorImageCollapsedResolved
        #region ExpansionIndicatorImageExpandedResolved

        internal System.Drawing.Image ExpansionIndicatorImageExpandedResolved
        {
            get
            {
                Image ret;

                if (this.ExpansionIndicatorImageExpanded != null)
                {
                    ret = this.ExpansionIndicatorImageExpanded;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            ret = null;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            ret = this.GetCachedBitmap(CachedBitmapIndex.WindowsVistaExpansionIndicatorExpanded);
                            break;
                        default:
                            ret = null;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpanded,
                    ret);

                if (val is Image)
                {
                    return (Image)val;
                }
                else if (val == null && ret == null)
                    return null;

                return ret;
            }
        }

		#endregion // ExpansionIndicatorImageExpandedResolved
        #region ExpansionIndicatorImageCollapsedHotTrackedResolved

        /// <summary>
        /// Same resolution as the collapsed image. When neither the property, the style nor the
        /// role supplies a hot-tracked image, this falls back to the normal collapsed image, so
        /// hovering never makes the indicator disappear.
        /// </summary>
        internal System.Drawing.Image ExpansionIndicatorImageCollapsedHotTrackedResolved
        {
            get
            {
                Image ret;

                if (this.ExpansionIndicatorImageCollapsedHotTracked != null)
                {
                    ret = this.ExpansionIndicatorImageCollapsedHotTracked;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            ret = null;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            ret = this.GetCachedBitmap(CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsedHotTracked);
                            break;
                        default:
                            ret = null;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsedHotTracked,
                    ret);

                if (val is Image)
                {
                    return (Image)val;
                }
                else if (val == null && ret == null)
                    return this.ExpansionIndicatorImageCollapsedResolved;

                return ret;
            }
        }

		#endregion // ExpansionIndicatorImageCollapsedHotTrackedResolved
        #region ExpansionIndicatorImageExpandedHotTrackedResolved

        /// <summary>
        /// Same resolution as the expanded image, with a fallback to the normal expanded image when
        /// no hot-tracked image is supplied.
        /// </summary>
        internal System.Drawing.Image ExpansionIndicatorImageExpandedHotTrackedResolved
        {
            get
            {
                Image ret;

                if (this.ExpansionIndicatorImageExpandedHotTracked != null)
                {
                    ret = this.ExpansionIndicatorImageExpandedHotTracked;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            ret = null;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            ret = this.GetCachedBitmap(CachedBitmapIndex.WindowsVistaExpansionIndicatorExpandedHotTracked);
                            break;
                        default:
                            ret = null;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpandedHotTracked,
                    ret);

                if (val is Image)
                {
                    return (Image)val;
                }
                else if (val == null && ret == null)
                    return this.ExpansionIndicatorImageExpandedResolved;

                return ret;
            }
        }

		#endregion // ExpansionIndicatorImageExpandedHotTrackedResolved
        #region ExpansionIndicatorPaddingResolved

        /// <summary>
        /// An explicitly set padding (one differing from defaultExpansionIndicatorPadding) wins.
        /// Otherwise the per-style default is used. The role may override it, but if the role
        /// returns the unset marker itself or a non-int, the Standard default is used.
        /// </summary>
        internal int ExpansionIndicatorPaddingResolved
        {
            get
            {
                int ret;

                if (this.ShouldSerializeExpansionIndicatorPadding())
                {
                    ret = this.ExpansionIndicatorPadding;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            ret = defaultExpansionIndicatorPaddingStandard;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            ret = defaultExpansionIndicatorPaddingWindowsVista;
                            break;
                        default:
                            ret = defaultExpansionIndicatorPaddingStandard;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorPadding,
                    ret);

                if (val is int)
                {
                    ret = (int)val;

                    if (defaultExpansionIndicatorPadding != ret)
                        return ret;
                }

                return defaultExpansionIndicatorPaddingStandard;
            }
        }

		#endregion // ExpansionIndicatorPaddingResolved
        #region ExpansionIndicatorSizeResolved

        /// <summary>
        /// An explicitly set size wins, else the per-style default. A -1 width or height in the
        /// role's size keeps the corresponding component of the local size, and only that path is
        /// DPI scaled. If the local size equals the unset marker or the role returns no Size, the
        /// Standard default is returned.
        /// </summary>
        internal System.Drawing.Size ExpansionIndicatorSizeResolved
        {
            get
            {
                Size sizeRet;

                if (this.ShouldSerializeExpansionIndicatorSize())
                {
                    sizeRet = this.ExpansionIndicatorSize;
                }
                else
                {
                    switch (this.DisplayStyleResolved)
                    {
                        case UltraTreeDisplayStyle.Standard:
                            sizeRet = UltraTree.defaultExpansionIndicatorSizeStandard;
                            break;
                        case UltraTreeDisplayStyle.WindowsVista:
                            sizeRet = UltraTree.defaultExpansionIndicatorSizeWindowsVista;
                            break;
                        default:
                            sizeRet = UltraTree.defaultExpansionIndicatorSizeStandard;
                            break;
                    }
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorSize,
                    sizeRet);

                if (val is Size)
                {
                    Size sizeRole = (Size)val;

                    if (sizeRet != UltraTree.defaultExpansionIndicatorSize)
                    {
                        int width = sizeRole.Width;
                        if (-1 == width)
                            width = sizeRet.Width;

                        int height = sizeRole.Height;
                        if (-1 == height)
                            height = sizeRet.Height;

                        Size size = new Size(width, height);
                        size = DpiUtilities.ConvertToScaledDpi(this, size);
                        return size;
                    }
                }

                return UltraTree.defaultExpansionIndicatorSizeStandard;
            }
        }

		#endregion // ExpansionIndicatorSizeResolved
        #region HideExpansionIndicatorsResolved

        /// <summary>
        /// An explicit non-Default value is kept. Under Default, WindowsVista hides indicators when
        /// the control has no focus and no mouse over it, unless touch metrics are enabled, in
        /// which case they stay visible. The role may override the result, and any role value
        /// outside the four concrete options resolves to Never.
        /// </summary>
        internal HideExpansionIndicators HideExpansionIndicatorsResolved
        {
            get
            {
                HideExpansionIndicators ret;
                switch (this.HideExpansionIndicators)
                {
                    case Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never:
                    case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocus:
                    case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnMouseLeave:
                    case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver:
                        ret = this.HideExpansionIndicators;
                        break;

                    case Infragistics.Win.UltraWinTree.HideExpansionIndicators.Default:
                    default:

                        switch (this.DisplayStyleResolved)
                        {
                            case UltraTreeDisplayStyle.Standard:
                                ret = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
                                break;
                            case UltraTreeDisplayStyle.WindowsVista:
                                // With touch metrics, indicators are never hidden under the
                                // WindowsVista default.
                                if (AreTouchMetricsEnabled)
                                    ret = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
                                else
                                    ret = Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver;
                                break;
                            default:
                                ret = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
                                break;
                        }
                        break;
                }

                UltraTreeRole role = (UltraTreeRole)this.ComponentRole;
                object val = role.GetPropertyValue(
                    UltraTreeApplicationStylingCustomProperty.HideExpansionIndicators,
                    ret);

                if (val is Infragistics.Win.UltraWinTree.HideExpansionIndicators)
                {
                    ret = (HideExpansionIndicators)val;
                    switch (ret)
                    {
                        case Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never:
                        case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocus:
                        case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnMouseLeave:
                        case Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver:
                            return ret;
                    }
                }

                return Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;     
            }
        }

		#endregion // HideExpansionIndicatorsResolved

        #region HorizontalScrollAnimationTimer

        /// <summary>
        /// The timer is created lazily with a 30 ms interval, and its handler is attached once at
        /// creation.
        /// </summary>
        private System.Windows.Forms.Timer HorizontalScrollAnimationTimer
        {
            get
            {
                if ( null == this.horizontalScrollAnimationTimer )
                {
                    this.horizontalScrollAnimationTimer = Utilities.CreateTimer( );
                    this.horizontalScrollAnimationTimer.Interval = 30;
                    this.horizontalScrollAnimationTimer.Tick += new System.EventHandler( this.horizontalScrollAnimationTimer_Tick );
                }

                return this.horizontalScrollAnimationTimer;
            }
        }
        #endregion // HorizontalScrollAnimationTimer

        #region IsMouseOverControl

        /// <summary>
        /// Setting the same value does nothing; a real change repaints the indicators, since their
        /// visibility can depend on mouse-over state.
        /// </summary>
        private bool IsMouseOverControl
        {
            get
            {
                return this.isMouseOverControl;
            }
            set
            {
                // Repainting happens only on a real change, which avoids redundant indicator
                // refreshes on repeated mouse events.
                if ( value == this.isMouseOverControl )
                    return;

                this.isMouseOverControl = value;

                this.RefreshExpansionIndicators( );
            }
        }

        #endregion // IsMouseOverControl
        #region IsToolTipElement
        
        /// <summary>
        /// WindowsVista shows tool tips over the whole selectable area of a node, while other
        /// styles use only the text element. Embeddable editor elements qualify in every style.
        /// </summary>
        private bool IsToolTipElement(UIElement element)
        {
            switch (this.DisplayStyleResolved)
            {
                case UltraTreeDisplayStyle.Standard:
                    return element is NodeTextUIElement || element is EmbeddableUIElementBase;
                case UltraTreeDisplayStyle.WindowsVista:
                    return element is NodeSelectableAreaUIElement || element is EmbeddableUIElementBase;
                default:
                    return element is NodeTextUIElement || element is EmbeddableUIElementBase;
            }
        }

		#endregion // IsToolTipElement

        #region ScrollableResolved

        /// <summary>
        /// Returns the resolved Scrollbar.
        /// </summary>
        private Scrollbar ScrollableResolved
        {
            // Explicit values pass through unchanged. Under Default, WindowsVista with the
            // Standard view style shows only a vertical scrollbar when needed; every other case
            // resolves to ShowIfNeeded.
            get
            {
                switch (this.Scrollable)
                {
                    case Scrollbar.Show:
                    case Scrollbar.Hide:
                    case Scrollbar.ShowIfNeeded:
                    case Scrollbar.ShowVertical:
                    case Scrollbar.ShowVerticalIfNeeded:
                        return this.Scrollable;

                    case Scrollbar.Default:
                        switch (this.DisplayStyleResolved)
                        {
                            case UltraTreeDisplayStyle.Default: break;
                            case UltraTreeDisplayStyle.Standard: return Scrollbar.ShowIfNeeded;
                            case UltraTreeDisplayStyle.WindowsVista:
                                Infragistics.Win.UltraWinTree.ViewStyle vs = this.ViewStyleResolved;
                                switch (vs)
                                {
                                    case ViewStyle.Standard: return Scrollbar.ShowVerticalIfNeeded;
                                    case ViewStyle.OutlookExpress:
                                    case ViewStyle.Grid:
                                    case ViewStyle.FreeForm: return Scrollbar.ShowIfNeeded;
                                    case ViewStyle.Default: break;
                                    default:
                                        return Scrollbar.ShowIfNeeded;
                                }
                                break;
                        }
                        break;
                }                

                return Scrollbar.ShowIfNeeded;
            }
        }

		#endregion // ScrollableResolved       

        #region ScrollBoundsResolved


        /// <summary>
        /// An explicit value wins. Under Default, WindowsVista scrolls to fill and other styles
        /// scroll to the last item, which is why changing DisplayStyle dirties the visible nodes.
        /// </summary>
        internal ScrollBounds ScrollBoundsResolved
        {
            get
            {
                if (this.ScrollBounds != Win.UltraWinTree.ScrollBounds.Default)
                    return this.ScrollBounds;

                switch (this.DisplayStyleResolved)
                {
                    case UltraTreeDisplayStyle.Standard:
                        return Win.UltraWinTree.ScrollBounds.ScrollToLastItem;

                    case UltraTreeDisplayStyle.WindowsVista:
                        return Win.UltraWinTree.ScrollBounds.ScrollToFill;

                    default:
                        return Win.UltraWinTree.ScrollBounds.ScrollToLastItem;
                }
            }
        }
		#endregion // ScrollBoundsResolved


        // Images for the expansion and collapse indicators.
        // 
        #region expansionIndicatorAnimationTimer_Tick

        private void expansionIndicatorAnimationTimer_Tick( object sender, System.EventArgs e )
		{
			// Fading out subtracts autoDragScrollThreshold per tick and fading in adds 60, so the
			// two directions move at different rates. The clamp below keeps the alpha within
			// 0..255; rising from 0 gives 60, 120, 180, 240, then 255 after clamping.
			if ( this.expansionIndicatorAlpha > this.expansionIndicatorAlphaTarget )
				this.expansionIndicatorAlpha -= autoDragScrollThreshold;
			else
				this.expansionIndicatorAlpha += 60;

			this.expansionIndicatorAlpha = Math.Min( Math.Max( this.expansionIndicatorAlpha, (short)0 ), (short)255 );

			this.InvalidateExpansionIndicators( );

			// The timer stops only when the alpha exactly equals the target, so reaching it
			// depends on the steps or the clamp landing on it.
			if ( this.expansionIndicatorAlpha == this.expansionIndicatorAlphaTarget )
				this.StopExpansionIndicatorAlphaAnimationTimer( );
        }

		#endregion // expansionIndicatorAnimationTimer_Tick
        #region horizontalScrollAnimationTimer_Tick

        private void horizontalScrollAnimationTimer_Tick( object sender, System.EventArgs e )
        {
            // int.MinValue marks "no target set", so the animation stops instead of scrolling
            // toward a meaningless position.
            if ( int.MinValue == this.horizontalScrollPositionTarget )
            {
                this.StopHorizontalScrollAnimationTimer( );
                return;
            }

            // Delta is measured from the scrollbar's current position on every tick, so the
            // animation follows any position change made elsewhere between ticks.
            int delta = this.horizontalScrollPositionTarget - this.scrollbarControl.HScrollPosition;
            if ( 0 == delta )
            {
                this.StopHorizontalScrollAnimationTimer( );
                return;
            }

            int sign = ( delta < 0 ? -1 : 1 );
                

            // Each tick moves at most 6 pixels toward the target, keeping the sign of the delta. A
            // delta of -15 moves -6 and a delta of 4 moves 4, so a small remaining distance is
            // covered in one step.
            int incrementDecrement = Math.Min( 
                6, Math.Abs( delta ) ) * sign;

            int newPos = this.ScrollbarControl.HScrollPosition + incrementDecrement;
            // Don't reach the target too soon
            // 
            if ( sign < 0 )
            {
                if ( newPos < this.horizontalScrollPositionTarget )
                    this.horizontalScrollPositionTarget = newPos;

                // Scrolling left never goes below the scrollbar's minimum.
                newPos = Math.Max( this.ScrollbarControl.HorizontalScroll.Minimum, newPos );
            }
            else
            {
                if ( newPos > this.horizontalScrollPositionTarget )
                    this.horizontalScrollPositionTarget = newPos;

                // Scrolling right never goes past the scrollbar's maximum.
                newPos = Math.Min( this.ScrollbarControl.HorizontalScroll.Maximum, newPos );
            }

            this.scrollbarControl.HScrollPosition = newPos;

            // Stop when the target is reached, or when the scrollbar did not take the requested
            // position (for example, at a scroll limit). Without the second check the timer would
            // keep ticking against a bound it can never pass.
            if ( this.horizontalScrollPositionTarget == this.scrollbarControl.HScrollPosition ||
                this.scrollbarControl.HScrollPosition != newPos )
            {
                this.StopHorizontalScrollAnimationTimer( );
            }
        }

		#endregion // horizontalScrollAnimationTimer_Tick

        #region IValidatorClient.IsValidatorSupported

        /// <summary>
        /// This control always reports validator support.
        /// </summary>
        bool IValidatorClient.IsValidatorSupported
        {
            get { return true; }
        }

        #endregion // IValidatorClient.IsValidatorSupported

        #region SupportsFormattedLinkEditor

        /// <summary>
        /// Returns a boolean indicating whether this control supports a formatted <see cref="UltraToolTipInfo"/>.
        /// </summary>
        /// <seealso cref="UltraControlBase.SupportsFormattedLinkEditor"/>
        protected override bool SupportsFormattedLinkEditor
        {
            // This control always reports support for formatted tool tip content.
            get { return true; }
        }

        #endregion //SupportsFormattedLinkEditor

        #region BorderStyleNodeVersion

        internal int BorderStyleNodeVersion
        {
            get
            {
                return this.borderStyleNodeVersion;
            }
        }

        #endregion // BorderStyleNodeVersion

        #region DirtyBorderStyleNodeVersion

        /// <summary>
        /// Display style and other changes affecting border presentation call this so
        /// border-dependent node state is recomputed.
        /// </summary>
        internal void DirtyBorderStyleNodeVersion()
        {
            // Consumers compare this number with a stored copy, so any change means "dirty". In an
            // unchecked context, incrementing int.MaxValue wraps to int.MinValue; the Max brings
            // it back to 0 so the version never goes negative.
            this.borderStyleNodeVersion++;
            this.borderStyleNodeVersion = Math.Max(this.borderStyleNodeVersion, 0);
        }

        #endregion // DirtyBorderStyleNodeVersion
    }
}
