/*
 * Selects the edge, top or bottom, where an EtchedLine draws its line.
 */
using System.Drawing.Drawing2D;
using Wizard.UI;

namespace Wizard.Controls
{
   public enum EtchEdge
   {
      Top,
      Bottom
   }

}
