/*
 * Shows a questionnaire of eleven drop-down spinners and a free-text suggestion box, saves the
 * answers to a Firebase database node "FeedBackData", and restores them for the current device.
 * OnCreateView inflates the layout, applies a custom font to the question labels, binds each
 * spinner to a fixed option list, builds a non-cancelable progress dialog, and then calls
 * GetPersonRecord. GetPersonRecord downloads every record under the node, keeps the one whose
 * DeviceID matches this device's Android ID, and if one is found restores the selections by
 * position and disables every input. SaveRecord posts a new record built from the current
 * selections, then awaits GetPersonRecord so the form locks before the confirmation dialog
 * appears. Both async methods share the pbLoader dialog, showing it before their network call and
 * hiding it on success or failure.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Firebase.Xamarin.Database;
using Firebase.Xamarin.Database.Query;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Handy
{
    public class FeedBackFrag : Android.Support.V4.App.Fragment
    {
        Button btnFeedSave;
        EditText ETSuggestion;

        /// <summary>
        /// Question labels; they are only looked up to receive the custom font and are not read
        /// afterwards.
        /// </summary>
        TextView txtMealAday, txtVeg, txtFruits, txtGrainProd, txtDrinkWater, txtSugaryFood
                   , txtSoda, txtWatchTV, txtSleepNight, txtPhysical, txtappHelpFull;

        Spinner spnMealAday;
        ArrayAdapter<string> adpspnMealAday;
        /// <summary>
        /// The position of each entry is what gets stored as the ID and restored with SetSelection,
        /// so reordering, inserting or removing entries in this or any other option list changes
        /// the meaning of records already saved.
        /// </summary>
        List<string> arrMealAday = new List<string>
        {
            "4 or more",
            "3",
            "2",
            "1"
        };

        Spinner spnVeg;
        ArrayAdapter<string> adpVeg;
        List<string> arrVeg = new List<string>
        {
            "4 or more",
            "3",
            "2",
            "1",
            "Don't eat vegetables"
        };

        Spinner spnFruits;
        ArrayAdapter<string> adpFruits;
        List<string> arrFruits = new List<string>
        {
            "3 or more",
            "2",
            "1",
            "Don't eat fruits"

        };

        Spinner spnGrainProd;
        ArrayAdapter<string> adpGrainProd;
        List<string> arrGrainProd = new List<string>
        {
            "Always",
            "Sometimes",
            "Rarely",
            "I don't eat whole grain products"
        };

        Spinner spnDrinkWater;
        ArrayAdapter<int> adpDrinkWater;
        /// <summary>
        /// Values 0 to 12 in order, so position and value coincide: position 5 shows "5", and both
        /// the stored text and ID for it are 5.
        /// </summary>
        List<int> arrDrinkWater = new List<int>
        {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            7,
            8,
            9,
            10,
            11,
            12
        };

        Spinner spnSugaryFood;
        ArrayAdapter<string> adpSugaryFood;
        List<string> arrSugaryFood = new List<string>
        {
            "Less than once a week",
            "1-2 times a week",
            "3-4 times a week",
            "5 or more times a week"
        };

        Spinner spnSoda;
        ArrayAdapter<string> adpSoda;
        List<string> arrSoda = new List<string>
        {
            "Everyday",
            "4-5 times a week",
            "1-3 times a week",
            "Never"
        };


        Spinner spnWatchTV;
        ArrayAdapter<string> adpWatchTV;
        List<string> arrWatchTV = new List<string>
        {
            "Less than 1 hour",
            "1-2 hours",
            "More than 2 hours"
        };


        Spinner spnSleepNight;
        ArrayAdapter<string> adpSleepNight;
        List<string> arrSleepNight = new List<string>
        {
            "Less than 4 hours",
            "4-6 hours",
            "6-8 hours",
            "8-10 hours",
            "More than 10 hours"
        };

        Spinner spnPhysical;
        ArrayAdapter<string> adpPhysical;
        List<string> arrPhysical = new List<string>
        {
            "Less than 30 mins",
            "30 mins to 1 hour",
            "1-2 hours",
            "More than 2 hours"
        };

        Spinner spnappHelpFull;
        ArrayAdapter<string> adpappHelpFull;
        List<string> arrappHelpFull = new List<string>
        {
            "Yes to a great extent",
            "Yes it helped me to some extent",
            "No it did not bring any change but it has motivated me to start a change",
            "No it did not help me at all"
        };

        /// <summary>
        /// Shared by SaveRecord and GetPersonRecord; each shows it before its network call and
        /// hides it afterwards.
        /// </summary>
        ProgressDialog pbLoader;

        /// <summary>
        /// Record found for this device, or null when there is none; assigned and read only inside
        /// GetPersonRecord.
        /// </summary>
        FirebaseObject<FeedBackModel> FBDat;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Inflated with a null root, so the view is not attached here and is handed back to
            // the fragment manager by the return below.
            var view = inflater.Inflate(Resource.Layout.FeedBackFrag, null);

            // Loaded from the app's assets; every label below shares this one Typeface instance.
            Typeface myCustomFont = Android.Graphics.Typeface.CreateFromAsset(this.Activity.Assets, "Chewy.ttf");

            #region Text View
            txtMealAday = view.FindViewById<TextView>(Resource.Id.txtMealAday); txtMealAday.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtVeg = view.FindViewById<TextView>(Resource.Id.txtVeg); txtVeg.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtFruits = view.FindViewById<TextView>(Resource.Id.txtFruits); txtFruits.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtGrainProd = view.FindViewById<TextView>(Resource.Id.txtGrainProd); txtGrainProd.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtDrinkWater = view.FindViewById<TextView>(Resource.Id.txtDrinkWater); txtDrinkWater.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtSugaryFood = view.FindViewById<TextView>(Resource.Id.txtSugaryFood); txtSugaryFood.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtSoda = view.FindViewById<TextView>(Resource.Id.txtSoda); txtSoda.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtWatchTV = view.FindViewById<TextView>(Resource.Id.txtWatchTV); txtWatchTV.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtSleepNight = view.FindViewById<TextView>(Resource.Id.txtSleepNight); txtSleepNight.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtPhysical = view.FindViewById<TextView>(Resource.Id.txtPhysical); txtPhysical.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            txtappHelpFull = view.FindViewById<TextView>(Resource.Id.txtappHelpFull); txtappHelpFull.SetTypeface(myCustomFont, TypefaceStyle.Normal);
            #endregion

            #region Edit Text
            ETSuggestion = view.FindViewById<EditText>(Resource.Id.ETSuggestion);
            #endregion

            #region Button

            btnFeedSave = view.FindViewById<Button>(Resource.Id.btnFeedSave);
            btnFeedSave.Click += BtnFeedSave_Click;
            #endregion


            #region Spinner Text
            spnMealAday = view.FindViewById<Spinner>(Resource.Id.spnMealAday);
            // The drop-down item layout is used for both the closed spinner and its open list.
            adpspnMealAday = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrMealAday);
            spnMealAday.Adapter = adpspnMealAday;

            spnVeg = view.FindViewById<Spinner>(Resource.Id.spnVeg);
            adpVeg = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrVeg);
            spnVeg.Adapter = adpVeg;

            spnFruits = view.FindViewById<Spinner>(Resource.Id.spnFruits);
            adpFruits = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrFruits);
            spnFruits.Adapter = adpFruits;

            spnGrainProd = view.FindViewById<Spinner>(Resource.Id.spnGrainProd);
            adpGrainProd = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrGrainProd);
            spnGrainProd.Adapter = adpGrainProd;

            spnDrinkWater = view.FindViewById<Spinner>(Resource.Id.spnDrinkWater);
            adpDrinkWater = new ArrayAdapter<int>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrDrinkWater);
            spnDrinkWater.Adapter = adpDrinkWater;

            spnSugaryFood = view.FindViewById<Spinner>(Resource.Id.spnSugaryFood);
            adpSugaryFood = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrSugaryFood);
            spnSugaryFood.Adapter = adpSugaryFood;

            spnSoda = view.FindViewById<Spinner>(Resource.Id.spnSoda);
            adpSoda = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrSoda);
            spnSoda.Adapter = adpSoda;

            spnWatchTV = view.FindViewById<Spinner>(Resource.Id.spnWatchTV);
            adpWatchTV = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrWatchTV);
            spnWatchTV.Adapter = adpWatchTV;

            spnSleepNight = view.FindViewById<Spinner>(Resource.Id.spnSleepNight);
            adpSleepNight = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrSleepNight);
            spnSleepNight.Adapter = adpSleepNight;

            spnPhysical = view.FindViewById<Spinner>(Resource.Id.spnPhysical);
            adpPhysical = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrPhysical);
            spnPhysical.Adapter = adpPhysical;

            spnappHelpFull = view.FindViewById<Spinner>(Resource.Id.spnappHelpFull);
            adpappHelpFull = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, arrappHelpFull);
            spnappHelpFull.Adapter = adpappHelpFull;
            #endregion
            #region Loader 
            // A new dialog is built each time the view is created; SetCancelable(false) keeps it
            // on screen until a Hide call.
            pbLoader = new ProgressDialog(this.Context);
            pbLoader.SetMessage(this.GetString(Resource.String.LoaderPlease));
            pbLoader.SetCancelable(false);
            // Create is called only on API level 21 and above; older devices build the dialog on
            // its first Show.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                pbLoader.Create();
            }
            #endregion
            // Not awaited: the view is returned at once, and the spinners are filled in and locked
            // later when the download finishes. Failures are handled inside GetPersonRecord.
            GetPersonRecord();
            return view;

        }

        private void BtnFeedSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        #region Save Data to DB
        /// <summary>
        /// async void so the click handler can start it without waiting; callers get no Task to
        /// await. The record is built synchronously from the controls before any await.
        /// </summary>
        public async void SaveRecord()
        {
            FeedBackModel CurDat = new FeedBackModel();
            // The Android ID is the key GetPersonRecord later matches on to find this device's
            // record.
            CurDat.DeviceID = Android.Provider.Settings.Secure.GetString(this.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            // Each spinner is stored twice, as its displayed text and as its zero-based position;
            // only the position is read back. Example: choosing "1" in the meals list stores text
            // "1" with ID 3, because "1" is the fourth entry.
            CurDat.spnappHelpFull = spnappHelpFull.SelectedItem.ToString();
            CurDat.spnappHelpFullID = spnappHelpFull.SelectedItemPosition;
            CurDat.spnSoda = spnSoda.SelectedItem.ToString();
            CurDat.spnSodaID = spnSoda.SelectedItemPosition;
            CurDat.spnSleepNight = spnSleepNight.SelectedItem.ToString();
            CurDat.spnSleepNightID = spnSleepNight.SelectedItemPosition;
            CurDat.spnSugaryFood = spnSugaryFood.SelectedItem.ToString();
            CurDat.spnSugaryFoodID = spnSugaryFood.SelectedItemPosition;
            CurDat.spnVeg = spnVeg.SelectedItem.ToString();
            CurDat.spnVegID = spnVeg.SelectedItemPosition;
            CurDat.spnWatchTV = spnWatchTV.SelectedItem.ToString();
            CurDat.spnWatchTVID = spnWatchTV.SelectedItemPosition;
            CurDat.spnPhysical = spnPhysical.SelectedItem.ToString();
            CurDat.spnPhysicalID = spnPhysical.SelectedItemPosition;
            CurDat.spnMealAday = spnMealAday.SelectedItem.ToString();
            CurDat.spnMealAdayID = spnMealAday.SelectedItemPosition;
            CurDat.spnGrainProd = spnGrainProd.SelectedItem.ToString();
            CurDat.spnGrainProdID = spnGrainProd.SelectedItemPosition;
            CurDat.spnFruits = spnFruits.SelectedItem.ToString();
            CurDat.spnFruitsID = spnFruits.SelectedItemPosition;
            CurDat.spnDrinkWater = spnDrinkWater.SelectedItem.ToString();
            CurDat.spnDrinkWaterID = spnDrinkWater.SelectedItemPosition;
            CurDat.ETSuggestion = ETSuggestion.Text;
            // A client is created per call from the database URL held in a string resource.
            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));
            // Shown before the await so it covers the upload; it is hidden in the catch block or
            // after the confirmation dialog.
            pbLoader.Show();
            try
            {
                // Posting adds a new child under the node rather than replacing an earlier one; if
                // a device ends up with more than one, GetPersonRecord uses the first one
                // returned.
                await firebase
                 .Child("FeedBackData")

                 .PostAsync(CurDat, true);
            }
            catch (Exception)
            {
                // On failure the dialog is hidden and the shared error message shown; the form
                // stays enabled, so the user can try again.
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was saved.
            if (Context == null) return;

            // Awaited so the saved record is read back and every control is disabled before the
            // confirmation appears; this call shows and hides pbLoader itself.
            await GetPersonRecord();

            // Built on Context, which the check above has confirmed is still attached.
            Android.Support.V7.App.AlertDialog.Builder dialog = new Android.Support.V7.App.AlertDialog.Builder(Context);
            dialog.SetTitle(this.GetString(Resource.String.msgSaveTitle));
            dialog.SetMessage("Record Saved !");
            dialog.SetCancelable(true);
            dialog.Show();
            // Hidden last; GetPersonRecord has normally hidden it already, except when it returned
            // early because Context became null.
            pbLoader.Hide();

        }
        #endregion
        #region Get Person Record
        /// <summary>
        /// Returns a Task so SaveRecord can await it; OnCreateView calls it without waiting.
        /// </summary>
        public async Task GetPersonRecord()
        {
            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));
            IReadOnlyCollection<FirebaseObject<FeedBackModel>> items;
            pbLoader.Show();
            try
            {
                // OnceAsync reads every child under the node in one request, so the download grows
                // with the number of stored records; filtering by device happens on the client
                // below.
                items = await firebase
                              .Child("FeedBackData")
                              .OnceAsync<FeedBackModel>();
            }
            catch (Exception)
            {
                // On failure FBDat keeps its previous value and the controls are left as they
                // were.
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was read.
            if (Context == null) return;
            // FirstOrDefault gives null when no record carries this device's ID. The Android ID is
            // read again for each item inside the predicate.
            FBDat = items.Where(item => item.Object.DeviceID == Android.Provider.Settings.Secure.GetString(this.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId)).FirstOrDefault();
            pbLoader.Hide();
            if (FBDat != null)
            {
                // Selections are restored by stored position, not by text, so they depend on the
                // option lists keeping their order.
                spnappHelpFull.SetSelection(FBDat.Object.spnappHelpFullID);
                spnSoda.SetSelection(FBDat.Object.spnSodaID);
                spnSleepNight.SetSelection(FBDat.Object.spnSleepNightID);
                spnSugaryFood.SetSelection(FBDat.Object.spnSugaryFoodID);
                spnVeg.SetSelection(FBDat.Object.spnVegID);
                spnWatchTV.SetSelection(FBDat.Object.spnWatchTVID);
                spnPhysical.SetSelection(FBDat.Object.spnPhysicalID);
                spnMealAday.SetSelection(FBDat.Object.spnMealAdayID);
                spnGrainProd.SetSelection(FBDat.Object.spnGrainProdID);
                spnFruits.SetSelection(FBDat.Object.spnFruitsID);
                spnDrinkWater.SetSelection(FBDat.Object.spnDrinkWaterID);
                // The suggestion text is restored as saved; a null or empty stored value leaves
                // the box empty.
                ETSuggestion.Text = FBDat.Object.ETSuggestion;

                // Once a record exists, every spinner, the suggestion box and the save button are
                // disabled, so each device submits one response. Nothing in this class enables
                // them again.
                spnappHelpFull.Enabled = false;
                spnSoda.Enabled = false;
                spnSleepNight.Enabled = false;
                spnSugaryFood.Enabled = false;
                spnVeg.Enabled = false;
                spnWatchTV.Enabled = false;
                spnPhysical.Enabled = false;
                spnMealAday.Enabled = false;
                spnGrainProd.Enabled = false;
                spnFruits.Enabled = false;
                spnDrinkWater.Enabled = false;
                ETSuggestion.Enabled = false;
                btnFeedSave.Enabled = false;
            }
        }
        #endregion
    }
}
