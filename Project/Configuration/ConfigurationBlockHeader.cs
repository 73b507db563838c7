namespace BriraRa.Project.Configuration {
  using System.Runtime.InteropServices;

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ConfigurationBlockHeader {
    public BLOCK_ID blockId;         // ConfigurationBlockID
    public ushort usedBlockSize;    // Real size of the data in the block (not the full size of the block)
  }


}
