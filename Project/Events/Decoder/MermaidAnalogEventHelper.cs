/*
 * Base class for analog helpers, each of which must supply its own numeric value through GetValue.
 */
namespace BriraRa.Project.Events.Decoder
{
	public abstract class MermaidAnalogEventHelper : BaseHelper
	{
		public abstract double GetValue();
	}
}
