/*
 * Checks that the timestamps of old combination-info events do not repeat or go backwards within
 * their group, and flags duplicate or unordered times. FindProblems keys each event by its special
 * code when one is present, otherwise by its combination event, and compares its time with the
 * last time stored for that key. HandleTimeChangeAfter shifts every stored time by the clock
 * change, so later events are compared on the new clock. Both dictionaries are shared by these
 * calls and stay null until they are first needed.
 */
using BriraRa.Project.VolumetricFlow;
using System;
using System.Collections.Generic;

namespace BriraRa.Project.Events.Decoder
{
    class CombinationInfoTimeValidator
    {
        /// <summary>
        /// Fallback key, the enum value zero, used when an event has neither a special code nor a
        /// combination event, so all such events share one timeline.
        /// </summary>
        const MaidCombinationInfoHelper.CombinationEvent anyFlowEvent = 0;
        Dictionary<MaidCombinationInfoHelper.CombinationEvent, DateTime> timesByCombinationEvent;
        Dictionary<MaidCombinationInfoHelper.SpecialCode, DateTime> timesBySpecialCode;

        internal CombinationInfoTimeValidator()
        {
        }

        internal bool FindProblems(MaidCombinationInfoHelper helper, out MaidDataPreValidate.Problems timeProblems)
        {
            timeProblems = MaidDataPreValidate.Problems.None;
            // Events that are not old are not checked: they report no problems and leave the
            // stored times untouched.
            if (!helper.IsOldEvent) {
                return false;
            }
            var time = helper.Time;
            MaidCombinationInfoHelper.SpecialCode? specialCode;
            RunningPumps? runningPumps;
            helper.GetGroupInfo(out specialCode, out runningPumps);
            MaidCombinationInfoHelper.FlowMethod? method;
            MaidCombinationInfoHelper.CombinationEvent? combinationEvent;
            helper.GetMethodEventInfo(out method, out combinationEvent);
            if (specialCode.HasValue) {
                DoValidation(ref timesBySpecialCode, ref timeProblems, time, specialCode.Value);
            }
            else {
                DoValidation(ref timesByCombinationEvent, ref timeProblems, time, combinationEvent ?? anyFlowEvent);
            }
            // Unlike the configuration validator, true here means a problem was found.
            return timeProblems != MaidDataPreValidate.Problems.None;
        }

        internal void HandleTimeChangeAfter(TimeChangeAfterHelper helper)
        {
            if (helper.TimeBeforeChange != null) {
                var delta = helper.Time - helper.TimeBeforeChange.Value;
                AdjustTimes(ref timesByCombinationEvent, delta);
                AdjustTimes(ref timesBySpecialCode, delta);
            }
        }

        void AdjustTimes<T>(ref Dictionary<T, DateTime> dictionary, TimeSpan delta)
        {
            if (dictionary != null) {
                var newDictionary = new Dictionary<T, DateTime>();
                foreach (var pair in dictionary) {
                    newDictionary.Add(pair.Key, pair.Value + delta);
                }
                dictionary = newDictionary;
            }
        }

        void DoValidation<T>(ref Dictionary<T, DateTime> dictionary, ref MaidDataPreValidate.Problems timeProblems, DateTime time, T value)
        {
            if (dictionary == null) {
                dictionary = new Dictionary<T, DateTime>();
                dictionary.Add(value, time);
            }
            else {
                DateTime previousTime;
                if (dictionary.TryGetValue(value, out previousTime)) {
                    if (time == previousTime) {
                        timeProblems |= MaidDataPreValidate.Problems.DuplicateCombinationInfoTime;
                    }
                    else if (time < previousTime) {
                        timeProblems |= MaidDataPreValidate.Problems.UnorderedCombinationInfoTime;
                    }
                    // The latest time is stored even when it is earlier, so the times 10:00,
                    // 09:00, 09:30 flag only the second event as unordered.
                    dictionary[value] = time;
                }
                else {
                    dictionary.Add(value, time);
                }
            }
        }
    }
}
