/*
 * Checks how the home screen handles the single usage-period record in tblAppStart. The first
 * start writes it, and a later start reuses it and hides the instructions. A period dated today
 * locks the section rows. With no connection, the screen stores nothing.
 */
using System;
using System.Linq;
using StandIn;
using Xunit;

namespace Handy.Tests
{
    public class HomeTests : PhoneTest
    {
        [Fact]
        public void FirstStartStoresTheUsagePeriodAndALaterStartHidesInstructions()
        {
            Home();
            var start = Read<AppStart>("tblAppStart").Single();
            Assert.Equal("phone-a", start.DeviceID);
            // The stored end date is a dd/MM/yyyy string 90 days after today. The time is an HH:mm
            // string.
            Assert.Equal(DateTime.Now.AddDays(90).ToString("dd/MM/yyyy"), start.Date);
            Assert.Matches(@"^\d\d:\d\d$", start.Time);
            Assert.True(Shown("LLInstructions"));

            // Starting again on the same device leaves one record, so a later start writes no
            // second period.
            Home();
            Assert.Single(Read<AppStart>("tblAppStart"));
            Assert.False(Shown("LLInstructions"));
            Assert.True(Phone.Find("LLLifestyle").Enabled);
        }

        [Fact]
        public void AnExpiredPeriodLocksTheRowsAndShowsInstructions()
        {
            // The seeded period belongs to phone-z, not the starting device. Expiry is read from
            // whatever period the database holds.
            Expired();
            Home();
            Assert.Equal("Period has been expired.", Phone.Dialogs.Single().Message);
            foreach (var row in new[] { "LLPersonalDetails", "LLLifestyle", "LLAdvice" })
                Assert.Throws<RefusedException>(() => Phone.Tap(row));
            // Only the home activity is on the stack, so no row opened anything.
            Assert.Single(Phone.Stack);
            Assert.True(Shown("LLInstructions") && Phone.Find("LLInstructions").Enabled);
        }

        [Fact]
        public void OfflineShowsTheDialogStoresNothingAndOpensNoRow()
        {
            Home(online: false);
            Phone.Tap("LLLifestyle");
            Assert.All(Phone.Dialogs, d => Assert.Contains("There is no internet connection", d.Message));
            // One dialog comes from the start and one from the tap. Each has the no-connection
            // text.
            Assert.Equal(2, Phone.Dialogs.Count);
            Assert.Single(Phone.Stack);
            Assert.Empty(Read<AppStart>("tblAppStart"));
        }
    }
}
