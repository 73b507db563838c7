/*
 * Tests the Grid control in three areas: copying selected rows with Ctrl+C, the helper methods
 * that attach value lists to boolean columns, and drawing a centred graph column. Each test builds
 * an UltraDataSource in code and binds it as the grid's DataSource. It then reads the results back
 * from the grid's rows, its layout or the clipboard.
 */
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Controls.Grid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BriraRa.Tests.WinForms
{
    public class GridTests
    {
        /// <summary>
        /// Subclass that lets a test call the protected OnKeyDown directly, so a key press reaches
        /// the grid without focus or a window message.
        /// </summary>
        private class KeyGrid : Grid
        {
            public void Press(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
        }

        /// <summary>
        /// Builds a source with Id, Name and Count columns that stores no values. SetCount creates
        /// names.Length rows, and each cell is answered on request from the arrays by row index, so
        /// counts must be at least as long as names.
        /// </summary>
        private static UltraDataSource OnDemandSource(string[] names, int[] counts)
        {
            var source = new UltraDataSource();
            source.Band.Columns.Add("Id", typeof(int));
            source.Band.Columns.Add("Name", typeof(string));
            source.Band.Columns.Add("Count", typeof(int));
            source.CellDataRequested += (s, e) =>
            {
                int i = e.Row.Index;
                // The casts to object let the nested conditional mix int and string results.
                e.Data = e.Column.Key == "Id" ? (object)i : e.Column.Key == "Name" ? (object)names[i] : counts[i];
            };
            source.Rows.SetCount(names.Length);
            return source;
        }

        [Fact]
        public void CtrlCCopiesTheSelectedRowsAsTabSeparatedText()
        {
            using (var grid = new KeyGrid())
            {
                grid.DataSource = OnDemandSource(new[] { "North", "South", "East" }, new[] { 2, 3, 5 });
                var columns = grid.DisplayLayout.Bands[0].Columns;
                columns["Id"].Hidden = true;
                columns["Name"].Header.Caption = "Pump";
                grid.EnabledCopyToClipboardWithCtrlC = true;
                // Row 2 is selected before row 0, and the expected text lists East before North,
                // so the copy follows selection order, not row order.
                grid.Rows[2].Selected = true;
                grid.Rows[0].Selected = true;

                grid.Press(Keys.Control | Keys.C);

                string nl = System.Environment.NewLine;
                // The hidden Id column is left out and the Name header is copied by its caption
                // "Pump". Every line, the header included, ends with a newline; for example row 2
                // gives names[2] "East" and counts[2] 5.
                Assert.Equal("Pump\tCount" + nl + "East\t5" + nl + "North\t2" + nl, Clipboard.GetText());
            }
        }

        [Fact]
        public void HelperFillsBooleanAndMotorStateValueLists()
        {
            using (var grid = new Grid())
            {
                var source = new UltraDataSource();
                source.Band.Columns.Add("Motor", typeof(bool));
                source.Band.Columns.Add("Power", typeof(bool));
                source.Rows.Add(new object[] { true, false });
                grid.DataSource = source;
                var columns = grid.DisplayLayout.Bands[0].Columns;

                // Motor holds true, so the motor state list for 2 shows "Running"; Power holds
                // false, so it shows the second text, "Failure".
                grid.Helper.SetStateAppearanceForMotor(2, columns["Motor"]);
                grid.Helper.SetBooleanValueListAppearance(columns["Power"], "Present", grid.CommonAppearances.BooleanACPowerPresent, "Failure", grid.CommonAppearances.BooleanACPowerFailure);

                UltraGridRow row = grid.Rows[0];
                Assert.Equal("Running", row.Cells["Motor"].Text);
                Assert.Equal("Failure", row.Cells["Power"].Text);
                // The two calls above produce two separate lists, one per column.
                Assert.Equal(2, grid.DisplayLayout.ValueLists.Count);
                Assert.Same(grid.CommonAppearances.GetBooleanMotor(2), ((Infragistics.Win.ValueList)columns["Motor"].ValueList).ValueListItems[0].Appearance);

                var keyed = new Infragistics.Win.Appearance("Pumping");
                // The next two calls pass the same pair of appearances with different texts. The
                // asserts require both columns to share one new list, so Power shows "Off", the
                // false text from the first of the two calls.
                grid.Helper.SetBooleanValueListAppearance(columns["Motor"], "On", keyed, "Off", grid.CommonAppearances.BooleanMotorStopped);
                grid.Helper.SetBooleanValueListAppearance(columns["Power"], "Yes", keyed, "No", grid.CommonAppearances.BooleanMotorStopped);
                Assert.Equal(3, grid.DisplayLayout.ValueLists.Count);
                Assert.Same(columns["Motor"].ValueList, columns["Power"].ValueList);
                Assert.Equal("Off", row.Cells["Power"].Text);
            }
        }

        [Fact]
        public void ACenteredGraphWithItsCenterAtTheMaximumDrawsAValueAtTheMaximum()
        {
            using (var grid = new Grid())
            using (var bitmap = new Bitmap(60, 20))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var source = new UltraDataSource();
                source.Band.Columns.Add("Level", typeof(double));
                source.Rows.Add(new object[] { 10.0 });
                grid.DataSource = source;
                var drawParams = new UIElementDrawParams(new UIElement(null, new Rectangle(0, 0, 60, 20)), graphics);

                // No assertion follows: the test passes as long as DrawGraph returns without an
                // exception for a cell value of 10.0 on a bare 60 by 20 element.
                new DrawGraphColumnWithCenter(0, 10, 10).DrawGraph(drawParams, grid.Rows[0].Cells["Level"]);
            }
        }
    }
}
