/*
 * Checks the feedback viewer, which is CenterMenu opened with FragName "Get". Its spnAppReason
 * spinner lists PersonData names of people who have FeedBackData, in feedback order. Its text
 * views show the chosen person's twelve answers. Separate tests cover no feedback and an
 * unreachable database.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Xunit;

namespace Handy.Tests
{
    public class ViewerTests : PhoneTest
    {
        /// <summary>
        /// The order matches the fields Answers fills, from meals per day first to the suggestion
        /// last.
        /// </summary>
        static readonly string[] Values = { "txtMealValue", "txtVegValue", "txtfruitADayVal", "txtgrainVal", "txtglassWateraDayVal", "txtBakProVal", "txtCarbDrinkVal", "txtWatchTVspenVal", "txtSleepAtNightFeedVal", "txtPhysicalActFeedVal", "txtHelpfullFeedVal", "txtSuggesFeedVal" };

        static FeedBackModel Answers(string device, string meals, string suggestion) => new FeedBackModel
        {
            DeviceID = device, spnMealAday = meals, spnVeg = "2", spnFruits = "1", spnGrainProd = "Rarely", spnDrinkWater = "6", spnSugaryFood = "1-2 times a week",
            spnSoda = "Never", spnWatchTV = "1-2 hours", spnSleepNight = "8-10 hours", spnPhysical = "1-2 hours", spnappHelpFull = "Yes to a great extent", ETSuggestion = suggestion
        };

        static void OpenViewer() => Phone.Start(nameof(CenterMenu), new Dictionary<string, string> { ["FragName"] = "Get" });

        [Fact]
        public void TheViewerListsPeopleWithFeedbackInFeedbackOrderAndShowsTheChosenOne()
        {
            Seed("PersonData", new PersonalModel { DeviceID = "phone-a", Name = "Asha" });
            Seed("PersonData", new PersonalModel { DeviceID = "phone-b", Name = "Ravi" });
            // phone-c has feedback but no PersonData record, so it never appears in the list.
            Seed("FeedBackData", Answers("phone-c", "4 or more", "nobody"));
            Seed("FeedBackData", Answers("phone-b", "3", "More games"));
            Seed("FeedBackData", Answers("phone-a", "1", "More pictures"));
            OpenViewer();

            var names = Spin("spnAppReason");
            // Ravi comes first because phone-b's feedback was seeded before phone-a's. This holds
            // even though Asha was seeded first in PersonData.
            Assert.Equal(new[] { "Ravi", "Asha" }, Enumerable.Range(0, names.Adapter.Count).Select(names.Adapter.GetItem));
            Assert.Equal("Ravi", names.SelectedItem);
            // The first name is selected on opening, so Ravi's answers show: "3" meals through
            // "More games".
            Assert.Equal(new[] { "3", "2", "1", "Rarely", "6", "1-2 times a week", "Never", "1-2 hours", "8-10 hours", "1-2 hours", "Yes to a great extent", "More games" }, Values.Select(Text));
            // Index 1 is Asha, so her meal count "1" and suggestion "More pictures" replace
            // Ravi's.
            Phone.Pick("spnAppReason", 1);
            Assert.Equal(("1", "More pictures"), (Text("txtMealValue"), Text("txtSuggesFeedVal")));
        }

        [Fact]
        public void WithNoFeedbackTheViewerOpensEmpty()
        {
            Seed("PersonData", new PersonalModel { DeviceID = "phone-a", Name = "Asha" });
            OpenViewer();
            Assert.Equal(0, Spin("spnAppReason").Adapter.Count);
            // With no names, every answer view stays empty.
            Assert.All(Values, id => Assert.Empty(Text(id)));
        }

        [Fact]
        public void WithTheDatabaseUnreachableTheViewerSaysSoAndHidesTheLoader()
        {
            // Disposing the server before opening leaves the address with nothing answering.
            Server.Dispose();
            OpenViewer();
            // The loader must be hidden again once the read fails.
            Assert.DoesNotContain(Phone.ProgressDialogs, p => p.Showing);
            Assert.StartsWith("Could not reach the database", Phone.Dialogs.Single().Message);
        }
    }
}
