/*
 * Shows one person's feedback answers at a time, picked by name from a spinner. When the view is
 * created, GetPersonRecord reads every feedback record and every personal record from Firebase
 * once. It joins them on DeviceID and fills the spinner with the matching names, each numbered in
 * DeviceNameID. Selecting a name runs SpnNameOfSurveyar_ItemSelected, which finds the feedback
 * record with that number and copies its answers into the value text views. The downloaded
 * collections and the index list are static, so every instance of the fragment shares them.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Net;
using Java.Util;
using Firebase.Xamarin.Database;

namespace Handy
{
    public class FeedBackGet : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Views come in label/value pairs. Only the value views (names ending in Value or Val) are
        /// written by this class, and the labels keep their layout text.
        /// </summary>
        TextView txtmealAday, txtMealValue, txtVegeAday, txtVegValue, txtFruitAday,
            txtfruitADayVal, txtgrain, txtgrainVal;
        TextView txtglassWateraDay, txtglassWateraDayVal, txtBakPro, txtBakProVal, txtCarbDrink,
            txtCarbDrinkVal;
        TextView txtWatchTVspen, txtWatchTVspenVal, txtSleepAtNightFeed,
            txtSleepAtNightFeedVal, txtPhysicalActFeed, txtPhysicalActFeedVal, txtHelpfullFeed,
            txtHelpfullFeedVal, txtSuggesFeed, txtSuggesFeedVal;

        Spinner spnNameOfSurveyar;
        ArrayAdapter<string> adpNameOfSurveyar;

        ProgressDialog pbLoader;

        /// <summary>
        /// Filled by GetPersonRecord and kept until the next load. Being static, a new fragment
        /// instance sees the previous instance's data until its own read finishes.
        /// </summary>
        static IReadOnlyCollection<FirebaseObject<FeedBackModel>> GetFBDat;
        static IReadOnlyCollection<FirebaseObject<GetLifeStyleData>> GetLifestyleDat;
        static IReadOnlyCollection<FirebaseObject<GetPersonalData>> GetPersonalDat;

        /// <summary>
        /// Maps spinner position to device. ID is the order in which the load join produced the
        /// pair, which is also the order of the names given to the spinner.
        /// </summary>
        static List<NameIDDeviceID> DeviceNameID = null;
        FirebaseObject<FeedBackModel> GetSingleFBDat;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.feedbackGetDetails, null);

            // Cleared on each view creation, so until the new load completes the selection join
            // has nothing to match.
            DeviceNameID = new List<NameIDDeviceID>();

            spnNameOfSurveyar = view.FindViewById<Spinner>(Resource.Id.spnAppReason);
            spnNameOfSurveyar.ItemSelected += SpnNameOfSurveyar_ItemSelected;

            txtmealAday = view.FindViewById<TextView>(Resource.Id.txtmealAday);
            txtMealValue = view.FindViewById<TextView>(Resource.Id.txtMealValue);
            txtVegeAday = view.FindViewById<TextView>(Resource.Id.txtVegeAday);
            txtVegValue = view.FindViewById<TextView>(Resource.Id.txtVegValue);
            txtFruitAday = view.FindViewById<TextView>(Resource.Id.txtFruitAday);
            txtfruitADayVal = view.FindViewById<TextView>(Resource.Id.txtfruitADayVal);
            txtgrain = view.FindViewById<TextView>(Resource.Id.txtgrain);
            txtgrainVal = view.FindViewById<TextView>(Resource.Id.txtgrainVal);
            txtglassWateraDay = view.FindViewById<TextView>(Resource.Id.txtglassWateraDay);
            txtglassWateraDayVal = view.FindViewById<TextView>(Resource.Id.txtglassWateraDayVal);
            txtBakPro = view.FindViewById<TextView>(Resource.Id.txtBakPro);
            txtBakProVal = view.FindViewById<TextView>(Resource.Id.txtBakProVal);
            txtCarbDrink = view.FindViewById<TextView>(Resource.Id.txtCarbDrink);
            txtCarbDrinkVal = view.FindViewById<TextView>(Resource.Id.txtCarbDrinkVal);
            txtWatchTVspen = view.FindViewById<TextView>(Resource.Id.txtWatchTVspen);
            txtWatchTVspenVal = view.FindViewById<TextView>(Resource.Id.txtWatchTVspenVal);
            txtSleepAtNightFeed = view.FindViewById<TextView>(Resource.Id.txtSleepAtNightFeed);
            txtSleepAtNightFeedVal = view.FindViewById<TextView>(Resource.Id.txtSleepAtNightFeedVal);
            txtPhysicalActFeed = view.FindViewById<TextView>(Resource.Id.txtPhysicalActFeed);
            txtPhysicalActFeedVal = view.FindViewById<TextView>(Resource.Id.txtPhysicalActFeedVal);
            txtHelpfullFeed = view.FindViewById<TextView>(Resource.Id.txtHelpfullFeed);
            txtHelpfullFeedVal = view.FindViewById<TextView>(Resource.Id.txtHelpfullFeedVal);
            txtSuggesFeed = view.FindViewById<TextView>(Resource.Id.txtSuggesFeed);
            txtSuggesFeedVal = view.FindViewById<TextView>(Resource.Id.txtSuggesFeedVal);

            pbLoader = new ProgressDialog(Context);
            pbLoader.SetMessage(GetString(Resource.String.Loading));
            pbLoader.SetCancelable(false);
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                pbLoader.Create();
            }

            // Because this is async void, it returns at its first await, so the view is returned
            // while the records still load behind the progress dialog.
            GetPersonRecord();


            return view;
        }

        private void SpnNameOfSurveyar_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            int Position = spinner.SelectedItemPosition;

            // Pairs each feedback record with its index entries by DeviceID and keeps those whose
            // ID equals the spinner position. Example: with entries (0, devA) and (1, devB),
            // position 1 selects devB's record. If devB has two feedback records, the index holds
            // devB twice (IDs 1 and 2), and both positions return the first devB record in
            // GetFBDat order.
            GetSingleFBDat = (from item in GetFBDat
                              join meta in DeviceNameID on item.Object.DeviceID equals meta.DeviceID
                              select new { item, meta })
                              .Where(i => i.meta.ID == Position && i.meta.DeviceID == i.item.Object.DeviceID)
                              .Select(by => by.item)
                              .FirstOrDefault();

            if (GetFBDat != null)
            {
                txtMealValue.Text = GetSingleFBDat.Object.spnMealAday;
                txtVegValue.Text = GetSingleFBDat.Object.spnVeg;
                txtfruitADayVal.Text = GetSingleFBDat.Object.spnFruits;
                txtgrainVal.Text = GetSingleFBDat.Object.spnGrainProd;
                txtglassWateraDayVal.Text = GetSingleFBDat.Object.spnDrinkWater;
                txtBakProVal.Text = GetSingleFBDat.Object.spnSugaryFood;
                txtCarbDrinkVal.Text = GetSingleFBDat.Object.spnSoda;
                txtWatchTVspenVal.Text = GetSingleFBDat.Object.spnWatchTV;
                txtSleepAtNightFeedVal.Text = GetSingleFBDat.Object.spnSleepNight;
                txtPhysicalActFeedVal.Text = GetSingleFBDat.Object.spnPhysical;
                txtHelpfullFeedVal.Text = GetSingleFBDat.Object.spnappHelpFull;
                txtSuggesFeedVal.Text = GetSingleFBDat.Object.ETSuggestion;
            }

        }

        /// <summary>
        /// Loads both lists, builds DeviceNameID and the spinner's names from them, then hides the
        /// loader. On a read failure it shows the database error dialog instead and leaves the
        /// spinner unchanged.
        /// </summary>
        public async void GetPersonRecord()
        {
            int count = 0;
            List<string> NameSurveyorlst = new List<string>();


            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));
            // Not cancelable, so the screen stays blocked until Hide runs below, or in the catch
            // when either request throws.
            pbLoader.Show();

            try
            {
                // The two reads run one after the other. If the second one throws, GetFBDat
                // already holds the new feedback data while GetPersonalDat keeps its old value.
                GetFBDat = await firebase.Child("FeedBackData").OnceAsync<FeedBackModel>();
                GetPersonalDat = await firebase.Child("PersonData").OnceAsync<GetPersonalData>();
            }
            catch (Exception)
            {
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the records were read.
            if (Context == null) return;
            // count++ runs once per joined pair, numbering the pairs 0, 1, 2 in join order. A
            // feedback record with no personal record of the same DeviceID gets no entry, and a
            // device with several personal records gets one entry per name.
            DeviceNameID = (from item in GetFBDat
                            join meta in GetPersonalDat on item.Object.DeviceID.ToString() equals meta.Object.DeviceID.ToString()
                            select new NameIDDeviceID { ID = count++, DeviceID = item.Object.DeviceID, Name = meta.Object.Name }).ToList();
            // Same order as DeviceNameID, so spinner position N is the entry with ID N.
            NameSurveyorlst = DeviceNameID.Select(item => item.Name).ToList();

            adpNameOfSurveyar = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, NameSurveyorlst);
            spnNameOfSurveyar.Adapter = adpNameOfSurveyar;
            // Picks the first name, and its answers appear through SpnNameOfSurveyar_ItemSelected
            // once the spinner reports the selection.
            spnNameOfSurveyar.SetSelection(0);
            pbLoader.Hide();
        }
    }
}
