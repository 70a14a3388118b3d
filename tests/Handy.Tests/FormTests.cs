using System.Collections.Generic;
using System.Linq;
using StandIn;
using Xunit;

namespace Handy.Tests
{
    public class FormTests : PhoneTest
    {
        /// <summary>
        /// Listed in the same order as the expected default and locked arrays below, so that each
        /// position lines up with one spinner.
        /// </summary>
        static readonly string[] LifeSpinners = { "SleepOpt", "spinnerOften", "spnTV", "spnuseMobile", "spnPhysical", "spnGlassOfWater", "spnTobacco" };

        [Fact]
        public void LifestyleIsSavedAndReopensLockedForThisPhoneOnly()
        {
            Home();
            Phone.Tap("LLLifestyle");
            // Each default is the first item of its spinner, because giving a spinner a new
            // adapter selects position 0.
            Assert.Equal(new[] { "Less than 4 hours", "Never", "Less than 1 hour", "Less than 1 hour", "Less than 30 mins", "0", "Yes" }, Selected(LifeSpinners));
            // The picked position is saved as the ID beside the item text. For example, SleepOpt
            // at position 2 is saved as HoursSleep "6-8 hours" with HoursSleepID 2.
            Phone.Pick("SleepOpt", 2);
            Phone.Pick("spinnerOften", 3);
            Phone.Pick("spnGlassOfWater", 8);
            Phone.Tap("btnOpentimer");
            // The typed time goes into the picker, and btnConfirmTime copies it into etTimeSleep,
            // which the save then stores as SleepTime.
            Phone.Type("TPOpenTimer", "21:30");
            Phone.Tap("btnConfirmTime");
            Phone.Type("etWhichOne", "Snuff");
            Phone.Tap("btnLifestyleSave");

            // Single also asserts that exactly one lifestyle record was written.
            var saved = Read<LifeStyleModel>("LifeData").Single();
            // spnTobacco was never picked, so it keeps its default "Yes" at position 0, which also
            // keeps the WhichOne answer "Snuff" on screen.
            Assert.Equal(("phone-a", "6-8 hours", 2, "Often", 3, "8", 8, "Yes", 0, "21:30", "Snuff"),
                (saved.DeviceID, saved.HoursSleep, saved.HoursSleepID, saved.UseMobilePhoneAtBed, saved.UseMobilePhoneAtBedID,
                saved.GlassOfWater, saved.GlassOfWaterID, saved.UseTobacco, saved.UseTobaccoID, saved.SleepTime, saved.WhichOne));
            Assert.Equal("Record Saved !", Phone.Dialogs.Last().Message);

            Home();
            Phone.Tap("LLLifestyle");
            var locked = new[] { "6-8 hours locked", "Often locked", "Less than 1 hour locked", "Less than 1 hour locked", "Less than 30 mins locked", "8 locked", "Yes locked" };
            Assert.Equal(locked, Selected(LifeSpinners));
            Assert.Equal(("21:30", "Snuff"), (Text("etTimeSleep"), Text("etWhichOne")));
            // Once the record exists, taps on both the save button and the time button are
            // expected to be refused.
            Assert.Throws<RefusedException>(() => Phone.Tap("btnLifestyleSave"));
            Assert.Throws<RefusedException>(() => Phone.Tap("btnOpentimer"));

            // The saved record belongs to DeviceID "phone-a", so "phone-b" gets an enabled save
            // button and the first item again.
            Home("phone-b");
            Phone.Tap("LLLifestyle");
            Assert.True(Phone.Find("btnLifestyleSave").Enabled);
            Assert.Equal("Less than 4 hours", Selected("SleepOpt")[0]);
        }

        [Fact]
        public void TheTimePickerPadsHourAndMinuteAndHidesAgain()
        {
            Home();
            Phone.Tap("LLLifestyle");
            Assert.False(Shown("TPOpenTimer") || Shown("btnConfirmTime"));
            Phone.Tap("btnOpentimer");
            Phone.Type("TPOpenTimer", "7:05");
            Phone.Tap("btnConfirmTime");
            // A single-digit hour gains a leading zero, and the minute keeps its two digits:
            // "7:05" becomes "07:05".
            Assert.Equal("07:05", Text("etTimeSleep"));
            Assert.False(Shown("TPOpenTimer") || Shown("btnConfirmTime"));
        }

        [Fact]
        public void TobaccoNoHidesWhichOneAndYesShowsIt()
        {
            Home();
            Phone.Tap("LLLifestyle");
            // Position 1 hides the which-one label and field, and position 0, the default, shows
            // them again.
            Phone.Pick("spnTobacco", 1);
            Assert.False(Shown("txtWhich") || Shown("etWhichOne"));
            Phone.Pick("spnTobacco", 0);
            Assert.True(Shown("txtWhich") && Shown("etWhichOne"));
        }

        static readonly string[] FeedSpinners = { "spnMealAday", "spnVeg", "spnFruits", "spnGrainProd", "spnDrinkWater", "spnSugaryFood", "spnSoda", "spnWatchTV", "spnSleepNight", "spnPhysical", "spnappHelpFull" };

        [Fact]
        public void FeedbackFromTheInstructionsRowIsSavedAndReopensLocked()
        {
            Expired();
            Home();
            Phone.Tap("LLInstructions");
            // These are the first items of the eleven feedback spinners, in FeedSpinners order.
            Assert.Equal(new[] { "4 or more", "4 or more", "3 or more", "Always", "0", "Less than once a week", "Everyday", "Less than 1 hour", "Less than 4 hours", "Less than 30 mins", "Yes to a great extent" }, Selected(FeedSpinners));
            Phone.Pick("spnMealAday", 2);
            Phone.Pick("spnVeg", 4);
            Phone.Pick("spnDrinkWater", 8);
            Phone.Type("ETSuggestion", "More games");
            Phone.Tap("btnFeedSave");

            var saved = Read<FeedBackModel>("FeedBackData").Single();
            // spnGrainProd was left alone, so it saves its default "Always" with ID 0. spnVeg at
            // position 4 saves "Don't eat vegetables" with ID 4.
            Assert.Equal(("phone-a", "2", 2, "Don't eat vegetables", 4, "8", 8, "Always", 0, "More games"),
                (saved.DeviceID, saved.spnMealAday, saved.spnMealAdayID, saved.spnVeg, saved.spnVegID, saved.spnDrinkWater,
                saved.spnDrinkWaterID, saved.spnGrainProd, saved.spnGrainProdID, saved.ETSuggestion));
            Assert.Equal("Record Saved !", Phone.Dialogs.Last().Message);

            // Back returns to the home screen, so the form is reopened from the same row instead
            // of starting afresh.
            Phone.Back();
            Phone.Tap("LLInstructions");
            Assert.Equal(new[] { "2 locked", "Don't eat vegetables locked", "8 locked" }, Selected("spnMealAday", "spnVeg", "spnDrinkWater"));
            Assert.Equal("More games", Text("ETSuggestion"));
            Assert.False(Phone.Find("ETSuggestion").Enabled || Phone.Find("btnFeedSave").Enabled);

            Home("phone-b");
            Phone.Tap("LLInstructions");
            Assert.True(Phone.Find("btnFeedSave").Enabled);
        }

        [Fact]
        public void WithTheDatabaseUnreachableEachFormSaysSoOnOpenAndSaveAndHidesTheLoader()
        {
            // The server is stopped before any form opens, so every load and every save fails.
            Server.Dispose();
            foreach (var (form, save) in new[] { ("Life", "btnLifestyleSave"), ("Feedback", "btnFeedSave"), ("Personal", "btnPersonalSave") })
            {
                Phone.Start(nameof(CenterMenu), new Dictionary<string, string> { ["FragName"] = form });
                Phone.Tap(save);
                Assert.DoesNotContain(Phone.ProgressDialogs, p => p.Showing);
            }
            // Each of the three forms raises two dialogs, one on opening and one on saving, giving
            // 3 × 2 = 6.
            Assert.Equal(6, Phone.Dialogs.Count);
            Assert.All(Phone.Dialogs, d => Assert.StartsWith("Could not reach the database", d.Message));
        }

        static readonly string[] PersonSpinners = { "spnGender", "spnAge", "spnMobileBelongTo", "spnMobileToSomeOneElse" };

        [Fact]
        public void PersonalDetailsAreSavedAndReopenLocked()
        {
            Home();
            Phone.Tap("LLPersonalDetails");
            Phone.Type("etName", "Asha");
            Phone.Type("etContactNumber", "9876543210");
            Phone.Type("etEmailID", "asha@example.com");
            Phone.Pick("spnGender", 1);
            Phone.Pick("spnAge", 2);
            Phone.Pick("spnMobileBelongTo", 1);
            Phone.Pick("spnMobileToSomeOneElse", 0);
            Phone.Tap("btnPersonalSave");

            var saved = Read<PersonalModel>("PersonData").Single();
            // The stored Date is today's date written as dd/MM/yyyy. Gender at position 1 is saved
            // as "Female" with ID 1.
            Assert.Equal(("phone-a", "Asha", "9876543210", "asha@example.com", "Female", 1, "13-15", 2, "Mother", 1, "Yes", 0, System.DateTime.Now.ToString("dd/MM/yyyy")),
                (saved.DeviceID, saved.Name, saved.ContactNumber, saved.EmailID, saved.Gender, saved.GenderID, saved.Age, saved.AgeID,
                saved.MobileBelongTo, saved.MobileBelongToID, saved.MobileToSomeOneElse, saved.MobileToSomeOneElseID, saved.Date));
            Assert.Equal("Record Saved !", Phone.Dialogs.Last().Message);

            Home();
            Phone.Tap("LLPersonalDetails");
            Assert.Equal(new[] { "Female locked", "13-15 locked", "Mother locked", "Yes locked" }, Selected(PersonSpinners));
            Assert.Equal("Asha", Text("etName"));
            // After saving, the name field and the save button are both disabled.
            Assert.False(Phone.Find("etName").Enabled || Phone.Find("btnPersonalSave").Enabled);
        }
    }
}
