using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// Group-by evaluator that groups dates by week.
    /// </summary>
    public class GroupByWeekEvaluator : Component, IGroupByEvaluator {
        /// <summary>
        /// Calendar information for week computations.
        /// </summary>
        UltraCalendarInfo calendarInfo = new UltraCalendarInfo();

        /// <summary>
        /// Class constructor.
        /// </summary>
        public GroupByWeekEvaluator() {
            InitializeComponent();
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public GroupByWeekEvaluator(System.ComponentModel.IContainer container) {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Specify the calendar information to uses for week computations.
        /// </summary>
        [Category("Behavior"), Description("Specify the calendar information to uses for week computations")]
        public UltraCalendarInfo CalendarInfo {
            get { return calendarInfo; }
            set { calendarInfo = value; }
        }

        /// <summary>
        /// Determine whether or not a grid row belong to a specific group.
        /// </summary>
        /// <param name="groupByRow">Target group.</param>
        /// <param name="row">Source grid row.</param>
        /// <returns><c>true</c> if the source row belong to the target group.</returns>
        public bool DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row) {
            //Target group week start.
            DateTime? groupValue = groupByRow.Value as DateTime?;

            //Source row date's week start.
            DateTime? rowValue = row.GetCellValue(groupByRow.Column) as DateTime?;

            if(groupValue != null) {
                // Target group contains a date then source row must have a date in the same week.
                return
                    (rowValue != null) &&
                    (calendarInfo.GetDateForFirstDayOfWeek(rowValue.Value) == groupValue.Value);
            } else {
                // Target group does not contain a date then source row must have not date in the same week.
                return rowValue == null;
            }
        }

        /// <summary>
        /// Gets the value for a group based on the passed in record.
        /// </summary>
        /// <param name="groupByRow">An UltraGridGroupByRow instance to get the value for.</param>
        /// <param name="row">The row to get the value from.</param>
        /// <returns>The value for the group from the passed in row.</returns>
        public object GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row) {
            //Target group week start as date.
            DateTime? groupValue = groupByRow.Value as DateTime?;
            if(groupValue != null) {
                //Target group week start from calendar information.
                return calendarInfo.GetDateForFirstDayOfWeek(groupValue.Value);
            }
            //No date for group.
            return groupByRow.Value;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
