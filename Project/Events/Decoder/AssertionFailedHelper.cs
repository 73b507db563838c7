/*
 * Formats an assertion-failure diagnostic event from three fields: a type byte at offset 1, a file
 * ID byte at offset 2 and a 16-bit line number at offset 3.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class AssertionFailedHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      // GetDiagnosticCallback may return null, in which case the ?. skips the call and the event
      // is not handled.
      callback.GetDiagnosticCallback(this)?.HandleAssertionFailed(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte type = GetByteAt(1);
      byte fileId = GetByteAt(2);
      ushort line = GetUShortAt(3);

      v1 = string.Format("Type: {0}", type);
      v2 = string.Format("File ID: {0}", fileId);
      v3 = string.Format("Line: {0}", line);
      // File IDs 0x01 through 0x14 are mapped to a source file name in v4. Any other ID leaves v4
      // as the caller passed it, so only the number in v2 remains.
      switch (fileId)
      {
        case 0x01:
          v4 = "communic.c";
          break;
        case 0x02:
          v4 = "datalog.c";
          break;
        case 0x03:
          v4 = "Events.c";
          break;
        case 0x04:
          v4 = "hardware.c";
          break;
        case 0x05:
          v4 = "in_out.c";
          break;
        case 0x06:
          v4 = "Inter.c";
          break;
        case 0x07:
          v4 = "Leds.c";
          break;
        case 0x08:
          v4 = "main.c";
          break;
        case 0x09:
          v4 = "serial.c";
          break;
        case 0x0a:
          v4 = "Settings.c";
          break;
        case 0x0b:
          v4 = "spi.c";
          break;
        case 0x0c:
          v4 = "Tasks.c";
          break;
        case 0x0d:
          v4 = "TasksCommunication.c";
          break;
        case 0x0e:
          v4 = "TasksRecorder.c";
          break;
        case 0x0f:
          v4 = "testgig.c";
          break;
        case 0x10:
          v4 = "tests.c";
          break;
        case 0x11:
          v4 = "time.c";
          break;
        case 0x12:
          v4 = "upgrade.c";
          break;
        case 0x13:
          v4 = "utile.c";
          break;
        case 0x14:
          v4 = "alarms.c";
          break;
      }
    }
  }
}
