/*
 * Copies the device's stored open-channel flow parameters onto a flow formula object, with one
 * Visit overload for each formula type, picked when a formula accepts this visitor. Every value
 * comes from context.dSettings.openChannelFlowSettings.flowParameters. Its generic slots
 * parameter1 to parameter5 mean different things for each formula: parameter1 is a width, a pipe
 * diameter, a notch angle or a table size. Flume formulas are not set directly. Instead, a
 * temporary OpenChannelFlowConfiguration is built and passed to LoadFromConfigurationVisitor.
 * Measured and None formulas are left unchanged.
 */
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;

namespace BriraRa.Project.Flow
{
	public class LoadFromSettingsVisitor : IFlowFormulaVisitor
	{
		/// <summary>
		/// Source of every value set on a formula; the helpers below only read from it.
		/// </summary>
		private DeviceConfiguration context;

		public LoadFromSettingsVisitor(DeviceConfiguration context)
		{
			this.context = context;
		}

		public void Visit(FlowFormulaCaliforniaPipe element)
		{
			element.PipeDiameter = GetWidthParameter();
		}

		public void Visit(FlowFormulaCipollettiWeir element)
		{
			element.Width = GetWidthParameter();
		}

		public void Visit(FlowFormulaContractedRectangularWeir element)
		{
			element.Width = GetWidthParameter();
		}

		public void Visit(FlowFormulaLeopoldLagco element)
		{
			UpdateFlumeConfigurationFromSettings(element);
		}

		public void Visit(FlowFormulaLookUpTable element)
		{
			// The stored double is truncated toward zero by the cast, so 12.9 gives a table size
			// of 12.
			element.LookUpTableSize = (int)context.dSettings.openChannelFlowSettings.flowParameters.parameter1;
		}

		public void Visit(FlowFormulaManningOpenChannel element)
		{
			VisitManningOpenChannel(element, ref context.dSettings.openChannelFlowSettings.flowParameters);
		}

		public void Visit(FlowFormulaManningPipe element)
		{
			VisitManningPipe(element, ref context.dSettings.openChannelFlowSettings.flowParameters);
		}

		public void Visit(FlowFormulaMeasured element)
		{
		}

		public void Visit(FlowFormulaNone element)
		{
		}

		public void Visit(FlowFormulaPalmerBowlus element)
		{
			UpdateFlumeConfigurationFromSettings(element);
		}

		public void Visit(FlowFormulaParshall element)
		{
			UpdateFlumeConfigurationFromSettings(element);
		}

		public void Visit(FlowFormulaPolynomial element)
		{
			InitializeFormulaFromParameters(element, ref context.dSettings.openChannelFlowSettings.flowParameters);
		}

		public void Visit(FlowFormulaStandard element)
		{
			InitializeFormulaFromParameters(element, ref context.dSettings.openChannelFlowSettings.flowParameters);
		}

		public void Visit(FlowFormulaSuppressedRectangularWeir element)
		{
			element.Width = GetWidthParameter();
		}

		public void Visit(FlowFormulaVNotchWeir element)
		{
			element.AngleInDegrees = GetVNotchAngleParameter();
		}

		/// <summary>
		/// Reads the same slot as GetWidthParameter; only the meaning given to parameter1 differs.
		/// </summary>
		private double GetVNotchAngleParameter()
		{
			return context.dSettings.openChannelFlowSettings.flowParameters.parameter1;
		}

		private double GetWidthParameter()
		{
			return context.dSettings.openChannelFlowSettings.flowParameters.parameter1;
		}

		private void InitializeFormulaFromParameters(FlowFormulaPolynomial element, ref OpenChannelFlowParameters openChannelFlowParameters)
		{
			// The four coefficients are declared to be in SI length and flow units, so the stored
			// values are taken as already being in those units.
			element.SetCoefficients(openChannelFlowParameters.parameter1, openChannelFlowParameters.parameter2, openChannelFlowParameters.parameter3, openChannelFlowParameters.parameter4,
				LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit);
	    }

		private void InitializeFormulaFromParameters(FlowFormulaStandard element, ref OpenChannelFlowParameters openChannelFlowParameters)
		{
			element.SetParameters(openChannelFlowParameters.parameter1, openChannelFlowParameters.parameter2, openChannelFlowParameters.parameter3, openChannelFlowParameters.parameter4,
				LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit);
		}

		private void NotImplemented()
		{
		}

		private void UpdateFlumeConfigurationFromSettings(FlowFormulaPredefinedFlumeBase element)
		{
			var flowConfiguration = new OpenChannelFlowConfiguration();
			// The width is tagged with the flume's own width unit, taken from its
			// PredefinedFlumesVisitor, not SI, so parameter1 is read as being in that unit.
			flowConfiguration.SetChannelWidth(context.dSettings.openChannelFlowSettings.flowParameters.parameter1, element.PredefinedFlumesVisitor.WidthUnit);
			UpdateFormulaFromConfiguration(element, flowConfiguration);
		}

		private void UpdateFormulaFromConfiguration(FlowFormulaBase element, OpenChannelFlowConfiguration flowConfiguration)
		{
			// A fresh configuration visitor is made per call, so the flume loads from a
			// configuration that holds only the channel width.
			var loadFromConfigurationVisitor = new LoadFromConfigurationVisitor(flowConfiguration);
			element.Accept(loadFromConfigurationVisitor);
		}

		private void VisitManningOpenChannel(FlowFormulaManningOpenChannel element, ref OpenChannelFlowParameters openChannelFlowParameters)
		{
			element.BottomWidth = openChannelFlowParameters.parameter1;
			element.ManningCoefficient = openChannelFlowParameters.parameter2;
			// The cast through int truncates, so a stored 2.7 selects enum value 2.
			element.ManningCoefficientId = (ManningCoefficientId)(int)openChannelFlowParameters.parameter3;
			element.ChannelSlope = openChannelFlowParameters.parameter4;
			// Only the open-channel Manning formula reads parameter5; the pipe variant below reads
			// four slots.
			element.ChannelSideAngle = openChannelFlowParameters.parameter5;
		}

		private void VisitManningPipe(FlowFormulaManningPipe element, ref OpenChannelFlowParameters openChannelFlowParameters)
		{
			element.PipeDiameter = openChannelFlowParameters.parameter1;
			element.ManningCoefficient = openChannelFlowParameters.parameter2;
			element.ManningCoefficientId = (ManningCoefficientId)(int)openChannelFlowParameters.parameter3;
			element.PipeSlope = openChannelFlowParameters.parameter4;
		}
	}
}
