/*
 * Lets the user drag a point of an Infragistics chart with the mouse and reports each move.
 * CanStart picks the data point under the cursor, Start reads the X and Y axes of the first chart
 * layer, and MouseMove turns the cursor position into axis values and writes them into the point.
 * Stop forgets the point, so later moves change nothing until a new drag starts.
 */
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;
using System;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core;

namespace BriraRa.ChartExtensions
{
   public class EditDataPointTool : Infragistics.Win.UltraWinChart.InteractionTool
   {

      private Infragistics.UltraChart.Core.Primitives.DataPoint draggingPrimitive;

      private Infragistics.UltraChart.Core.IAdvanceAxis axisX;
      private Infragistics.UltraChart.Core.IAdvanceAxis axisY;


      public EditDataPointTool(UltraChart ultraChart) :
         base(ultraChart) { }



      public event EventHandler<DataPointEventArgs> OnDragMove;


      /// <summary>
      /// A drag starts only when the hit-tested primitive at the last input point is a DataPoint;
      /// it is stored for MouseMove to use.
      /// </summary>
      public override bool CanStart()
      {
         Primitive primitive = this.HitTest(this.LastInput.ViewPoint);

         if (primitive == null) return false;

         Infragistics.UltraChart.Core.Primitives.DataPoint dpPrimitive = primitive as Infragistics.UltraChart.Core.Primitives.DataPoint;

         if (dpPrimitive == null) return false;

         this.draggingPrimitive = dpPrimitive;

         return true;
      }

      /// <summary>
      /// Axes are read from the grid of the first layer only, under the keys "X" and "Y", so points
      /// are mapped against that layer's scale.
      /// </summary>
      public override void Start()
      {
         base.Start();

         var mainLayer = base.UltraChart.CompositeChart.ChartLayers[0].ChartLayer;
         this.axisX = mainLayer.Grid["X"] as Infragistics.UltraChart.Core.IAdvanceAxis;
         this.axisY = mainLayer.Grid["Y"] as Infragistics.UltraChart.Core.IAdvanceAxis;
      }


      /// <summary>
      /// Only XYDataPoint values are moved. The event is raised only when either value changed,
      /// with the chart as sender.
      /// </summary>
      public override void MouseMove()
      {
         base.MouseMove();

         if (this.draggingPrimitive == null) return;

         Infragistics.UltraChart.Resources.Appearance.XYDataPoint xyDataPoint = draggingPrimitive.DataPoint as Infragistics.UltraChart.Resources.Appearance.XYDataPoint;
         if (xyDataPoint == null) return;


         var newX = this.GetRestrictedAxisValue(this.axisX, this.LastInput.ViewPoint.X);
         var newY = this.GetRestrictedAxisValue(this.axisY, this.LastInput.ViewPoint.Y);

         if (newX != xyDataPoint.ValueX || newY != xyDataPoint.ValueY)
         {
            xyDataPoint.ValueX = newX;
            xyDataPoint.ValueY = newY;

            if (this.OnDragMove != null)
            {
               DataPointEventArgs e = new DataPointEventArgs();
               e.DataPoint = xyDataPoint;
               this.OnDragMove(this.UltraChart, e);
            }
         }
      }

      public override void Stop()
      {
         this.draggingPrimitive = null;
         base.Stop();
      }


      /// <summary>
      /// Maps a pixel coordinate back to an axis value and clamps it to the axis range; on an axis
      /// from 0 to 10, a position mapping to 12 gives 10.
      /// </summary>
      private double GetRestrictedAxisValue(IAdvanceAxis advanceAxis, int coordinate)
      {
         double value = (double)advanceAxis.MapInverse(coordinate);

         double mini = (double)advanceAxis.Minimum;

         if (value <= mini)
         {
            value = mini;
         }
         else
         {
            var maxi = (double)advanceAxis.Maximum;

            if (value > maxi)
            {
               value = maxi;
            }
         }
         return value;
      }
   }
   public class DataPointEventArgs : EventArgs
   {
      public XYDataPoint DataPoint { get; set; }
   }
}
