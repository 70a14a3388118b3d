/*
 * Runs a background Android service that shows one health tip, picked at random, as a local
 * notification, and keeps coming back through a repeating alarm. When the service is created,
 * OnCreate registers a wake-up alarm whose pending intent starts this same service, so each alarm
 * delivery leads to OnStartCommand. Each OnStartCommand builds the fixed list of 35 tips, draws
 * one, and posts it with a tap intent that opens MainActivity on its advice screen. Tips 1 to 30
 * also carry an identifying word. The method then records a flag in shared preferences and asks
 * the system to restart the service if it is killed.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Java.Util;

namespace Handy
{
    /// <summary>
    /// The registered Java name and the process name with a leading colon apply to every instance.
    /// The colon gives the service a separate process private to the app. The alarm intent in
    /// OnCreate addresses this class by type, so both refer to the same component.
    /// </summary>
    [Service(Name = "com.welvaza.Handy.NotiBackService", Process = ":HandyNotifications", Enabled = true)]
    class NotiBackService : Service
    {
        /// <summary>
        /// Returning null means clients cannot bind. The service is used only through start
        /// requests, such as the alarm intent built in OnCreate.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnCreate()
        {
            // OnCreate runs once per service instance, not on every start. The alarm is therefore
            // registered again only when the service is created anew, which includes the restart
            // that the sticky result allows.
            base.OnCreate();
            //Set RepeatingAlarmManager Notification Service for 6 hours
            AlarmManager alarmManager = (AlarmManager)GetSystemService(AlarmService);
            Intent intent = new Intent(this, typeof(NotiBackService));
            // Request code 0 with CancelCurrent cancels any earlier pending intent for this same
            // service intent before making a new one, so the alarm set below holds the fresh one.
            PendingIntent pIntent = PendingIntent.GetService(this, 0, intent, PendingIntentFlags.CancelCurrent);
            // This counts milliseconds since the Unix epoch in UTC, which is the unit
            // Calendar.TimeInMillis expects.
            long epochs = (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalMilliseconds;
            // Calendar.Instance uses the device's default time zone, so the hour and minute set
            // below are local wall-clock time.
            Calendar calendar = Calendar.Instance;
            calendar.TimeInMillis = epochs;
            // Only the hour and minute are replaced; the date stays today and the seconds and
            // milliseconds keep their current values. Example: at 14:05:42.123 the trigger becomes
            // 08:30:42.123 of the same day, which is already in the past.
            calendar.Set(Java.Util.CalendarField.HourOfDay, 8);
            calendar.Set(Java.Util.CalendarField.Minute, 30);
            // RtcWakeup wakes the device at a wall-clock time. 21600000 ms is 6 × 60 × 60 × 1000,
            // or six hours, so the repeats fall near 08:30, 14:30, 20:30 and 02:30. When the first
            // trigger time is already past, as in the afternoon example, the alarm manager
            // delivers the first alarm right away.
            alarmManager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, 21600000, pIntent);
        }

        /// <summary>
        /// Runs on every start request, whether from the alarm or any other start call. The intent,
        /// flags and startId are never read, so a null intent from a sticky restart takes the same
        /// path.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // The list is rebuilt on every call, and entry order is a contract: the tip at
            // position number - 1 is shown with the LLID word chosen for that number below. Moving
            // or inserting an entry shifts which word goes with which tip.
            List<MessagesModel> mNotificationList = new List<MessagesModel>();
            // ImgeType is "1" and isDelivered is false in every entry. Only MainHeading and
            // Content are read later in this method.
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Water",
                Content = "Don’t forget to drink 8-10 glasses a day!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Fresh Fruits",
                Content = "Eat fresh fruits every day!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Sleep is good",
                Content = "You need at least 6-8 hours of sleep   every day! ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Too much of Screen time is not Good",
                Content = "Limit your TV watching, or video gaming, or using cell phones to no more than two hours per day!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Active is new Healthy!",
                Content = "Be physically active every day.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Bakery Products-Too Much Bad Fat",
                Content = "Avoid eating too many bakery products like bakery biscuits/samosas/ patties etc. It has bad type of fat. ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Eat your Fruit and Veggies",
                Content = "Don't forget to eat at least one fruit and two vegetables today! ",
                ImgeType = "1",
                isDelivered = false
            });

            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Sleep Time",
                Content = "Make sure you sleep 6-8 hours a day for your body to be strong! ",
                ImgeType = "1",
                isDelivered = false
            });

            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "TV watching and other screen activities",
                Content = "Did you know, people who watch TV or use phone during a meal consume more calories than those who don’t? You don’t want to get fat!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Sunshine is good for you",
                Content = "You need sunlight for more vitamin D production in your body. Go out and play!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Milk",
                Content = "Drink milk every day to become taller nd have healthy bones! ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Fruit instead of Junk food",
                Content = "Grab a fresh seasonal fruit instead of snacking on chips or cookies!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Dinner and Bedtime",
                Content = "Eat dinner at least 3 hours before going to bed. You will have a good sleep.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "TV watching",
                Content = "Keep a distance of at least 4 feet between you and the television for safe vision",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Playing sports/games outdoor",
                Content = "Are you busy in outdoor physical activity for at least two and a half hrs a week?",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Variety is Healthy",
                Content = "Remember to eat variety of foods to ensure a healthy diet!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Add colours to your Plate",
                Content = "Let Fruits and vegetables add colour & variety to your plate!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Good night Sleep",
                Content = "Avoid screen time or any other activity before going to bed to have a good night  sleep ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Be Fit",
                Content = "Did you know you need to work out for one hour every day to be physically fit?",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Fish is Healthy",
                Content = "Eating fish is healthy and yummy too! Did you eat fish this week?",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Raw Veggies",
                Content = "Eat fresh raw vegetables such as cucumbers, tomatoes, carrots in salads. ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Sleep helps Digestion",
                Content = "Sleeping helps the digestive system to rest while sleep",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Avoid Sweets and Caffiene",
                Content = "Avoid sugary and caffeinated drinks.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Green is Healthy",
                Content = "Make sure you include green leafy vegetables in your daily diet.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Eat and Sleep Duration",
                Content = "Eat your last meal at least 2 hours before you sleep.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Physical Activity with Family",
                Content = "Pick on a sport activity that everyone in your home likes and make it a family activity every week!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Portion size",
                Content = "While eating out watch out for portion sizes!",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Don’t Peel the Skin",
                Content = "Try to eat at least one fruit or vegetable with skin",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Exercise makes your mind strong",
                Content = "Did you know that exercising everyday improves your memory and attention span  as well as multitasking skills?",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Baked Vs. Fried Food",
                Content = "Replace fried food with steamed or baked food! Much healthier for the whole family! ",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Wholesome is Awesome",
                Content = "Eat more whole grains bran bread, multigrain, whole wheat roti etc.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Sugary and refined Snacks",
                Content = "Sugary snacks give only short term energy leaving you feeling even more tired and hungry.",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Fresh Is More Nutritious",
                Content = "Drink fresh fruit juices instead of cold drinks & commercially packed juices",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Breakfast",
                Content = "Breakfast is the most important meal of the day in order to give you energy and help you think and learn. Have you had your breakfast yet?",
                ImgeType = "1",
                isDelivered = false
            });
            mNotificationList.Add(new MessagesModel
            {
                MainHeading = "Water is Vital",
                Content = "Drink as much water as possible throughout the day!",
                ImgeType = "1",
                isDelivered = false
            });

            MessagesModel messagesModel = new MessagesModel();
            System.Random rnd = new System.Random();
            // Next(1, Count + 1) returns 1 to Count. With 35 entries that is 1 to 35.
            int number = rnd.Next(1, mNotificationList.Count + 1);

            // Every draw from 1 to 35 shows one tip.
            if (number > 0 && number <= 35)
            {
                // Example: a draw of 1 takes index 0, the Water tip, and gets LLID "one"; a draw
                // of 35 takes index 34, the Water is Vital tip, with no LLID. The guard uses the
                // literal 35 rather than Count. If entries are added, draws above 35 post nothing,
                // while the preferences flag below is still written.
                messagesModel = mNotificationList[number - 1];
                NotificationManagerCompat notificationManager = NotificationManagerCompat.From(this);
                Intent mIntent = new Intent(this, typeof(MainActivity));
                // FragName "Advice" is set for every tip, so tips 31 to 35 still open the advice
                // screen, only without an LLID.
                mIntent.PutExtra("FragName", "Advice");
                // Only numbers 1 to 30 add an LLID. For 31 to 35 the intent carries FragName
                // alone. The words must match the names the advice screen looks up.
                if (number == 1)
                {
                    mIntent.PutExtra("LLID", "one");
                }
                else if (number == 2)
                {
                    mIntent.PutExtra("LLID", "two");
                }
                else if (number == 3)
                {
                    mIntent.PutExtra("LLID", "three");
                }
                else if (number == 4)
                {
                    mIntent.PutExtra("LLID", "four");
                }
                else if (number == 5)
                {
                    mIntent.PutExtra("LLID", "five");
                }
                else if (number == 6)
                {
                    mIntent.PutExtra("LLID", "six");
                }
                else if (number == 7)
                {
                    mIntent.PutExtra("LLID", "seven");
                }
                else if (number == 8)
                {
                    mIntent.PutExtra("LLID", "eight");
                }
                else if (number == 9)
                {
                    mIntent.PutExtra("LLID", "nine");
                }
                else if (number == 10)
                {
                    mIntent.PutExtra("LLID", "ten");
                }
                else if (number == 11)
                {
                    mIntent.PutExtra("LLID", "eleven");
                }
                else if (number == 12)
                {
                    mIntent.PutExtra("LLID", "twelve");
                }
                else if (number == 13)
                {
                    mIntent.PutExtra("LLID", "thirteen");
                }
                else if (number == 14)
                {
                    mIntent.PutExtra("LLID", "fourteen");
                }
                else if (number == 15)
                {
                    mIntent.PutExtra("LLID", "fifteen");
                }
                else if (number == 16)
                {
                    mIntent.PutExtra("LLID", "sixteen");
                }
                else if (number == 17)
                {
                    mIntent.PutExtra("LLID", "seventeen");
                }
                else if (number == 18)
                {
                    mIntent.PutExtra("LLID", "eighteen");
                }
                else if (number == 19)
                {
                    mIntent.PutExtra("LLID", "nineteen");
                }
                else if (number == 20)
                {
                    mIntent.PutExtra("LLID", "twenty");
                }
                else if (number == 21)
                {
                    mIntent.PutExtra("LLID", "twentyone");
                }
                else if (number == 22)
                {
                    mIntent.PutExtra("LLID", "twentytwo");
                }
                else if (number == 23)
                {
                    mIntent.PutExtra("LLID", "twentythree");
                }
                else if (number == 24)
                {
                    mIntent.PutExtra("LLID", "twentyfour");
                }
                else if (number == 25)
                {
                    mIntent.PutExtra("LLID", "twentyfive");
                }
                else if (number == 26)
                {
                    mIntent.PutExtra("LLID", "twentysix");
                }
                else if (number == 27)
                {
                    mIntent.PutExtra("LLID", "twentyseven");
                }
                else if (number == 28)
                {
                    mIntent.PutExtra("LLID", "twentyeight");
                }
                else if (number == 29)
                {
                    mIntent.PutExtra("LLID", "twentynine");
                }
                else if (number == 30)
                {
                    mIntent.PutExtra("LLID", "thirty");
                }
                // ClearTop together with SingleTop reuses a MainActivity instance that is already
                // on top. That instance receives this intent as a new intent instead of the
                // activity being created again, so any code reading FragName and LLID has to
                // handle both entry points.
                mIntent.SetFlags(ActivityFlags.SingleTop | ActivityFlags.ClearTop | ActivityFlags.BroughtToFront);
                // Intent matching ignores extras, so a matching pending intent would otherwise
                // keep the extras of an earlier tip. CancelCurrent with the fixed request code 1
                // discards it, so each tap carries the LLID of the tip currently shown.
                PendingIntent pIntent = PendingIntent.GetActivity(this, 1, mIntent, PendingIntentFlags.CancelCurrent);
                // The builder uses the default notification sound. The vibration pattern
                // alternates off and on durations in milliseconds: wait 1 s, vibrate 1 s, wait 1
                // s. Because every post uses notification id 1, a new tip replaces the previous
                // one in the shade rather than adding to it.
                Notification mNotification = new NotificationCompat.Builder(this)
                    .SetSmallIcon(Resource.Mipmap.handyicon)
                    .SetContentTitle(messagesModel.MainHeading)
                    .SetContentText(messagesModel.Content)
                    .SetGroup("Handy")
                    .SetSound(Android.Media.RingtoneManager.GetDefaultUri(Android.Media.RingtoneType.Notification))
                    .SetVibrate(new long[] { 1000, 1000, 1000 })
                    .SetContentIntent(pIntent)
                    .Build();

                //Sends Local Notification
                notificationManager.Notify(1, mNotification);
            }

            // The flag is written on every start, whether or not a tip was posted. It uses the
            // application context and the private file "NotiStuff" in this service's process.
            ISharedPreferences sharedpreferences = Android.App.Application.Context.GetSharedPreferences("NotiStuff", FileCreationMode.Private);
            var editor = sharedpreferences.Edit();
            editor.PutBoolean("IsCreated", true);
            // Apply queues the write and returns without waiting for the disk, unlike Commit, so
            // the start command does not block on storage.
            editor.Apply();
            // Sticky asks the system to recreate the service after its process is killed.
            // Recreation runs OnCreate again, which re-registers the alarm, and then calls
            // OnStartCommand, possibly with a null intent.
            return StartCommandResult.Sticky;
        }
    }
}
