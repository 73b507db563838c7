/*
 * Keeps the device's alarms in a list and converts them to and from the raw bytes of the alarms
 * block. GetRawData always writes the current layout: a block header, then one fixed-size item for
 * each alarm whose ShouldSaveAlarm is true. LoadRawData reads either the version 1 layout or the
 * current one. It reports problems through the validation callback but still loads what it can,
 * then replaces the list. AddAlarm, SetAlarms and LoadRawData all pass their list through
 * AssignSlots, so the alarms always end up with distinct slot indexes from 0 to 255.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.InteropServices;
  using BriraRa.Common.Utilities;
  using BriraRa.Project.Configuration;

  /// <summary>
  ///   The alarms of the device, saved in the <see cref="BLOCK_ID.Alarms"/> block: an <see cref="AlarmsBlock"/> followed by
  ///   one <see cref="AlarmItemData"/> an alarm (version 1: <see cref="AlarmsBlock_V1"/> and <see cref="AlarmItemData_V1"/>).<para />
  ///   Each alarm has its own slot on the device; an alarm keeps its slot, a new one takes the first free slot.
  /// </summary>
  public class AlarmsConfiguration {
    private const byte currentVersion = 2;
    private const byte version1 = 1;

    private readonly List<AlarmItem> alarms = new List<AlarmItem>();

    /// <summary>
    /// Alarms already in the list keep their slots. The new item gets its own slot unless it has
    /// one that no earlier alarm holds.
    /// </summary>
    public void AddAlarm(AlarmItem item) {
      alarms.Add(item);
      AssignSlots(alarms);
    }

    public IEnumerable<AlarmItem> All => alarms.AsReadOnly();

    /// <summary>
    /// Layout: the AlarmsBlock at offset 0, with items packed right after it in itemSize steps.
    /// With two saved alarms the length is blockSize + 2 * itemSize, and that length is also
    /// written as usedBlockSize.
    /// </summary>
    public byte[] GetRawData() {
      var savedAlarms = alarms.Where(x => x.ShouldSaveAlarm).ToList();
      int blockSize = Marshal.SizeOf(typeof(AlarmsBlock));
      int itemSize = Marshal.SizeOf(typeof(AlarmItemData));
      var data = new byte[blockSize + savedAlarms.Count * itemSize];

      var block = new AlarmsBlock();
      block.header.blockId = BLOCK_ID.Alarms;
      block.header.usedBlockSize = (ushort) data.Length;
      block.version = currentVersion;
      // checked throws an OverflowException above 255 saved alarms, because the count field is a
      // single byte.
      block.itemCount = checked((byte) savedAlarms.Count);
      block.itemSize = (byte) itemSize;
      block.itemDataOffset = (byte) blockSize;
      SerializationHelper.RawSerialize(block).CopyTo(data, 0);

      for (int i = 0; i < savedAlarms.Count; i++) {
        var itemData = new AlarmItemData();
        savedAlarms[i].SaveTo(ref itemData);
        SerializationHelper.RawSerialize(itemData).CopyTo(data, blockSize + i * itemSize);
      }

      return data;
    }

    /// <summary>
    /// Matches GetRawData: true only when at least one alarm would be written.
    /// </summary>
    public bool HasData => alarms.Any(x => x.ShouldSaveAlarm);

    public void LoadRawData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback) {
      var loadedAlarms = new List<AlarmItem>();
      // The version byte is read before a layout is chosen. Data too short to hold that byte is
      // read with the current layout.
      int versionOffset = UtilityFunctionsFor<AlarmsBlock>.OffsetOf(x => x.version);
      int usedSize;

      if (data.Length > versionOffset && data[versionOffset] == version1) {
        var block = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<AlarmsBlock_V1>(data, 0, data.Length, out usedSize);
        if (usedSize != Marshal.SizeOf(block)) {
          validationCallback.PreProcessInvalidDataLength(header.blockId, data.Length);
        }
        // A nonzero reserved byte of version 1 is reported at the offset of dummy1.
        if (block.dummy1 != 0 || block.dummy2 != 0 || block.dummy3 != 0) {
          validationCallback.PreProcessInvalidDataValue(header.blockId, block.OffsetOf(x => x.dummy1));
        }

        // Version 1 has no item offset field, so its items start right after the block.
        foreach (int offset in GetItemOffsets<AlarmItemData_V1>(header, data, Marshal.SizeOf(block), block.itemCount, block.itemSize, validationCallback)) {
          var itemData = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<AlarmItemData_V1>(data, offset, (int) block.itemSize, out usedSize);
          var item = new AlarmItem();
          item.LoadFrom(ref itemData, validationCallback);
          loadedAlarms.Add(item);
        }
      } else {
        var block = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<AlarmsBlock>(data, 0, data.Length, out usedSize);
        if (usedSize != Marshal.SizeOf(block)) {
          validationCallback.PreProcessInvalidDataLength(header.blockId, data.Length);
        }
        if (block.version != currentVersion) {
          validationCallback.PreProcessInvalidDataVersion(header.blockId, block.version, versionOffset);
        }

        foreach (int offset in GetItemOffsets<AlarmItemData>(header, data, block.itemDataOffset, block.itemCount, block.itemSize, validationCallback)) {
          var itemData = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<AlarmItemData>(data, offset, block.itemSize, out usedSize);
          var item = new AlarmItem();
          // An item that LoadFrom rejects is reported at its offset but is still added.
          if (!item.LoadFrom(ref itemData, validationCallback)) {
            validationCallback.PreProcessInvalidDataValue(header.blockId, offset);
          }
          loadedAlarms.Add(item);
        }
      }

      // Reports repeated slot indexes. Because Distinct folds several missing slots into one
      // value, two or more alarms without a slot are reported too. AssignSlots then moves every
      // alarm that does not keep its slot.
      if (loadedAlarms.Select(x => x.SlotIndex).Distinct().Count() != loadedAlarms.Count) {
        validationCallback.PreProcessInvalidDataValue(header.blockId);
      }
      AssignSlots(loadedAlarms);

      // The list is replaced only after every item has been read.
      alarms.Clear();
      alarms.AddRange(loadedAlarms);
      // A loaded configuration has already been through the alarms set up
      PredefinedAnalogAlarmsAdded = true;
    }

    public bool PredefinedAnalogAlarmsAdded { get; set; }

    /// <summary>
    /// Copies the items first, because AssignSlots may change their SlotIndex.
    /// </summary>
    public void SetAlarms(IEnumerable<AlarmItem> items) {
      var newAlarms = items.ToList();
      AssignSlots(newAlarms);
      alarms.Clear();
      alarms.AddRange(newAlarms);
    }

    /// <summary>
    ///   Gives a slot to each alarm that has none or whose slot an earlier alarm of the list holds.
    /// </summary>
    private static void AssignSlots(List<AlarmItem> items) {
      // First pass: the earliest alarm holding a slot keeps it. For example, slots 0, 0, none, 2
      // give owners {0: first alarm, 2: fourth alarm}.
      var owners = new Dictionary<int, AlarmItem>();
      foreach (var item in items) {
        if (item.SlotIndex.HasValue && !owners.ContainsKey(item.SlotIndex.Value)) {
          owners.Add(item.SlotIndex.Value, item);
        }
      }

      int freeSlot = 0;
      foreach (var item in items) {
        // Second pass: in that example the second and third alarms take the lowest free slots, 1
        // then 3. freeSlot only grows, since every slot below it is already held.
        if (!item.SlotIndex.HasValue || !ReferenceEquals(owners[item.SlotIndex.Value], item)) {
          while (owners.ContainsKey(freeSlot)) {
            freeSlot++;
          }
          // Slots run from 0 to 255. Needing a 257th slot throws.
          if (freeSlot > Byte.MaxValue) {
            throw new InvalidOperationException("No free alarm slot.");
          }
          item.SlotIndex = freeSlot;
          owners.Add(freeSlot, item);
        }
      }
    }

    /// <summary>
    ///   The offsets of the items of the block that the data holds whole.
    /// </summary>
    private static IEnumerable<int> GetItemOffsets<T>(ConfigurationBlockHeader header, byte[] data, int itemDataOffset, long itemCount, long itemSize, IDeviceConfigurationValidation validationCallback) where T : struct {
      // This is an iterator, so these checks run when the caller starts enumerating. With no
      // items, even a wrong item size is not reported.
      if (itemCount == 0) {
        yield break;
      }
      // A size that differs from the struct's is reported, but offsets still step by the stored
      // itemSize.
      if (itemSize != Marshal.SizeOf(typeof(T))) {
        validationCallback.PreProcessInvalidDataLength(header.blockId, (int) itemSize, itemDataOffset);
      }
      // Counts the whole items that fit after itemDataOffset. For example, 100 bytes, offset 20
      // and size 16 give 80 / 16 = 5. An item size of zero gives none.
      long availableCount = itemSize > 0 ? Math.Max(0, data.Length - itemDataOffset) / itemSize : 0;
      if (availableCount < itemCount) {
        validationCallback.PreProcessInvalidDataLength(header.blockId, data.Length);
        // The count is cut down to what fits, so truncated data still yields its leading whole
        // items.
        itemCount = availableCount;
      }

      for (int i = 0; i < itemCount; i++) {
        yield return itemDataOffset + i * (int) itemSize;
      }
    }
  }

}
