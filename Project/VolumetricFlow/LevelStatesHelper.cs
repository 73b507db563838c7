/*
 * LevelStates is handled as a 16-bit flag mask where level id n, counting from 1, is bit n-1, and
 * BinaryEncoding does the bit counting and lowest-bit extraction on the ushort value. The helpers
 * enumerate, count and test the single-level flags in a mask, and drop removed bit positions by
 * shifting higher levels down. They also build display names from StatesNamesResources, naming
 * masks other than None and All id by id.
 */
using System.Collections.Generic;
using System.Linq;
using BriraRa.Common.Utilities;

namespace BriraRa.Project.VolumetricFlow
{
    public static class LevelStatesHelper
    {
        public static SortedSet<LevelStates> All
        {
            get
            {
                SortedSet<LevelStates> allStates = new SortedSet<LevelStates>();
                // Doubling from 1 while the value fits a ushort yields the 16 single-bit masks 1
                // to 32768; the next step reaches 65536 and ends the loop.
                for (int state = 1; state <= ushort.MaxValue; state *= 2)
                {
                    allStates.Add((LevelStates)state);
                }
                return allStates;
            }
        }

        public static int CountStates(LevelStates state)
        {
            return BinaryEncoding.CountBitSet((ushort)state);
        }

        public static IEnumerable<LevelStates> EnumerateStatesIn(LevelStates states)
        {
            LevelStates remainingStates = states;
            while (remainingStates != LevelStates.None)
            {
                LevelStates singleState = GetRightMostLevelState(remainingStates);
                // Clearing the yielded flag lets the next pass reach the next set bit; because
                // this is an iterator, nothing runs until the result is enumerated.
                remainingStates &= ~singleState;
                yield return singleState;
            }
        }

        public static string GetName(LevelStates states, bool usesAnd)
        {
            switch (states)
            {
                case LevelStates.None:
                    return StatesNamesResources.States_None;

                case LevelStates.All:
                    return usesAnd ? StatesNamesResources.States_All : StatesNamesResources.States_Any;

                default:
                    return GetMultiLevelsName(states, usesAnd);
            }
        }

        public static LevelStates GetRightMostLevelState(LevelStates state)
        {
            return (LevelStates)BinaryEncoding.RightMostBit((ushort)state);
        }

        public static LevelStates IdToMask(int id)
        {
            // Subtraction binds before the shift, so this is 1 << (id - 1): id 1 gives 1 and id 3
            // gives 4.
            return (LevelStates)(1 << id - 1);
        }

        public static bool IsSingleLevel(LevelStates state)
        {
            return (state != LevelStates.None) && (!BinaryEncoding.HasMultipleBitSet((ushort)state));
        }

        public static LevelStates PackStates(LevelStates originalStates, LevelStates removedStates)
        {
            LevelStates result = LevelStates.None;
            LevelStates states = originalStates;
            // Each pass keeps the states below the lowest removed bit and shifts those above it
            // down by one, which drops the removed state itself. The separator shifts too, so its
            // other bits follow the moved states. Example: 0b1011 with 0b0010 removed keeps
            // 0b0001, shifts the rest to 0b0100, and returns 0b0101.
            for (LevelStates separator = removedStates; (separator != LevelStates.None) && (states != LevelStates.None); separator = (LevelStates)((ushort)separator >> 1))
            {
                LevelStates rightMostState = GetRightMostLevelState(separator);

                LevelStates StatesUpToSeparator = rightMostState - 1;
                result = result | (StatesUpToSeparator & states);
                states = (LevelStates)((ushort)states >> 1) & (~StatesUpToSeparator);

                separator &= ~rightMostState;
            }
            result = result | states;

            return result;
        }

        private static string GetMultiLevelsName(LevelStates states, bool usesAnd)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            var remaining = states;
            var currentState = 1;
            while (remaining != LevelStates.None)
            {
                var mask = LevelStatesHelper.IdToMask(currentState);
                bool hasFlag = (mask & remaining) != 0;

                remaining &= ~mask;

                if (hasFlag)
                {
                    if (stringBuilder.Length > 0)
                    {
                        // Only the last name gets And or Or before it: ids 1, 3 and 4 give
                        // format(1), Separator, format(3), And or Or, format(4).
                        var separator = remaining != LevelStates.None ? StatesNamesResources.States_Separator :
                                        usesAnd ? StatesNamesResources.States_And : StatesNamesResources.States_Or;
                        stringBuilder.Append(separator);
                    }
                    stringBuilder.AppendFormat(StatesNamesResources.States_Format, currentState);
                }
                currentState++;
            }
            return stringBuilder.ToString();
        }
    }
}
