/*
 * Edits a WellDimensionsData in place. Assigning CurrentData loads the level count first, because
 * that sets the inflow spinner's Maximum, which the inflow load then compares against. After that,
 * every radio button and spinner handler writes straight back to CurrentData. InflowAboveLevel is
 * stored as int.MaxValue for above, -1 for below, or a level number. Any change to the level count
 * re-clamps the inflow spinner through UpdateInflowLevel.
 */
using System;
using System.Windows.Forms;
using BriraRa.BraveTia.Controls.LiftStation;
using BriraRa.Project.LiftStation;

namespace BriraRa.Controls.Station
{
  public partial class WellLevelInformationPanel : UserControl
  {
    public WellLevelInformationPanel()
    {
      InitializeComponent();
    }

    public WellDimensionsData CurrentData
    {
      get { return currentData; }
      set
      {
        // A null assignment is ignored, and the previous data stays bound.
        if (value != null)
        {
          currentData = value;
          loadingData = true;
          InitializeLevelCount();
          InitializeInflowPosition();
          loadingData = false;
          UpdateInflowEnabling();
          UpdateLevelCountEnabling();
          Enabled = value.AllowsInflowPositionAndLevelCountOverride;
        }
      }
    }

    public bool SimplifiedMode
    {
      get { return simplifiedMode; }
      set
      {
        if (value != simplifiedMode)
        {
          simplifiedMode = value;
          HandleSimplifiedModeChange();
        }
      }
    }

    /// <summary>
    /// Returns false only when no inflow level is set and the user answers No. Otherwise it returns
    /// true and changes nothing.
    /// </summary>
    public bool ValidateAndCommitPendingChanges()
    {
      if (!CurrentData.InflowAboveLevel.HasValue &&
          MessageBox.Show(ParentForm, LiftStationResources.ConfirmInputLevelNotSet, Application.ProductName,
                          MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
      {
        return false;
      }
      return true;
    }

    #region Mode Handling

    /// <summary>
    /// Only the switch into simplified mode acts. An unset inflow level is then filled in as above.
    /// </summary>
    private void HandleSimplifiedModeChange()
    {
      if (SimplifiedMode)
      {
        if (!CurrentData.InflowAboveLevel.HasValue)
        {
          InitializeInflowPosition();
        }
      }
    }

    #endregion

    #region Initializers

    /// <summary>
    /// Traced with Maximum 5: int.MaxValue shows 5 and checks Above, -1 shows 1 and checks Below,
    /// and 3 shows 3 and checks Other. Outside simplified mode, a null level leaves every radio
    /// button untouched. The spinner is set before the radio button so that the radio button's
    /// CheckedChanged handler writes the final stored value.
    /// </summary>
    private void InitializeInflowPosition()
    {
      int? inflowPosition = CurrentData.InflowAboveLevel;
      if (!inflowPosition.HasValue)
      {
        if (SimplifiedMode)
        {
          inflowPosition = int.MaxValue;
          CurrentData.InflowAboveLevel = inflowPosition.Value;
        }
      }
      if (inflowPosition.HasValue)
      {
        if (inflowPosition.Value > cboInflowPosition.Maximum)
        {
          cboInflowPosition.Value = cboInflowPosition.Maximum;
          optInflowPositionAbove.Checked = true;
        }
        else if (inflowPosition.Value < 0)
        {
          cboInflowPosition.Value = 1;
          optInflowPositionBelow.Checked = true;
        }
        else
        {
          cboInflowPosition.Value = inflowPosition.Value;
          optInflowPositionOther.Checked = true;
        }
      }
    }

    /// <summary>
    /// Setting Checked fires the matching handler, which writes LevelCountOverride back. The
    /// spinner value is set first, so the handler reads the right count.
    /// </summary>
    private void InitializeLevelCount()
    {
      int levels;
      if (CurrentData.LevelCountOverride.HasValue)
      {
        levels = CurrentData.LevelCountOverride.Value;
        cboCustomNumberLevels.Value = levels;
        optCustom.Checked = true;
      }
      else
      {
        levels = CurrentData.ComputedLevelCount;
        cboCustomNumberLevels.Value = CurrentData.ComputedLevelCount;
        optNumberLevelsComputed.Checked = true;
      }
      // The chosen count becomes the upper bound for the inflow spinner.
      cboInflowPosition.Maximum = levels;
      labelComputedLevels.Text = CurrentData.ComputedLevelCount.ToString("N0");
    }
    #endregion

    #region Enablers

    private void UpdateInflowEnabling()
    {
      cboInflowPosition.Enabled = optInflowPositionOther.Checked;
    }

    /// <summary>
    /// For example, with levelCount 4 and the spinner at 6, both the value and the Maximum become
    /// 4. With no stored level, the spinner jumps to the top.
    /// </summary>
    private void UpdateInflowLevel(int levelCount)
    {
      if (cboInflowPosition.Value > levelCount)
      {
        cboInflowPosition.Value = levelCount;
      }
      cboInflowPosition.Maximum = levelCount;
      if (CurrentData.InflowAboveLevel.HasValue)
      {
        // A stored above (int.MaxValue) always passes this test. The spinner shows levelCount, but
        // the stored value is not changed, because the spinner's handler writes only while Other
        // is checked.
        if (CurrentData.InflowAboveLevel.Value > levelCount)
        {
          cboInflowPosition.Value = levelCount;
        }
      }
      else
      {
        cboInflowPosition.Value = cboInflowPosition.Maximum;
      }
    }

    private void UpdateLevelCountEnabling()
    {
      cboCustomNumberLevels.Enabled = optCustom.Checked;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Each radio handler acts only on the button that became checked, not on the one being
    /// cleared.
    /// </summary>
    private void optInflowPositionOther_CheckedChanged(object sender, EventArgs e)
    {
      if (optInflowPositionOther.Checked)
      {
        CurrentData.InflowAboveLevel = (int)cboInflowPosition.Value;
        UpdateInflowEnabling();
      }
    }

    private void optInflowPositionAbove_CheckedChanged(object sender, EventArgs e)
    {
      if (optInflowPositionAbove.Checked)
      {
        CurrentData.InflowAboveLevel = int.MaxValue;
        UpdateInflowEnabling();
      }
    }

    private void optInflowPositionBelow_CheckedChanged(object sender, EventArgs e)
    {
      if (optInflowPositionBelow.Checked)
      {
        CurrentData.InflowAboveLevel = -1;
        UpdateInflowEnabling();
      }
    }

    /// <summary>
    /// Ignored in computed mode, so InitializeLevelCount can preset this spinner without creating
    /// an override.
    /// </summary>
    private void cboCustomNumberLevels_ValueChanged(object sender, EventArgs e)
    {
      if (optCustom.Checked)
      {
        int value = (int)cboCustomNumberLevels.Value;
        CurrentData.LevelCountOverride = value;
        UpdateInflowLevel(value);
      }
    }

    private void optNumberLevelsComputed_CheckedChanged(object sender, EventArgs e)
    {
      if (optNumberLevelsComputed.Checked)
      {
        // Clearing the override makes the inflow clamp against the computed count.
        CurrentData.LevelCountOverride = null;
        UpdateLevelCountEnabling();
        UpdateInflowLevel(CurrentData.ComputedLevelCount);
      }
    }

    private void optCustom_CheckedChanged(object sender, EventArgs e)
    {
      if (optCustom.Checked)
      {
        int value = (int)cboCustomNumberLevels.Value;
        CurrentData.LevelCountOverride = value;
        UpdateLevelCountEnabling();
        UpdateInflowLevel(value);
      }
    }

    /// <summary>
    /// Spinner edits are stored only while Other is checked, so the above and below sentinels stay
    /// in place.
    /// </summary>
    private void cboInflowPosition_ValueChanged(object sender, EventArgs e)
    {
      if (optInflowPositionOther.Checked && !loadingData)
      {
        int value = (int)cboInflowPosition.Value;
        CurrentData.InflowAboveLevel = value;
      }
    }

    #endregion

    /// <summary>
    /// Starts true, so the first CurrentData assignment fills an unset inflow level with above.
    /// </summary>
    private bool simplifiedMode = true;
    private bool loadingData;
    private WellDimensionsData currentData;
  }
}
