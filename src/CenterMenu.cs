using Android.App;
using Android.OS;
using Android.Support.V7.App;

namespace Handy
{
    /// <summary>
    /// Hosts one screen at a time: the intent's "FragName" names the fragment put into the
    /// container. "Advice" passes the intent's "id" on as the fragment's "id" argument.
    /// </summary>
    [Activity(Label = "Handy", Theme = "@style/Theme.Maintheme")]
    public class CenterMenu : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CenterMenu);

            Android.Support.V4.App.Fragment fragment = null;
            switch (Intent.GetStringExtra("FragName"))
            {
                case "Personal":
                    fragment = new PersonalFragment();
                    break;
                case "Life":
                    fragment = new LifeStyleFragment();
                    break;
                case "Advice":
                    // AdviceCorner reads Arguments without a null check.
                    Bundle args = new Bundle();
                    args.PutString("id", Intent.GetStringExtra("id"));
                    fragment = new AdviceCorner();
                    fragment.Arguments = args;
                    break;
                case "Feedback":
                    fragment = new FeedBackFrag();
                    break;
                case "Get":
                    fragment = new FeedBackGet();
                    break;
            }
            if (fragment != null)
            {
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.FrameCenter, fragment).Commit();
            }
        }
    }
}
