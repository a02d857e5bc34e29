/*
 * Resolves how a tree node, its label editor and its expansion indicator look by filling an
 * AppearanceData from a chain of sources. Each resolver walks states from most specific to least
 * (for the node body: hot-tracked, active, selected, expanded, then normal). Within each state,
 * ResolutionOrderInfo decides whether the application-styling role is asked before the tree's own
 * settings, after them, or both. Each source gets the request as the previous one left it, and a
 * property is taken off the request once filled, so whichever source runs first wins. Fixed
 * system-color and alignment defaults close each resolver for whatever is still requested.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents an item in an <see cref="UltraTreeNodesCollection"/>.
	/// </summary>
	public partial class UltraTreeNode : Infragistics.Shared.KeyedSubObjectBase, ISerializable, ICloneable, IComparable, Infragistics.Shared.ISelectableItem, IDeserializationCallback, Infragistics.Win.Notifications.INotificationBadgeProvider
	{
        #region Internal Methods

        #region ResolveAppearance
        /// <summary>
        /// Builds the node body appearance for the states passed in, and several may be true at
        /// once. For example, a selected node under the mouse passes both isHotTracking and
        /// isSelected. The hot-tracked sources then get first claim on every property, so a
        /// hot-tracked BackColor hides the selected BackColor, while a ForeColor set only for
        /// Selected still shows.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool isExpanded)
		{
			// Without an owning control, or when its ComponentRole is not an UltraTreeRole, role
			// and uiRole stay null and the order is AppearanceBeforeControlInfo. The styling calls
			// below still run and receive the null uiRole.
			UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
			ResolutionOrderInfo resolutionOrderInfo = role != null ? role.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.AppearanceBeforeControlInfo);
			// All node-body states share the TreeNode styling role; only the RoleState passed
			// alongside it changes from block to block.
			UIRole uiRole = role != null ? role.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode)) : null;
            
			RoleState state = RoleState.Normal;
			// Only read by the defaults near the end, where Vista style turns border colors
			// transparent.
			bool isVistaStyle = this.owningControl != null && this.owningControl.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista;

			#region HotTracking

			// Each state block follows the same three steps: styling before control settings, the
			// matching Resolve...NodeAppearance chain, then styling after. resolutionOrderInfo
			// decides which of the three steps run.
			if (isHotTracking)
			{
				state = RoleState.HotTracked;

				if (resolutionOrderInfo.UseStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseControlInfo)
					this.ResolveHotTrackingNodeAppearance(ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}

			#endregion HotTracking

			#region Active

			// Active ranks below hot tracking and above selected, because a block can only fill
			// properties that earlier blocks left requested.
			if (isActive)
			{
				state = RoleState.ActiveNode;

				if (resolutionOrderInfo.UseStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseControlInfo)
					this.ResolveActiveNodeAppearance(ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}

			#endregion Active

			#region Selected

			// A node that is both active and selected gets active values first; the selected chain
			// then fills only what the active chain left, and it also adds the display-style
			// highlight defaults.
			if (isSelected)
			{				
				state = RoleState.Selected;

				if (resolutionOrderInfo.UseStyleBefore)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseControlInfo)
					this.ResolveSelectedNodeAppearance(ref appData, ref requestedProps);

				if (resolutionOrderInfo.UseStyleAfter)
					ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}

			#endregion Selected

			#region Expanded

			// Expanded is the last state-specific step, so it only contributes properties that no
			// hot-tracked, active or selected source supplied.
			if ( isExpanded )
			{
				state = RoleState.Expanded;

				if ( resolutionOrderInfo.UseStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, state, ref appData, ref requestedProps );

				if ( resolutionOrderInfo.UseControlInfo )
					this.ResolveExpandedNodeAppearance( ref appData, ref requestedProps );

				if ( resolutionOrderInfo.UseStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( uiRole, state, ref appData, ref requestedProps );
			}

			#endregion Expanded

			#region Normal
			// The normal state runs for every node whatever the flags, filling what the
			// state-specific sources left from the plain NodeAppearance chain.
			state = RoleState.Normal;

			if (resolutionOrderInfo.UseStyleBefore)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

			if (resolutionOrderInfo.UseControlInfo)
				this.ResolveStatelessNodeAppearance(ref appData, ref requestedProps);

			if (resolutionOrderInfo.UseStyleAfter)
				ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			#endregion Normal

			#region Misc
			AppearancePropFlags flag = AppearancePropFlags.None;

			// Before the client area is consulted, an unset gradient becomes None and an unset
			// back color becomes Transparent. This takes both off the request, so the tree's
			// client-area background and gradient are not copied onto every node.
			flag = AppearancePropFlags.BackGradientStyle;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BackColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.BackColor = Color.Transparent;
				requestedProps &= ~flag;
			}

            // Two more flags are removed from the request by raw value, so the client-area merge
            // below cannot supply them and no default is set for them here.
            requestedProps &= ~(AppearancePropFlags)0x1000;

            requestedProps &= ~(AppearancePropFlags)0x800000000;



			#region BR25783
			// When there is an owning control, whatever earlier steps left requested is taken from
			// its client-area appearance.
			if (null != this.owningControl)
				this.owningControl.ResolveClientAreaAppearance(ref appData, ref requestedProps, false);
			#endregion // BR25783

			// Anything still requested after all sources gets a fixed default: ControlText for the
			// text color, left and vertically centered alignment for text and image.
			flag = AppearancePropFlags.ForeColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps &= ~flag;
			}
			
			// Under the Vista display style the 3D base color is Transparent, otherwise
			// SystemColors.Control.
			flag = AppearancePropFlags.BorderColor3DBase;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.BorderColor3DBase = isVistaStyle ? Color.Transparent : SystemColors.Control;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.TextHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageHAlign;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ImageVAlign;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps &= ~flag;
			}

			// Vista style also makes the plain border transparent, so an unstyled node draws no
			// outline; other styles use UltraTree.defaultBorderColor.
			flag = AppearancePropFlags.BorderColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.BorderColor = isVistaStyle ? Color.Transparent : UltraTree.defaultBorderColor;
				requestedProps &= ~flag;
			}

			#endregion // Misc
		}
		#endregion // ResolveAppearance

		#region ResolveStatelessNodeAppearance

		/// <summary>
		/// Merges NodeAppearance from each override in order of precedence: the node's own
		/// Override, the one from GetNodesOverride, the owning control's override for this node's
		/// level, then the control-wide Override. A value set on the node therefore beats the same
		/// value at level or control level. No defaults are applied, so flags that no override
		/// supplies stay set for the caller.
		/// </summary>
		internal void ResolveStatelessNodeAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Override nodesOverride = this.GetNodesOverride();

			if ( this.HasOverride && this.Override.HasNodeAppearance )
				this.Override.NodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != nodesOverride && nodesOverride.HasNodeAppearance )
				nodesOverride.NodeAppearance.MergeData(ref appData, ref requestedProps);

			// The level override is looked up by the node's level field, and only when
			// HasNodeLevelOverride reports one for that level.
			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride(level) && this.owningControl.NodeLevelOverrides[level].HasNodeAppearance )
				this.owningControl.NodeLevelOverrides[level].NodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasNodeAppearance )
				this.owningControl.Override.NodeAppearance.MergeData(ref appData, ref requestedProps);
		}
		#endregion // ResolveStatelessNodeAppearance

		#region ResolveLabelEditAppearance
		/// <summary>
		/// Resolves the label edit appearance.
		/// </summary>
		/// <param name="appData">The AppearanceData structure with the values to resolve.</param>
		/// <param name="requestedProps">The appearance properties that are requested.</param>
		public void ResolveLabelEditAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
            // Label editing uses the TreeNode role in the InPlaceEdit state, with its own
            // LabelEditAppearance chain in the same four-override order as the node chain.
            UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
            ResolutionOrderInfo resolutionOrderInfo = role != null ? role.GetResolutionOrderInfo() : new Infragistics.Win.AppStyling.ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.AppearanceBeforeControlInfo);
            UIRole uiRole = role != null ? role.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode)) : null;

            // Label edit
            RoleState state = RoleState.InPlaceEdit;
            if (resolutionOrderInfo.UseStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

            // The control-info step walks LabelEditAppearance on the node's Override, on the
            // GetNodesOverride result, on the level override and on the control Override, earliest
            // first.
            if (resolutionOrderInfo.UseControlInfo)
            {
                Override nodesOverride = this.GetNodesOverride();

                if (this.HasOverride && this.Override.HasLabelEditAppearance)
                    this.Override.LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != nodesOverride && nodesOverride.HasLabelEditAppearance)
                    nodesOverride.LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[level].HasLabelEditAppearance)
                    this.owningControl.NodeLevelOverrides[level].LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasLabelEditAppearance)
                    this.owningControl.Override.LabelEditAppearance.MergeData(ref appData, ref requestedProps);
            }

            if (resolutionOrderInfo.UseStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

            // Misc
            AppearancePropFlags flag = AppearancePropFlags.None;
            
            // Edit defaults go in before the node appearance is consulted. An unset BackColor
            // becomes Window and an unset ForeColor becomes WindowText, so the editor is colored
            // like a text box even when the node has its own colors.
            flag = AppearancePropFlags.BackColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.BackColor = SystemColors.Window;
                requestedProps &= ~flag;
            }

            flag = AppearancePropFlags.ForeColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.ForeColor = SystemColors.WindowText;
                requestedProps &= ~flag;
            }

            // Border color prefers the control Appearance's BorderColor when control info is in
            // use and that value is set, copying it directly instead of merging. Otherwise
            // UltraTree.defaultBorderColor is used.
            flag = AppearancePropFlags.BorderColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                if (resolutionOrderInfo.UseControlInfo
                    && null != this.owningControl && this.owningControl.HasAppearance && this.owningControl.Appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appData.BorderColor = this.owningControl.Appearance.BorderColor;
                    requestedProps &= ~flag;
                }

                // Reached only when the control Appearance supplied nothing, because the branch
                // above takes BorderColor off the request once it copies the value.
                if ((requestedProps & flag) == flag)
                {
                    appData.BorderColor = UltraTree.defaultBorderColor;
                    requestedProps &= ~flag;
                }
            }

            flag = AppearancePropFlags.BorderColor3DBase;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~flag;
            }

            // BackColor, ForeColor, BorderColor and BorderColor3DBase were all settled above
            // whenever they were requested. The node appearance chain can therefore only add the
            // remaining properties here, such as Image.
            if (resolutionOrderInfo.UseControlInfo)
                this.ResolveStatelessNodeAppearance(ref appData, ref requestedProps);

            // Placed after the node chain, so a gradient style from a node appearance is still
            // taken; only when none is set does it become None.
            flag = AppearancePropFlags.BackGradientStyle;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.BackGradientStyle = GradientStyle.None;
                requestedProps &= ~flag;
            }

            // The control Appearance comes last among the sources, and only for orders that use
            // control info.
            if (resolutionOrderInfo.UseControlInfo)
            {
                if (null != this.owningControl && this.owningControl.HasAppearance)
                    this.owningControl.Appearance.MergeData(ref appData, ref requestedProps);
            }

            flag = AppearancePropFlags.ForeColor;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.ForeColor = SystemColors.ControlText;
                requestedProps &= ~flag;
            }

            // Alignment defaults match the node body: text and image left-aligned and vertically
            // centered.
            flag = AppearancePropFlags.TextHAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.TextHAlign = HAlign.Left;
                requestedProps &= ~flag;
            }

            flag = AppearancePropFlags.TextVAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.TextVAlign = VAlign.Middle;
                requestedProps &= ~flag;
            }

            flag = AppearancePropFlags.ImageHAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps &= ~flag;
            }

            flag = AppearancePropFlags.ImageVAlign;
            if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps &= ~flag;
            }
		}
		#endregion // ResolveLabelEditAppearance

		#region ResolveExpansionIndicatorAppearance

		/// <summary>
		/// Resolves the expander glyph with the TreeNodeExpansionIndicator role. The states run
		/// expanded-and-hot-tracked, hot-tracked, expanded, then normal. In each state, the
		/// control-info step only supplies the matching resolved image from the owning control, and
		/// only while Image is still requested and that image is not null. For example, an expanded
		/// node under the mouse with all images set takes
		/// ExpansionIndicatorImageExpandedHotTrackedResolved, and the later image steps find Image
		/// already taken.
		/// </summary>
		internal void ResolveExpansionIndicatorAppearance(
			ref AppearanceData	appData, 
			ref AppearancePropFlags requestedProps,
			bool				isMouseOver
			)
		{
			// Returns at once when nothing is requested, which also skips the alpha settings
			// below.
			if (requestedProps == AppearancePropFlags.None)
				return;

			UltraTreeRole role = this.owningControl != null ? this.owningControl.ComponentRole as UltraTreeRole : null;
            ResolutionOrderInfo resolutionOrderInfo = role != null ? role.GetResolutionOrderInfo() : new Infragistics.Win.AppStyling.ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.AppearanceBeforeControlInfo);
            UIRole uiRole = role != null ? role.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNodeExpansionIndicator)) : null;

			// Expansion is read from the node itself, while hot tracking comes only from the
			// caller's isMouseOver.
			bool isExpanded = this.Expanded;
			bool isHotTracking = isMouseOver;

			// Hot tracked
			if (isExpanded && isHotTracking)
			{
                RoleState state = RoleState.ExpandedHotTracked;

                if (resolutionOrderInfo.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                if (this.owningControl != null && resolutionOrderInfo.UseControlInfo && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image image = this.owningControl.ExpansionIndicatorImageExpandedHotTrackedResolved;
                    if (null != image)
                    {
                        appData.Image = image;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (resolutionOrderInfo.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}

			// This block also runs for an expanded node under the mouse, so its styling fills
			// whatever the expanded-hot-tracked block left. Its image is the collapsed hot-tracked
			// one, which is only used when the expanded hot-tracked image was null.
			if (isHotTracking)
			{
                RoleState state = RoleState.HotTracked;

                if (resolutionOrderInfo.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                if (this.owningControl != null && resolutionOrderInfo.UseControlInfo && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image image = this.owningControl.ExpansionIndicatorImageCollapsedHotTrackedResolved;
                    if (null != image)
                    {
                        appData.Image = image;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (resolutionOrderInfo.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}


			// Runs for every expanded node, under the mouse or not, after both hot-tracked blocks.
			if (isExpanded)
			{
                RoleState state = RoleState.Expanded;

                if (resolutionOrderInfo.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);

                if (this.owningControl != null && resolutionOrderInfo.UseControlInfo && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image image = this.owningControl.ExpansionIndicatorImageExpandedResolved;
                    if (null != image)
                    {
                        appData.Image = image;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (resolutionOrderInfo.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(uiRole, state, ref appData, ref requestedProps);
			}

			#region FadingExpansionIndicatorImage
			// If animating set the alpha level
            if (this.owningControl != null)
                appData.AlphaLevel = this.owningControl.expansionIndicatorAlpha;

            // if fully transparent, set alpha of image to Transparent. 
            // We can't set it to 0 directly in alphalevel because alpha level is in the range from 50 t0 255
            if (this.owningControl != null && this.owningControl.expansionIndicatorAlpha == 0)
            {
                appData.ImageAlpha = Alpha.Transparent;
                appData.ForegroundAlpha = Alpha.Transparent;
                appData.BorderAlpha = Alpha.Transparent;
                appData.ThemedElementAlpha = Alpha.Transparent;
            }
			#endregion // FadingExpansionIndicatorImage


			// Normal
            RoleState normalState = RoleState.Normal;
			// Without an owning control, the UltraTree defaults are used for the indicator color,
			// the connector color and the connector style.
			Color expansionIndicatorColorResolved	= this.owningControl != null ? this.owningControl.ExpansionIndicatorColorResolved	: UltraTree.defaultExpansionIndicatorColor;
			Color nodeConnectorColorResolved		= this.owningControl != null ? this.owningControl.NodeConnectorColorResolved		: UltraTree.defaultNodeConnectorColor;
			NodeConnectorStyle nodeConnectorStyleResolved = this.owningControl != null ? this.owningControl.NodeConnectorStyleResolved : UltraTree.defaultNodeConnectorStyle;

			// These two calls run ahead of the normal-state styling pass. For a plain node, the
			// indicator color (when not empty) and the connector-derived border color therefore
			// win over normal-state styling in every resolution order.
			this.ResolveExpansionIndicatorForeColor(ref appData, ref requestedProps, expansionIndicatorColorResolved);

			this.ResolveExpansionIndicatorBorderColor(ref appData, ref requestedProps, nodeConnectorColorResolved, nodeConnectorStyleResolved);

            if (resolutionOrderInfo.UseStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, normalState, ref appData, ref requestedProps);

			#region OnGetExpansionIndicatorAppearance
            AppearancePropFlags flag = AppearancePropFlags.None;

            if (resolutionOrderInfo.UseControlInfo)
            {

                #region CollapsedImage
                // The collapsed image is only looked up in the normal step, because no earlier
                // state covers a collapsed node that is not under the mouse.
                if (isExpanded == false && this.owningControl != null && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image image = this.owningControl.ExpansionIndicatorImageCollapsedResolved;
                    if (null != image)
                    {
                        appData.Image = image;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }
                #endregion // CollapsedImage


                // Only the foreground subset of the request is offered to the node's
                // NodeAppearance chain, on a copy. The two lines after put back just those flags
                // from the subset that the chain left unresolved. For example, if nodeProps held
                // two flags and the chain supplied one, requestedProps keeps only the other. Flags
                // outside the subset are untouched and never reach the node chain.
                AppearancePropFlags nodeProps = requestedProps & ApplicationStylingUtilities.ForegroundPropFlags;
                AppearancePropFlags resolvedNodeProps = nodeProps;
                this.ResolveStatelessNodeAppearance(ref appData, ref resolvedNodeProps);

                requestedProps &= ~nodeProps;
                requestedProps |= resolvedNodeProps & nodeProps;
            }

			#endregion // OnGetExpansionIndicatorAppearance

            if (resolutionOrderInfo.UseStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(uiRole, normalState, ref appData, ref requestedProps);

			#region MissingBackColor

			// An unset indicator background is Transparent, so the row behind the glyph shows
			// through.
			flag = AppearancePropFlags.BackColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.BackColor = Color.Transparent;
				requestedProps &= ~flag;
			}

			#endregion MissingBackColor

			#region MissingForeColor

			// ForeColor falls back to the control Appearance, merged with a request of ForeColor
			// alone so that no other control property is copied in. The flag comes off
			// requestedProps only if that merge cleared it.
			flag = AppearancePropFlags.ForeColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				if (null != this.owningControl && this.owningControl.HasAppearance && this.owningControl.Appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					AppearancePropFlags requested = AppearancePropFlags.ForeColor;
					this.owningControl.Appearance.MergeData(ref appData, ref requested);
					if (requested == AppearancePropFlags.None)
						requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				// If the color is still unresolved, a node drawn selected in full-row-select mode
				// gets HighlightText to match the highlighted row; every other node gets
				// ControlText.
				if ((requestedProps & flag) == flag)
				{
					if (this.owningControl.IsInFullRowSelectMode && this.ShouldDrawSelected)
						appData.ForeColor = SystemColors.HighlightText;
					else
						appData.ForeColor = SystemColors.ControlText;
				}

				// Cleared in every case, so the caller sees ForeColor as settled.
				requestedProps &= ~flag;
			}

			#endregion MissingForeColor

			#region MissingForeColorDisabled

			flag = AppearancePropFlags.ForeColorDisabled;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~flag;
			}

			#endregion MissingForeColorDisabled
		}

		/// <summary>
		/// An empty resolved color leaves ForeColor requested, for the styling pass and for the
		/// later fallbacks.
		/// </summary>
		private void ResolveExpansionIndicatorForeColor(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			Color expansionIndicatorColorResolved
			)
		{
			AppearancePropFlags flag = AppearancePropFlags.ForeColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag) && !expansionIndicatorColorResolved.IsEmpty)
			{
				appData.ForeColor = expansionIndicatorColorResolved;
				requestedProps &= ~flag;
			}
		}

		/// <summary>
		/// The Inset and Raised connector styles use ControlDark for the glyph border; every other
		/// style uses the connector color itself.
		/// </summary>
		private void ResolveExpansionIndicatorBorderColor(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			Color nodeConnectorColorResolved,
			NodeConnectorStyle nodeConnectorStyleResolved
			)
		{
			AppearancePropFlags flag = AppearancePropFlags.BorderColor;
			if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			{
				if (nodeConnectorStyleResolved == NodeConnectorStyle.Inset || nodeConnectorStyleResolved == NodeConnectorStyle.Raised)
					appData.BorderColor = SystemColors.ControlDark;
				else
					appData.BorderColor = nodeConnectorColorResolved;

				requestedProps &= ~flag;
			}
		}

		#endregion //ResolveExpansionIndicatorAppearance

		#region ResolveActiveNodeAppearance

		/// <summary>
		/// Same four-override order as the stateless chain, but with ActiveNodeAppearance. No
		/// defaults are applied, so an active node with nothing set keeps its flags for the
		/// selected, expanded and normal steps.
		/// </summary>
		internal void ResolveActiveNodeAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Override nodesOverride = this.GetNodesOverride();

			if ( this.HasOverride && this.Override.HasActiveNodeAppearance )
				this.Override.ActiveNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != nodesOverride && nodesOverride.HasActiveNodeAppearance )
				nodesOverride.ActiveNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride(level) && this.owningControl.NodeLevelOverrides[level].HasActiveNodeAppearance )
				this.owningControl.NodeLevelOverrides[level].ActiveNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasActiveNodeAppearance )
				this.owningControl.Override.ActiveNodeAppearance.MergeData(ref appData, ref requestedProps);
		}
		#endregion // ResolveActiveNodeAppearance

		#region ResolveSelectedNodeAppearance

		/// <summary>
		/// Walks SelectedNodeAppearance in the same four-override order, then adds highlight
		/// defaults chosen by display style.
		/// </summary>
		internal void ResolveSelectedNodeAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			Override nodesOverride = this.GetNodesOverride();

			if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
				this.Override.SelectedNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != nodesOverride && nodesOverride.HasSelectedNodeAppearance )
				nodesOverride.SelectedNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride(level) && this.owningControl.NodeLevelOverrides[level].HasSelectedNodeAppearance )
				this.owningControl.NodeLevelOverrides[level].SelectedNodeAppearance.MergeData(ref appData, ref requestedProps);

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance )
				this.owningControl.Override.SelectedNodeAppearance.MergeData(ref appData, ref requestedProps);


			#region Misc
			AppearancePropFlags flag = AppearancePropFlags.None;
			// The display style is read from Control; when there is no control, it counts as
			// Standard.
			UltraTreeDisplayStyle displayStyle = this.Control != null ? 
				this.Control.DisplayStyleResolved : 
				UltraTreeDisplayStyle.Standard;

            // Only Standard and WindowsVista get selection defaults here; any other display style
            // leaves the remaining flags for the later steps.
            switch (displayStyle)
            {
                // Standard style uses the system highlight pair, so a selected node without its
                // own colors looks like a selected item in a standard list.
                case UltraTreeDisplayStyle.Standard:
			        flag = AppearancePropFlags.BackColor;
			        if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			        {
				        appData.BackColor = SystemColors.Highlight;
				        requestedProps &= ~flag;
			        }

			        flag = AppearancePropFlags.ForeColor;
			        if ((requestedProps & flag) == flag && !appData.HasPropertyBeenSet(flag))
			        {
				        appData.ForeColor = SystemColors.HighlightText;
				        requestedProps &= ~flag;
			        }
                    break;
                case UltraTreeDisplayStyle.WindowsVista:
                    {
                        // Vista colors depend on whether the control contains focus. A focused
                        // tree uses the TreeNodeSelected colors and an unfocused one uses the
                        // NoFocus variants, so the selection dims when focus leaves the tree.
                        bool focused = this.Control.ContainsFocus;

                        // BackColor
                        if ((AppearancePropFlags.BackColor & requestedProps) != AppearancePropFlags.None
                            && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            if (focused)
                                appData.BackColor = WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorLight;
                            else
                                appData.BackColor = WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBackColorLight;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        // BackColor2
                        if ((AppearancePropFlags.BackColor2 & requestedProps) != AppearancePropFlags.None
                            && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                        {
                            if (focused)
                                appData.BackColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorDark;
                            else
                                appData.BackColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBackColorDark;

                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }

                        // BackGradientStyle
                        if ((AppearancePropFlags.BackGradientStyle & requestedProps) != AppearancePropFlags.None
                            && !appData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                        {
                            // A vertical gradient blends BackColor, the light color, with
                            // BackColor2, the dark one, each chosen above.
                            appData.BackGradientStyle = GradientStyle.Vertical;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

                        // BorderColor
                        if ((AppearancePropFlags.BorderColor & requestedProps) != AppearancePropFlags.None
                            && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            if (focused)
                                appData.BorderColor = WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorOuter;
                            else
                                appData.BorderColor = WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBorderColorOuter;

                            // BorderColor takes the outer color and BorderColor2 takes the inner
                            // one, giving the selected node a two-tone outline.
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }

                        // BorderColor2
                        if ((AppearancePropFlags.BorderColor2 & requestedProps) != AppearancePropFlags.None
                            && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                        {
                            if (focused)
                                appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorInner;
                            else
                                appData.BorderColor2 = WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBorderColorInner;

                            requestedProps &= ~AppearancePropFlags.BorderColor2;
                        }
                        break;
                    }
            }

			#endregion // Misc
		}
		#endregion // ResolveSelectedNodeAppearance
        #endregion //Internal Methods
    }
}
