/*
 * Checks the repeating reminder the home screen sets and the tips it posts. The alarm fires at
 * 8:30 today, repeats every six hours and targets NotiBackService. Each start or alarm posts one
 * tip from Messages.NotifyList, and the tip's LLID extra names a section. Tapping that tip opens
 * CenterMenu on that section, with or without the home screen under it.
 */
using System;
using System.Linq;
using Android.App;
using StandIn;
using Xunit;

namespace Handy.Tests
{
    public class ReminderTests : PhoneTest
    {
        /// <summary>
        /// Entry i is the LLID expected for tip i. There are only 30 entries, so tips 30 to 34
        /// carry no LLID.
        /// </summary>
        static readonly string[] Words = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen", "twenty", "twentyone", "twentytwo", "twentythree", "twentyfour", "twentyfive", "twentysix", "twentyseven", "twentyeight", "twentynine", "thirty" };

        [Fact]
        public void TheHomeScreenSchedulesTheReminderAt830EverySixHours()
        {
            Home();
            var alarm = Phone.Alarms.Single();
            var first = DateTimeOffset.FromUnixTimeMilliseconds(alarm.TriggerAtMillis).ToLocalTime();
            // 21600000 ms is 6 × 60 × 60 × 1000, six hours between alarms.
            Assert.Equal((AlarmType.RtcWakeup, DateTime.Today, 8, 30, 21600000L, typeof(NotiBackService)),
                (alarm.Type, first.Date, first.Hour, first.Minute, alarm.IntervalMillis, alarm.Operation.Intent.Component));
            // The NotiStuff preference IsCreated records that the alarm was set.
            Assert.True(Application.Context.GetSharedPreferences("NotiStuff", Android.Content.FileCreationMode.Private).GetBoolean("IsCreated", false));
        }

        [Fact]
        public void EveryStartPostsOneTipWhoseLinkNamesItsSection()
        {
            // NotifyList is static and shared across tests, so it is filled only when empty.
            // FindIndex below needs it filled.
            if (Messages.NotifyList.Count == 0) Messages.PopulateList();
            Home();
            for (int i = 0; i < 200; i++) Phone.Alarm();

            // 201 is one tip from the start plus one per each of the 200 alarms.
            Assert.Equal(201, Phone.Posted.Count);
            foreach (var posted in Phone.Posted)
            {
                int tip = Messages.NotifyList.FindIndex(m => m.MainHeading == posted.Title && m.Content == posted.Text);
                // Every posted tip matches one of the first 35 list entries.
                Assert.InRange(tip, 0, 34);
                Assert.Equal(tip < 30 ? Words[tip] : null, posted.ContentIntent.Intent.GetStringExtra("LLID"));
            }
        }

        [Fact]
        public void TappingTheTipOpensItsSectionWithOrWithoutTheHomeScreen()
        {
            // Alarms are fired until the latest tip carries an LLID, so tapping it opens a
            // section.
            Home();
            while (Phone.Posted.Last().ContentIntent.Intent.GetStringExtra("LLID") == null) Phone.Alarm();
            var word = Phone.Posted.Last().ContentIntent.Intent.GetStringExtra("LLID");

            Phone.TapNotification();
            Assert.Equal(new[] { "MainActivity", "CenterMenu" }, Phone.Stack.Select(a => a.GetType().Name));
            // The section screen has three lines. The second is "aa" followed by the tip's word.
            Assert.Equal(3, Phone.Screen().Count);
            Assert.Equal("aa" + word, Phone.Screen()[1]);

            // The two Backs empty the stack, so the next tap starts with no home screen.
            // MainActivity is still placed under CenterMenu.
            Phone.Back();
            Phone.Back();
            Phone.TapNotification();
            Assert.Equal(new[] { "MainActivity", "CenterMenu" }, Phone.Stack.Select(a => a.GetType().Name));
            Assert.Equal("aa" + word, Phone.Screen()[1]);
        }
    }
}
