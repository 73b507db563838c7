/*
 * Packed layouts of the fixed IP, open channel flow and Modbus configuration blocks. Each field
 * follows in declaration order with no padding other than the explicit dummy and align bytes.
 */
namespace BriraRa.Project.Configuration {
  using System;
  using System.Runtime.InteropServices;
  using System.Xml.XPath;
  using BriraRa.Project.VolumetricFlow;
  using BriraRa.Project.Functions;
  using BriraRa.Project.Events;
  using BriraRa.Project.Sensors;
  using BriraRa.Project.Hardware;

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct FixedIPBlock {
    public ConfigurationBlockHeader header;
    public UInt32 ipAddress;
    public UInt32 subnetMask;
    public UInt32 defaultGateway;
    public UInt32 primaryDNSServer;
    public UInt32 secondaryDNSServer;
    public Byte useFixedIP;
    /// <summary>
    /// The three dummy bytes round the 25 bytes before them up to 28.
    /// </summary>
    public Byte dummy1;
    public Byte dummy2;
    public Byte dummy3;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OpenChannelFlowParameters {
    public float parameter1;
    public float parameter2;
    public float parameter3;
    public float parameter4;
    public float parameter5;
    public float parameter6;
    public float parameter7;
    public float parameter8;

  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct ModbusConfigurationBlock {
    public ConfigurationBlockHeader header;
    public UInt32 tcpBridgeIP;
    public ModbusClientMode modbusClientMode;
    /// <summary>
    /// The align bytes put wattNodes at offset 12, after the 4-byte header, the 4-byte address and
    /// the one-byte mode.
    /// </summary>
    public byte align1;
    public byte align2;
    public byte align3;
    public WattNodesBlock wattNodes;
  }
}
