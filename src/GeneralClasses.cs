/*
 * Holds the shared database error dialog and the record shapes for the Firebase data. FeedBackGet
 * reads FeedBackModel records from the FeedBackData node and GetPersonalData records from the
 * PersonData node. It links them through DeviceID into NameIDDeviceID entries for its spinner. The
 * model classes are plain property bags with no logic, and answer fields mostly come as a text
 * value plus an int ID.
 */
namespace Handy
{
    /// <summary>
    /// Only static helpers, with no state.
    /// </summary>
    public class GeneralClasses
    {
        /// <summary>
        /// Tells the user that the forms' or the viewer's records could not be read or saved.
        /// </summary>
        public static void ShowDatabaseError(Android.Content.Context context)
        {
            // The dialog is built on the given context; FeedBackGet passes its own Context from
            // its catch block.
            Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(context);
            builder.SetTitle(context.GetString(Resource.String.App_Name));
            // The message is a fixed English string, while the title comes from the App_Name
            // resource.
            builder.SetMessage("Could not reach the database, please check the internet connection and try again");
            // No button is added, so cancelling, for example with the back key, is how the dialog
            // is dismissed.
            builder.SetCancelable(true);
            builder.Show();
        }
    }

    /// <summary>
    /// Each multiple-choice answer is stored twice, as its text (Gender) and as an int ID
    /// (GenderID). Free-text fields such as Name and ContactNumber have no ID.
    /// </summary>
    public class PersonalModel
    {
        public string DeviceID { get; set; }
        public string Name { get; set; }
        public string Gender { get; set; }
        public int GenderID { get; set; }
        public string Age { get; set; }
        public int AgeID { get; set; }
        public string ContactNumber { get; set; }
        public string EmailID { get; set; }
        public string Date { get; set; }
        public string MobileBelongTo { get; set; }
        public int MobileBelongToID { get; set; }
        public string MobileToSomeOneElse { get; set; }
        public int MobileToSomeOneElseID { get; set; }
    }

    /// <summary>
    /// Same text-plus-ID pattern per answer, while SleepTime and WhichOne have no ID partner.
    /// </summary>
    public class LifeStyleModel
    {
        public string DeviceID
        { get; set; }

        public string HoursSleep
        { get; set; }
        public int HoursSleepID
        { get; set; }
        public string SleepTime
        { get; set; }
        public string WhichOne
        { get; set; }
        public string UseMobilePhoneAtBed
        { get; set; }
        public int UseMobilePhoneAtBedID
        { get; set; }
        public string hoursWatchTV
        { get; set; }
        public int hoursWatchTVID
        { get; set; }
        public string usePhoneinDay
        { get; set; }
        public int usePhoneinDayID
        { get; set; }
        public string SpendPhysicalActivity
        { get; set; }
        public int SpendPhysicalActivityID
        { get; set; }
        public string GlassOfWater
        { get; set; }
        public int GlassOfWaterID
        { get; set; }
        public string UseTobacco
        { get; set; }
        public int UseTobaccoID
        { get; set; }
    }

    /// <summary>
    /// One feedback form keyed by DeviceID. Each spn field is the text of a chosen answer with its
    /// ID beside it, and FeedBackGet shows only the text fields. ETSuggestion is free text with no
    /// ID.
    /// </summary>
    public class FeedBackModel
    {
        public string DeviceID { get; set; }
        public string spnMealAday { get; set; }
        public int spnMealAdayID
        {
            get; set;
        }
        public string spnVeg { get; set; }
        public int spnVegID
        { get; set; }
        public string spnFruits { get; set; }
        public int spnFruitsID
        {
            get; set;
        }
        public string spnGrainProd
        { get; set; }

        public int spnGrainProdID
        {
            get; set;
        }
        public string spnDrinkWater
        { get; set; }
        public int spnDrinkWaterID
        {
            get; set;
        }
        public string spnSugaryFood
        { get; set; }
        public int spnSugaryFoodID
        {
            get; set;
        }
        public string spnSoda
        { get; set; }
        public int spnSodaID
        { get; set; }
        public string spnWatchTV
        { get; set; }
        public int spnWatchTVID
        {
            get; set;
        }
        public string spnSleepNight
        { get; set; }
        public int spnSleepNightID
        {
            get; set;
        }
        public string spnPhysical
        { get; set; }
        public int spnPhysicalID
        {
            get; set;
        }
        public string spnappHelpFull
        { get; set; }
        public int spnappHelpFullID
        {
            get; set;
        }
        public string ETSuggestion
        { get; set; }
    }

    /// <summary>
    /// ID is the zero-based position of Name in FeedBackGet's spinner, and DeviceID links back to
    /// the feedback and personal records.
    /// </summary>
    public class NameIDDeviceID
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string DeviceID { get; set; }
    }
    /// <summary>
    /// Text-only shape for lifestyle records, without LifeStyleModel's ID fields; some names differ
    /// in letter case, such as HoursWatchTv against hoursWatchTV.
    /// </summary>
    public class GetLifeStyleData
    {
        public string DeviceID { get; set; }
        public string GlassOfWater { get; set; }
        public string HoursSleep { get; set; }
        public string SleepTime { get; set; }
        public string SpendPhysicalActivity { get; set; }
        public string UseMobilePhoneAtBed { get; set; }
        public string UseTobacco { get; set; }
        public string WhichOne { get; set; }
        public string HoursWatchTv { get; set; }
        public string UsePhoneInDay { get; set; }
    }

    /// <summary>
    /// Text-only shape for personal records. FeedBackGet uses only DeviceID, for the join, and
    /// Name, for the spinner.
    /// </summary>
    public class GetPersonalData
    {
        public string DeviceID { get; set; }
        public string Age { get; set; }
        public string ContactNumber { get; set; }
        public string Date { get; set; }
        public string EmailID { get; set; }
        public string Gender { get; set; }
        public string MobileBelongTo { get; set; }
        public string MobileBelongToSomeoneElse { get; set; }
        public string Name { get; set; }
    }
    /// <summary>
    /// Date and time are kept as strings, not as DateTime.
    /// </summary>
    public class AppStart
    {
        public string DeviceID { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
    }

    public class UsersDeviceID
    {
        public string DeviceID { get; set; }
    }
}
