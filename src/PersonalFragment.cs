/*
 * Shows a personal-details form and keeps it in the Firebase node PersonData, where each record
 * carries the Android id of the device that posted it. OnCreateView binds the views, gives the
 * labels the Chewy font, fills four spinners from the lists below and starts GetPersonRecord
 * without awaiting it. GetPersonRecord reads every record and takes the first one whose DeviceID
 * is this device's. When it finds one, it fills the form and locks it. The save button runs
 * SaveRecord, which posts a new record built from the form and then calls GetPersonRecord again,
 * so the form locks after a save.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using Android.Graphics;
using Firebase.Xamarin.Database;
using System.Linq;
using System.Threading.Tasks;

namespace Handy
{
    public class PersonalFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// The record GetPersonRecord found for this device, or null when no record matched; it is
        /// replaced on each read.
        /// </summary>
        FirebaseObject<PersonalModel> PDat;

        TextView txtName, txtContactNumber, txtEmailID, txtGender, txtAge, txtMobileBelongTo, txtMobileToSomeOneElse;
        Spinner spnGender, spnAge, spnMobileBelongTo, spnMobileToSomeOneElse;
        EditText etName, etContactNumber, etEmailID;
        Button btnPersonalSave;
        ArrayAdapter AdpGender, AdpAge, AdpMobileBelongTo, AdpMobileToSomeOneElse;

        /// <summary>
        /// Shared by GetPersonRecord and SaveRecord, which each show it while they wait on the
        /// database; it is made not cancelable, so only their Hide calls close it.
        /// </summary>
        ProgressDialog pbLoader;


        /// <summary>
        /// The positions in these lists are what SaveRecord stores as the ID fields and what
        /// GetPersonRecord passes to SetSelection, so reordering or inserting entries changes the
        /// meaning of records already saved; for example, "Female" is stored as GenderID 1.
        /// </summary>
        List<string> arrGender = new List<string>()
        {
            "Male",
            "Female"
        };

        List<string> arrAge = new List<string>()
        {
            "Below 10",
            "10-12",
            "13-15",
            "16-18",
            "Above 18"
        };

        List<string> arrMobileBelongTo = new List<string>()
        {
            "Myself",
            "Mother",
            "Father",
            "Brother or sister",
            "Someone else"
        };

        List<string> arrMobileToSomeOneElse = new List<string>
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
            var view = inflater.Inflate(Resource.Layout.Personal, null);


            btnPersonalSave = view.FindViewById<Button>(Resource.Id.btnPersonalSave);
            btnPersonalSave.Click += BtnPersonalSave_Click;

            txtName = view.FindViewById<TextView>(Resource.Id.txtName);
            txtContactNumber = view.FindViewById<TextView>(Resource.Id.txtContactNumber);
            txtEmailID = view.FindViewById<TextView>(Resource.Id.txtEmailID);
            txtGender = view.FindViewById<TextView>(Resource.Id.txtGender);
            txtAge = view.FindViewById<TextView>(Resource.Id.txtAge);
            txtMobileBelongTo = view.FindViewById<TextView>(Resource.Id.txtMobileBelongTo);
            txtMobileToSomeOneElse = view.FindViewById<TextView>(Resource.Id.txtMobileToSomeOneElse);
            etName = view.FindViewById<EditText>(Resource.Id.etName);
            etContactNumber = view.FindViewById<EditText>(Resource.Id.etContactNumber);
            etEmailID = view.FindViewById<EditText>(Resource.Id.etEmailID);


            // Read from the app's assets each time the view is made; only the labels get this
            // font, not the edit fields.
            Typeface tf = Typeface.CreateFromAsset(Activity.Assets, "Chewy.ttf");


            pbLoader = new ProgressDialog(Context);
            pbLoader.SetMessage(GetString(Resource.String.pbLoader));
            pbLoader.SetCancelable(false);

            // Dialog.Create exists only from API level 21, so older devices skip it and leave the
            // dialog to be built by Show.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21) {
                pbLoader.Create();
            }

            txtName.SetTypeface(tf, TypefaceStyle.Normal);
            txtContactNumber.SetTypeface(tf, TypefaceStyle.Normal);
            txtEmailID.SetTypeface(tf, TypefaceStyle.Normal);
            txtGender.SetTypeface(tf, TypefaceStyle.Normal);
            txtAge.SetTypeface(tf, TypefaceStyle.Normal);
            txtMobileBelongTo.SetTypeface(tf, TypefaceStyle.Normal);
            txtMobileToSomeOneElse.SetTypeface(tf, TypefaceStyle.Normal);


            spnGender = view.FindViewById<Spinner>(Resource.Id.spnGender);
            AdpGender = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrGender);

            spnGender.Adapter = AdpGender;


            spnAge = view.FindViewById<Spinner>(Resource.Id.spnAge);
            AdpAge = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrAge);

            spnAge.Adapter = AdpAge;


            spnMobileBelongTo = view.FindViewById<Spinner>(Resource.Id.spnMobileBelongTo);
            AdpMobileBelongTo = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrMobileBelongTo);

            spnMobileBelongTo.Adapter = AdpMobileBelongTo;


            spnMobileToSomeOneElse = view.FindViewById<Spinner>(Resource.Id.spnMobileToSomeOneElse);
            AdpMobileToSomeOneElse = new ArrayAdapter<string>(Context, Resource.Drawable.spinner_dropdown_item, arrMobileToSomeOneElse);

            spnMobileToSomeOneElse.Adapter = AdpMobileToSomeOneElse;


            // Not awaited, so the view is returned at once and the fields are filled, and locked,
            // only when the read completes.
            GetPersonRecord();

            return view;
        }


        /// <summary>
        /// Reads every child of PersonData in one call and filters for this device on the phone, so
        /// the work grows with the number of saved records. On a failed read the loader is hidden
        /// and the database error is shown, and the form stays empty and editable.
        /// </summary>
        public async Task GetPersonRecord()
        {
            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));

            pbLoader.Show();
            IReadOnlyCollection<FirebaseObject<PersonalModel>> Pdata;
            try
            {
                Pdata = await firebase.Child("PersonData").OnceAsync<PersonalModel>();
            }
            catch (Exception)
            {
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was read.
            if (Context == null) return;


            // Matches each record's DeviceID against this device's Android id. FirstOrDefault
            // keeps the first match in the collection's order, so if a device has posted twice,
            // only one of its records is shown.
            PDat = Pdata.Where(item => item.Object.DeviceID == Android.Provider.Settings.Secure.GetString(Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId)).FirstOrDefault();
            pbLoader.Hide();


            if (PDat != null) {
                etName.Text = PDat.Object.Name;
                etContactNumber.Text = PDat.Object.ContactNumber;
                etEmailID.Text = PDat.Object.EmailID;
                // Restored by position, not by text, so this depends on the lists above keeping
                // their order.
                spnGender.SetSelection(PDat.Object.GenderID);
                spnAge.SetSelection(PDat.Object.AgeID);
                spnMobileBelongTo.SetSelection(PDat.Object.MobileBelongToID);
                spnMobileToSomeOneElse.SetSelection(PDat.Object.MobileToSomeOneElseID);


                // Once a record exists, every input and the save button are disabled, so a device
                // can save only from an empty form; nothing in this class enables them again.
                etName.Enabled = false;
                etContactNumber.Enabled = false;
                etEmailID.Enabled = false;
                spnGender.Enabled = false;
                spnAge.Enabled = false;
                spnMobileBelongTo.Enabled = false;
                spnMobileToSomeOneElse.Enabled = false;
                btnPersonalSave.Enabled = false;
            }
        }

        private void BtnPersonalSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        /// <summary>
        /// Returns void, so the click handler can neither await it nor catch what it throws. All
        /// inputs are read before the first await.
        /// </summary>
        public async void SaveRecord()
        {

            PersonalModel SavePerson = new PersonalModel();
            // The same Android id that GetPersonRecord matches on, so the record saved here is the
            // one found on the next read.
            SavePerson.DeviceID = Android.Provider.Settings.Secure.GetString(Context.ContentResolver,
                                                            Android.Provider.Settings.Secure.AndroidId);

            SavePerson.Name = etName.Text;
            SavePerson.ContactNumber = etContactNumber.Text;
            SavePerson.EmailID = etEmailID.Text;
            // Each choice is stored twice, as the shown text and as its position; GetPersonRecord
            // reads back only the position.
            SavePerson.Gender = spnGender.SelectedItem.ToString();
            SavePerson.GenderID = this.spnGender.SelectedItemPosition;
            SavePerson.Age = spnAge.SelectedItem.ToString();
            SavePerson.AgeID = this.spnAge.SelectedItemPosition;
            SavePerson.MobileBelongTo = spnMobileBelongTo.SelectedItem.ToString();
            SavePerson.MobileBelongToID = this.spnMobileBelongTo.SelectedItemPosition;
            SavePerson.MobileToSomeOneElse = spnMobileToSomeOneElse.SelectedItem.ToString();
            SavePerson.MobileToSomeOneElseID = this.spnMobileToSomeOneElse.SelectedItemPosition;
            // The same date format as AppStart.
            SavePerson.Date = DateTime.Now.ToString("dd/MM/yyyy");

            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));

            pbLoader.Show();
            try
            {
                // Posts a new child under a fresh key rather than updating one, so each save adds
                // another record.
                await firebase.Child("PersonData").PostAsync(SavePerson);
            }
            catch (Exception)
            {
                pbLoader.Hide();
                GeneralClasses.ShowDatabaseError(Context);
                return;
            }
            // The fragment was left while the record was saved.
            if (Context == null) return;

            // Reading again sets PDat from the server and disables the form, so the save button
            // cannot post a second time.
            await GetPersonRecord();


            var Alert = new Android.Support.V7.App.AlertDialog.Builder(Context);
            Alert.SetTitle(GetString(Resource.String.GeneratedThankYou));
            Alert.SetMessage("Record Saved !");
            Alert.SetCancelable(true);
            Alert.Show();


            pbLoader.Hide();
        }

    }

}
