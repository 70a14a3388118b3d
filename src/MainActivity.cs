/*
 * Home screen that checks network state and a stored expiry date, then sends row taps to
 * CenterMenu with a FragName extra naming the section. OnCreate binds the views, applies one font,
 * starts NotiBackService and, when online, calls SaveRecord. SaveRecord reads the first
 * tblAppStart row from Firebase and enables or disables rows by comparing its date with today, or
 * posts a new row when none exists. Click handlers are attached in OnResume and removed in
 * OnPause, so taps only route while the activity is in the foreground. Intents that carry a
 * FragName extra are forwarded to CenterMenu's Advice section.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Firebase.Xamarin.Database;
using System.Linq;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Handy
{
    /// <summary>
    /// SingleTask keeps one instance in its task, so a later launch intent reaches OnNewIntent
    /// instead of OnCreate. Declaring orientation and screen-size changes means rotation does not
    /// recreate the activity, so OnCreate and its SaveRecord call do not rerun on rotation.
    /// </summary>
    [Activity(Label = "Handy", Theme = "@style/Theme.Maintheme",
       MainLauncher = false,
       ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
       LaunchMode = LaunchMode.SingleTask)]

    public class MainActivity : Activity
    {
        /// <summary>
        /// These are assigned in OnCreate, and the handlers and SaveRecord dereference them, so
        /// nothing may use them before SetContentView and the lookups have run.
        /// </summary>
        TextView MainTitle, PersonalDetails, lfstyle, Advice, Instructions, GetFeedBack;
        /// <summary>
        /// Shown around each Firebase await in SaveRecord; it is not cancelable, so the user waits
        /// until the call returns.
        /// </summary>
        ProgressDialog pbLoader;
        LinearLayout LL_Personal, LL_LifeStyle, LL_Advice, LL_Instruction, LL_GetFeedBack;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // FragName only acts as a trigger: any non-empty value forwards to the Advice section,
            // and the LLID extra is passed on under the key id, possibly null.
            string FragName = Intent.GetStringExtra("FragName");
            string Message = Intent.GetStringExtra("LLID");
            if (!string.IsNullOrEmpty(FragName))
            {
                var intent = new Intent(this, typeof(CenterMenu));
                intent.PutExtra("FragName", "Advice");
                intent.PutExtra("id", Message);
                intent.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intent);
            }
            // The layout is still inflated after forwarding, so this activity finishes creating
            // even when it has already started CenterMenu.
            SetContentView(Resource.Layout.activity_main);
            MainTitle = FindViewById<TextView>(Resource.Id.tvMainTitle);
            PersonalDetails = FindViewById<TextView>(Resource.Id.tvPersonalDetails);
            lfstyle = FindViewById<TextView>(Resource.Id.tvLifestyle);
            Advice = FindViewById<TextView>(Resource.Id.tvAdvice);
            Instructions = FindViewById<TextView>(Resource.Id.tvInstructions);
            GetFeedBack = FindViewById<TextView>(Resource.Id.tvGetFeedBack);

            LL_Personal = FindViewById<LinearLayout>(Resource.Id.LLPersonalDetails);
            LL_LifeStyle = FindViewById<LinearLayout>(Resource.Id.LLLifestyle);
            LL_Advice = FindViewById<LinearLayout>(Resource.Id.LLAdvice);
            LL_Instruction = FindViewById<LinearLayout>(Resource.Id.LLInstructions);
            LL_GetFeedBack = FindViewById<LinearLayout>(Resource.Id.LLGetFeedBack);
            // The get-feedback row starts hidden, and nothing in this class shows it again.
            LL_GetFeedBack.Visibility = ViewStates.Gone;
            LL_Personal.Visibility = ViewStates.Visible;
            LL_LifeStyle.Visibility = ViewStates.Visible;
            LL_Advice.Visibility = ViewStates.Visible;
            LL_Instruction.Visibility = ViewStates.Visible;
            Typeface tf = Typeface.CreateFromAsset(Assets, "Chewy.ttf");
            MainTitle.SetTypeface(tf, TypefaceStyle.Normal);
            PersonalDetails.SetTypeface(tf, TypefaceStyle.Normal);
            lfstyle.SetTypeface(tf, TypefaceStyle.Normal);
            Advice.SetTypeface(tf, TypefaceStyle.Normal);
            Instructions.SetTypeface(tf, TypefaceStyle.Normal);
            GetFeedBack.SetTypeface(tf, TypefaceStyle.Normal);
            pbLoader = new ProgressDialog(this);
            pbLoader.SetMessage(GetString(Resource.String.PbMsg));
            pbLoader.SetCancelable(false);
            // On API level 21 and above the dialog is created up front, ahead of its first Show in
            // SaveRecord.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                pbLoader.Create();
            }
            // The notification service is started on every OnCreate, whether or not the network is
            // up.
            var intent1 = new Intent(this, typeof(NotiBackService));

            StartService(intent1);

            ISharedPreferences sharedpreferences = Android.App.Application.Context.GetSharedPreferences("NotiStuff", Android.Content.FileCreationMode.Private);
            bool is_logged_in = sharedpreferences.GetBoolean("is_logged_in", false);

            // Offline, SaveRecord is skipped, so no expiry check runs during this creation of the
            // activity.
            if(isNetworkAvailable(this))
            {
                LL_Personal.Enabled = true;
                LL_LifeStyle.Enabled = true;
                LL_Advice.Enabled = true;
                LL_Instruction.Enabled = true;
                SaveRecord();
            }
            else
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(GetString(Resource.String.App_Name));
                builder.SetMessage("There is no internet connection please connect to the internet");
                builder.SetCancelable(true);
                builder.Show();
            }
        }
        /// <summary>
        /// Returns true as soon as any reported network is in the Connected state; a missing
        /// connectivity service, a null list or an empty list all give false.
        /// </summary>
        public bool isNetworkAvailable(Context context)
        {
            ConnectivityManager connectivityManager
                  = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            if (connectivityManager != null)
            {
                Android.Net.NetworkInfo[] networkInfos = connectivityManager.GetAllNetworkInfo();
                if (networkInfos != null)
                    for (int i = 0; i < networkInfos.Length; i++)
                        if (networkInfos[i].GetState() == Android.Net.NetworkInfo.State.Connected)
                            return true;
            }
            return false;
        }
        /// <summary>
        /// Same forwarding as OnCreate, for intents delivered to the existing SingleTask instance;
        /// the activity's own Intent is not replaced, so later reads of Intent still see the
        /// original launch extras.
        /// </summary>
        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            string FragName = intent.GetStringExtra("FragName");
            string Message = intent.GetStringExtra("LLID");
            if (!string.IsNullOrEmpty(FragName))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Advice");
                intentCenter.PutExtra("id", Message);
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
        }
        /// <summary>
        /// Each row handler rechecks connectivity at tap time and, if connected, opens CenterMenu
        /// with its own FragName value: this row sends Feedback, advice sends Advice, lifestyle
        /// Life, personal Personal and the get-feedback row Get.
        /// </summary>
        private void LL_Instruction_Click(object sender, EventArgs e)
        {
            if (isNetworkAvailable(this))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Feedback");
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
            else
            {
                ShowDialog();
            }

        }
        /// <summary>
        /// Offline prompt shared by every row handler; it only informs, so the user must tap the
        /// row again once connected.
        /// </summary>
        public void ShowDialog()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(GetString(Resource.String.App_Name));
            builder.SetMessage("There is no internet connection please connect to the internet and then click on this tab again");
            builder.SetCancelable(true);
            builder.Show();
        }
        private void LL_Advice_Click(object sender, EventArgs e)
        {
            if (isNetworkAvailable(this))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Advice");
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
            else
            {
                ShowDialog();
            }            
        }
        private void LL_LifeStyle_Click(object sender, EventArgs e)
        {
            if (isNetworkAvailable(this))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Life");
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
            else
            {
                ShowDialog();
            }
        }
        private void LL_Personal_Click(object sender, EventArgs e)
        {
            if (isNetworkAvailable(this))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Personal");
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
            else
            {
                ShowDialog();
            }
        }
        private void LL_GetFeedBack_Click(object sender, EventArgs e)
        {        
            if (isNetworkAvailable(this))
            {
                var intentCenter = new Intent(this, typeof(CenterMenu));
                intentCenter.PutExtra("FragName", "Get");
                intentCenter.SetFlags(ActivityFlags.BroughtToFront);
                StartActivity(intentCenter);
            }
            else
            {
                ShowDialog();
            }
        }
        /// <summary>
        /// Handlers are detached here and re-attached in OnResume, so each row keeps exactly one
        /// subscription.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            LL_Personal.Click -= LL_Personal_Click;
            LL_LifeStyle.Click -= LL_LifeStyle_Click;
            LL_Advice.Click -= LL_Advice_Click;
            LL_Instruction.Click -= LL_Instruction_Click;
            LL_GetFeedBack.Click -= LL_GetFeedBack_Click;

        }
        protected override void OnResume()
        {
            // Attaching here rather than in OnCreate gives the first subscriptions at startup and
            // restores them after every pause.
            base.OnResume();
            LL_Personal.Click += LL_Personal_Click;
            LL_LifeStyle.Click += LL_LifeStyle_Click;
            LL_Advice.Click += LL_Advice_Click;
            LL_Instruction.Click += LL_Instruction_Click;
            LL_GetFeedBack.Click += LL_GetFeedBack_Click;
        }

        /// <summary>
        /// Because this is async void, OnCreate cannot await it: control returns to OnCreate at the
        /// first await and the rest runs later. Exceptions thrown outside the try block are not
        /// returned to OnCreate.
        /// </summary>
        public async void SaveRecord()
        {
            var firebase = new FirebaseClient(GetString(Resource.String.FirebaseUrl));

            DateTime CurrentDT = DateTime.Now;

            AppStart As = new AppStart();
            As.DeviceID = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            // The stored date is 90 days ahead of now, formatted day/month/year to match the
            // ParseExact pattern used when it is read back.
            As.Date = CurrentDT.AddDays(90.000).ToString("dd/MM/yyyy");

            FirebaseObject<AppStart> result;
            string hour = CurrentDT.Hour.ToString();
            string Min = CurrentDT.Minute.ToString();
            // Pads single digits so the time is always two-digit hours and minutes: 9 hours 5
            // minutes becomes 09:05, while 14:30 is unchanged.
            if (hour.Length == 1)
            {
                hour = "0" + hour;
            }
            if (Min.Length == 1)
            {
                Min = "0" + Min;
            }

            As.Time = hour + ":" + Min;

            pbLoader.Show();
            var result1 = await firebase.Child("tblAppStart").OnceAsync<AppStart>();
            pbLoader.Hide();
            // Takes the first row of tblAppStart without filtering on DeviceID, so one record
            // decides the expiry for every device that reads the table.
            result = result1.Select(row => row).FirstOrDefault();
            if(result!= null)
            {
                try
                {
                    DateTime dt = DateTime.ParseExact(result.Object.Date, "dd/MM/yyyy", null);
                    // Worked example: with a stored date 90 days after first start, on day 89
                    // DateCheck is -1 and the rows stay enabled; on day 90 it is 0 and the period
                    // counts as expired.
                    double DateCheck = (CurrentDT.Date - dt).TotalDays;

                    // Once expired, the personal, lifestyle and advice rows are disabled and only
                    // the instruction row is left visible and enabled; the last visibility
                    // assignment is the one that takes effect.
                    if(DateCheck >= 0)
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetTitle(GetString(Resource.String.app_name));
                        builder.SetMessage("Period has been expired.");
                        builder.SetCancelable(true);
                        builder.Show();
                        LL_Personal.Enabled = false;
                        LL_LifeStyle.Enabled = false;
                        LL_Advice.Enabled = false;
                        LL_Instruction.Visibility = ViewStates.Gone;
                        LL_Instruction.Visibility = ViewStates.Gone;
                        LL_Instruction.Visibility = ViewStates.Gone;
                        LL_Instruction.Visibility = ViewStates.Visible;
                        LL_Instruction.Enabled = true;
                    }
                    else
                    {
                        // Before expiry the three main rows are enabled and the instruction row
                        // ends up hidden and disabled.
                        LL_Personal.Enabled = true;
                        LL_LifeStyle.Enabled = true;
                        LL_Advice.Enabled = true;
                        LL_Instruction.Visibility = ViewStates.Visible;
                        LL_Instruction.Visibility = ViewStates.Visible;
                        LL_Instruction.Visibility = ViewStates.Visible;
                        LL_Instruction.Visibility = ViewStates.Gone;
                        LL_Instruction.Enabled = false;
                    }

                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                // With no row yet, this start's record is posted, so the 90-day window counts from
                // the first time any device reaches this branch.
                pbLoader.Show();
                var res = await firebase.Child("tblAppStart").PostAsync<AppStart>(As, true);
                pbLoader.Hide();
            }
        }
    }
}
