/*
 * Lets the user pick an open-channel flow formula from a sorted drop-down, hosts the matching
 * parameter sub-panel, and shows an optional estimation panel. LoadFromSettings selects the stored
 * formula with change handling suppressed, then rebuilds the sub-panel from the device settings.
 * Later selection changes rebuild the sub-panel from the previous panel's configuration, so values
 * already entered carry over to the new formula. ValidateAndSaveToSettings writes the chosen
 * formula, hands off to the sub-panel and then the validation panel, and finally asks the user to
 * confirm when flow-related I/O functions are available without a formula. The combo is filled
 * only on Load, so LoadFromSettings called before Load finds no item to select.
 */
using System;
using System.Windows.Forms;

using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public partial class ChannelFlowPanel : UserControl
	{
		#region Fields

		/// <summary>
		/// A formula instance kept apart from the one given to the sub-panel. UpdateValidationPanel
		/// fills it from the sub-panel's configuration to decide on estimation. It is null while a
		/// formula switch is in progress.
		/// </summary>
		private FlowFormulaBase localFormula;
		/// <summary>
		/// Nonzero while LoadFromSettings selects an item, so the resulting SelectedIndexChanged
		/// does not trigger a rebuild of its own. A counter rather than a flag allows nesting.
		/// </summary>
		private int preventUpdate;
		/// <summary>
		/// Taken from the panel visitor for the current formula. The validation panel appears only
		/// when this is true and the formula can estimate flow.
		/// </summary>
		private bool displayEstimation;
		
		#endregion

		#region Constructor

		public ChannelFlowPanel()
		{
			InitializeComponent();
        }

		#endregion


		#region Properties

		/// <summary>
		/// Must be set before loading or validating, because settings, product function checks and
		/// sub-panel creation all read it.
		/// </summary>
		public DeviceConfiguration Context { get; set; }

		#endregion

		#region Public methods

        public static bool CanUseLevelForChannelFlow(DeviceConfiguration context)
        {
            bool tmp;
            return CanUseLevelForChannelFlow(context, out tmp);
        }

        /// <summary>
        /// Returns true when the product offers the Level function. The one exception is a product
        /// that supports open-channel flow and has a Volucalc configuration whose main algorithm is
        /// PumpCurves or VolumetricWithLevel: then requireOverflow becomes true, and the result is
        /// false unless analog overflow is on. Example: Level available, PumpCurves, AnalogOverflow
        /// false gives requireOverflow true and a result of false.
        /// </summary>
        public static bool CanUseLevelForChannelFlow(DeviceConfiguration context, out bool requireOverflow)
        {
            requireOverflow = false;
            var productDescription = context.SelectedProduct;

            var result = productDescription.IsFunctionAvailable(FunctionCode.Level);

            var volucalcConfiguration = context.VolucalcConfiguration;
            if (result && productDescription.SupportFeatures(Project.Products.DeviceFeatures.OpenChannelFlow) && volucalcConfiguration != null)
            {
                var mainAlgorithm = volucalcConfiguration.MainAlgorithm;
                if (mainAlgorithm == FlowAlgorithm.PumpCurves ||
                    mainAlgorithm == FlowAlgorithm.VolumetricWithLevel)
                {
                    requireOverflow = true;
                }
                if (requireOverflow && !context.dSettings.openChannelFlowSettings.AnalogOverflow)
                {
                    result = false;
                }
            }
            return result;
        }

        public void LoadFromSettings(ref OpenChannelFlowSettings openChannelFlowSettings)
		{
			++preventUpdate;

			try
			{
				SelectComboItem(openChannelFlowSettings.flowFormulaID);
                // With loading true, the new sub-panel reads its values from the device settings,
                // and the old panel's unsaved edits are discarded.
                UpdateControlsForSelectedFormula(loading: true);
			}
			finally
			{
                --preventUpdate;
			}
				
		}

		/// <summary>
		/// Returns false as soon as a check fails or the user declines a confirmation. Fields
		/// written before that point stay written. With validate false, no message boxes appear and
		/// only saving happens.
		/// </summary>
		public bool ValidateAndSaveToSettings(ref OpenChannelFlowSettings openChannelFlowSettings, bool validate)
		{
			FlowFormulaItem item = comboBoxFlowFormula.SelectedItem as FlowFormulaItem;

            // Parameters are reset on every call, so only the current sub-panel's values end up in
            // the settings.
            openChannelFlowSettings.flowParameters = new OpenChannelFlowParameters();
			bool levelRequired = false;

            if (item != null)
			{
				openChannelFlowSettings.flowFormulaID = item.Formula;
                // True for Measured too, although IsLevelRequired treats Measured as needing no
                // level. Measured therefore skips the level check and the generic-flow
                // confirmations, but still gets the conditional-flow confirmation below.
                levelRequired = item.Formula != FlowFormulaId.None;

                if (validate && IsLevelRequired(item.Formula))
                {
                    string errorMessage = null;
                    // The first message covers a product without a Level function. The second
                    // covers a product that has Level but where CanUseLevelForChannelFlow rejects
                    // it for lack of analog overflow.
                    if (!this.Context.SelectedProduct.IsFunctionAvailable(FunctionCode.Level))
                    {
                        errorMessage = TelveTiaResources.WarningFormulaRequiresLevelInput;
                    }
                    else if (!CanUseLevelForChannelFlow(this.Context))
                    {
                        errorMessage = TelveTiaResources.WarningFormulaRequiresAnalogOverflowLevel;
                    }
                    if (errorMessage != null)
                    {
                        MessageBox.Show(this.ParentForm, errorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                FlowFormulaBasePanel currentFlowFormulaPanel = GetCurrentFlowFormulaPanel();
                // The sub-panel is checked before the validation panel, and the first failure
                // stops the save.
                if (currentFlowFormulaPanel != null && !currentFlowFormulaPanel.ValidateAndSaveToSettings(ref openChannelFlowSettings, validate))
                {
                    return false;
                }

                if (!this.flowValidationPanel.ValidateAndSaveToSettings(ref openChannelFlowSettings, validate))
                {
                    return false;
                }
            }

            if (validate)
            {
                // When no item is selected, levelRequired stays false, so item.Formula is never
                // evaluated. This confirmation applies to no selection, None and Measured.
                if (levelRequired == false || item.Formula == FlowFormulaId.Measured)
                {
                    if (!ValidateIOFunctionsWithoutFormula(TelveTiaResources.ConfirmConditionalFlowWithoutChannelFlow, FunctionCode.DigitalInPreventFlowComputation))
                    {
                        return false;
                    }
                }
            }

            // Only for no selection or None. The output prompt comes first, then the input prompt,
            // and declining either one aborts the save.
            if (validate && !levelRequired)
            {
                if (!ValidateIOFunctionsWithoutFormula(TelveTiaResources.ConfirmGenericFlowOutputWithoutChannelFlow, FunctionCode.GenericFlow, FunctionCode.PulseOutVolumeGeneric))
                {
                    return false;
                }
                if (!ValidateIOFunctionsWithoutFormula(TelveTiaResources.ConfirmGenericFlowInputWithoutChannelFlow, FunctionCode.MeasuredFlowGeneric, FunctionCode.MeasuredVolumeGeneric))
                {
                    return false;
                }
            }
            return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds one item per FlowFormulaId value. Because the combo is Sorted, the display order
		/// follows the localized names, not enum order. A second call would add duplicate items.
		/// </summary>
		private void FillFlowFormulaCombo()
		{
			Array formulaIds = Enum.GetValues(typeof(FlowFormulaId));

			FlowFormulaItem[] formulaItems = new FlowFormulaItem[formulaIds.Length];
			int i = 0;
			foreach (FlowFormulaId formulaId in formulaIds)
			{
				formulaItems[i] = new FlowFormulaItem(formulaId);
				++i;
			}
			comboBoxFlowFormula.Items.AddRange(formulaItems);
		}

        private void FlowFormulaPanel_OnParameterChanged(object sender, EventArgs e)
        {
            this.UpdateValidationPanel();
        }

		/// <summary>
		/// Combo entry whose display text is looked up from FlowFormulaResources by the enum name
		/// and cached. A missing resource yields null and is looked up again on the next access.
		/// </summary>
		private class FlowFormulaItem
		{
			#region Fields

			private string name;

			#endregion

			#region Properties

			public FlowFormulaId Formula { get; private set; }

			public string Name
			{
				get
				{
					if (name == null)
					{
						name = FlowFormulaResources.ResourceManager.GetString(Formula.ToString());
					}
					return name;
				}
			}

			#endregion

			#region Constructor

			public FlowFormulaItem(FlowFormulaId formula)
			{
				Formula = formula;
			}
			#endregion

			#region ToString

			public override string ToString()
			{
				return Name;
			}
			#endregion

		}

        /// <summary>
        /// Loading: the formula is filled from the device settings, and a fresh configuration is
        /// built from it. A switch with a previous configuration: the formula is filled from that
        /// configuration, and the same instance is returned, so the new panel edits the old object.
        /// Otherwise: a configuration built from the formula's default state.
        /// </summary>
        private OpenChannelFlowConfiguration GetConfigurationFor(FlowFormulaBase formula, OpenChannelFlowConfiguration previousConfiguration, bool loading)
        {
            OpenChannelFlowConfiguration result = null;

            if (loading)
            {
                LoadFromSettingsVisitor visitor = new LoadFromSettingsVisitor(Context);
                formula.Accept(visitor);
            }
            else if (previousConfiguration != null)
            {
                LoadFromConfigurationVisitor visitor = new LoadFromConfigurationVisitor(previousConfiguration);
                formula.Accept(visitor);
                result = previousConfiguration;
            }

            if (result == null)
            {
                GetConfigurationVisitor visitor = new GetConfigurationVisitor(false);
                formula.Accept(visitor);
                result = visitor.Configuration;
            }

            return result;
        }

		private FlowFormulaBasePanel GetCurrentFlowFormulaPanel()
		{
			// Only the first child counts, because UpdatePanelControl keeps at most one.
			return panelOverflowParameters.Controls.Count > 0 ? panelOverflowParameters.Controls[0] as FlowFormulaBasePanel : null;
		}

		/// <summary>
		/// None and Measured need no level input; every other formula does.
		/// </summary>
		private bool IsLevelRequired(FlowFormulaId flowFormulaId)
		{
			if (flowFormulaId == FlowFormulaId.None
                || flowFormulaId == FlowFormulaId.Measured)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A linear search by enum value is needed because sorting breaks the link between index
		/// and enum order. With no match, the selection is left unchanged.
		/// </summary>
		private void SelectComboItem(FlowFormulaId formulaId)
		{
			ComboBox.ObjectCollection items = comboBoxFlowFormula.Items;
			for (int index = 0; index != items.Count; ++index)
			{
				FlowFormulaItem item = items[index] as FlowFormulaItem;
				if (item != null && item.Formula == formulaId)
				{
					comboBoxFlowFormula.SelectedIndex = index;
					break;
				}
			}
		}

		/// <summary>
		/// The order matters here. First the old panel's edits are saved into its configuration
		/// (this is skipped when loading, where settings take over). The old panel is then
		/// unsubscribed before UpdatePanelControl disposes it. The new formula's configuration is
		/// derived, and only afterwards is the new panel created, loaded and subscribed.
		/// </summary>
		private void UpdateControlsForSelectedFormula(bool loading = false)
		{
            OpenChannelFlowConfiguration oldConfiguration = null;

            FlowFormulaBasePanel oldPanel = GetCurrentFlowFormulaPanel();
            if (oldPanel != null)
            {
                if (!loading)
                {
                    oldPanel.SaveToCurrentFlowConfiguration();
                }
                oldConfiguration = oldPanel.CurrentFlowConfiguration;
                var oldFormula = this.localFormula;
                if (oldFormula != null)
                {
                    // Captures a local copy of the old formula, because the field is cleared and
                    // replaced below. The action stays attached only while GetConfigurationFor
                    // runs and is removed right after.
                    oldConfiguration.UpdateFormulaAction = (config) => UpdateFormulaInConfiguration(oldFormula, config);
                }
                oldPanel.OnParameterChanged -= this.FlowFormulaPanel_OnParameterChanged;
            }

			FlowFormulaItem item = comboBoxFlowFormula.SelectedItem as FlowFormulaItem;
			if (item != null)
			{
                FlowFormulaBase formulaBase = FlowFormulaFactory.Create(item.Formula);
                OpenChannelFlowConfiguration newConfiguration = GetConfigurationFor(formulaBase, oldConfiguration, loading);

                if (oldConfiguration != null)
                {
                    oldConfiguration.UpdateFormulaAction = null;
                }

                var panelVisitor = new CreateFlowFormulaPanelVisitor();
                formulaBase.Accept(panelVisitor);
                // Cleared so that parameter events raised while the new panel loads leave the
                // validation panel hidden. A fresh instance is assigned after loading, followed by
                // a single refresh.
                this.localFormula = null;

				displayEstimation = panelVisitor.DisplayEstimationPanel;

				panelOverflowParameters.SuspendLayout();

				try
				{
					// May return null for a formula without parameters, in which case
					// UpdatePanelControl just removes the old panel.
					FlowFormulaBasePanel newPanel = panelVisitor.CreatePanel(this.Context);

					UpdatePanelControl(newPanel);

					if (newPanel != null)
					{
						newPanel.Image = panelVisitor.Image;

                        newPanel.OnParameterChanged += this.FlowFormulaPanel_OnParameterChanged;
                        newPanel.LoadFromSettings(formulaBase, newConfiguration, loading);
					}

					tableLayoutPanelOverflowComputationWarning.Visible = Context.dSettings.openChannelFlowSettings.AnalogOverflow && panelVisitor.DisplayOverflowWarning;

                    this.localFormula = FlowFormulaFactory.Create(item.Formula);
                    UpdateValidationPanel();
				}
				finally
				{
					panelOverflowParameters.ResumeLayout();
				}
			}
            else
            {
                UpdateValidationPanel();
            }
        }

        /// <summary>
        /// Round-trips the old formula through the configuration: loads it, regenerates a
        /// configuration, and copies back only the standard parameters and polynomial coefficients.
        /// All other configuration fields stay as they were.
        /// </summary>
        private void UpdateFormulaInConfiguration(FlowFormulaBase formulaToUpdate, OpenChannelFlowConfiguration configuration)
        {
            if (formulaToUpdate != null)
            {
                var loadVisitor = new LoadFromConfigurationVisitor(configuration);
                formulaToUpdate.Accept(loadVisitor);
                var getVisitor = new GetConfigurationVisitor(true);
                formulaToUpdate.Accept(getVisitor);
                configuration.StandardFormulaParameters = getVisitor.Configuration.StandardFormulaParameters;
                configuration.PolynomialFormulaCoefficients = getVisitor.Configuration.PolynomialFormulaCoefficients;
            }
        }

        private void UpdatePanelControl(FlowFormulaBasePanel newPanel)
		{
			int controlsToRemove = 0;
	        if (newPanel != null)
	        {
                // Extends the panel 3 pixels past each edge of the host; a 200x100 host gives
                // bounds (-3, -3, 206, 106). Anchoring on all sides keeps that fit on resize.
                newPanel.SetBounds(-3, -3, this.panelOverflowParameters.Width + 6, this.panelOverflowParameters.Height + 6);
                newPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		        panelOverflowParameters.Controls.Add(newPanel);
		        ++controlsToRemove;
	        }
	        // The new panel is appended, so older children sit at index 0. They are removed and
	        // disposed from the front until the count in controlsToRemove is left: one if a panel
	        // was added, otherwise zero.
	        while (panelOverflowParameters.Controls.Count > controlsToRemove)
            {
		        Control oldControl = panelOverflowParameters.Controls[0];
		        panelOverflowParameters.Controls.RemoveAt(0);
		        oldControl.Dispose();
            }
        }

        /// <summary>
        /// Runs after every sub-panel parameter change as well as after a formula switch. When the
        /// formula or sub-panel is missing, or estimation does not apply, the panel is hidden.
        /// </summary>
        private void UpdateValidationPanel()
        {
            bool displayValidationPanel = false;
            if (this.localFormula != null)
            {
                FlowFormulaBasePanel oldPanel = GetCurrentFlowFormulaPanel();
                if (oldPanel != null)
                {
                    var loadVisitor = new LoadFromConfigurationVisitor(oldPanel.CurrentFlowConfiguration);
                    this.localFormula.Accept(loadVisitor);

                    if (displayEstimation && localFormula.CanEstimateFlow)
                    {
                        displayValidationPanel = true;

                        this.flowValidationPanel.SetFormula(this.Context, this.localFormula);
                    }
                }
            }
            this.flowValidationPanel.Visible = displayValidationPanel;
        }

        /// <summary>
        /// Returns true without asking when none of the given functions is available on the
        /// product. Otherwise a Yes/No warning is shown with No as the default, and only Yes lets
        /// the caller continue.
        /// </summary>
        private bool ValidateIOFunctionsWithoutFormula(string message, params FunctionCode[] functionsToTest)
        {
            bool validityFailed = false;

            AbstractDevicesFeatures productDescription = this.Context.SelectedProduct;
            foreach (FunctionCode functionCode in functionsToTest)
            {
                if (productDescription.IsFunctionAvailable(functionCode))
                {
                    validityFailed = true;
                    break;
                }
            }

            if (validityFailed)
            {
                DialogResult result = MessageBox.Show(this.ParentForm, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Events

        private void comboBoxFlowFormula_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				UpdateControlsForSelectedFormula();
			}
        }

		/// <summary>
		/// The combo is filled only at run time, never in the designer.
		/// </summary>
		private void ChannelFlowPanel_Load(object sender, EventArgs e)
		{
            if (this.DesignMode)
            {
                return;
            }
			FillFlowFormulaCombo();
		}

		#endregion
	}
}
