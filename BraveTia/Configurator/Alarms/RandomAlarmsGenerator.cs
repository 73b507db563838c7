/*
 * Builds a list of sample alarm items with random settings for a device configuration. Fill walks
 * the available alarm types in passes and calls one of two CreateRandomAlarm overloads for each
 * eligible type. The plain overload sets delays, active state, flags and relays. The event
 * overload builds on it and adds an event type and thresholds. One seeded Random is shared across
 * all these calls, and the caller's existingAlarmTypes set is updated as types are used, which
 * keeps unique types from being added twice.
 */
using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.BraveTia.Configurator.Alarms
{
   internal class RandomAlarmsGenerator
   {
      private DeviceConfiguration context;
      private AlarmTypeInfoList alarmTypes;
      private AlarmEventTypeList eventsTypes;

      /// <summary>
      /// Caller-owned set that Fill adds each alarm type to once it creates an item for it, so it
      /// also reports which types were used.
      /// </summary>
      private SortedSet<AlarmType> existingAlarmTypes;

      private bool showPredefinedAlarms;

      public RandomAlarmsGenerator(DeviceConfiguration context, AlarmTypeInfoList alarmTypes, AlarmEventTypeList eventsTypes, SortedSet<AlarmType> existingAlarmTypes, bool showPredefinedAlarms)
      {
         this.context = context;
         this.alarmTypes = alarmTypes;
         this.eventsTypes = eventsTypes;
         this.existingAlarmTypes = existingAlarmTypes;
         this.showPredefinedAlarms = showPredefinedAlarms;
      }

      /// <summary>
      /// Appends to listToFill until its count equals 250 or a whole pass over the alarm types adds
      /// nothing. Types that are not unique can be added again on each pass, while unique ones are
      /// blocked after their first pass by existingAlarmTypes.
      /// </summary>
      public void Fill(List<AlarmItem> listToFill)
      {
         bool loopFlag = false;

         // The fixed seed means the same alarm types and configuration give the same items on each
         // call.
         Random randomGenerator = new Random(23875345);

         while (!loopFlag)
         {
            int countBefore = listToFill.Count;

            foreach (AlarmTypeInfo alarmTypeInfo in alarmTypes.AvailableAlarmType)
            {
               if ((int)alarmTypeInfo.AlarmType > 255)
               {
                  continue;
               }

               if (alarmTypeInfo.IsUnique && existingAlarmTypes.Contains(alarmTypeInfo.AlarmType))
               {
                  continue;
               }

               if (!alarmTypeInfo.Enabled)
               {
                  continue;
               }

               if (!this.showPredefinedAlarms && alarmTypeInfo.IsPredefinedAlarm)
               {
                  continue;
               }

               bool alarmCreated = false;

               if (alarmTypeInfo.EventTypeRequired)
               {
                  if (alarmTypeInfo.ForcedEventType != null)
                  {
                     AlarmEventType eventTypeInfo = eventsTypes.GetEventTypeOrDefault(alarmTypeInfo.ForcedEventType.Value);
                     if (eventTypeInfo != null && eventTypeInfo.Enabled)
                     {
                        listToFill.Add(CreateRandomAlarm(randomGenerator, alarmTypeInfo, eventTypeInfo));
                        alarmCreated = true;
                     }
                  }
                  else
                  {
                     // With no forced event type, one item is made per enabled event type whose
                     // category the alarm type supports, so one alarm type can add several items
                     // in a single pass.
                     foreach (AlarmEventType eventTypeInfo in eventsTypes.AvailableAlarmEventTypes)
                     {
                        if (eventTypeInfo.Enabled && alarmTypeInfo.SupportCategory(eventTypeInfo.Category))
                        {
                           listToFill.Add(CreateRandomAlarm(randomGenerator, alarmTypeInfo, eventTypeInfo));
                           alarmCreated = true;

                           // The limit can be reached inside this inner loop, so loopFlag carries
                           // the stop out through the outer foreach and the while.
                           if (listToFill.Count == 250)
                           {
                              loopFlag = true;
                              break;
                           }
                        }
                     }
                  }
               }
               else
               {
                  // Alarm
                  listToFill.Add(CreateRandomAlarm(randomGenerator, alarmTypeInfo));
                  alarmCreated = true;
               }

               if (alarmCreated)
               {
                  this.existingAlarmTypes.Add(alarmTypeInfo.AlarmType);
               }

               if (loopFlag || listToFill.Count == 250)
               {
                  loopFlag = true;
                  break;
               }

            }

            // A pass that added nothing ends the loop; for example, when only unique types remain,
            // the second pass skips all of them.
            if (!loopFlag && listToFill.Count == countBefore)
            {
               loopFlag = true;
            }
         }
      }

      private AlarmItem CreateRandomAlarm(Random randomGenerator, AlarmTypeInfo alarmTypeInfo)
      {
         AlarmItem item = new AlarmItem();
         item.AlarmType = alarmTypeInfo.AlarmType;

         AbstractDevicesFeatures features = this.context.SelectedProduct;

         //Delais
         Func<TimeSpan> RandomDelay = new Func<TimeSpan>(() =>
         {
            int val = (int)Math.Pow(2.0, 20.0 * randomGenerator.NextDouble());

            if (val >= 24 * 60 * 60 /* 1 day*/)
            {
               val = 0;
            }

            return new TimeSpan(0, 0, val);
         });

         if (alarmTypeInfo.SupportDelay(AlarmTypeInfo.DelaysKinds.Initial))
         {
            item.StartDelay = RandomDelay();
         }

         if (alarmTypeInfo.SupportDelay(AlarmTypeInfo.DelaysKinds.End))
         {
            item.EndDelay = RandomDelay();
         }

         if (alarmTypeInfo.SupportDelay(AlarmTypeInfo.DelaysKinds.Inactive))
         {
            item.InactiveDelay = RandomDelay();
         }

         // IsActive
         item.IsActive = (randomGenerator.Next(100) >= 10);



         // Flags
         AlarmFlags baseFlags = (AlarmFlags)0;

         // baseFlags starts as every AlarmFlags value combined, then Acknowledge is removed, and
         // Displayed too when the product lacks user interaction.
         foreach (AlarmFlags flag in Enum.GetValues(typeof(AlarmFlags)))
         {
            baseFlags = baseFlags | flag;
         }

         baseFlags = baseFlags & ~AlarmFlags.Acknowledge;

         // Application previous
         if (!features.SupportFeatures(DeviceFeatures.UserInteraction))
         {
            baseFlags = baseFlags & ~(AlarmFlags.Displayed | AlarmFlags.Acknowledge);
         }

         // The shift leaves bit 0 clear, so a flag on that bit is never drawn; the random bits are
         // then limited to baseFlags.
         AlarmFlags flags = ((AlarmFlags)(randomGenerator.Next() << 1));
         flags &= baseFlags;

         // Any of the protect bits being set pulls in the whole ProtectMask.
         if ((flags & (AlarmFlags.ProtectTime | AlarmFlags.ProtectUp)) > 0)
         {
            flags = flags | AlarmFlags.ProtectMask;
         }

         // ORed in, so flags already set on the new AlarmItem are kept.
         item.Flags = item.Flags | flags;


         // Relays    
         RelayMappingHelper relayMappingHelper = new RelayMappingHelper();
         AlarmRelays possibleRelays = AlarmRelays.None;

         // Only relays for which GetRelayDisplayName succeeds and reports them as existing can be
         // picked.
         foreach (AlarmRelays relay in AlarmRelaysList.All)
         {
            string customname;
            string displayname;
            bool exists;

            if (relayMappingHelper.GetRelayDisplayName(features, relay, out customname, out displayname, out exists) &&
               exists)
            {
               possibleRelays = possibleRelays | relay;
            }
         }


         // With no usable relay, Relays keeps its default; otherwise a random byte is masked by
         // the usable relays, so any subset of them, including none, can result.
         if (possibleRelays != AlarmRelays.None)
         {
            int val = randomGenerator.Next(256);
            item.Relays = possibleRelays & (AlarmRelays)val;
         }

         return item;
      }

      /// <summary>
      /// Builds the plain alarm first, so its random draws come before the threshold draws in the
      /// shared sequence, then sets the event type and thresholds.
      /// </summary>
      private AlarmItem CreateRandomAlarm(Random randomGenerator, AlarmTypeInfo alarmTypeInfo, AlarmEventType eventTypeInfo)
      {
         //Create generic alarm
         AlarmItem item = CreateRandomAlarm(randomGenerator, alarmTypeInfo);

         item.EventType = eventTypeInfo.EventType;

         var thresolRequired = false;

         var thresholdUpRequired = false;

         var thresholdDownLessThenThresholdUp = false;

         // OneOrTwoLevel needs both thresholds with the lower one first; MustBeHigh, MustBeLow and
         // AutomaticOverflow need only Threshold1.
         switch (alarmTypeInfo.ThresholdType)
         {
            case AlarmTypeInfo.ThresholdKind.MustBeHigh:
            case AlarmTypeInfo.ThresholdKind.MustBeLow:
            case AlarmTypeInfo.ThresholdKind.AutomaticOverflow:
               thresolRequired = true;
               break;
            case AlarmTypeInfo.ThresholdKind.OneOrTwoLevel:
               thresolRequired = thresholdUpRequired = true;
               thresholdDownLessThenThresholdUp = true;
               break;
            case AlarmTypeInfo.ThresholdKind.None:
               break;
         }

         switch (eventTypeInfo.Category)
         {
            // Boolean events get fixed 0.5 thresholds and clear the required flags, so no random
            // threshold is drawn for them.
            case AlarmEventType.Categories.Boolean:
               // Force 
               if (thresolRequired)
               {
                  item.Threshold1 = 0.5;
                  thresolRequired = false;
               }

               if (thresholdUpRequired)
               {
                  item.Threshold2 = 0.5;
                  thresholdUpRequired = false;
               }
               break;
         }

         // Random thresholds fall in [min, max), defaulting to 0 and 100 when the event type gives
         // no range.
         if (thresolRequired || thresholdUpRequired)
         {
            double max = 100.0;
            double min = 0.0;

            if (eventTypeInfo.ThresholdRangeMin != null) min = eventTypeInfo.ThresholdRangeMin.Value;
            if (eventTypeInfo.ThresholdRangeMax != null) max = eventTypeInfo.ThresholdRangeMax.Value;

            double delta = max - min;

            if(thresolRequired)
            {
               item.Threshold1 = randomGenerator.NextDouble() * delta + min;
            }

            if(thresholdUpRequired)
            {
               item.Threshold2 = randomGenerator.NextDouble() * delta + min;
            }

            // For two-level types the values are swapped if out of order; draws of 70 then 30 end
            // as Threshold1 = 30 and Threshold2 = 70.
            if(thresolRequired && thresholdUpRequired && thresholdDownLessThenThresholdUp)
            {
               if(item.Threshold1.Value > item.Threshold2.Value)
               {
                  var temp = item.Threshold2;
                  item.Threshold2 = item.Threshold1;
                  item.Threshold1 = temp;
               }
            }
         }

         return item;
      }
   }
}
