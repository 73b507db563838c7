/*
 * Base for on/off input events. Each subclass fixes an input name, the start event code of its
 * pair and a state in its constructor, and GetValues shows the name with On or Off.
 */
namespace BriraRa.Project.Events.Decoder
{
  public abstract class DigitalHelper : BaseHelper
  {
    private string inputName;
    private bool inputState;
    /// <summary>
    /// Both events of a pair pass the same code; for example, the high level start and stop events
    /// both pass HighLevelStart.
    /// </summary>
    private MermaidEventType startEventCode;

    protected DigitalHelper(string inputName_, MermaidEventType startEventCode_, bool inputState_)
    {
      inputName = inputName_;
      startEventCode = startEventCode_;
      inputState = inputState_;
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      v1 = inputName;
      v2 = inputState ? "On" : "Off";
    }

    public bool Value
    {
      get { return inputState; }
    }
  }
}
