namespace BriraRa.BraveTia.Configurator.VolumetricFlow {
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using BriraRa.Common.Units;
    using BriraRa.Project.Configuration;
    using BriraRa.Project.VolumetricFlow;

    class FlowFormulasValidationHelper {
        const double maximumVolumeTolerance = 0.1; // volume difference tolerated between two conjunct formulas 
        const double requiredDistanceBetweenFormulas = 0.0001; // length

        DeviceConfiguration context;
        VolumeFormulaEntries data;
        IWin32Window owner;
        UnitManager unitManager;

        Tuple<double, double> levelSensorRange;

        public FlowFormulasValidationHelper(DeviceConfiguration context, VolumeFormulaEntries data, IWin32Window owner) {
            this.context = context;
            this.data = data.IsUsingRelativeFormulas ? data.MakeAbsolute() : data;
            this.owner = owner;
            this.unitManager = context.UnitManager;
        }

        public bool ValidateFormulas(out bool focusOnGrid, out VolumeFormulaEntry entryToSelect) {
            bool valid = true;
            focusOnGrid = true;
            entryToSelect = null;

            if (data.Entries.Count == 0) {
                MessageBox.Show(owner, VolumetricFlowResources.MustHaveVolumeFormula, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                valid = false;
            }

            if (valid) {
                var orderedEntries = data.Entries.OrderBy(x => x.FromLevel);
                var firstEntry = orderedEntries.First();
                if (!firstEntry.FromLevel.HasValue) {
                    MessageBox.Show(owner, VolumetricFlowResources.MustSpecifyFormulaFromLevel, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    entryToSelect = firstEntry;
                    valid = false;
                }

                if (valid) {
                    // traverses all ordered formulas trying to find an invalid condition.
                    double lastValidComputedValue = double.MinValue;
                    VolumeFormulaEntry previousEntry = null;
                    foreach (var entry in orderedEntries) {
                        // validate the entry itself... 
                        if (!ValidateFormulaEntry(entry, previousEntry, ref lastValidComputedValue, out entryToSelect)) {
                            valid = false;
                            break;
                        }

                        previousEntry = entry;
                    }

                    // validate the very last entry until the maximum possible level...
                    if (valid && !ValidateFinalLevelFormula(previousEntry)) {
                        entryToSelect = previousEntry;
                        valid = false;
                    }
                }

                if (valid) {
                    valid = ValidateLevelsRanges(orderedEntries, out entryToSelect);
                }
            }

            return valid;
        }

        Tuple<double, double> LevelSensorRange {
            get {
                if (levelSensorRange == null) {
                    double sensorMinimumLevel, sensorLevelRange;
                    bool all100mA;
                    if (context.FindLevelSensorRange(out sensorMinimumLevel, out sensorLevelRange, out all100mA) && !all100mA) {
                        this.levelSensorRange = Tuple.Create(sensorMinimumLevel, sensorLevelRange);
                    } else {
                        this.levelSensorRange = Tuple.Create(double.MinValue, double.MaxValue);
                    }
                }

                return this.levelSensorRange;
            }
        }

        bool ValidateFinalLevelFormula(VolumeFormulaEntry lastEntry) {
            // compute the maximum level possible for the device, based on spillway overflow, well depth and level sensor range.
            double maximumPossibleLevel = double.MaxValue;

            // analog overflow, if enabled
            if (context.dSettings.openChannelFlowSettings.AnalogOverflow) {
                double overflowLevel = context.dSettings.openChannelFlowSettings.overflowLevel;
                if (overflowLevel < maximumPossibleLevel) {
                    maximumPossibleLevel = overflowLevel;
                }
            }

            // well depth, if specified
            if (context.VolucalcConfiguration.WellDepth.HasValue) {
                double wellDepth = context.VolucalcConfiguration.WellDepth.Value;
                if (wellDepth < maximumPossibleLevel) {
                    maximumPossibleLevel = wellDepth;
                }
            }

            // level sensor range
            if (LevelSensorRange.Item2 < maximumPossibleLevel) {
                maximumPossibleLevel = LevelSensorRange.Item2;
            }

            return ValidateFormulaEntryUpToLevel(lastEntry, maximumPossibleLevel);
        }

        bool ValidateFormulaEntry(VolumeFormulaEntry currentEntry, VolumeFormulaEntry previousEntry, ref double lastValidComputedVolume, out VolumeFormulaEntry entryToSelect) {
            entryToSelect = currentEntry;
            if (previousEntry != null) {
                // checks that a single formula is adequate
                double formulaLimit = currentEntry.FromLevel.Value;  // we are sure here that fromLevel has value, since the entries are ordered.
                if (!ValidateFormulaEntryUpToLevel(previousEntry, formulaLimit)) {
                    entryToSelect = previousEntry;
                    return false;
                }

                // checks that there's a minimum distance between the formulas.
                if ((formulaLimit - previousEntry.FromLevel.Value) < requiredDistanceBetweenFormulas) {
                    WarnWithFormattedLength(VolumetricFlowResources.WarningDistanceBetweenFormulasTooSmall, requiredDistanceBetweenFormulas);
                    return false;
                }

                // checks that the volume grows from this entry to the former. if the formulas have both computed volumes, compare them.
                var thisComputedVolume = currentEntry.ComputeVolumeAtHeight(formulaLimit);
                var previousComputedVolume = previousEntry.ComputeVolumeAtHeight(formulaLimit);

                if (thisComputedVolume.HasValue) {
                    // if both have calculated volumes up to this point, check that they are valid, i.e increasing, and within a tolerance of each other.
                    if (thisComputedVolume.Value <= lastValidComputedVolume) {
                        WarnWithFormattedLength(VolumetricFlowResources.WarningVolumeMustIncreaseWithLevel, formulaLimit);
                        return false;
                    }

                    if (previousComputedVolume.HasValue && Math.Abs(thisComputedVolume.Value - previousComputedVolume.Value) > maximumVolumeTolerance) {
                        WarnWithFormattedLength(VolumetricFlowResources.WarningVolumeDoesNotMatch, formulaLimit);
                        return false;
                    }

                    lastValidComputedVolume = thisComputedVolume.Value;
                } else if (previousComputedVolume.HasValue) {
                    lastValidComputedVolume = previousComputedVolume.Value;
                }
            }

            entryToSelect = null;
            return true;
        }

        bool ValidateFormulaEntryUpToLevel(VolumeFormulaEntry entry, double finalLevel) {
            // checks precondition: either all or none of the parameters are specified.
            int parametersSpecified = 0;
            if (entry.A.HasValue) parametersSpecified++;
            if (entry.B.HasValue) parametersSpecified++;
            if (entry.C.HasValue) parametersSpecified++;
            if (entry.D.HasValue) parametersSpecified++;
            if (parametersSpecified > 0 && parametersSpecified < 4) {
                WarnWithFormattedLength(VolumetricFlowResources.MustSpecifyAllOrNoneParameters, entry.FromLevel.Value);
                return false;
            }

            // checks that the volume increases with the level within the formula's interval.
            if (parametersSpecified == 4) {
                bool valid;
                if (entry.A.Value != 0) {
                    double discriminant;
                    double a = 3 * entry.A.Value;
                    double b = 2 * entry.B.Value;
                    double c = entry.C.Value;

                    discriminant = b * b - 4 * a * c;
                    if (discriminant <= 0) { // the derivative never changes sign
                        valid = entry.A.Value > 0;
                    } else {
                        double sqrtDiscriminant = Math.Sqrt(discriminant);
                        double root1 = (-b + sqrtDiscriminant) / (2 * a);
                        double root2 = (-b - sqrtDiscriminant) / (2 * a);
                        if (root2 < root1) {
                            // swap them so root1 is always smaller...
                            double temp = root1;
                            root1 = root2;
                            root2 = temp;
                        }

                        if (root2 <= entry.FromLevel || root1 >= finalLevel) {
                            // none of the roots is in the formula's interval: the cubic parameter must be positive
                            valid = entry.A > 0;
                        } else if (root1 <= entry.FromLevel && root2 >= finalLevel) {
                            // the interval between the roots holds the formula's interval: the cubic parameter must be negative.
                            valid = entry.A < 0;
                        } else {
                            // the value won't constantly increase in the given interval
                            valid = false;
                        }
                    }
                } else if (entry.B != 0) {
                    // quadratic formula: the derivative changes sign at a single level
                    double? root = -entry.C / (2 * entry.B);
                    if (root <= entry.FromLevel) {
                        valid = entry.B > 0;
                    } else if (root >= finalLevel) {
                        valid = entry.B < 0;
                    } else {
                        valid = false;
                    }
                } else if (entry.C != 0) {
                    // linear formula
                    valid = entry.C > 0;
                } else {
                    valid = false;
                }

                if (!valid) {
                    WarnWithFormattedLength(VolumetricFlowResources.WarningVolumeMustIncreaseWithLevel, entry.FromLevel.Value);
                    return false;
                }
            }

            return true;
        }

        bool ValidateLevelsRanges(IOrderedEnumerable<VolumeFormulaEntry> entries, out VolumeFormulaEntry entryToSelect) {
            var valid = true;
            entryToSelect = null;

            return valid;
        }

        void WarnWithFormattedLength(string format, double length) {
            var converter = unitManager.LengthUnitConverter;
            double converted = converter.ConvertTo(length);
            string error = string.Format(format, converted, converter.UnitSymbol);

            MessageBox.Show(owner, error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
