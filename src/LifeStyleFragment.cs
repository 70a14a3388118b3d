/*
 * Shows a lifestyle questionnaire whose answers are stored per device under the Firebase
 * "LifeData" node. OnCreateView binds the widgets, fills each spinner from a fixed option list and
 * starts GetPersonRecord without awaiting it. If a record with this device's Android ID exists,
 * GetPersonRecord fills the form from it and disables every input. Otherwise the user answers,
 * picks a time through the TimePicker and confirm buttons, and saves with SaveRecord. SaveRecord
 * posts a new record and then reloads through GetPersonRecord, so the form locks after saving.
 * LFDat and the shared pbLoader dialog tie these steps together.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Graphics;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Firebase.Xamarin.Database.Query;
using Firebase.Xamarin.Database;
using Android.Support.V4.App;
using System.Linq;
using System.Threading.Tasks;
using Android.Support.V7.App;

namespace Handy
{
    public class LifeStyleFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Holds the record whose DeviceID matches this device. GetPersonRecord sets it, and it is
        /// null when no record matches.
        /// </summary>
        FirebaseObject<LifeStyleModel> LFDat;

        TextView txtHourseSleepatNight, txtOften, txtHoursaDay, txtUseMobile, txtPhysical, txtGlasses, txtUseTobacco,txtWhich;
        Spinner SleepOpt, spinnerOften, spnTV, spnuseMobile, spnPhysical, spnGlassOfWater, spnTobacco;
        EditText etTimeSleep, etWhichOne;
        Button btnLifeSave, btnConfirmTime, btnOpentimer;
        TimePicker TPOpenTimer;
        ArrayAdapter AdpSleepOpt, AdpspinnerOftenArr, AdpspnTV, AdparruseMobile, AdparrPhysical, AdparrGlassOfWater, AdparrTobacco;

        ProgressDialog pbLoader;


        /// <summary>
        /// Each spinner's position is saved as the matching ...ID field, and GetPersonRecord
        /// restores answers with SetSelection on that ID. Reordering or inserting entries in these
        /// lists would make existing stored IDs select different answers.
        /// </summary>
        List<string> arrSleepOpt = new List<string>()
        {
            "Less than 4 hours",
            "4-6 hours",
            "6-8 hours",
            "8-10 hours",
            "More than 10 hours"
        };

        List<string> arrspinnerOften = new List<string>()
        {
            "Never",
            "Rarely",
            "Occasionally",
            "Often",
            "Everyday"
        };

        List<string> arrTV = new List<string>()
        {
            "Less than 1 hour",
            "1-2 hours",
            "more than 2 hours"
        };

        List<string> arruseMobile = new List<string>()
        {
            "Less than 1 hour",
            "1-2 hours",
            "more than 2 hours"
        };

        List<string> arrPhysical = new List<string>()
        {
            "Less than 30 mins",
            "30 mins to 1 hour",
            "1-2 hours",
            "More than 2 hours"
        };

        /// <summary>
        /// The list starts at 0 and steps by 1, so a spinner position equals its glass count. For
        /// example, position 8 is stored as GlassOfWaterID 8 with the text "8".
        /// </summary>
        List<int> arrGlassOfWater = new List<int>
        {
            0,1,2,3,4,5,6,7,8,9,10,11,12
        };

        /// <summary>
        /// The order matters to SpnTobacco_ItemSelected: position 0 ("Yes") shows the "which one"
        /// fields and position 1 ("No") hides them.
        /// </summary>
        List<string> arrTobacco = new List<string>
        {
            "Yes",
            "No"
        };



        
        public override void OnCreate(Bundle savedInstanceState)
        {


            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.LifeStyle, null);


            btnLifeSave = view.FindViewById<Button>(Resource.Id.btnLifestyleSave);
            btnConfirmTime = view.FindViewById<Button>(Resource.Id.btnConfirmTime);
            btnOpentimer = view.FindViewById<Button>(Resource.Id.btnOpentimer);

            btnConfirmTime.Click += BtnConfirmTime_Click;
            btnOpentimer.Click += BtnOpentimer_Click;
            btnLifeSave.Click += BtnLifeSave_Click;

            TPOpenTimer = view.FindViewById<TimePicker>(Resource.Id.TPOpenTimer);

            txtHourseSleepatNight = view.FindViewById<TextView>(Resource.Id.txtHourseSleepatNight);
            txtOften = view.FindViewById<TextView>(Resource.Id.txtOften);
            txtHoursaDay = view.FindViewById<TextView>(Resource.Id.txtHoursaDay);
            txtUseMobile = view.FindViewById<TextView>(Resource.Id.txtUseMobile);
            txtPhysical = view.FindViewById<TextView>(Resource.Id.txtPhysical);
            txtGlasses = view.FindViewById<TextView>(Resource.Id.txtGlasses);
            txtUseTobacco = view.FindViewById<TextView>(Resource.Id.txtUseTobacco);
            txtWhich = view.FindViewById<TextView>(Resource.Id.txtWhich);
            etTimeSleep = view.FindViewById<EditText>(Resource.Id.etTimeSleep);
            etWhichOne = view.FindViewById<EditText>(Resource.Id.etWhichOne);


            // This typeface is applied to seven of the labels below; txtWhich keeps its default
            // font.
            Typeface tf = Typeface.CreateFromAsset(Activity.Assets, "Chewy.ttf");


            // One dialog is shared by GetPersonRecord and SaveRecord. Because it is not
            // cancelable, it blocks the screen until one of them calls Hide.
            pbLoader = new ProgressDialog(Context);
            pbLoader.SetMessage(GetString(Resource.String.pbLoader));
            pbLoader.SetCancelable(false);

            if ((int)Android.OS.Build.VERSION.SdkInt >= 21) {
                pbLoader.Create();
            }

            txtHourseSleepatNight.SetTypeface(tf, TypefaceStyle.Normal);
            txtOften.SetTypeface(tf, TypefaceStyle.Normal);
            txtHoursaDay.SetTypeface(tf, TypefaceStyle.Normal);
            txtUseMobile.SetTypeface(tf, TypefaceStyle.Normal);
            txtPhysical.SetTypeface(tf, TypefaceStyle.Normal);
            txtGlasses.SetTypeface(tf, TypefaceStyle.Normal);
            txtUseTobacco.SetTypeface(tf, TypefaceStyle.Normal);


            SleepOpt = view.FindViewById<Spinner>(Resource.Id.SleepOpt);
            AdpSleepOpt = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrSleepOpt);
           
            SleepOpt.Adapter = AdpSleepOpt;


            spinnerOften = view.FindViewById<Spinner>(Resource.Id.spinnerOften);
            AdpspinnerOftenArr = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrspinnerOften);

            spinnerOften.Adapter = AdpspinnerOftenArr;


            spnTV = view.FindViewById<Spinner>(Resource.Id.spnTV);
            AdpspnTV = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrTV);

            spnTV.Adapter = AdpspnTV;



            spnuseMobile = view.FindViewById<Spinner>(Resource.Id.spnuseMobile);
            AdparruseMobile = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arruseMobile);

            spnuseMobile.Adapter = AdparruseMobile;



            spnPhysical = view.FindViewById<Spinner>(Resource.Id.spnPhysical);
            AdparrPhysical = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrPhysical);

            spnPhysical.Adapter = AdparrPhysical;



            spnGlassOfWater = view.FindViewById<Spinner>(Resource.Id.spnGlassOfWater);
            // Unlike the other adapters this one holds ints, so SelectedItem.ToString() in
            // SaveRecord yields the number as text.
            AdparrGlassOfWater = new ArrayAdapter<int>(Context, Resource.Drawable.spinner_dropdown_item, arrGlassOfWater);

            spnGlassOfWater.Adapter = AdparrGlassOfWater;



            spnTobacco = view.FindViewById<Spinner>(Resource.Id.spnTobacco);
            AdparrTobacco = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrTobacco);

            spnTobacco.Adapter = AdparrTobacco;

            // This handler controls whether the "which one" label and field are visible, depending
            // on the tobacco answer.
            spnTobacco.ItemSelected +=  SpnTobacco_ItemSelected;


            // Not awaited: the view is returned as soon as the read reaches its first await. The
            // rest of GetPersonRecord fills these widgets later, once the data arrives.
            GetPersonRecord();

            return view;
        }

        private void SpnTobacco_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Position 1 is "No" in arrTobacco, so the follow-up question is hidden. Any other
            // position shows it.
            if(e.Position == 1)
            {
                txtWhich.Visibility = ViewStates.Gone;
                etWhichOne.Visibility = ViewStates.Gone;
            }
            else
            {
                txtWhich.Visibility = ViewStates.Visible;
                etWhichOne.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Copies the picker's time into etTimeSleep as zero-padded "HH:MM" and hides the picker
        /// again. For example, hour 7 and minute 5 give "07" and "05", which produce "07:05", while
        /// 21 and 30 stay as "21:30".
        /// </summary>
        private void BtnConfirmTime_Click(object sender, EventArgs e)
        {
            string hour = string.Empty;
            string minute = string.Empty;

            // The two checks cover complementary API ranges, so exactly one pair of getters is
            // used. Below API 23 the CurrentHour/CurrentMinute properties are read, and from 23 on
            // Hour/Minute.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
            {
                hour = TPOpenTimer.CurrentHour.ToString();
                minute = TPOpenTimer.CurrentMinute.ToString();
            }

            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                hour = TPOpenTimer.Hour.ToString();
                minute = TPOpenTimer.Minute.ToString();
            }

            if (hour.Length == 1)
            {
                hour = "0" + hour;
            }
            if (minute.Length == 1)
            {
                minute = "0" + minute;
            }

            etTimeSleep.Text = hour + ":" + minute;
            TPOpenTimer.Visibility = ViewStates.Gone;
            btnConfirmTime.Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// Only reveals the picker and its confirm button; BtnConfirmTime_Click hides them again.
        /// </summary>
        private void BtnOpentimer_Click(object sender, EventArgs e)
        {
            TPOpenTimer.Visibility = ViewStates.Visible;
            btnConfirmTime.Visibility = ViewStates.Visible;

        }


        /// <summary>
        /// Downloads every LifeData record once and filters by device on the client. On a read
        /// failure it hides the loader, shows the database error and leaves the form unchanged.
        /// When a match is found it restores each answer and locks the whole form, including the
        /// save button.
        /// </summary>
        public async Task GetPersonRecord()
        {
            var firebase = new Firebase.Xamarin.Database.FirebaseClient(GetString(Resource.String.FirebaseUrl));

            pbLoader.Show();
            IReadOnlyCollection<FirebaseObject<LifeStyleModel>> LFdata;
            try
            {
                // OnceAsync fetches all children of LifeData in one request, so the whole
                // collection is transferred even though only this device's entry is used.
                LFdata = await firebase.Child("LifeData").OnceAsync<LifeStyleModel>();
            }
            catch (Exception)
            {
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was read.
            if (Context == null) return;


            // Compares each record's DeviceID with this device's Android ID, the same value
            // SaveRecord writes. FirstOrDefault returns null when nothing matches. If several
            // records share the ID, the first one returned is used.
            LFDat = LFdata.Where(item => item.Object.DeviceID == Android.Provider.Settings.Secure.GetString(Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId)).FirstOrDefault();
            pbLoader.Hide();


            if (LFDat != null) { 
                // The stored ...ID values are spinner positions, so they must still be valid
                // indexes into the option lists above.
                SleepOpt.SetSelection(LFDat.Object.HoursSleepID);
                etTimeSleep.Text = LFDat.Object.SleepTime;
                spinnerOften.SetSelection(LFDat.Object.UseMobilePhoneAtBedID);
                spnTV.SetSelection(LFDat.Object.hoursWatchTVID);
                spnuseMobile.SetSelection(LFDat.Object.usePhoneinDayID);
                spnPhysical.SetSelection(LFDat.Object.SpendPhysicalActivityID);
                spnGlassOfWater.SetSelection(LFDat.Object.GlassOfWaterID);
                spnTobacco.SetSelection(LFDat.Object.UseTobaccoID);
                // Restored as stored, even when the tobacco answer is "No" and the field is
                // hidden.
                etWhichOne.Text = LFDat.Object.WhichOne;


                // Every input and the save button are disabled, so once a record is found this
                // screen cannot change or add to it. The picker and confirm button are hidden in
                // case they were left open.
                SleepOpt.Enabled = false;
                etTimeSleep.Enabled = false;
                btnOpentimer.Enabled = false;
                TPOpenTimer.Visibility = ViewStates.Gone;
                btnConfirmTime.Visibility = ViewStates.Gone;
                spinnerOften.Enabled = false;
                spnTV.Enabled = false;
                spnuseMobile.Enabled = false;
                spnPhysical.Enabled = false;
                spnGlassOfWater.Enabled = false;
                spnTobacco.Enabled = false;
                etWhichOne.Enabled = false;
                btnLifeSave.Enabled = false;


            }

            

        }

        private void BtnLifeSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        /// <summary>
        /// async void, started from the save button. Reads every answer, posts it as a new record,
        /// reloads and locks the form through GetPersonRecord, and then shows a confirmation. A
        /// post failure hides the loader, shows the database error and stops before the reload.
        /// </summary>
        public async void SaveRecord()
        {

            LifeStyleModel SaveLife = new LifeStyleModel();
            // This Android ID is the key GetPersonRecord later uses to find the record again.
            SaveLife.DeviceID = Android.Provider.Settings.Secure.GetString(Context.ContentResolver,
                                                            Android.Provider.Settings.Secure.AndroidId);

            SaveLife.WhichOne = etWhichOne.Text;
            SaveLife.SleepTime = etTimeSleep.Text;
            // For each spinner, both the displayed text and its position are stored. Only the
            // position fields are read back when the form is restored.
            SaveLife.HoursSleep = SleepOpt.SelectedItem.ToString();
            SaveLife.HoursSleepID = this.SleepOpt.SelectedItemPosition;
            SaveLife.hoursWatchTV = spnTV.SelectedItem.ToString();
            SaveLife.hoursWatchTVID = this.spnTV.SelectedItemPosition;
            SaveLife.SpendPhysicalActivity = spnPhysical.SelectedItem.ToString();
            SaveLife.SpendPhysicalActivityID = this.spnPhysical.SelectedItemPosition;
            SaveLife.UseMobilePhoneAtBed = spinnerOften.SelectedItem.ToString();
            SaveLife.UseMobilePhoneAtBedID = this.spinnerOften.SelectedItemPosition;
            SaveLife.usePhoneinDay = spnuseMobile.SelectedItem.ToString();
            SaveLife.usePhoneinDayID = this.spnuseMobile.SelectedItemPosition;
            SaveLife.GlassOfWater = spnGlassOfWater.SelectedItem.ToString();
            SaveLife.GlassOfWaterID = this.spnGlassOfWater.SelectedItemPosition;
            SaveLife.UseTobacco = spnTobacco.SelectedItem.ToString();
            SaveLife.UseTobaccoID = this.spnTobacco.SelectedItemPosition;

            // A new client is built for each call, as in GetPersonRecord, from the URL in string
            // resources.
            var firebase = new Firebase.Xamarin.Database.FirebaseClient(GetString(Resource.String.FirebaseUrl));

            pbLoader.Show();
            try
            {
                // PostAsync adds a new child under a generated key rather than replacing an
                // earlier one. Only the form locking after a save keeps a device from adding more.
                await firebase.Child("LifeData").PostAsync(SaveLife);
            }
            catch (Exception)
            {
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was saved.
            if (Context == null) return;

            // Awaited so the form is refilled and locked before the confirmation appears.
            // GetPersonRecord shows and hides the shared loader itself.
            await GetPersonRecord();


            // The dialog is built on the fragment's Context, which the check above has confirmed
            // is still available after the save.
            var Alert = new Android.Support.V7.App.AlertDialog.Builder(Context);
            Alert.SetTitle(GetString(Resource.String.GeneratedThankYou));
            Alert.SetMessage("Record Saved !");
            Alert.SetCancelable(true);
            Alert.Show();


            pbLoader.Hide();
        }

    }
  
}
