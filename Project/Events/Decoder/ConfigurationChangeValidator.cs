/*
 * Checks a sequence of configuration-change events for consistency and records the problems it
 * finds. The data-part overload tracks, for each block, the byte ranges already written and which
 * blocks have received their last part. It flags overlapping ranges, parts for completed blocks,
 * obsolete end-of-data reasons and a change of reason within one sequence. The other overload
 * checks the reason the same way, and when it names no block it clears all tracked state so the
 * next sequence starts fresh. Both return true only when no problem was found.
 */
using BriraRa.Project.Configuration;
using System;
using System.Collections.Generic;

namespace BriraRa.Project.Events.Decoder
{
    class ConfigurationChangeValidator
    {
        /// <summary>
        /// For each block, every written range as (offset, size), covering offset up to but not
        /// including offset plus size.
        /// </summary>
        readonly Dictionary<BLOCK_ID, List<Tuple<int, int>>> blocksDataRanges;
        readonly SortedSet<BLOCK_ID> completedBlocks;
        MaidConfigurationBaseHelper.ChangeReason? lastReason;

        internal ConfigurationChangeValidator()
        {
            blocksDataRanges = new Dictionary<BLOCK_ID, List<Tuple<int, int>>>();
            completedBlocks = new SortedSet<BLOCK_ID>();
        }

        internal bool Validate(MaidConfigurationDataHelper helper, out MaidDataPreValidate.Problems configurationProblems)
        {
            configurationProblems = MaidDataPreValidate.Problems.None;
            var blockId = helper.GetBlockId();
            var configurationFlags = helper.GetConfigurationFlags();
            var reason = helper.GetReason();
            // The first event after construction or a reset sets the reason that every later event
            // must match.
            if (lastReason != null) {
                if (reason != lastReason.Value) {
                    configurationProblems |= MaidDataPreValidate.Problems.MultipleConfigurationReasons;
                }
            }
            lastReason = reason;
            if (completedBlocks.Contains(blockId)) {
                // should not happen in real data
                configurationProblems |= MaidDataPreValidate.Problems.ConfigurationBlockAlreadyCompleted;
            }
            if (reason == MaidConfigurationBaseHelper.ChangeReason.EndOfData) {
                // should not happen in real data
                configurationProblems |= MaidDataPreValidate.Problems.ObsoleteConfigurationEndOfData;
            }
            List<Tuple<int, int>> ranges;
            blocksDataRanges.TryGetValue(blockId, out ranges);
            var newRange = Tuple.Create((int)helper.GetModifiedDataOffset(), helper.GetModifiedDataSize());
            if (ranges != null) {
                int startIndex = newRange.Item1;
                int endIndex = newRange.Item1 + newRange.Item2;
                bool overlaps = false;
                foreach (var oldRange in ranges) {
                    int oldStartIndex = oldRange.Item1;
                    int oldEndIndex = oldRange.Item1 + oldRange.Item2;
                    // Ranges are half-open. With an old range (10, 5), covering 10 to 14, a new
                    // range starting at 14 overlaps and one starting at 15 does not. A range (8,
                    // 3) overlaps because it ends at 11, which is past 10.
                    if (startIndex >= oldStartIndex) {
                        if (startIndex < oldEndIndex) {
                            overlaps = true;
                        }
                    }
                    else if (endIndex > oldStartIndex) {
                        overlaps = true;
                    }
                    if (overlaps) {
                        configurationProblems |= MaidDataPreValidate.Problems.OverlappingConfigurationData;
                        break;
                    }
                }
            }
            else {
                ranges = new List<Tuple<int, int>>();
                blocksDataRanges.Add(blockId, ranges);
            }
            // The new range is recorded even when it overlaps, so later parts are checked against
            // it too.
            ranges.Add(newRange);
            // The block counts as completed only when the flags equal LastBlockPart exactly.
            if (configurationFlags == MaidConfigurationDataHelper.ConfigurationFlags.LastBlockPart) {
                completedBlocks.Add(blockId);
            }
            return configurationProblems == MaidDataPreValidate.Problems.None;
        }

        internal bool Validate(MaidConfigurationHelper helper, out MaidDataPreValidate.Problems configurationProblems)
        {
            configurationProblems = MaidDataPreValidate.Problems.None;
            var reason = helper.GetReason();
            if (lastReason != null) {
                if (reason != lastReason.Value) {
                    configurationProblems |= MaidDataPreValidate.Problems.MultipleConfigurationReasons;
                }
            }
            if (reason == MaidConfigurationBaseHelper.ChangeReason.EndOfData) {
                configurationProblems |= MaidDataPreValidate.Problems.ObsoleteConfigurationEndOfData;
            }
            lastReason = reason;
            // A block id of None ends the sequence: the ranges, the completed blocks and the
            // stored reason are all discarded.
            if (helper.GetBlockId() == BLOCK_ID.None) {
                blocksDataRanges.Clear();
                completedBlocks.Clear();
                lastReason = null;
            }
            return configurationProblems == MaidDataPreValidate.Problems.None;
        }
    }
}
