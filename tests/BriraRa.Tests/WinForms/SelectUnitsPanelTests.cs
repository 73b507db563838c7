/*
 * Checks that a unit preset chosen through SelectUnitsPanel's link labels reaches
 * UnitsSettings.Default once ApplyChanges runs. The panel is hosted in a shown form, and its links
 * are clicked by invoking LinkLabel's protected handler through reflection.
 */
using System.Reflection;
using System.Windows.Forms;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.Units.Panels;
using Xunit;

namespace BriraRa.Tests.WinForms
{
    public class SelectUnitsPanelTests
    {
        /// <summary>
        /// Searches the whole control tree under the panel for the named link and raises a click on
        /// its first link; an unknown name throws at the [0] index.
        /// </summary>
        private static void ClickLink(Control panel, string name)
        {
            var link = (LinkLabel)panel.Controls.Find(name, true)[0];
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        [Fact]
        public void PresetsApplyToTheUnitsSettings()
        {
            // settings is the shared Default instance, so the units set here are the ones the
            // panel must report after loading.
            UnitsSettings settings = UnitsSettings.Default;
            settings.UnitLength = LengthUnit.Meters;
            settings.UnitTemperature = TemperatureUnit.Celsius;
            using (var form = new Form())
            {
                var panel = new SelectUnitsPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                // Showing the form and pumping messages lets the panel load before its current
                // unit is read.
                Application.DoEvents();
                Assert.Equal(LengthUnit.Meters, panel.CurrentLengthUnit);

                ClickLink(panel, "linkLabelUnitedStates");
                Assert.True(panel.IsModified);
                // ApplyChanges writes the chosen preset into settings and clears IsModified; the
                // callback passed does nothing.
                panel.ApplyChanges(p => { });
                Assert.False(panel.IsModified);
                Assert.Equal(LengthUnit.Feet, settings.UnitLength);
                Assert.Equal(TemperatureUnit.Fahrenheit, settings.UnitTemperature);
                Assert.Equal(VolumeUnit.USGallons, settings.UnitVolume);
                Assert.Equal(PressureUnit.PSI, settings.UnitPressure);

                ClickLink(panel, "linkLabelInternational");
                panel.ApplyChanges(p => { });
                Assert.Equal(LengthUnit.Meters, settings.UnitLength);
                Assert.Equal(TemperatureUnit.Celsius, settings.UnitTemperature);
                Assert.Equal(VolumeUnit.CubicMeters, settings.UnitVolume);
                Assert.Equal(RainUnit.Millimeters, settings.UnitRain);
            }
            // Reset runs on the same shared instance once the form is disposed.
            settings.Reset();
        }
    }
}
